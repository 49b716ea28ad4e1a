// Stand-in for the app's Android activity (ads, interstitials, Google+ button, splash view, sign-in,
// share, exit), which the scripts reach through AndroidJavaClass. It only keeps the state each call sets.
namespace com.games.apps.main
{
	public class MainPanelActivity
	{
		public static MainPanelActivity ctx = new MainPanelActivity();

		public int interstitialInterval = 3;
		public bool adsHidden, interstitialReady, plusOneHidden, signedIn, splashHidden, exited, alternateInterstitial;
		public int interstitialsLoaded;
		public string build, appId, plusColor, plusText;
		public int plusTextSize, plusX, plusY, plusSize;

		public void hideAds(bool hide) { adsHidden = hide; }
		public void IntializeIntertital() { interstitialReady = true; }
		public void setBuildForGplay(string value) { build = value; }
		public void intailizeGPlusText(string color, string text, int size) { plusColor = color; plusText = text; plusTextSize = size; }
		public void intailizeGPlusButton(int x, int y, int size) { plusX = x; plusY = y; plusSize = size; }
		public void hideplusOneButton(bool hide) { plusOneHidden = hide; }
		public bool isLogin() { return signedIn; }
		public void onSignInButtonClicked() { signedIn = true; }
		public void hideSplashView() { splashHidden = true; }
		public void set_AppId(string id) { appId = id; }
		public int getInterval() { return interstitialInterval; }
		public void exit_Activity() { exited = true; }
		public void loadInterstital(bool alternate) { interstitialsLoaded++; alternateInterstitial = alternate; }
		public string ShareOption(string text) { return text; }
	}
}
