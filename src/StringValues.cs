/*
 * Holds game-wide state in static fields that survive scene loads and are shared by the menu and
 * game scripts. SaveData writes eight of them to PlayerPrefs and flushes, and LoadData reads the
 * same eight keys back with defaults for missing keys. The remaining fields, such as the current
 * level and pack, last only for the running session.
 */
using UnityEngine;
public class StringValues : MonoBehaviour {

	public static int AppVersion = 1;
	public static int Language = 1;

	public static int Score = 0;
	/// <summary>
	/// These initial values hold until LoadData runs; after that, a fresh install gets 1 level, 1
	/// pack and 15 hints from LoadData's defaults.
	/// </summary>
	public static int LevelUnlocked = 133;
	public static int LevelPackUnlocked = 10;
	public static int TotalHintRemain = 1522;
	public static int Count = 0;
	public static int CurrentLevel = 0;
	public static int CurrentLevelPack = 1;
	public static int LevelsInCurrentlevelPack = 10;
	public static string CurretLevelPackTitle = string.Empty;
	public static bool SoundEnable = true;
	public static bool test;

	public static int RemoveAds = 0;
	public static int FBShareDone = 0;
	public static int TwitterShareDone = 0;
	public static int RateAppDone = 0;

	#region Version5
	//Bundle identifiers
	public static string bundleIdentifier = "com.tallavex.letters9";
	public static string productName = "9 Letters";

	//Ads Units
	public static string AndroidBannerId = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
	public static string IosBannerId = "YOUR_IOS_BANNER_AD_UNIT_ID";

	public static string AndroidInterId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
	public static string IosInterId = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";

	public static int NoAds = 0;
	public static int NoInter = 1;

	//fbpage
	public static string fb = "fb://page/000000000000000";
	public static string facebook = "https://www.facebook.com/Example-Studio-000000000000000/";

	#endregion

	public static void SaveData()
	{
		PlayerPrefs.SetInt ("FBShareDone",StringValues.FBShareDone);
		PlayerPrefs.SetInt ("RateAppDone",StringValues.RateAppDone);
		PlayerPrefs.SetInt ("TwitterShareDone",StringValues.TwitterShareDone);
		PlayerPrefs.SetInt ("RemoveAds",StringValues.RemoveAds);
		PlayerPrefs.SetInt ("Score",StringValues.Score);
		PlayerPrefs.SetInt("LevelUnlocked", StringValues.LevelUnlocked);
		PlayerPrefs.SetInt ("LevelPackUnlocked",StringValues.LevelPackUnlocked);
		PlayerPrefs.SetInt ("TotalHintRemain",StringValues.TotalHintRemain);
		// Writes the values to disk immediately rather than waiting for the application to quit.
		PlayerPrefs.Save();
	}
	public static void LoadData()
	{
		StringValues.FBShareDone = PlayerPrefs.GetInt ("FBShareDone",0);
		StringValues.RateAppDone = PlayerPrefs.GetInt ("RateAppDone",0);
		StringValues.TwitterShareDone = PlayerPrefs.GetInt ("TwitterShareDone",0);

		StringValues.RemoveAds = PlayerPrefs.GetInt ("RemoveAds",0);
		StringValues.Score = PlayerPrefs.GetInt("Score", 0);
		// With the default of 1, only level index 0 is playable, since a level opens only when its
		// index is below LevelUnlocked.
		StringValues.LevelUnlocked = PlayerPrefs.GetInt("LevelUnlocked", 1);
		StringValues.LevelPackUnlocked = PlayerPrefs.GetInt("LevelPackUnlocked", 1);
		StringValues.TotalHintRemain = PlayerPrefs.GetInt("TotalHintRemain",15);
	}

}
