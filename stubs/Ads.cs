// Stand-in for the ad and cross-promotion plug-ins (gameConfigs, GameConfigs2015, WebViewTest).
// No ad network or web view is reached: each request is printed.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public const string MENU_page = "MENU_page";
	public const string LEVELFAIL_page = "LEVELFAIL_page";
	public const string LEVELCOMPLETE_page = "LEVELCOMPLETE_page";
	public static gameConfigs mee;

	// One instance lives from the first scene on.
	void Awake()
	{
		if (mee != null && mee != this)
		{
			Destroy(gameObject);
			return;
		}
		mee = this;
		DontDestroyOnLoad(gameObject);
	}

	public void runActions(string page)
	{
		Debug.Log("ads: request for " + page);
	}
}

public static class GameConfigs2015
{
	public static void moreGames()
	{
		Debug.Log("ads: more games");
	}

	public static void shareNew()
	{
		Debug.Log("ads: share");
	}
}

public static class WebViewTest
{
	// No web view opens here.
	public static bool ismoreGamesShowing = false;
}
