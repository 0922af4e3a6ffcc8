/*
 * Drives the level pack menu. Awake shows or hides each pack's lock overlay, derives each pack's
 * level count from the cumulative bounds in LevelPackCheck, fills the title, size and point
 * labels, and logs a screen view. LoadLevelPack passes the chosen pack's start index, level count,
 * points per level and title to the other scenes through static fields, then loads scene 3.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

public class LevelPackSelectScript : MonoBehaviour {
	string[] LevelPackTitle = {"Ant", "Bee", "LadyBug", "DragonFly", "Snail", "Scorpion", "Frog", "Turtle", "Snake", "Rat", "Cat", "Rabbit", "Dog", "Sheep", "Deer", "Monkey", "Wolf", "Bear", "Dolphin", "Elephant", "Eagle", "Tiger", "Lion"};
	string[] gridSize = {"Size 3x3", "Size 3x3","Size 3x3","Size 3x3", "Size 3x3", "Size 3x3","Size 3x3","Size 3x3", "Size 3x3", "Size 3x3","Size 3x3","Size 3x3", "Size 3x3", "Size 3x3","Size 3x3","Size 3x3", "Size 3x3", "Size 3x3","Size 3x3","Size 3x3", "Size 3x3", "Size 3x3","Size 3x3","Size 3x3"};
	int[] LevelpackPoint = {40, 80, 180,240,300,360,560,640,720,800,880,960,1300,1400,1500,1600,1700,1800,2280,2400,2520,2800,3000};
	public static int AddPoint = 0;
	/// <summary>
	/// Cumulative end indexes of the 23 packs: pack k (1-based) covers indexes LevelPackCheck[k-2]
	/// through LevelPackCheck[k-1]-1, and pack 1 starts at 0.
	/// </summary>
	public static int[] LevelPackCheck = {10, 20, 50, 80, 110, 140, 170, 200, 230, 260, 290, 320, 350, 380, 410, 440, 475, 510, 545, 580, 620, 660, 707}; 
	public static int DatabaseStartIndex = 0;
	public GoogleAnalyticsV3 googleAnalytics;
	private int Index;
	public Image[] Fad;
	private int fadIndex = 4;
	int[] LevelsInScene = new int[23];

	int loadBackScene = 0;
	// Use this for initialization
	void Awake () {
		Fad = GetComponentsInChildren<Image> ();
		// Each pack is taken to own four Images, with its overlay at index 4, 8, 12 and so on.
		// Pack i (0-based) loses its overlay when i is below LevelPackUnlocked, so with 10
		// unlocked, packs 0–9 show none.
		for (int i = 0; i < Fad.Length/4; i++) {
			if (i < StringValues.LevelPackUnlocked) {
				Fad [fadIndex].enabled = false;
			} else {
				Fad [fadIndex].enabled = true;
			}
		fadIndex += 4;
		}
		for (int i = 0; i < LevelsInScene.Length; i++) {
			if (i == 0) {
				LevelsInScene [0] = LevelPackCheck [0];
			} else {
				// Differences between bounds, so pack 3 gets 50 - 20 = 30 levels.
				LevelsInScene [i] = LevelPackCheck [i] - LevelPackCheck [i - 1];
		}
	}

		Text[] texts = GetComponentsInChildren<Text> ();
		// Pack i fills texts 3i, 3i+1 and 3i+2 with its upper-cased title, grid size and point
		// value.
		for (int i = 0; i < LevelPackTitle.Length; i++) {
			texts [Index].text = LevelPackTitle [i];
			texts [Index].text = texts [Index].text.ToUpper ();
			texts [Index + 1].text = gridSize [i];
			texts [Index + 2].text = LevelpackPoint [i] + string.Empty;
			Index += 3;
		}
		googleAnalytics.LogScreen(new AppViewHitBuilder()
			.SetScreenName("SelectLevelPack")
			// Specify a Custom Dimension using 1-based indexing.
			.SetCustomDimension(1, "SelectLevelPack"));
		}
		

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {

			Application.LoadLevel(loadBackScene);
		}
	}

	public void LoadLevelPack(int levelPack)
	{
		if (levelPack <= StringValues.LevelPackUnlocked) {
			
			DatabaseStartIndex = GetStartIndex (levelPack);
			StringValues.LevelsInCurrentlevelPack = LevelsInScene [levelPack-1];
			// Integer division: pack 1 gives 40 / 10 = 4 points per level, and pack 3 gives 180 /
			// 30 = 6.
			AddPoint = LevelpackPoint [levelPack - 1] / LevelsInScene [levelPack - 1];
			StringValues.CurrentLevelPack = levelPack;
			StringValues.CurretLevelPackTitle = LevelPackTitle [levelPack - 1];
			Application.LoadLevel (3);
			googleAnalytics.LogEvent(new EventHitBuilder()
				.SetEventCategory( "SelectLevelPack").SetEventAction(StringValues.CurretLevelPackTitle));
		}
	}
	public void BackScene()
	{
		Application.LoadLevel(loadBackScene);
	}

	/// <summary>
	/// Sums the level counts of the packs before the 1-based value, which equals
	/// LevelPackCheck[value-2]; pack 3 gives 10 + 10 = 20, and pack 1 gives 0.
	/// </summary>
	int GetStartIndex(int value)
	{
		int s_index = 0;
		if (value > 1) {
			for (int i = 0; i < (value - 1); i++) {
				s_index = LevelsInScene [i] + s_index;
			}
		} else {
			s_index = 0;
		}
		
		print ("startIndex" + s_index);
		return s_index;
	}
}
