/*
 * Sets up a puzzle screen and moves play on to the next level. Awake loads the puzzle data through
 * DownloadSQL, and Start creates ceil(sqrt(n)) row objects under the object named Vertical, where
 * n is the grouping string's length. GameHorizentleGridArrange fills rows through the static Count
 * cursor. One second after the rows are created, every layout group is switched off. LoadNextLevel
 * either reloads the scene for the next level of the pack or returns to the pack menu, recomputes
 * the unlocked packs and saves.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameVerticalArragnge : MonoBehaviour {


	/// <summary>
	/// Shared cursor into DownloadSQL.GroupingOfGame; each letter button placed advances it by one.
	/// </summary>
	public static int Count = 0;
	string Parrent = "Vertical";
	string HorizentleLayOut = "HorizentleIngame";
	int length ;

	DownloadSQL downloadSql = new DownloadSQL();

	void Awake()
	{
		// Enabled at first so the rows get arranged; DisableLayOutGrouping turns it off again.
		gameObject.GetComponent<VerticalLayoutGroup> ().enabled = true;
		downloadSql.DownloadFromSQL ();
		print (DownloadSQL.WordOfGame);
		print (DownloadSQL.GroupingOfGame);
		print (DownloadSQL.aldelin);
	}

	void Start()
	{
		AddHorizentleOB ();
	}

	public void AddHorizentleOB () {


		// Reset before any row is instantiated, because an Awake that reads Count runs during
		// Instantiate and would otherwise continue from the previous puzzle's position.
		Count = 0;
		length = DownloadSQL.GroupingOfGame.Length;
		for (int i = 0; i < Mathf.CeilToInt (Mathf.Sqrt (length)); i++) {
			GameObject go = Instantiate (Resources.Load (HorizentleLayOut), Vector3.zero, Quaternion.identity) as GameObject;
			go.transform.SetParent (GameObject.Find (Parrent).transform);
			go.transform.localScale = Vector3.one;
			go.transform.position = Vector3.zero;
		}
		StartCoroutine (DisableLay());
	}
	/// <summary>
	/// Waits one second so the layout groups can place rows and buttons, then freezes those
	/// positions by disabling the groups.
	/// </summary>
	IEnumerator DisableLay()
	{
		yield return new WaitForSeconds (1);
		DisableLayOutGrouping ();
	}

	/// <summary>
	/// CurrentLevel is a zero-based global index, and LevelInGridProperties.Level holds the index
	/// just past the current pack, so reaching it ends the pack. Application.LoadLevel switches
	/// scenes only at the end of the frame, so the unlock check and the save below still run.
	/// </summary>
	public void LoadNextLevel()
	{
		StringValues.CurrentLevel++;
		if (StringValues.CurrentLevel < LevelInGridProperties.Level) {
			
			Application.LoadLevel (Application.loadedLevel);
		}
		else
		{
			Application.LoadLevel(2);
			LevelPackunlockCheck(StringValues.LevelUnlocked-1);
			StringValues.SaveData();
		}
	}


	/// <summary>
	/// Maps a zero-based level index to a count of unlocked packs using the bounds in
	/// LevelPackCheck. Values below 10 give 1, values from 10 to 19 give 2, and values from
	/// LevelPackCheck[k-1] up to LevelPackCheck[k]-1 give k+1. For example, 132 lies between 110
	/// and 139, so 6 packs. Values of 707 or more match no branch and leave LevelPackUnlocked
	/// unchanged.
	/// </summary>
	void LevelPackunlockCheck(int value)
	{
		if (value < LevelPackSelectScript.LevelPackCheck [0]) {
			StringValues.LevelPackUnlocked = 1;

		} else if (value >= LevelPackSelectScript.LevelPackCheck [0] && value < LevelPackSelectScript.LevelPackCheck [1]) {
	
			StringValues.LevelPackUnlocked = 2;
		} 
		else if (value >= LevelPackSelectScript.LevelPackCheck [1] && value < LevelPackSelectScript.LevelPackCheck [2]) {
	
			StringValues.LevelPackUnlocked = 3;
		}
		else if (value >= LevelPackSelectScript.LevelPackCheck [2] && value < LevelPackSelectScript.LevelPackCheck [3]) {
	
			StringValues.LevelPackUnlocked = 4;
		}
		else if (value >= LevelPackSelectScript.LevelPackCheck [3] && value < LevelPackSelectScript.LevelPackCheck [4]) {

			StringValues.LevelPackUnlocked = 5;
		}
			else if (value >= LevelPackSelectScript.LevelPackCheck [4] && value < LevelPackSelectScript.LevelPackCheck [5]) {

			StringValues.LevelPackUnlocked = 6;
		}
			else if (value >= LevelPackSelectScript.LevelPackCheck [5] && value < LevelPackSelectScript.LevelPackCheck [6]) {

			StringValues.LevelPackUnlocked = 7;
		}
			else if (value >= LevelPackSelectScript.LevelPackCheck [6] && value < LevelPackSelectScript.LevelPackCheck [7]) {

			StringValues.LevelPackUnlocked = 8;
		}
			else if (value >= LevelPackSelectScript.LevelPackCheck [7] && value < LevelPackSelectScript.LevelPackCheck [8]) {

			StringValues.LevelPackUnlocked = 9;
		}
			else if (value >= LevelPackSelectScript.LevelPackCheck [8] && value < LevelPackSelectScript.LevelPackCheck [9]) {

			StringValues.LevelPackUnlocked = 10;
		}
			else if (value >= LevelPackSelectScript.LevelPackCheck [9] && value < LevelPackSelectScript.LevelPackCheck [10]) {

			StringValues.LevelPackUnlocked = 11;
		}
			else if (value >= LevelPackSelectScript.LevelPackCheck [10] && value < LevelPackSelectScript.LevelPackCheck [11]) {

			StringValues.LevelPackUnlocked = 12;
		}
			else if (value >= LevelPackSelectScript.LevelPackCheck [11] && value < LevelPackSelectScript.LevelPackCheck [12]) {

			StringValues.LevelPackUnlocked = 13;
		}
			else if (value >= LevelPackSelectScript.LevelPackCheck [12] && value < LevelPackSelectScript.LevelPackCheck [13]) {

			StringValues.LevelPackUnlocked = 14;
		}
			else if (value >= LevelPackSelectScript.LevelPackCheck [13] && value < LevelPackSelectScript.LevelPackCheck [14]) {

			StringValues.LevelPackUnlocked = 15;
		}
			else if (value >= LevelPackSelectScript.LevelPackCheck [14] && value < LevelPackSelectScript.LevelPackCheck [15]) {

			StringValues.LevelPackUnlocked = 16;
		}
			else if (value >= LevelPackSelectScript.LevelPackCheck [15] && value < LevelPackSelectScript.LevelPackCheck [16]) {

			StringValues.LevelPackUnlocked = 17;
		}
			else if (value >= LevelPackSelectScript.LevelPackCheck [16] && value < LevelPackSelectScript.LevelPackCheck [17]) {

			StringValues.LevelPackUnlocked = 18;
		}
			else if (value >= LevelPackSelectScript.LevelPackCheck [17] && value < LevelPackSelectScript.LevelPackCheck [18]) {

			StringValues.LevelPackUnlocked = 19;
		}
			else if (value >= LevelPackSelectScript.LevelPackCheck [18] && value < LevelPackSelectScript.LevelPackCheck [19]) {

			StringValues.LevelPackUnlocked = 20;
		}
			else if (value >= LevelPackSelectScript.LevelPackCheck [19] && value < LevelPackSelectScript.LevelPackCheck [20]) {

			StringValues.LevelPackUnlocked = 21;
		}
			else if (value >= LevelPackSelectScript.LevelPackCheck [20] && value < LevelPackSelectScript.LevelPackCheck [21]) {

			StringValues.LevelPackUnlocked = 22;
		}
			else if (value >= LevelPackSelectScript.LevelPackCheck [21] && value < LevelPackSelectScript.LevelPackCheck [22]) {

			StringValues.LevelPackUnlocked = 23;
		}
	}

	HorizontalLayoutGroup[] HLay;
	/// <summary>
	/// Turns off every HorizontalLayoutGroup in this object and its children, then the
	/// VerticalLayoutGroup here, so children keep the positions already computed.
	/// </summary>
	public void DisableLayOutGrouping()
	{
		HLay = GetComponentsInChildren<HorizontalLayoutGroup> ();
		foreach (HorizontalLayoutGroup hlay in HLay) {
			hlay.enabled = false;
		}
		GetComponent<VerticalLayoutGroup> ().enabled = false;
	}
}
