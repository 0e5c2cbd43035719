/*
 * Steers a homing seeker. On start it picks the enemy-tagged object nearest a point 1.5 units
 * ahead in z. Each frame it faces that target, moves forward by speed and rolls 90 degrees. It is
 * removed after lifetime seconds or on hitting an enemy.
 */
using UnityEngine;

public class SeekerController : MonoBehaviour {
	
	public Transform smoke;
	public GameObject TargetPlane;
	public float lifetime =10f;
	
	public float speed = 0.05f;
	GameObject[] gameobjectsearch;
	GameObject closest = null;

	
	void Start () {
		
		Destroy (gameObject, lifetime);

		TargetPlane= FindClosestEnemy ();
	}
	
	void Update () {
		
		if(TargetPlane != null)
		{
			transform.LookAt(TargetPlane.transform);
		}
		else
		{
			Debug.Log("No enemy found ");
		}
		
		transform.Translate(Vector3.forward *speed,Space.Self );
		// The roll comes after the move, and while a target exists LookAt resets the orientation
		// on the next frame.
		transform.Rotate (0, 0, 90);
	}
	
	
	public GameObject FindClosestEnemy()
	{
		 gameobjectsearch = GameObject.FindGameObjectsWithTag("enemy");
	        float distance = Mathf.Infinity;
	        Vector3 position = transform.position +new Vector3(0,0,1.5f);
	
	        foreach(GameObject go in gameobjectsearch )
	        {
	            Vector3 diff = new Vector3( go.transform.position.x - position.x, go.transform.position.y - position.y, go.transform.position.z - position.z);
	            // Squared distances order the same as distances, so the square root is skipped;
	            // with no enemies, closest stays null.
	            float curDistance = diff.sqrMagnitude;
	            if (curDistance < distance)
	            {
	                closest = go;
	                distance = curDistance;
	            }
	        }   
			
	        return closest;
	   
	}
	
	public void OnCollisionEnter(Collision colison)
	{
		ContactPoint contact = colison.contacts [0];
		Quaternion rot = Quaternion.FromToRotation (Vector3.up, contact.normal);
		Vector3 pos = contact.point;

		if(smoke!=null)
			Instantiate(smoke, pos, rot);
		
		if (colison.gameObject.tag.Equals("enemy"))
		{
			Destroy (gameObject);
		}
	}
}
