/*
 * Builds the level buttons of the chosen pack. Awake reads the start index and level count that
 * LevelPackSelectScript left in static fields, clears LevelInGridProperties.DBStartIndexLoaded so
 * the first new button reads the start index again, and instantiates one sublevel prefab per
 * level. creatSubLevel labels each button, sets the pack logo and shows a lock overlay on levels
 * at or beyond LevelUnlocked. Escape or GoBack returns to scene 2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Analytics;

public class LvPackGridArrangement : MonoBehaviour {

	public Text LvPackTitle;
	public Sprite[] LevelSprite;
	public Text[] LevelTitles;

	public GameObject sublevelPrefab;
	int checkIndex ;
	public Image[] FaddingIMG;
	int faddingIndex = 3;
	int loadBackScene = 2;

	// Use this for initialization
	void Awake () {
		checkIndex = LevelPackSelectScript.DatabaseStartIndex;
		LvPackTitle.text = StringValues.CurretLevelPackTitle;
		LevelInGridProperties.DBStartIndexLoaded = false;
		StringValues.Count = 1;
		for (int i = 0; i < (StringValues.LevelsInCurrentlevelPack); i++) {
				
			GameObject go = Instantiate(sublevelPrefab);
			// The coroutine runs up to its only yield at once, so each button is labelled before
			// its own Start parses the label.
			StartCoroutine(creatSubLevel (go, i, checkIndex));
			checkIndex++;
		}

	}
	// Use this for initialization
	void Start () {

		}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			Application.LoadLevel(loadBackScene);
		}

	}
	IEnumerator creatSubLevel(GameObject go,int i, int Index)
	{


		go.name = string.Empty + (i+1);
		go.transform.parent = this.transform;
		go.transform.localScale = Vector3.one;
		Transform[] tr = go.GetComponentsInChildren<Transform>(true);
		for (int j = 0; j < tr.Length; j++) {

			if (tr [j].gameObject.name == "Title") {
				tr [j].GetComponent<Text> ().text = "Level " + (i + 1);
			} else if (tr [j].gameObject.name == "Logo") {
				// Packs beyond the sprite array keep the prefab's logo.
				if (StringValues.CurrentLevelPack <= LevelSprite.Length) {
					tr[j].GetComponent<Image>().sprite = LevelSprite [StringValues.CurrentLevelPack-1];
				}
			}
			else if (tr [j].gameObject.name == "Fad") {
				if (Index < StringValues.LevelUnlocked) {
					tr [j].GetComponent<Image> ().enabled = false;
				} else {
					// A locked level's overlay copies this component's enabled flag.
					tr [j].GetComponent<Image> ().enabled = this.enabled;
				}
			}
		}
		yield return go;
	}
	public void GoBack()
	{
		Application.LoadLevel(loadBackScene);
	}
}
