/*
 * Moves an enemy bullet along its facing each frame and removes it after lifetime seconds, once
 * past z -13, or on touching a Player-tagged object.
 */
using UnityEngine;

public class EnemyBulletController : MonoBehaviour {
	
	public float speed = 5f;
	public int lifetime = 2;

	void Start () {
		Destroy (gameObject, lifetime);
	}
	
	void Update () {
	
		transform.Translate (Vector3.forward * Time.deltaTime * speed);
		if (transform.position.z <= -13f) {
			Destroy (gameObject);	
		}
	}
	public void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag.Equals("Player"))
		{
			Destroy(gameObject);
		}
	}

}
