/*
 * Drives one enemy. It flies forward along its own axis, eases its height toward the player's, and
 * tilts with the player's x position. Every three seconds it fires bullets aimed at the player. It
 * is removed after 12 seconds, on passing z -13, or on touching the player.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour {

	public Transform EnemyBullet;
	
	public Transform Pos;
	private float EnemySpeed;
	private Transform playerTrans;
	private float yVelocity;
	
	private int NumberOfBulletRound = 1;
	// Use this for initialization
	void Start () {
		EnemySpeed = 5f;
		StartBulletSpawner ();
		Destroy (gameObject, 12f);
	}
	void OnDestroy(){
		StopBulletSpawner ();
	}
	public void StartBulletSpawner()
	{
		// Calls shoot at once and then every 3 seconds until OnDestroy cancels it.
		InvokeRepeating ("shoot", 0f, 3f);
	}
	
	
	public void StopBulletSpawner()
	{
		CancelInvoke ();
	}
	
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.forward * (Time.deltaTime*EnemySpeed) , Space.Self);


		
		if (GameManager.Instance.PlayerTransform != null) {
			playerTrans =GameManager.Instance.PlayerTransform;
			transform.position = new Vector3 (transform.position.x, Mathf.SmoothDamp (transform.position.y, playerTrans.position.y, ref yVelocity, 1f), transform.position.z);
			transform.eulerAngles = new Vector3 (playerTrans.position.x,transform.rotation.eulerAngles.y - playerTrans.position.x * 0.15f, playerTrans.position.x * 20f);
		}

		if (transform.position.z <= -13f) {
			
			Destroy (gameObject);	
		}

	}

	public void shoot(){

		// The loop runs while i <= NumberOfBulletRound, so with the value 1 each volley spawns two
		// bullets.
		for (int i =0; i<= NumberOfBulletRound; i++) {
	
		Transform bullet = Instantiate (EnemyBullet, Pos.position, transform.rotation)as Transform;
			bullet.transform.LookAt(GameManager.Instance.PlayerTransform);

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
