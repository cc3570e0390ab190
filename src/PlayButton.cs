/*
 * Main menu. On start it normalizes the saved MusicOn and SoundOn strings and loads button
 * textures from Resources. Each OnGUI call then draws one of four views chosen by isQuit,
 * isSetting and isHelp. The quit dialog takes precedence, then settings, then help; otherwise it
 * draws the menu with Play, Help and Settings buttons. Music and sound are stored as the strings
 * "True" and "False": Update applies MusicOn to the global listener volume every frame, and
 * SoundOn decides whether button clicks play.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayButton : MonoBehaviour {

	private Texture missionBtn;
	private Texture texMusicOn;
	private Texture texMusicOff;
	private Texture texShare;
	private Texture texApp;
	private Texture texSoundOn;
	private Texture texSoundOff;
	private Texture texQuit;
	private Texture texTryMe;
	private Texture texDialogue;
	private Texture texCancel;
	private Texture texHelp;

	private float SW;
	private float SH;

	public Texture BG;
	public GUISkin mySkin;
	
	/// <summary>
	/// Toggled by Escape in Update; while it is true, OnGUI shows only the quit dialog, whatever
	/// isSetting and isHelp hold.
	/// </summary>
	private bool isQuit;
	private bool istexTryMe;
	private Rect rectTryMe;
	public bool isSetting;
	public bool isHelp;




	public AudioClip buttonClick;


	/// <summary>
	/// Screen size is read once here, so layouts using SW and SH keep the size from when the
	/// component woke.
	/// </summary>
	public virtual void Awake(){
		SW = Screen.width;
		SH = Screen.height;
		istexTryMe = true;
		rectTryMe = new Rect(0,Screen.height - Screen.height * 0.256f, Screen.height * 0.256f,Screen.height * 0.256f);

	}

	// Use this for initialization
	public virtual void Start () {
		// Any stored value other than "False", including a missing key, becomes "True", so both
		// settings default to on.
		if (PlayerPrefs.GetString("MusicOn")=="False"){
			PlayerPrefs.SetString("MusicOn", "False");
			PlayerPrefs.Save();
		}
		else{
			PlayerPrefs.SetString("MusicOn", "True");
			PlayerPrefs.Save();
		}
		
		if (PlayerPrefs.GetString("SoundOn")=="False"){
			PlayerPrefs.SetString("SoundOn", "False");
			PlayerPrefs.Save();
		}
		else{
			
			PlayerPrefs.SetString("SoundOn", "True");
			PlayerPrefs.Save();
		}
		

		// The settings, help and quit views draw these textures, so they must be loaded before
		// OnGUI uses them.
		LoadMyResources();

	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) isQuit = !isQuit;
		// Volume is reapplied every frame, so a toggle made in settings takes effect on the next
		// Update.
		if (PlayerPrefs.GetString ("MusicOn") == "True") AudioListener.volume = 1;
		if (PlayerPrefs.GetString ("MusicOn") == "False") AudioListener.volume = 0;
	}

	public virtual void OnGUI () {
		GUI.skin = mySkin;
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),BG);
		// Any key closes help. Escape also toggles isQuit in Update, so pressing it leaves help
		// and opens the quit dialog.
		if(isHelp)
			if(Input.anyKeyDown || Input.GetKeyDown(KeyCode.Escape))
			isHelp = false;
		if(!isQuit)
		{
			if(!isSetting && !isHelp)
			{



		
					// Buttons are placed by fractions of SW but sized by SH; at 1920×1080, Play
					// sits at (787.2, 594) and measures 324 × 108.
					if (GUI.Button(new Rect(SW * 0.41f, SH *0.55f,SH * 0.3f, SH * 0.1f), string.Empty,mySkin.customStyles[0]))
				{
					if (PlayerPrefs.GetString("SoundOn") == "True")
						GetComponent<AudioSource>().PlayOneShot(buttonClick,2);

					StartCoroutine(Load());
					// Play loads scene index 2 right after starting the indicator coroutine.
					Application.LoadLevel (2);
				}
				
					if (GUI.Button(new Rect(SW * 0.16f, SH *0.55f,SH * 0.3f, SH * 0.1f), string.Empty,mySkin.customStyles[6]))
				{
					if (PlayerPrefs.GetString("SoundOn") == "True")
						GetComponent<AudioSource>().PlayOneShot(buttonClick,2);
					isHelp = true;
				}
					
					if (GUI.Button(new Rect(SW * 0.66f, SH *0.55f,SH * 0.3f, SH * 0.1f), string.Empty,mySkin.customStyles[3]))
					{
					if (PlayerPrefs.GetString("SoundOn") == "True")
						GetComponent<AudioSource>().PlayOneShot(buttonClick,2);
						isSetting = true;
					}



				
			}
			else if(isSetting)
			{


				GUI.DrawTexture(new Rect(0,0,SW, SH),BG);
				GUI.DrawTexture (new Rect (SW * 0.25f, SH * 0.30f, SW * 0.5f, SH * 0.421f), texDialogue);
				if (GUI.Button (new Rect (SW * 0.72f, SH * 0.255f, SH * 0.09f, SH * 0.09f), texCancel,mySkin.customStyles[5]))
						isSetting = false;

				// Each toggle shows the texture for the current state; a click writes the opposite
				// string and saves it at once.
				if (PlayerPrefs.GetString("MusicOn") == "True")
				{
					if (GUI.Button(new Rect(SW *0.30f,SH *0.48f,SH *0.30f, SH *0.1f), texMusicOn,mySkin.customStyles[5]))
					{
						PlayerPrefs.SetString("MusicOn", "False");
						PlayerPrefs.Save();
					}
				}
				else
				{
					if (GUI.Button(new Rect(SW *0.30f,SH *0.48f,SH *0.30f, SH *0.1f), texMusicOff,mySkin.customStyles[5]))
					{
						// Turning music on plays the click only if sound is saved as on.
						if (PlayerPrefs.GetString("SoundOn") == "True")
							GetComponent<AudioSource>().PlayOneShot(buttonClick,2);
						PlayerPrefs.SetString("MusicOn", "True");
						PlayerPrefs.Save();
					}
				}
				
				if (PlayerPrefs.GetString("SoundOn") == "True")
				{
					if(GUI.Button(new Rect(SW * 0.53f, SH *0.48f, SH *0.30f, SH * 0.1f), texSoundOn, mySkin.customStyles[5]))
					{
						PlayerPrefs.SetString("SoundOn", "False");
						PlayerPrefs.Save();
					}
				}
				else
				{
					if(GUI.Button(new Rect(SW * 0.53f, SH *0.48f, SH *0.30f, SH * 0.1f), texSoundOff, mySkin.customStyles[5]))
					{
						// Turning sound on always plays the click, since sound is being enabled;
						// turning either setting off plays nothing.
						GetComponent<AudioSource>().PlayOneShot(buttonClick,2);
						PlayerPrefs.SetString("SoundOn", "True");
						PlayerPrefs.Save();
					}
				}




			}
			else if(isHelp)
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),texHelp);
		}
		else
		{

			GUI.DrawTexture(new Rect(0,0,SW,SH),BG);
			GUI.DrawTexture(new Rect(SW * 0.25f, SH * 0.30f, SW * 0.5f, SH * 0.421f),texQuit);
			// The left button quits the application; the right button closes the dialog, as
			// another Escape press also does.
			if(GUI.Button(new Rect(SW * 0.269f, SH *0.33f +SH * 0.28f, SH *0.15f, SH * 0.08f),string.Empty))
				Application.Quit();
			if(GUI.Button(new Rect(SW * 0.65f, SH *0.33f +SH * 0.28f, SH *0.15f, SH * 0.08f),string.Empty))
				isQuit = false;
			
		}
		
		
	}
	
	
	public virtual void LoadMyResources(){
		// Each name is a path under a Resources folder; Resources.Load returns null if nothing
		// matches, leaving that field null.
		missionBtn = (Texture) Resources.Load ("Play",typeof(Texture));
		texMusicOn = (Texture) Resources.Load ("Music_On_Btn",typeof(Texture));
		texMusicOff = (Texture) Resources.Load ("Music_Off_Btn",typeof(Texture));
		texShare = (Texture) Resources.Load ("Share_Btn",typeof(Texture));
		texApp = (Texture) Resources.Load ("more_apps_btn",typeof(Texture));
		texSoundOn = (Texture) Resources.Load ("Sound_On_Btn",typeof(Texture));
		texSoundOff = (Texture) Resources.Load ("Sound_Off_Btn",typeof(Texture));
		texQuit = (Texture) Resources.Load ("texQuit",typeof(Texture));
		texTryMe = (Texture) Resources.Load ("texTryMe",typeof(Texture));
		texDialogue = (Texture) Resources.Load ("Dialogue",typeof(Texture));
		texCancel = (Texture) Resources.Load ("cancel",typeof(Texture));
		texHelp = (Texture) Resources.Load ("texHelp",typeof(Texture));
	}
	
	
	/// <summary>
	/// Starts the large handheld activity indicator and ends after a single zero-second wait; it is
	/// started just before a scene load.
	/// </summary>
	public virtual IEnumerator Load(){

		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		
		yield return new WaitForSeconds(0);
		
	}
	public virtual void Main() { }
}
