/*
 * Drives the Boot and Start scenes. It checks the platform calls printed to Play's output
 * (sign-in, ads, sharing), the consent flag in isPrivacyPolicy and how often the ad interval is
 * polled. It also checks interstitial counting, escape navigation, panel sprites, the sound pref
 * muzic and the Start intro's time scale. Play.Start resets the static gamelogic_engine fields and
 * MainPanelActivity.ctx, so each test starts clean. ToMenu sets the consent flag to 0 just after
 * Boot starts, so Start is loaded two frames later.
 */
using System.IO;
using System.Linq;
using com.games.apps.main;
using UnityEngine;
using Xunit;

/// <summary>The Boot and Start scenes.</summary>
public class MenuTests
{
	/// <summary>Boot after consent: straight on to the Start scene, with the menu up.</summary>
	static void ToMenu()
	{
		Play.Start("Boot");
		PlayerPrefs.SetInt("isPrivacyPolicy", 0);
		Play.Do("frames 2");
		Assert.Equal("Start", EngineHost.SceneName);
	}

	[Fact]
	public void FirstLaunchAsksForConsentOnce()
	{
		Play.Start("Boot");
		// On a first launch, sign-in is requested after it reports False. Ads are hidden, the
		// consent prompt is shown and the flag is set to 1.
		Play.Do("frames 90");
		string printed = Play.Printed();
		Assert.Contains("android isLogin() -> False\nandroid onSignInButtonClicked()", printed);
		Assert.Contains("android hideAds(True)", printed);
		Assert.True(Play.Find("PrivacyPolicyPrompt").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("isPrivacyPolicy"));

		// Accepting through a message shows ads again, loads Start and clears the flag.
		Play.Do("send gamelogic_engine accept_privacy", "frames 1");
		Assert.Contains("android hideAds(False)\nscene Start", Play.Printed());
		Assert.Equal(0, PlayerPrefs.GetInt("isPrivacyPolicy"));

		// Rebooting with the saved prefs skips the prompt: Start loads after one frame, and ads
		// are never hidden.
		string prefs = Path.GetTempFileName();
		EngineHost.SavePrefs(prefs);
		Play.Start("Boot", prefs);
		Play.Do("frames 1");
		File.Delete(prefs);
		Assert.Equal("Start", EngineHost.SceneName);
		Assert.DoesNotContain("hideAds(True)", Play.Printed());
	}

	[Fact]
	public void SignInIsAskedOnlyWhileSignedOut()
	{
		Play.Start("Boot");
		Assert.Contains("onSignInButtonClicked", Play.Printed());
		// A signed-in activity gets no sign-in request.
		Play.Start("Boot", activity: new MainPanelActivity { signedIn = true });
		Assert.DoesNotContain("onSignInButtonClicked", Play.Printed());
	}

	[Fact]
	public void AdIntervalIsPolledEachSecondUntilSetAndSplashHidesAfterOne()
	{
		// With an interval of 0, the splash hides between the 59th and 61st frames.
		Play.Start("Boot", activity: new MainPanelActivity { interstitialInterval = 0 });
		Play.Do("frames 59");
		Assert.False(MainPanelActivity.ctx.splashHidden);
		Play.Do("frames 2");
		Assert.True(MainPanelActivity.ctx.splashHidden);
		Play.Do("frames 60");
		MainPanelActivity.ctx.interstitialInterval = 3;
		Play.Do("frames 120");
		string printed = Play.Printed();
		// Two polls return 0 before the interval is set. After it is set to 3, only one more poll
		// happens within 120 frames, so polling stops once the value is non-zero. The value is
		// copied to full_ads_counter.
		Assert.Equal(2, printed.Split("getInterval() -> 0").Length - 1);
		Assert.Equal(1, printed.Split("getInterval() -> 3").Length - 1);
		Assert.Equal(3, gamelogic_engine.full_ads_counter);
	}

	[Fact]
	public void AnInterstitialShowsOnceEachIntervalOfLosses()
	{
		ToMenu();
		Play.Do("frames 60");
		// Each loss reloads lose. Loaded interstitials follow loss / 3 in integer division: losses
		// 1 and 2 give 0, 3 to 5 give 1, and 6 gives 2.
		for (int loss = 1; loss <= 6; loss++) {
			Application.LoadLevel("lose");
			Play.Do("frames 2");
			Assert.Equal(loss / 3, MainPanelActivity.ctx.interstitialsLoaded);
		}
		string printed = Play.Printed();
		Assert.Contains("loadInterstital(False)", printed);
		Assert.Contains("loadInterstital(True)", printed);
		// The show counter ends at 0 after the sixth loss.
		Assert.Equal(0, gamelogic_engine.show_fulladscounter);
	}

	[Fact]
	public void EscapeStepsBetweenHomeAndTheExitPrompt()
	{
		ToMenu();
		// Escape on the home panel removes it, hides ads and draws an exit prompt with six
		// textures and three buttons.
		Play.Do("press escape");
		Assert.Null(Play.Find("HomePanel"));
		Assert.True(MainPanelActivity.ctx.adsHidden);
		Assert.Equal(6, EngineHost.Controls.Count(c => c.kind == "DrawTexture"));
		Assert.Equal(3, EngineHost.Controls.Count(c => c.kind == "Button"));

		// Clicking at 700,290 dismisses the prompt and brings back home and ads.
		Play.Do("click 700 290", "frames 1");
		Assert.NotNull(Play.Find("HomePanel"));
		Assert.False(MainPanelActivity.ctx.adsHidden);

		// Escape pressed twice opens and then closes the prompt, leaving is_show_prompt false.
		Play.Do("press escape", "press escape");
		Assert.NotNull(Play.Find("HomePanel"));
		Assert.False(gamelogic_engine.is_show_prompt);

		// In the prompt, the click at 350,290 opens the store page and the click at 30,290 exits.
		Play.Do("press escape", "click 350 290", "click 30 290");
		Assert.Contains("open https://play.google.com/store/apps/details?id=games.action.ls", Play.Printed());
		Assert.True(MainPanelActivity.ctx.exited);
	}

	[Fact]
	public void PanelsOpenWithTheirSpriteOffAndEscapeReturnsHome()
	{
		ToMenu();
		foreach (string panel in new[] { "help", "about" }) {
			var sprite = Play.Find<UISprite>(panel + "Button");
			// Each menu button opens its panel, removes home and switches its sprite to the _off
			// variant. Escape returns home and closes both panels.
			Play.Do("send MainMenu " + panel + "Button");
			Assert.Null(Play.Find("HomePanel"));
			Assert.True(GameObject.Find(panel == "help" ? "HelpPanel" : "AboutPanel").activeSelf);
			Assert.Equal("last_stand_" + panel + "_off", sprite.spriteName);
			Play.Do("press escape");
			Assert.NotNull(Play.Find("HomePanel"));
			Assert.Null(Play.Find("HelpPanel"));
			Assert.Null(Play.Find("AboutPanel"));
			Assert.False(gamelogic_engine.is_show_prompt);
		}
		Play.Do("send MainMenu playButton", "frames 1");
		Assert.Equal("Game", EngineHost.SceneName);
	}

	[Fact]
	public void ShareSendsTheShareText()
	{
		ToMenu();
		Play.Do("send MainMenu shareButton");
		Assert.Contains("android ShareOption( check it out 'Dino Shooter'", Play.Printed());
	}

	[Fact]
	public void SoundTogglesAndStaysOffInTheGame()
	{
		ToMenu();
		// Boot leaves muzic at 1. Each toggle flips it between 0 and 1, and the listener volume
		// follows.
		Assert.Equal(1, PlayerPrefs.GetInt("muzic"));
		Play.Do("send MainMenu soundOnOff");
		Assert.Equal(0, PlayerPrefs.GetInt("muzic"));
		Assert.Equal("last_stand_sound_off", Play.Find<UISprite>("soundButton").spriteName);
		Assert.Equal(0, AudioListener.volume);
		Play.Do("send MainMenu soundOnOff");
		Assert.Equal(1, AudioListener.volume);
		// Muted on the menu, the Game scene still has volume 0.
		Play.Do("send MainMenu soundOnOff", "send MainMenu playButton", "frames 2");
		Assert.Equal("Game", EngineHost.SceneName);
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void SoundTogglesOnlyFromZeroAndOne()
	{
		ToMenu();
		// A muzic value other than 0 or 1 is left unchanged, and the sprite shows on.
		PlayerPrefs.SetInt("muzic", 2);
		Play.Do("send MainMenu soundOnOff");
		Assert.Equal(2, PlayerPrefs.GetInt("muzic"));
		Assert.Equal("last_stand_sound_on", Play.Find<UISprite>("soundButton").spriteName);
	}

	[Fact]
	public void PrivacyPageOpensWithoutAdsAndClosesWithThem()
	{
		ToMenu();
		// Opening the privacy page hides ads, and closing it removes the page and shows them
		// again.
		Play.Do("send MainMenu privacy_open");
		Assert.True(Play.Find("PrivacyPolicyPrompt").activeSelf);
		Assert.True(MainPanelActivity.ctx.adsHidden);
		Play.Do("send MainMenu privacy_close");
		Assert.Null(Play.Find("PrivacyPolicyPrompt"));
		Assert.False(MainPanelActivity.ctx.adsHidden);
	}

	[Fact]
	public void MenuIntroEasesTimeFromTwelveAndReadsTheTotals()
	{
		Play.Start("Start");
		// Set after Start loads but before its first frame, so the menu reads 4200.
		PlayerPrefs.SetInt("HighScore", 4200);
		Play.Do("frames 1");
		// The time scale is 11.8 after one frame, 8.0 after 20 and 1 after 40.
		Assert.Equal(11.8f, Time.timeScale, 3);
		Play.Do("frames 19");
		Assert.Equal(8.0f, Time.timeScale, 2);
		Play.Do("frames 20");
		Assert.Equal(1, Time.timeScale);
		var gui = Play.Find<GUIMenu>("GUIMenu");
		// HighScore is a private instance field, so it is read by reflection.
		Assert.Equal(4200, typeof(GUIMenu).GetField("HighScore", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(gui));
	}
}
