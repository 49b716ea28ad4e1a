/*
 * Keeps one object alive across scenes that drives the Android activity's ads, sign-in, splash
 * screen and exit prompt through JNI calls, each made on the activity class's static "ctx" object.
 * Awake configures ads and sign-in and starts polling the activity for an interstitial interval.
 * Start shows a privacy prompt on every launch until accept_privacy stores the choice, and
 * otherwise loads the "Start" scene. Every frame, Update copies the sound preference into
 * _CheckSound and shows an interstitial when show_fulladscounter equals the nonzero interval.
 * OnGUI draws an exit prompt whenever the static is_show_prompt flag is set.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Names eight coordinate systems, screen or local, measured in pixels, normalized units,
/// centimeters or inches.
/// </summary>
public enum TouchCoordSys { SCREEN_PX, SCREEN_NORMALIZED, SCREEN_CM, SCREEN_INCH, LOCAL_PX, LOCAL_NORMALIZED, LOCAL_CM, LOCAL_INCH }

public class gamelogic_engine : MonoBehaviour {


	/// <summary>
	/// Interval returned by the activity's getInterval; while it stays 0, Update never shows a
	/// full-screen ad.
	/// </summary>
	public static int full_ads_counter;
	public static GUISkin ads_skin;

	private bool is_login;
	public static string AppID;
	public static bool isShare;
	public static bool is_menu;
	public static bool is_menu_close;
	public static int _CheckSound;
	public GameObject privacy_policy_prompt;
	public static int fullAds_counter;
	private int swipe_frames;
	/// <summary>
	/// When this equals a nonzero full_ads_counter, Update resets it to 0 and shows an ad; with an
	/// interval of 3, the ad fires once this reaches 3.
	/// </summary>
	public static int show_fulladscounter=0;
	public static bool is_active_menu=false;
	/// <summary>
	/// Static flag that gates the OnGUI prompt and SwipeTexture; the Exit and Back buttons clear
	/// it.
	/// </summary>
	public static bool is_show_prompt=false;
	public Texture txt_bg;
	public Texture txt_back;
	public Texture txt_exit;
	public Texture _txt_rateus;
	public Texture txt_exit_text;
	public Texture more_games;
	public Texture download_games;
	public Texture games;
	public Texture game_bg;
	private string GPLUS_COLORCODE = "#00a8e6";
	private string GPLUS_TEXT ="Recommend Us";
	/// <summary>
	/// Percentage enlargement of button textures: at 15, a texture 100 px wide becomes 115 units on
	/// the 800-wide reference layout.
	/// </summary>
	private float _size=15;
	/// <summary>
	/// Passed to loadInterstital and flipped after each call, so successive interstitial requests
	/// alternate between false and true.
	/// </summary>
	private bool is_alternate_ads;
	
	/// <summary>
	/// DontDestroyOnLoad keeps this component, its coroutine and its ad counter running after Start
	/// loads another scene; each using block releases its JNI references once its call returns.
	/// </summary>
	void Awake(){

		DontDestroyOnLoad(this);
		
		using(AndroidJavaClass javaClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")){
			using(AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("ctx")){
		activity.Call("hideAds", false);// pass false to show ads
			}
		}

		using(AndroidJavaClass javaClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")){
			using(AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("ctx")){
				activity.Call("IntializeIntertital");
			}
		}

		using(AndroidJavaClass javaClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")){
			using(AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("ctx")){
				activity.Call("setBuildForGplay","1");
			}
		}

		using(AndroidJavaClass javaClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")){
			using(AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("ctx")){
				activity.Call("intailizeGPlusText",new object[]{GPLUS_COLORCODE,GPLUS_TEXT,9});
			}
		}
		using(AndroidJavaClass javaClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")){
			using(AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("ctx")){
				activity.Call("intailizeGPlusButton",new object[]{1,10,0});
			}
		}
		using(AndroidJavaClass javaClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")){
			using(AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("ctx")){
				activity.Call("hideplusOneButton",true);
			}
		}
		using(AndroidJavaClass javaClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")){
			using(AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("ctx")){
				is_login= activity.Call<bool>("isLogin");
			}
		}
		// Sign-in is requested only when the activity reports the player is not yet logged in.
		if(!is_login){
			using(AndroidJavaClass javaClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")){
				using(AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("ctx")){
					activity.Call("onSignInButtonClicked");
				}
			}
		}
		StartCoroutine("wait_ads_counter");

	}
	/// <summary>
	/// Waits one second after Start before asking the activity to hide its splash view.
	/// </summary>
	private IEnumerator Hide()
	{
		yield return new WaitForSeconds (1);
		using(AndroidJavaClass javaClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")){
			using(AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("ctx")){
				activity.Call("hideSplashView");
			}
		}
	}
	private void Start(){

		StartCoroutine ("Hide");
		ads_skin = Resources.Load("New GUISkin") as GUISkin;
		AppID="YOUR_APP_ID";//set ur app id here
		using(AndroidJavaClass javaClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")){
			using(AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("ctx")){
				activity.Call("set_AppId",AppID);
			}
		}

		// On the first launch the key is missing, so it is set to true and the prompt is shown;
		// only accept_privacy stores false.
		if(!PlayerPrefs.HasKey("isPrivacyPolicy")){
			PlayerPrefsX.SetBool("isPrivacyPolicy", true);
		}
		if(PlayerPrefsX.GetBool("isPrivacyPolicy")){
			using(AndroidJavaClass javaClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")){
				using(AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("ctx")){
					// Ads stay hidden while the privacy prompt is visible, overriding the
					// hideAds(false) call made in Awake.
					activity.Call("hideAds",true);
				}
			}
			
			privacy_policy_prompt.SetActive(true);
		}
		else{
			privacy_policy_prompt.SetActive(false);
			Application.LoadLevel("Start");
		}
	}

	/// <summary>
	/// Undoes Start's privacy branch: shows ads again, stores false so later launches skip the
	/// prompt, hides the prompt and loads the "Start" scene.
	/// </summary>
	private void accept_privacy(){
		using(AndroidJavaClass javaClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")){
			using(AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("ctx")){
				activity.Call("hideAds",false);
			}
		}
		PlayerPrefsX.SetBool("isPrivacyPolicy", false);
		privacy_policy_prompt.SetActive(false);
		Application.LoadLevel("Start");
	}

	void Update(){

		// _CheckSound becomes 0 when "muzic" is stored as 0 and 1 for any other value; it stays
		// unchanged while the key is absent.
		if(PlayerPrefs.HasKey("muzic")){
			if(PlayerPrefs.GetInt("muzic")==0){
				_CheckSound=0;
			}
			else{
				_CheckSound=1;
			}
		}

		// Because show_fulladscounter starts at 0, the nonzero guard stops an ad from firing on
		// the first frames, while the interval is still unknown.
		if(show_fulladscounter==full_ads_counter && full_ads_counter!=0)
		{
			show_fulladscounter=0;
			showfullAds ();

		}
	}

	private void SwipeTexture(){
		if(is_show_prompt){
			// swipe_frames counts 0 to 51 before wrapping; below 30 it shows download_games, from 30
			// on it shows more_games, so the texture alternates.
			if(swipe_frames>=30){
				games=more_games;
			}else if(swipe_frames<30)
				games=download_games;

			if(swipe_frames>50)
				swipe_frames=0;
			swipe_frames++;
		}
	}

	void OnGUI(){
		if(is_show_prompt){
			prompt_cp();
		}
	}
  /// <summary>
  /// Positions are laid out on an 800x480 reference: x scales by Screen.width/800 and y by
  /// Screen.height/480, while button width and height both scale by Screen.width/800. On a 1600x960
  /// screen, a 100x50 exit texture lands at (10, 510) and is 230x115.
  /// </summary>
  private void prompt_cp(){
		GUI.skin = ads_skin;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), game_bg);
		GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b,50);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), txt_bg);
		GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b,255);
		GUI.DrawTexture(new Rect(Screen.width*180f/800f, Screen.height*20f/480f, Screen.width*txt_exit_text.width/800f, Screen.height*txt_exit_text.height/480f),txt_exit_text);
		
		GUI.DrawTexture(new Rect(Screen.width*5f/800f,Screen.height*255f/480f, Screen.width*(txt_exit.width + _size*txt_exit.width/100)/800, Screen.width*(txt_exit.height + _size*txt_exit.height/100)/800),txt_exit);
		// Each button is an invisible GUI.Button with an empty label, placed over the same
		// rectangle as its texture so the texture receives the clicks.
		if(GUI.Button(new Rect(Screen.width*5f/800f,Screen.height*255f/480f, Screen.width*(txt_exit.width + _size*txt_exit.width/100)/800, Screen.width*(txt_exit.height + _size*txt_exit.height/100)/800),string.Empty))
		{
			
			// Exit closes the prompt and sets is_active_menu before asking the activity to exit.
			is_show_prompt=false;
			is_active_menu=true;
			using(AndroidJavaClass javaClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")){
				using(AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("ctx")){
					activity.Call("exit_Activity");
				}
			}
		}
				
		GUI.DrawTexture(new Rect(Screen.width*300f/800f, Screen.height*260f/480f, Screen.width*(_txt_rateus.width + _size*_txt_rateus.width/100)/800, Screen.width*(_txt_rateus.height + _size*_txt_rateus.height/100)/800),_txt_rateus);
		if(GUI.Button(new Rect(Screen.width*300f/800f, Screen.height*260f/480f, Screen.width*(_txt_rateus.width + _size*_txt_rateus.width/100)/800, Screen.width*(_txt_rateus.height + _size*_txt_rateus.height/100)/800),string.Empty))
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=games.action.ls");
		}

		GUI.DrawTexture(new Rect(Screen.width*640f/800f, Screen.height*260f/480f, Screen.width*(txt_back.width + _size*txt_back.width/100)/800, Screen.width*(txt_back.height + _size*txt_back.height/100)/800),txt_back);
		if(GUI.Button(new Rect(Screen.width*640f/800f, Screen.height*260f/480f, Screen.width*(txt_back.width + _size*txt_back.width/100)/800, Screen.width*(txt_back.height + _size*txt_back.height/100)/800),string.Empty))
		{
			// Back only closes the prompt and sets is_active_menu, and does not call into the
			// activity.
			is_show_prompt=false;
			is_active_menu=true;
		}
		
		// Restores the default skin so that later GUI drawing does not inherit ads_skin.
		GUI.skin = null;     
		
	}
	/// <summary>
	/// Polls getInterval once a second and restarts itself while the result is 0, so
	/// full_ads_counter is set once, with the first nonzero value.
	/// </summary>
	private IEnumerator wait_ads_counter(){
		yield return new WaitForSeconds(1);
		using(AndroidJavaClass javaClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")){
			using(AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("ctx")){
				full_ads_counter =activity.Call<int>("getInterval");
			}
		}
		if(full_ads_counter==0)
			StartCoroutine("wait_ads_counter");
	}

	void showfullAds()
	{	
		using(AndroidJavaClass javaClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")){
			using(AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("ctx")){
				activity.Call("loadInterstital",is_alternate_ads);
				is_alternate_ads=!is_alternate_ads;
			}
		}
	}
}
