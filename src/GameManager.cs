/*
 * Keeps one scene-persistent hub for the game's panels, the three player jets, the spawners and
 * the HUD labels, switching them on and off as play moves from menu to jet selection, a run, pause
 * and game over. A run begins in GameStart, which resets the counters, activates the jet chosen by
 * CurrentSelectedjet and starts enemy and missile spawning. GameEnd stops spawning, saves a better
 * score and shows the game-over panel. Score, life, missiles and kills live only in memory, and
 * Update pushes them to their labels every frame. The high score, audio flags and ad and purchase
 * flags persist in PlayerPrefs.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public  GameObject JOYSTICKGameObj;
	public GameObject MainMenuScreen;
	public GameObject CharacterSelectionScreen;
	public GameObject HUDScreen;
	public GameObject GameOverScreen;
	public GameObject PauseScreen;

	public GameObject Jet1;
	public GameObject Jet2;
	public GameObject Jet3;

	public  EnemyGenerator EnemySpawner;
	public  EnemyController bulletspawner;
	public  MissileGenerator MissileSpawner;

	public UILabel MissileQuantityLb;
	public  UILabel TotalEnemyKilledLb;
	public  UILabel ScoreLb;
	public  UILabel HighScoreLb;
	public  UILabel healthlb;
	public  UILabel GameOverScoreLb;

	public bool isGameStarted = false;

	public bool canShoot{set;get;}

	public bool canShootMissile{set;get;}

	public  GameObject Terrainobj;

	public Transform PlayerTransform;


	/// <summary>
	/// Set by the first GameManager to wake; any later instance leaves it pointing at the first.
	/// </summary>
	public static GameManager Instance{
		private set;get;
	}

	void Awake(){
		if(Instance==null){
			Instance=this;
		}
		// This runs for every instance, whether or not it became Instance, so each such object
		// survives scene loads.
		DontDestroyOnLoad(gameObject);

		// The ads are initialised before the banner is created at the bottom centre and shown.
		GoogleAds.Instance().Init ();
		GoogleAds.Instance().CreateBannerBottomCenter();
		GoogleAds.Instance().ShowBanner();
	}


	// Update is called once per frame
	void Update () {
		Debug.Log(PlayerLife+"Life");
		// Labels are rebuilt from the counters every frame, so other scripts only change the
		// properties; for example, PlayerLife 75 shows "Life : 75%".
		MissileQuantityLb.text=" Missile : " +MissilePoints.ToString();
		TotalEnemyKilledLb.text="Enemy : "+EnemyKilled.ToString();
		ScoreLb.text="Score : "+Score.ToString();
		healthlb.text="Life : "+PlayerLife.ToString()+"%";
		HighScoreLb.text="High Score : "+HighScore.ToString();
		GameOverScoreLb.text="Score : "+Score.ToString();
	}

	public void OpenMainMenuScreen(){

		MainMenuScreen.SetActive (true);
		HUDScreen.SetActive (false);
		GameOverScreen.SetActive (false);
		CharacterSelectionScreen.SetActive (false);
		PauseScreen.SetActive (false);
		HideJoyStick (false);
		Terrainobj.SetActive (false);
	}
	public void OpenCharacterSelectionScreeen(){
		MainMenuScreen.SetActive (false);
		CharacterSelectionScreen.SetActive (true);
	}
	public void CloseCharacterSelectionScreen(){
		CharacterSelectionScreen.SetActive (false);
		MainMenuScreen.SetActive (false);
		HUDScreen.SetActive (false);
		GameOverScreen.SetActive (false);
		CharacterSelectionScreen.SetActive (false);
		PauseScreen.SetActive (false);
	}
	public void OpenHudScreen(){
		HUDScreen.SetActive (true);
	}

	public void OpenPauseScreen(){
		HUDScreen.SetActive (false);
		PauseScreen.SetActive (true);
		// A time scale of zero freezes time-scaled updates while the panel is up.
		Time.timeScale=0;
	}
	public void ClosePauseScreen(){
		PauseScreen.SetActive (false);
	}

	public void Pause(){
		Time.timeScale=0;
	}
	public void CloseGameOverScreen(){
		GameOverScreen.SetActive (false);
	}

	public void GameStart(){


		// These are the same starting values as Reset: 3 missiles, 100 life, and zero kills and
		// score.
		MissilePoints=3;
		EnemyKilled =0;
		PlayerLife = 100;
		Score=0;


		// Only 0, 1 or 2 select a jet; any other value leaves the jets and PlayerTransform as they
		// were.
		if(CurrentSelectedjet==0){
			Jet1.SetActive(true);
			Jet2.SetActive(false);
			Jet3.SetActive(false);
			// Calls MeshEnable on the jet's components once the jet has been activated.
			Jet1.SendMessage("MeshEnable");
			PlayerTransform=Jet1.transform;
		}
		else if(CurrentSelectedjet==1){
			Jet1.SetActive(false);
			Jet2.SetActive(true);
			Jet3.SetActive(false);
			Jet2.SendMessage("MeshEnable");
			PlayerTransform=Jet2.transform;
		}
		else if(CurrentSelectedjet==2){
			Jet1.SetActive(false);
			Jet2.SetActive(false);
			Jet3.SetActive(true);
			Jet3.SendMessage("MeshEnable");
			PlayerTransform=Jet3.transform;
		}
		Terrainobj.SetActive (true);
		HideJoyStick (true);
		HUDScreen.SetActive(true);
		// Spawning starts only after the jet, terrain, joystick and HUD are active.
		EnemySpawner.StartEnemySpawner ();
		MissileSpawner.StartMissileSpawner ();
		isGameStarted = true;

	}
	public void DisablePlayers(){
		Jet1.SetActive(false);
		Jet2.SetActive (false);
		Jet3.SetActive (false);
	}
	public void EnablePlayers(){
		Jet1.SetActive(true);
		Jet2.SetActive (true);
		Jet3.SetActive (true);
	}

	public int Score{
		get;set;
	}

	public int PlayerLife{

		get;set;
	}
	public int HighScore{

		get{
			// GetInt returns 0 when the key has never been saved, so the high score starts at 0.
			return PlayerPrefs.GetInt("HighScore");
		}
		set{
			PlayerPrefs.SetInt("HighScore",value);
		}

	}
	public void GameEnd(){
		Terrainobj.SetActive(false);
		HUDScreen.SetActive(false);
		EnemySpawner.StopEnemySpawner ();
		MissileSpawner.StopMissileSpawner ();
		// Only a strictly higher score is saved: a Score of 120 over a HighScore of 100 stores
		// 120, while a tie keeps the old value.
		if(Score>HighScore){

			HighScore=Score;
		}
		DisablePlayers();
		GameOverScreen.SetActive (true);
		HideJoyStick (false);
	}
	public int CurrentSelectedjet{
		get;set;
	}

	public int MissilePoints{
		get;set;
	}
	public int EnemyKilled{
		get;set;
	}

	/// <summary>
	/// This is an int flag kept in PlayerPrefs, read as 0 until it is first set.
	/// </summary>
	public int IsSoundOn{
		get{
			return PlayerPrefs.GetInt("SoundOn");
		}
		set{

			PlayerPrefs.SetInt("SoundOn",value);
		}

	}
	public int IsMusicOn{
		get{
			return PlayerPrefs.GetInt("MusicOn");
		}
		set{
			PlayerPrefs.SetInt("MusicOn",value);
		}
	}

	public void Reset(){
		PlayerLife = 100;
		MissilePoints=3;
		EnemyKilled =0;
		Score=0;
	}
	/// <summary>
	/// Despite the name, true activates the joystick and false deactivates it; GameStart shows it,
	/// while OpenMainMenuScreen and GameEnd hide it.
	/// </summary>
	public void HideJoyStick(bool isShow){
		JOYSTICKGameObj.SetActive (isShow);
	}

	/// <summary>
	/// Like the other persisted flags, this reads 0 until something stores a value under its key.
	/// </summary>
	public int IsAdsRemove{
		get{
			return PlayerPrefs.GetInt("IsAdsRemove");
		}
		set{
			PlayerPrefs.SetInt("IsAdsRemove",value);
		}
	}
	public int IsJet2Purchased{
		get{
			return PlayerPrefs.GetInt("IsJet2Purchased");
		}
		set{
			PlayerPrefs.SetInt("IsJet2Purchased",value);
		}
	}
	public int IsJet3Purchased{
		get{
			return PlayerPrefs.GetInt("IsJet3Purchased");
		}
		set{
			PlayerPrefs.SetInt("IsJet3Purchased",value);
		}
	}
}
