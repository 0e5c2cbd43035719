using UnityEngine;
using System;

/// <summary>
/// Moves the camera forward once the game starts. Applies a random shake each frame while the
/// static ShakeAmount is above zero.
/// </summary>
public class CameraScript : MonoBehaviour
{
	private Vector3 OriginalPosition;
	private Vector3 GuiOriginalPosition;
	
	public GameObject guiContainer;
	public static float ShakeAmount = 0;
	public float Speed = 0.01f;


	
	void Start () {
		// This is the rest position the camera snaps back to once its z reaches -12.2.
		OriginalPosition = new Vector3(0, 1.668984f, -12.2f);
		GuiOriginalPosition = guiContainer.transform.position;
		ShakeAmount = 0;
	}

    public void AnimateCamera()
    {
        if (transform.position.z <= -12.2f)
        {
            Debug.Log("   :::::   : : :  : : " + transform.position.z);

            float zValue = transform.position.z + Speed;

            transform.position = new Vector3(transform.position.x,transform.position.y,zValue);
        }

        if (transform.position.z >= -12.2)
        {
            transform.position = OriginalPosition;
        }

     
    }

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update()
    {
        if (GameManager.Instance.isGameStarted)
        {
            AnimateCamera();
           
        }

        


        
        // ShakeAmount drops by one per frame, so a value of 25 shakes for 25 frames, and the jitter
        // scales with it.
        if (ShakeAmount > 0)
        {
            Vector3 shakeOffset = new Vector3(UnityEngine.Random.Range(-0.5f, .5f), UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-.5f, .5f)) * 0.002f* ShakeAmount;
            
            transform.position -= shakeOffset;
            // The GUI container gets the same offset from its rest position, so it moves with the
            // camera and is back at rest when the shake ends.
            guiContainer.transform.position = GuiOriginalPosition - shakeOffset;
            
            ShakeAmount--;
            if (ShakeAmount <= 0) guiContainer.transform.position = GuiOriginalPosition;

        }

        if (Input.GetKey(KeyCode.Escape))
        {
            Time.timeScale = 1;
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            ShakeAmount = 25;
        }
    
    }
}
