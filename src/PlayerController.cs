/*
 * Moves the player ship from CFInput axes or arrow keys inside a clamped box, and tilts the ship
 * and the main camera with its x position. Update handles movement, then calls Shoot every frame.
 * Shoot fires on the Space and W keys or on GameManager's canShoot and canShootMissile flags. It
 * loops a firing sound while shooting and spends MissilePoints on seekers. HideMachineGui also
 * reads the static SeekerTime cooldown.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{

    public float movement;
    public float movementUp;
    public float BulletwaitTime = 15f;
    public float SeekerWaittime = 50f;

    public GameObject Bullet;
    public Transform Seeker;
    private float BulletTime;
    public Transform RightGunPos;
    public Transform LeftGunPos;
    private float LeftRightSpeed = 15f;
    public static Transform PlayerTransform;
    private float SmoothVolacity;
    private float smoothVelocity;

    private GUITexture machine;
    private GUITexture missile;

    private AudioSource audionClipfireing;

    public static float SeekerTime = 0;

    private void OnEnable()
    {
        SoundManager.PlaySFX("PlayerActive");
    }
    // Use this for initialization
    void Start()
    {
        SeekerTime = 0;
    }

    // Update is called once per frame
    void Update()
    {

        // A nonzero axis value takes priority; the arrow keys move the ship only while the axis is
        // at rest.
        if (CFInput .GetAxis("Horizontal") < 0 || CFInput.GetAxis("Horizontal") > 0)
        {
            movement += CFInput.GetAxis("Horizontal") * Time.deltaTime;
        }
        else if (Input.GetKey(KeyCode.LeftArrow))
        {
            movement -= 0.8f * Time.deltaTime;
        }
        else if (Input.GetKey(KeyCode.RightArrow))
        {
            movement += 0.8f * Time.deltaTime;
        }

        if (CFInput.GetAxis("Vertical") < 0 ||  CFInput.GetAxis("Vertical") > 0)
        {
            movementUp += CFInput.GetAxis("Vertical") * Time.deltaTime;
        }
        else if (Input.GetKey(KeyCode.UpArrow))
        {
            movementUp += 0.8f * Time.deltaTime;
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            movementUp -= 0.8f * Time.deltaTime;
        }
        // movement and movementUp hold the ship's position directly, so clamping them bounds where
        // the ship can go.
        movement = Mathf.Clamp(movement, -0.85f, 0.85f);
        movementUp = Mathf.Clamp(movementUp, 1.1f ,2f);
        transform.position = new Vector3(movement, movementUp, transform.position.z);

        float z = Mathf.SmoothDampAngle(transform.rotation.z, (movement) + UnityEngine.Random.Range(-0.015f, 0.015f), ref this.smoothVelocity, 0.2f);
        transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, z, 1f);
        // The camera gets the ship's z rotation component scaled by -0.2, so it rolls the opposite
        // way by a fifth.
        Camera.main.transform.rotation = new Quaternion(Camera.main.transform.rotation.x, Camera.main.transform.rotation.y, transform.rotation.z * -0.2f, 1f);


        Shoot();

    }

    /// <summary>
    /// To Launch Normal Bullets and Missiles
    /// </summary>
    public void Shoot()
    {
        bool canshooting = CFInput.GetButtonDown("Fire1");
        Debug.Log("   SHOTTING  :: :: ::  :" + canshooting);
        
        if (Input.GetKey(KeyCode.Space) || GameManager.Instance.canShoot)
        {
            if (audionClipfireing == null)
            {
                audionClipfireing = SoundManager.PlaySFX("player_shooting");
            }

            // The sound is played again through SoundManager whenever the stored source has
            // stopped, so it keeps going while firing is held.
            if (!audionClipfireing.isPlaying)
            {
                audionClipfireing =   SoundManager.PlaySFX("player_shooting");
            }

            // BulletTime counts firing frames; with the default BulletwaitTime of 15, a pair of
            // bullets fires on every sixteenth frame.
            if (BulletTime >= BulletwaitTime)
            {
                Instantiate(Bullet, RightGunPos.position, Quaternion.identity);
                
                Instantiate(Bullet, LeftGunPos.position,Quaternion.identity);

                BulletTime = 0;
            }
            else
            {
                BulletTime++;
            }
        }else
        {
            if(audionClipfireing!=null)
                audionClipfireing.Pause();
        }

        // SeekerTime counts down only while missile input is active, and a launch also needs at
        // least one missile point.
        if (Input.GetKey(KeyCode.W) || GameManager.Instance.canShootMissile)
        {
            if (SeekerTime <= 0)
            {
                if(GameManager.Instance.MissilePoints >0){
                Transform LaunchedSeeker = Instantiate(Seeker, transform.position ,Quaternion.identity) as Transform;

                SoundManager.PlaySFX("MissileShoot");

                LaunchedSeeker.position = transform.position + new Vector3(0, -0.02f, 0.1f);
                SeekerTime = SeekerWaittime;
                GameManager.Instance.MissilePoints -= 1;
                
                // Clearing canShootMissile means each time the flag is set, at most one seeker
                // fires.
                GameManager.Instance.canShootMissile = false;
                }
            }
            else
            {

                SeekerTime--;
            }
        }
    
    }

      
}
