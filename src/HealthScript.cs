/*
 * Handles health for both enemies and the player, choosing collision rules by the object's own
 * tag. An enemy takes seeker, bullet and player hits, and a player takes enemy and enemy-bullet
 * hits. Once health is zero or below, Update destroys the object, spawns effects and sets a strong
 * camera shake.
 */
using UnityEngine;

public class HealthScript : MonoBehaviour {
	
	public GameObject explosionPrefab;
	public GameObject shockwave;
	public GameObject smoke;
	public GameObject nextStageGameObj;
	
	public int health = 100;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(health <= 0){
			
			DestroyObject(gameObject);
			
			if(explosionPrefab != null)
			{
				Instantiate(explosionPrefab, transform.position, transform.rotation);	
			}
			if(shockwave != null)
			{
				Instantiate(shockwave, transform.position, transform.rotation);	
			}
			
			CameraScript.ShakeAmount = 20;

		}
	}
	
	private void OnCollisionEnter(Collision collision)
	{
		if(gameObject.tag =="enemy")
		{
			if(collision.gameObject.tag.Equals("seeker"))
			{
			health = -1;
			CameraScript.ShakeAmount= 8;
			
			}
			else if(collision.gameObject.tag == "PlayerBullet") {
				
				health -= 10;
				Createsmoke();
			} else if(collision.gameObject.tag == "Player") {
				Destroy(gameObject);
			}
		}
		
		if(gameObject.tag =="Player") {
			
			if(collision.gameObject.tag == "enemy") {
				// Ramming an enemy pushes health below zero, so the player is destroyed on the
				// next Update.
				health = -1;
			} else
			if(collision.gameObject.tag == "EnemyBullet")
			{
				Destroy(collision.gameObject);
				
				// Two enemy-bullet hits take the default 100 health to zero.
				health -= 50;
				
				CameraScript.ShakeAmount = 15;
				
			}
		}

	}
	
	private void Createsmoke()
	{
		if (smoke!= null) {
			Instantiate(smoke,transform.position, transform.rotation);
			
			
		}
	}
}
