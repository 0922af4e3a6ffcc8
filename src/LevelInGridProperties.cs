/*
 * Sits on each level button of a pack screen and turns the button's label into a global level
 * index. The first instance to wake copies the pack's start index into the static Level and
 * StageCounter. Each Start then adds one to Level, so once all buttons have started, Level is one
 * past the pack's last index, which LoadNextLevel uses as the end of the pack.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelInGridProperties : MonoBehaviour {

	public int currentLevel;
	Text[] LevelWord;
	public static int Level = 0;
	public int Current_Level;
	public static bool DBStartIndexLoaded = false;

	static int StageCounter = 0;

	void Awake()
	{
		if (!DBStartIndexLoaded) {
			Level = LevelPackSelectScript.DatabaseStartIndex;
			DBStartIndexLoaded = true;
			StageCounter = Level;
		}
	}

	// Use this for initialization
	void Start () {
			Button btn = GetComponent<Button> ();
			btn.onClick.AddListener (() => { PlayLevelNow (); });
		Transform[] childs = GetComponentsInChildren<Transform> ();
		string s_temp = childs [2].gameObject.GetComponent<Text> ().text;
		// The label reads "Level N", so Substring(6) yields N; with a pack start of 10, "Level 3"
		// gives 3 + 10 - 1 = 12.
		currentLevel = int.Parse (s_temp.Substring(6))+StageCounter-1;
		print (s_temp +" int value "+ currentLevel);
		Level++;

	}
	
	public void PlayLevelNow()
	{
		print ("curr_sublevel "+currentLevel);
		print ("stirngvalueslevel "+StringValues.LevelUnlocked);
		// A level opens only when its index is below LevelUnlocked, so LevelUnlocked 1 allows
		// index 0 alone.
		if (currentLevel < StringValues.LevelUnlocked) {
			Application.LoadLevel (4);
			StringValues.CurrentLevel = currentLevel;

		}
	}
}
