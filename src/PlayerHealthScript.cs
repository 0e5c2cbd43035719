/*
 * Takes damage off GameManager.PlayerLife when enemies or enemy bullets hit the player. Once life
 * is zero or below, it hides all child renderers, plays the explosion effects and, after a
 * 1.5-second wait, calls GameManager.GameEnd.
 */
using UnityEngine;
using System.Collections;

public class PlayerHealthScript : MonoBehaviour {
	
	public GameObject explosionPrefab;
	public GameObject shockwave;
	public GameObject smoke;

    private int explosionsLeft;

    void OnEnable()
    {

        // explosionsLeft is a one-shot latch that resets on enable, so explosion effects play once
        // per enable.
        explosionsLeft = 1;
    }
	
	// Update is called once per frame
	void Update () {


        // This runs every frame while life is zero or below; explosionsLeft limits the sound and
        // prefabs to a single play.
        if (GameManager.Instance.PlayerLife <= 0)
        {
            MeshEnable();
            Explosion();
        }


        
	}
	
	private void OnCollisionEnter(Collision collision)
	{
        // Hits after life is used up are ignored, so life stops changing once the death sequence
        // begins.
        if (GameManager.Instance.PlayerLife > 0)
        {
            if (collision.gameObject.tag.Equals("enemy"))
            {
                // Ramming an enemy costs 5 life and an enemy bullet costs 10.
                GameManager.Instance.PlayerLife -= 5;


            }
            if (collision.gameObject.tag.Equals("EnemyBullet"))
            {
                GameManager.Instance.PlayerLife -= 10;
            }
        }
	}

    /// <summary>
    /// Waits 1.5 seconds, then ends the game through GameManager.
    /// </summary>
    IEnumerator GameOverWait()
    {
        yield return new WaitForSeconds(1.5f);


        GameManager.Instance.GameEnd();
        StopCoroutine("GameOverWait");
    }
 


    public void Explosion ()
    {

        while(explosionsLeft ==1)
        {
            SoundManager.PlaySFX("Explosion");
            if (explosionPrefab != null)
            {
                Instantiate(explosionPrefab, transform.position,transform.rotation);
            }
            if (shockwave != null)
            {

                Instantiate(shockwave, transform.position,transform.rotation);
            }

            explosionsLeft--;
           
        }
        // This runs on every call, so each frame with life at zero starts another GameOverWait,
        // and each one calls GameEnd after 1.5 seconds.
        StartCoroutine("GameOverWait");
        
        
        
        
    }
    /// <summary>
    /// Shows or hides every renderer under this object according to PlayerLife; Update calls it
    /// only when life is zero or below, so there it hides them.
    /// </summary>
    public void MeshEnable()
    {
        Renderer[] renders = GetComponentsInChildren<Renderer>();

        if (GameManager.Instance.PlayerLife <= 0)
        {
            foreach (Renderer meshRenders in renders)
            {
                meshRenders.enabled = false;

            }
        }
        else
        {
            foreach (Renderer meshRenders in renders)
            {
                meshRenders.enabled = true;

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
