/*
 * After a 4-second delay and then every 0.3 seconds, moves this GUI element to x firstPos while
 * the player's seeker cooldown is zero or below, and to x 22.05 while the cooldown is counting
 * down.
 */
using UnityEngine;

public class HideMachineGui : MonoBehaviour
{
    public float firstPos = 0.5f;
	
	// Use this for initialization
	void Start ()
    {
        InvokeRepeating("MissileUpdate", 4, 0.3f);
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void MissileUpdate()
    {
        if (PlayerController.SeekerTime <= 0)
        {
            transform.position = new Vector3(firstPos, transform.position.y, transform.position.z);
        }
        else
        {

            transform.position = new Vector3(22.05f, transform.position.y, transform.position.z);
        }
    
    }
	

    public void ShipMiss()
    {
        gameObject.active = false;
    }
	
}
