/*
 * Moves a missile pickup downward each frame. When the player touches it, it plays a sound, adds
 * one to the missile points that launching seekers spends, and removes itself.
 */
using UnityEngine;

public class MissileController : MonoBehaviour {

    private GameObject misilegenerator;
    
    // Use this for initialization
	
    void Start ()
	{
       
        misilegenerator = GameObject.Find("MissileGenerator");
      


	}
	
	// Update is called once per frame
	void Update () 
	{
        transform.Translate(Vector3.down * (Time.deltaTime * 3f));
	        
	}

	public void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag.Equals("Player"))
		{
            SoundManager.PlaySFX("coin");
            GameManager.Instance.MissilePoints +=1;
            Destroy (gameObject);
		}
	}
}
