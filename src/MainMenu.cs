/*
 * Runs the main menu. Start shows or hides the home, help and about panels. It restores the saved
 * sound setting and calls into the Android activity's static ctx object for ads, the plus-one
 * button and sign-in. Update restores the time scale and handles the Escape key through three menu
 * states. The public button methods switch panels, load the game scene, share, or toggle sound.
 * Flags on gamelogic_engine carry state in both directions.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	GameObject homePanel;
	GameObject helpPanel;
	GameObject aboutPanel;
	GameObject sound;
	GameObject help;
	GameObject play;
	GameObject share;
	GameObject about;
	public AudioClip ClickSound;
	/// <summary>
	/// True while the exit prompt is up and the home panel is hidden; it lets Escape toggle between
	/// those two states.
	/// </summary>
	bool exitCall;
	public GameObject privacy_policy_prompt;
	// Use this for initialization
	void Start () {
		
		using (AndroidJavaClass classAndroid = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject objActivity = classAndroid.GetStatic<AndroidJavaObject>("ctx"))
			{
				objActivity.Call("hideAds",false);
			}
		}

		// Calls the activity's hideplusOneButton with false.
		GPlusTrue ();
		homePanel = GameObject.Find("HomePanel");
		helpPanel = GameObject.Find("HelpPanel");
		aboutPanel = GameObject.Find("AboutPanel");
		
		// Help and about start hidden; only their buttons or Escape change that later.
		NGUITools.SetActive(helpPanel, false);
		NGUITools.SetActive(aboutPanel, false);
		
		play = GameObject.Find("PlayButton");
		help = GameObject.Find("helpButton");
		about = GameObject.Find("aboutButton");
		share = GameObject.Find("shareButton");
		sound = GameObject.Find("soundButton");
		
		// Mirrors the "muzic" preference (0 off, 1 on) into the sprite,
		// gamelogic_engine._CheckSound and the global listener volume, so all three agree.
		if (PlayerPrefs.HasKey ("muzic")) 
		{
			if(PlayerPrefs.GetInt ("muzic") == 0)
			{
				sound.GetComponent<UISprite> ().spriteName="last_stand_sound_off";
				gamelogic_engine._CheckSound=0;
				AudioListener.volume = 0;
			}
			else
			{
				sound.GetComponent<UISprite> ().spriteName="last_stand_sound_on";
				gamelogic_engine._CheckSound=1;
				AudioListener.volume = 1;
			}
				
		}
		else
		{
			// With no saved key, sound defaults to on and is stored, so soundOnOff always finds 0
			// or 1.
			PlayerPrefs.SetInt("muzic",1);
			sound.GetComponent<UISprite> ().spriteName="last_stand_sound_on";
			gamelogic_engine._CheckSound=1;
			AudioListener.volume = 1;
		}

		
		using (AndroidJavaClass classLogin = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject objLogin = classLogin.GetStatic<AndroidJavaObject>("ctx"))
			{
				objLogin.Call("onSignInButtonClicked");
			}
		}
		// The prompt is hidden here and shown only through privacy_open.
		privacy_policy_prompt.SetActive (false);
	}

	/// <summary>
	/// Passes true to hideAds while the prompt is open; privacy_close passes false again.
	/// </summary>
	void privacy_open ()
	{
		using (AndroidJavaClass classAndroid = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject objActivity = classAndroid.GetStatic<AndroidJavaObject>("ctx"))
			{
				objActivity.Call("hideAds",true);
			}
		}

		privacy_policy_prompt.SetActive (true);
	}

	void privacy_close ()
	{
		using (AndroidJavaClass classAndroid = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject objActivity = classAndroid.GetStatic<AndroidJavaObject>("ctx"))
			{
				objActivity.Call("hideAds",false);
			}
		}

		privacy_policy_prompt.SetActive (false);

	}
	
	// Update is called once per frame
	void Update () {
		// A scale of 6 steps down by 0.1 per frame until it is no longer above 5, then it snaps to
		// 1 on the next frame.
		if (Time.timeScale > 5) {
				Time.timeScale -= 0.1f;
		}
		else
		if (Time.timeScale!=1)
			Time.timeScale=1;
		
		// A one-shot request: the flag is cleared at once so the home panel is restored only on
		// this frame.
		if (gamelogic_engine.is_active_menu) 
		{
			exitCall=false;
			gamelogic_engine.is_active_menu = false;
			NGUITools.SetActive(homePanel,true);

			using (AndroidJavaClass classAndroid = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
			{
				using (AndroidJavaObject objActivity = classAndroid.GetStatic<AndroidJavaObject>("ctx"))
				{
					objActivity.Call("hideAds",false);
				}
			}
		}
		
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// The help and about sprites are reset here because their buttons set them to their
			// "off" look.
			if(NGUITools.GetActive(helpPanel) || NGUITools.GetActive(aboutPanel))
			{
				help.GetComponent<UISprite> ().spriteName="last_stand_help_on";
				about.GetComponent<UISprite> ().spriteName="last_stand_about_on";
				NGUITools.SetActive(homePanel,true);
				NGUITools.SetActive(helpPanel, false);
				NGUITools.SetActive(aboutPanel, false);
			}
			else if(NGUITools.GetActive(homePanel) && !exitCall)
			{
				NGUITools.SetActive(homePanel,false);	
				exitCall=true;
				gamelogic_engine.is_show_prompt=true;

				using (AndroidJavaClass classAndroid = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
				{
					using (AndroidJavaObject objActivity = classAndroid.GetStatic<AndroidJavaObject>("ctx"))
					{
						objActivity.Call("hideAds",true);
					}
				}
			}
			else if(!NGUITools.GetActive(homePanel) && exitCall)
			{
				Debug.Log("true face");
				NGUITools.SetActive(homePanel,true);
				exitCall=false;
				gamelogic_engine.is_show_prompt=false;
				using (AndroidJavaClass classAndroid = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
				{
					using (AndroidJavaObject objActivity = classAndroid.GetStatic<AndroidJavaObject>("ctx"))
					{
						objActivity.Call("hideAds",false);
					}
				}
			}
		}
	}
	
	public void helpButton()
	{
		// The sprite switches to its off look; the Escape handler switches it back.
		help.GetComponent<UISprite> ().spriteName="last_stand_help_off";
		audio.PlayOneShot(ClickSound);	
		NGUITools.SetActive(homePanel,false);	
		NGUITools.SetActive(helpPanel, true);
	}
	
	public void aboutButton()
	{
		about.GetComponent<UISprite> ().spriteName="last_stand_about_off";
		audio.PlayOneShot(ClickSound);	
		NGUITools.SetActive(homePanel,false);
		NGUITools.SetActive(helpPanel, false);
		NGUITools.SetActive(aboutPanel, true);
	}
	
	public void playButton()
	{
		// The sprite changes just before the scene load replaces this menu.
		play.GetComponent<UISprite> ().spriteName="last_stand_start_off";
		audio.PlayOneShot(ClickSound);			                                       
		Application.LoadLevel("Game");
	}
	
	
	public void shareButton()
	{
		audio.PlayOneShot(ClickSound);
		using (AndroidJavaClass classAndroid = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject objActivity = classAndroid.GetStatic<AndroidJavaObject>("ctx"))
			{
				objActivity.Call<string>("ShareOption", " check it out 'Dino Shooter' -https://play.google.com/store/apps/details?id=games.action.ls");
			}
		}
	}
	
	/// <summary>
	/// Only 0 and 1 are handled; any other stored value leaves the setting unchanged.
	/// </summary>
	public void soundOnOff()
	{
		int mMuzic=PlayerPrefs.GetInt ("muzic");
		if (mMuzic == 0) {
			PlayerPrefs.SetInt ("muzic", 1);
			sound.GetComponent<UISprite> ().spriteName = "last_stand_sound_on";
			gamelogic_engine._CheckSound = 1;
			AudioListener.volume = 1;
		}
		else
		if (mMuzic == 1) {
			PlayerPrefs.SetInt ("muzic", 0);
			sound.GetComponent<UISprite> ().spriteName = "last_stand_sound_off";
			gamelogic_engine._CheckSound = 0;
			AudioListener.volume = 0;
				}
	}
	
	void GPlusTrue ()
	{
		using (AndroidJavaClass classAndroid = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject objActivity = classAndroid.GetStatic<AndroidJavaObject>("ctx"))
			{
				objActivity.Call("hideplusOneButton", false);
			}
		}
	}
}
