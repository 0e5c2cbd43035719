/*
 * Once StartEnemySpawner is called, spawns enemy prefabs on a repeating timer until
 * StopEnemySpawner cancels it. Each tick places one, two or three enemies at a single spawn point.
 */
using UnityEngine;

public class EnemyGenerator : MonoBehaviour {
	
	public Transform[] positions;
	public Transform enemyprefeb;

	// Use this for initialization
	void Start () {
	
	}
	
	public void StartEnemySpawner()
	{
		// The interval is drawn once, between 0.8 and 1.2 seconds, when spawning starts and then
		// stays fixed.
		InvokeRepeating ("Enemy", 1, Random.Range(0.8f,1.2f));

	}
	
	
	public void StopEnemySpawner()
	{
		CancelInvoke ();
	}

	
	// Update is called once per frame
	void Update () {

	}
	public void GenerateEnemy1(){
		
		// Integer Random.Range excludes the upper bound, so only positions[0] and positions[1] are
		// used; the array needs at least two entries.
		int position =UnityEngine.Random.Range (0, 2);
		Instantiate(enemyprefeb, positions[position].transform.position,positions[position].transform.rotation);
	}
	public void GenerateEnemy2(){
		
		int position =UnityEngine.Random.Range (0, 2);
		Instantiate(enemyprefeb, positions[position].transform.position,positions[position].transform.rotation);
		
		Instantiate(enemyprefeb, positions[position].transform.position, positions[position].transform.rotation );
	}

	
	public void GenerateEnemy3(){
		
		int position = UnityEngine.Random.Range (0, 2);
		Instantiate(enemyprefeb, positions[position].transform.position,positions[position].transform.rotation);
		Instantiate(enemyprefeb, positions[position].transform.position, positions[position].transform.rotation );
		Instantiate(enemyprefeb, positions[position].transform.position, positions[position].transform.rotation );
	}
	
	
	public void Enemy(){
		
		// Range(0, 3) gives 0, 1 or 2, which pick one, two or three enemies.
		int enemyType = UnityEngine.Random.Range (0, 3);
		if (enemyType == 0) {
			
			GenerateEnemy1();
		}
		if (enemyType == 1) {
			
			GenerateEnemy2();
		}
		if (enemyType == 2) {
			
			GenerateEnemy3();
		}

		
	}
}
