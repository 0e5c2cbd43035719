/*
 * Moves a player ship from keyboard, mouse or touch input inside a clamped box, and tilts the ship
 * and the main camera with its x position. Update publishes the transform in playerTransform,
 * applies movement, then calls shoot. shoot checks touches against the two GUI textures to pick a
 * weapon and uses frame counters as cooldowns for twin bullets and seekers.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	private float movement;
	private float movementUp;
	public GameObject bullet;
	public GameObject seeker;
	public int bulletWaitTime;
	public int bulletTime;
	public static int seekerTime = 0;
	public int seekerWaitTime = 50;
	public float leftRightSpeed = 15f;
	public bool isMouse;
	public bool isMobile;
	public AudioSource shootaudio;
	public Transform leftGunPos;
	public Transform rightGunPos;
	private float smoothVelocity;
	public GUITexture missile;
	public GUITexture machine;
	public static Transform playerTransform;
	// Use this for initialization
	void Start () {
		Player.seekerTime = 0;

		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if (missile == null) {
			missile=GameObject.Find("GuiObjects/missileGUi").guiTexture;
		}
		if (machine == null) {
			machine=GameObject.Find("GuiObjects/MACHINEgUN").guiTexture;
		}

	}
	
	// Update is called once per frame
	void Update () {
		playerTransform = this.transform;
		
		if(Input.GetKey (KeyCode.LeftArrow)|| Input.GetKey(KeyCode.A))
		{
			movement -= 0.8f*Time.deltaTime;
		}
		if(Input.GetKey (KeyCode.RightArrow)|| Input.GetKey(KeyCode.D))
		{
			movement += 0.8f*Time.deltaTime;
		}
		if(Input.GetKey (KeyCode.UpArrow))
		{
			movementUp += 0.8f*Time.deltaTime;
		}
		if(Input.GetKey (KeyCode.DownArrow))
		{
			movementUp -= 0.8f*Time.deltaTime;
		}
		
		// Mouse mode replaces the keyboard value with the cursor's offset from screen center, -0.5
		// to 0.5 before clamping.
		if(isMouse)
			movement = ((Input.mousePosition.x/Screen.width)-0.5f);
		if(isMobile)
			isMouse=false;
		
		movement = Mathf.Clamp( movement, -0.4f, 0.4f);
		// Clamping the accumulated values stops held keys from building up offsets beyond the box.
		movementUp = Mathf.Clamp(movementUp, 1.362245f, 1.7f);
		transform.position = new Vector3 (movement , movementUp, transform.position.z);
		
		float z = Mathf.SmoothDampAngle (transform.rotation.z, movement + Random.Range (-0.015f, 0.015f), ref this.smoothVelocity, 0.2f);
		transform.rotation = new Quaternion (transform.rotation.x, transform.rotation.y, z, 1f);
		Camera.main.transform.rotation = new Quaternion (Camera.main.transform.rotation.x, Camera.main.transform.rotation.y, transform.rotation.z * -0.2f, 1f);
		
		
		shoot ();
		
	}
	private void shoot()
	{
		bool fromMissile = false;
		bool fromMachine = false;

		// Each touch overwrites both flags, so only the last touch in the array decides which
		// weapon fires.
		foreach (Touch touch in Input.touches) {
			if(missile.HitTest(touch.position))
			{
				fromMachine=false;
				fromMissile=true;
			}
			else if(machine.HitTest(touch.position))
			{
				fromMissile=false;
				fromMachine=true;
			}else
			{
				fromMissile=false;
				fromMachine=false;
			}
	
		}


		if(Input.GetKey (KeyCode.Space) ||	fromMachine)
		{
			// bulletTime counts frames while fire is held; with bulletWaitTime 3, a pair fires on
			// every fourth held frame.
			if(bulletTime >=bulletWaitTime)
			{  
				Transform Bullets= (Instantiate(bullet) as GameObject).transform;
				Bullets.position = leftGunPos.position;
				Transform Bullets2= (Instantiate(bullet) as GameObject).transform;
				Bullets2.position = rightGunPos.position;
				
				bulletTime = 0;
			}
			else
			{
				bulletTime++;
			}
		}
		
		if(Input.GetKey(KeyCode.W)||fromMissile)
		{
			if(seekerTime <= 0){
                GameObject launchedSeeker = (GameObject)Instantiate(seeker);
                launchedSeeker.transform.position = transform.position + new Vector3(0, -0.02f, 0.1f);
                seekerTime = seekerWaitTime;
                
            }
		}
		else 
		{
			
			// The seeker cooldown only counts down while missile input is released, so holding it
			// does not shorten the wait.
			seekerTime--;
		}
	}
}
