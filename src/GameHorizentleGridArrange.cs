/*
 * Fills one row of the letter grid. Awake adds ceil(sqrt(n)) buttons, where n is the length of
 * DownloadSQL.GroupingOfGame, and each button shows the character at the shared cursor
 * GameVerticalArragnge.Count, which it then advances. Rows created in turn therefore take
 * consecutive slices: nine letters give rows of characters 0–2, 3–5 and 6–8.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameHorizentleGridArrange : MonoBehaviour {

	string ButtonsInGame = "ButtonInGame";
	Text text;
	string wordGrouping = string.Empty;
	// Use this for initialization
	void Awake () {
		wordGrouping = DownloadSQL.GroupingOfGame;
		print ("n " + wordGrouping);
		for (int i = wordGrouping.Length, j = 0; j < Mathf.CeilToInt (Mathf.Sqrt (i)); j++) {

			GameObject go = Instantiate (Resources.Load (ButtonsInGame), Vector3.zero, Quaternion.identity) as GameObject;
			go.transform.SetParent (this.gameObject.transform);
			go.transform.localScale = Vector3.one;
			text = go.GetComponentInChildren<Text> ();
			text.text = wordGrouping.Substring (GameVerticalArragnge.Count, 1);
			GameVerticalArragnge.Count++;
		}

	}

	void Update()
	{
		// Puts local z back to 0 every frame so the row stays on the canvas plane.
		Vector3 v = GetComponent<RectTransform> ().localPosition;
		v.z = 0;
		GetComponent<RectTransform> ().localPosition = v;
	}
}
