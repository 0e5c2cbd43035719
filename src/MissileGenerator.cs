/*
 * Once StartMissileSpawner is called, spawns a missile pickup after 5 seconds and then repeatedly,
 * at one of three x positions and at this object's z.
 */
using UnityEngine;

public class MissileGenerator : MonoBehaviour {
	
	public Transform Missile;
	private float positionx;
	// Use this for initialization
	void Start () {
		
	}
	
	public void StartMissileSpawner()
	{
		// Integer Random.Range(6, 8) gives 6 or 7, which is chosen once as the fixed repeat
		// interval.
		InvokeRepeating ("GenerateMissile", 5, Random.Range(6,8));
		
	}
	
	
	public void StopMissileSpawner()
	{
		CancelInvoke ();
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}
	public void GenerateMissile(){
		
		// Range(1, 4) gives 1, 2 or 3, so one of the three branches below always sets positionx.
		int position =UnityEngine.Random.Range (1, 4);
		
		
		
		if (position == 1) {
			
			positionx = -0.5f;
		} else if (position == 2) {
			positionx = 0.7f;
		}else if(position == 3)
		{
			positionx = 0;
		}
		
		Instantiate(Missile, new Vector3(positionx,1.5f, transform.position.z),Missile.transform.rotation);
		
	}
	
	
}
