/*
 * Tracks an enemy's health from collisions. On the first frame health is zero or below, it plays
 * an explosion sound, adds to score and kill count, spawns effects and shakes the camera.
 */
using UnityEngine;

public class EnemyHealthScript : MonoBehaviour {
	
	public GameObject explosionPrefab;
	public GameObject shockwave;
	public GameObject smoke;
	
	public int health = 20;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(health <= 0){

            SoundManager.PlaySFX("Explosion");
            GameManager.Instance.Score++;
            GameManager.Instance.EnemyKilled++;   
			
			DestroyObject(gameObject);
			
			if(explosionPrefab != null)
			{
				Instantiate(explosionPrefab, transform.position, transform.rotation);	
            }
            if(shockwave != null)
			{
				Instantiate(shockwave, transform.position, transform.rotation);	
            }
			
			CameraScript.ShakeAmount = 2;

		}
	}
	
	private void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag.Equals("seeker"))
		{
			// A seeker hit pushes health below zero, so the next Update destroys the enemy and
			// sets ShakeAmount to 2, replacing the 8 set here.
			health = -1;
			CameraScript.ShakeAmount= 8;
			
			   
		}else if(collision.gameObject.tag == "PlayerBullet") {
			
			// Two bullet hits take the default 20 health to zero.
			health -= 10;
			Createsmoke();
		} else if(
			collision.gameObject.tag == "Player") {
			Destroy(gameObject);
		}
	}
	
	private void Createsmoke()
	{
		if (smoke!= null) {

            Instantiate (smoke,transform.position,transform.rotation);	
		}
	}
}
