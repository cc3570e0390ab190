/*
 * Runs the flow of one level. Start resets the shared static state and reads the saved best score.
 * Update saves the score and the level-clear flag and handles the Escape pause toggle. OnGUI draws
 * the HUD and whichever overlay applies: pause, game over or level complete. Health at or below
 * zero switches OnGUI to the game-over screen. Once kill counts no remaining tagged enemies it
 * sets unlock and check, so Update saves the clear flag and OnGUI shows the completion screen.
 * Each button that leaves a screen sets Time.timeScale back to 1 around its scene load.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameController : MonoBehaviour
{
    /// <summary>
    /// The health bar is drawn from this value; OnGUI copies playerHealth into it whenever health
    /// is below the 1000 maximum.
    /// </summary>
    public float currentHealth;
	
	/// <summary>
	/// Health-bar geometry in pixels, set once in Start as fractions of Screen.height, so the bar
	/// scales with screen height only.
	/// </summary>
	private int btnHealthX;
	private int btnHealthY;
	private int btnHealthWidth;
	private int btnHealthHeight;
	public Texture clockBG;
	public Texture clockFG;
	/// <summary>
	/// Static, so code holding no reference to this component can read and change it; Start resets
	/// it to 1000 each time a level starts.
	/// </summary>
	public static float playerHealth;
    public static bool isPause;
    public static bool isPlayerDestroyed;
    public Transform explosion;
    public Texture texBG;
	public Texture pause;
	public Texture gameOver;
	public Texture Level_Complete;
    public static int Score;
    public int BestScore;
	public Texture Blood;
	public GUISkin guiSkin;
	public GameObject Disable_Control;
	/// <summary>
	/// Both are set by kill when the last enemy is counted. unlock drives the clear-flag saves in
	/// Update, and check switches OnGUI to the level-complete screen and hides the HUD.
	/// </summary>
	public bool unlock;
	public bool check;
	public int EnemiesLeft;

    public virtual void Start()
    {
		// Both flags are cleared at each level start; OnGUI sets them to 1 when the game-over or
		// level-complete screen is shown.
		PlayerPrefs.SetInt("Levelclr_ads",0);
		PlayerPrefs.SetInt("Gameover_ads",0);
		Disable_Control.SetActive(true);
		isPlayerDestroyed = false;
        // Time scale may still be 0 after a pause or game over in the scene that loaded this one,
        // so it is forced back to 1 here.
        Time.timeScale = 1;
        Score = 0;
        isPause = false;
        playerHealth = 1000;
        currentHealth = 1000;
        BestScore = PlayerPrefs.GetInt("BestScore");

        // Example at Screen.height 1080: width (int)358.56 = 358, height (int)46.44 = 46, x
        // (int)183.6 = 183, y (int)70.2 = 70.
        btnHealthWidth = (int)(Screen.height * 0.332f);
        btnHealthHeight = (int)(Screen.height * 0.043f);
        btnHealthX = (int)(Screen.height * 0.170f);
        btnHealthY = (int)(Screen.height * 0.065f);
		// Counts the objects tagged Enemy at start; kill recounts them rather than decrementing
		// this value.
		EnemiesLeft = GameObject.FindGameObjectsWithTag ("Enemy").Length;
    }

    public virtual void Update()
    {
        // The best score is saved as soon as the score passes it, so the stored value stays
        // current even if the level is never finished.
        if (Score > BestScore)
        {
            BestScore = Score;
            PlayerPrefs.SetInt("BestScore", BestScore);
            PlayerPrefs.Save();
        }

        // Escape toggles pause only while the player is alive, so it cannot dismiss the game-over
        // screen.
        if (Input.GetKeyDown(KeyCode.Escape) && !(playerHealth <= 0))
        {
            isPause = !isPause;

            if (isPause)
            {
                // Pausing freezes time and disables this object's AudioSource. Resuming undoes
                // both and re-enables the control object that the pause overlay turns off.
                Time.timeScale = 0;
                audio.enabled = false;
            }
            else
            {
                Time.timeScale = 1;
                audio.enabled = true;
                Disable_Control.SetActive(true);
            }
        }

		// Each block runs whenever unlock is set and the scene name matches. After clearing, the
		// key is rewritten and saved every frame.
		if(Application.loadedLevelName== "Zombie_Level1" && unlock)
		{
			Debug.Log ("Zombie_Level1");
			PlayerPrefs.SetInt("level1_clr", 1);
			PlayerPrefs.Save();
		}

		if(Application.loadedLevelName== "Zombie_Level2" && unlock)
		{
			
			PlayerPrefs.SetInt("level2_clr", 1);
			PlayerPrefs.Save();
		}
		
		if(Application.loadedLevelName== "Zombie_Level3" && unlock)
		{
			
			PlayerPrefs.SetInt("level3_clr", 1);
			PlayerPrefs.Save();
		}

		if(Application.loadedLevelName== "Zombie_Level4" && unlock)
		{
			
			PlayerPrefs.SetInt("level4_clr", 1);
			PlayerPrefs.Save();
		}

		if(Application.loadedLevelName== "Zombie_Level5" && unlock)
		{
			
			PlayerPrefs.SetInt("level5_clr", 1);
			PlayerPrefs.Save();
		}

		if(Application.loadedLevelName== "Zombie_Level6" && unlock)
		{
			
			PlayerPrefs.SetInt("level6_clr", 1);
			PlayerPrefs.Save();
		}

		if(Application.loadedLevelName== "Zombie_Level7" && unlock)
		{
			
			PlayerPrefs.SetInt("level7_clr", 1);
			PlayerPrefs.Save();
		}

		if(Application.loadedLevelName== "Zombie_Level8" && unlock)
		{
			
			PlayerPrefs.SetInt("level8_clr", 1);
			PlayerPrefs.Save();
		}

		if(Application.loadedLevelName== "Zombie_Level9" && unlock)
		{
			
			PlayerPrefs.SetInt("level9_clr", 1);
			PlayerPrefs.Save();
		}
    }

    /// <summary>
    /// OnGUI schedules this 0.3 seconds after drawing the blood overlay; clearing the flag ends the
    /// flash.
    /// </summary>
    public virtual void delayIt()
    {
        StaticEnemyAI.isDrawBloodTexture = false;
    }

	public virtual void kill()
	{
		// One is subtracted from the tagged count, so if only one tagged enemy is found,
		// EnemiesLeft becomes 0 and the level counts as cleared. Once unlock and check are set,
		// nothing here clears them.
		EnemiesLeft = GameObject.FindGameObjectsWithTag ("Enemy").Length-1;
		
		if (EnemiesLeft <= 0) {
			unlock = true;
			check = true;		
		}
	}

    public virtual void OnGUI()
    {

        GUI.skin = guiSkin;
        // The font scales with screen width, e.g. 1920 / 40 = 48.
        guiSkin.customStyles[0].fontSize = Screen.width / 40;
        if (StaticEnemyAI.isDrawBloodTexture)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width,Screen.height),Blood);
            // OnGUI can run several times per frame, and each call made while the flag is set
            // schedules another delayIt.
            Invoke("delayIt", 0.3f);
        }
        // The HUD is drawn only during play: not paused, still alive and the level not yet
        // complete.
        if (!isPause && !(playerHealth <= 0) && !check)
        {
			
			
			float healthmeter;
			// At full health the bar keeps the last currentHealth; below full, currentHealth
			// follows playerHealth. Example: playerHealth 500 with width 358 gives (500/1000) ×
			// 358 / 1.23 ≈ 145.5 pixels.
			if (playerHealth == 1000)
				healthmeter = ((currentHealth/1000) * btnHealthWidth)/1.23f;
			else
			{
				currentHealth = playerHealth;
				healthmeter = (currentHealth/1000) * btnHealthWidth/1.23f;
			}
			
			// The fill is drawn before the frame texture so the frame lies on top. Its height is
			// btnHealthHeight × (1 − 1.6), e.g. −27.6 for a height of 46.
			GUI.DrawTexture(new Rect(Screen.height * 0.21f, btnHealthY + btnHealthY *0.55f,healthmeter, btnHealthHeight - btnHealthHeight*1.6f),clockFG);
			GUI.DrawTexture(new Rect(btnHealthX,btnHealthY,btnHealthWidth,btnHealthHeight),clockBG);
			
			// The on-screen pause button pauses just as Escape does; resuming then goes through
			// the Resume button or Escape.
			if (GUI.Button(new Rect(Screen.width *0.03f,Screen.height * 0.047f,Screen.height *0.09f,Screen.height *0.09f), string.Empty,guiSkin.customStyles[1]))
			{
				
				isPause = true;
				audio.enabled = false;
				Time.timeScale = 0;
			}
				
				

            GUI.Label(new Rect(Screen.height * 0.03f, Screen.height *0.160f, Screen.height * 0.2f, Screen.height * 0.2f),"Score: " + Score,guiSkin.customStyles[0]);
            GUI.Label(new Rect(Screen.height * 0.03f, Screen.height * 0.21f, Screen.height * 0.20f,Screen.height *0.20f),"BestScore : "+ PlayerPrefs.GetInt("BestScore"),guiSkin.customStyles[0]);
        }

        if (isPause)
        {
            // Runs on every OnGUI call while paused, so the control object stays off until a
            // button turns it back on.
            Disable_Control.SetActive(false);
            GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),texBG);
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),pause);


			


            // Resume also restores the listener volume, but only when music is saved as on.
            if (GUI.Button(new Rect(Screen.width * 0.39f,Screen.height * 0.33f,Screen.width * 0.22f,Screen.height * 0.14f),string.Empty,guiSkin.customStyles[2]))
            {
				if (PlayerPrefs.GetString("MusicOn") == "True") AudioListener.volume = 1;
                isPause = false;
				Time.timeScale = 1;
				audio.enabled= true;
                Disable_Control.SetActive(true);
				
				
            }
            // Restart reloads the current scene index; Start then resets health, score and pause
            // state.
            if (GUI.Button(new Rect(Screen.width * 0.385f,Screen.height * 0.49f,Screen.width * 0.22f,Screen.height * 0.14f),string.Empty,guiSkin.customStyles[3]))
            {
				if (PlayerPrefs.GetString("MusicOn") == "True") AudioListener.volume = 1;
				StartCoroutine(Load());	
				Time.timeScale = 1;
				audio.enabled=true;
				isPause = false;
				Application.LoadLevel(Application.loadedLevel);
			}
            // The main menu is scene index 0.
            if (GUI.Button(new Rect(Screen.width * 0.385f,Screen.height * 0.65f,Screen.width * 0.22f,Screen.height * 0.14f),string.Empty,guiSkin.customStyles[4]))
            {
				StartCoroutine(Load());
                Time.timeScale = 1;
				audio.enabled=true;
				isPause = false;				
				Application.LoadLevel(0);
            }

        }
        if (playerHealth <= 0)
        {
			// Each OnGUI call while dead repeats these writes and the best-score check, since
			// nothing here stops them once the game-over screen is up.
			PlayerPrefs.SetInt("Gameover_ads",1);
			Time.timeScale = 0;
			audio.enabled=false;	
			if (Score > BestScore)
			{
				BestScore = Score;
				PlayerPrefs.SetInt("BestScore", BestScore);
				PlayerPrefs.Save();
			}
			
			
				isPlayerDestroyed = true;
			
            GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),texBG);
			Disable_Control.SetActive(false);
            GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),gameOver);


            if (GUI.Button(new Rect(Screen.width * 0.39f,Screen.height * 0.40f,Screen.width * 0.22f,Screen.height * 0.14f),string.Empty,guiSkin.customStyles[3]))
            {
				Time.timeScale = 1;
				audio.enabled=true;	
				StartCoroutine(Load());	
				isPause = false;				
                Application.LoadLevel(Application.loadedLevel);
				Disable_Control.SetActive(true);
            }
            if (GUI.Button(new Rect(Screen.width * 0.385f,Screen.height * 0.58f,Screen.width * 0.22f,Screen.height * 0.14f),string.Empty,guiSkin.customStyles[4]))
            {
				Time.timeScale = 1;
				audio.enabled=true;
				StartCoroutine(Load());
                Application.LoadLevel(0);
            }

        }
		// check is never reset in this class, so the completion screen stays until a scene load
		// replaces the component.
		if (check == true) {
			
			Debug.Log ("game complete");
			PlayerPrefs.SetInt("Levelclr_ads",1);
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), Level_Complete);
			
			if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.33f, Screen.width * 0.22f, Screen.height * 0.145f), string.Empty, guiSkin.customStyles [5])) {
				// The next level is the following build index; the lines after the load call still
				// run in this call.
				Application.LoadLevel (Application.loadedLevel + 1);
				Time.timeScale = 1;
				audio.enabled=true;
			isPause = false;
			}
			if (GUI.Button(new Rect(Screen.width * 0.385f,Screen.height * 0.49f,Screen.width * 0.22f,Screen.height * 0.14f),string.Empty,guiSkin.customStyles[3]))
			{
				if (PlayerPrefs.GetString("MusicOn") == "True") AudioListener.volume = 1;
				StartCoroutine(Load());
				Time.timeScale = 1;
				audio.enabled=true;	
				isPause = false;				
				Application.LoadLevel(Application.loadedLevel);
			}
			if (GUI.Button(new Rect(Screen.width * 0.38f,Screen.height * 0.65f,Screen.width * 0.22f,Screen.height * 0.14f),string.Empty,guiSkin.customStyles[4]))
			{
				StartCoroutine(Load());
				Time.timeScale = 1;
				audio.enabled=true;
				isPause = false;				
				Application.LoadLevel(0);
			}

			
			
		}


    }

    public virtual void DrawPauseDialog()
    {
    }


	/// <summary>
	/// Shows the large activity indicator on handheld devices and ends after one zero-second wait;
	/// callers start it just before loading a scene.
	/// </summary>
	public virtual IEnumerator Load(){
		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		
		yield return new WaitForSeconds(0);
		
	}
	public virtual void Main() { }
}
