using UnityEngine;

public class PlayerBulletController : MonoBehaviour {
	
	public Transform smoke;
	
	public float speed;
	public int lifetime = 15;
	
	void Start () {
		Destroy (gameObject, lifetime);
	}
	
	void Update () {
		
		// The bullet moves speed units per frame with no deltaTime. It is removed beyond z 20 or
		// after lifetime seconds.
		transform.Translate(Vector3.forward * speed );
		
		if (transform.position.z >= 20f) {
		
			Destroy (gameObject);	
		}
	}
	
	
	public void OnCollisionEnter(Collision collision)
	{
		
		// Any hit on something other than the player leaves smoke, if set, and removes the bullet.
		if(collision.gameObject.tag != "Player")
		{
			if(smoke!=null)
				Instantiate(smoke, transform.position, transform.rotation);
			
			
			
			
			Destroy(gameObject);
		}
		
		
		
	}
}
