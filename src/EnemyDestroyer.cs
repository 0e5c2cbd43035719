using UnityEngine;

public class EnemyDestroyer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Every collision adds to EnemyKilled, whatever the tag; only "enemy" objects are destroyed.
	/// </summary>
	private void OnCollisionEnter(Collision collision)
	{

		if(collision.gameObject.tag =="enemy")
			Destroy (collision.gameObject);

		GameManager.Instance.EnemyKilled += 1;
		Debug.Log (GameManager.Instance.EnemyKilled + "Enemy destroyed");

	}
}
