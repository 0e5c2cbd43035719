/*
 * Places the object at a random offset and slides it toward the origin in x and y, then disables
 * itself once it arrives.
 */
using UnityEngine;

public class GUIScrollar : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
		float xPos = UnityEngine.Random.Range (1f, 2f);
		
		// Integer Range(-1, 1) returns -1 or 0, so x starts at -xPos or 0.
		transform.position = new Vector3 (xPos * UnityEngine.Random.Range (-1, 1), xPos, transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		
		if (transform.position != Vector3.zero) {
			transform.position = new Vector3 (Mathf.Lerp(transform.position.x,0f,Time.time/2f), Mathf.Lerp(transform.position.y,0f,Time.time/2f), transform.position.z);
		}
		
		else {
			enabled = false;
		}
		
	}
}
