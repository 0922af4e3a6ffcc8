/*
 * Builds the masked answer slots of a puzzle when another script raises the static AddObject flag.
 * Update polls the flag, reads the answers from StringComparison and creates one Answer prefab for
 * each under this object, then sets ObjectAdded and clears the request.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FooterAnsGrid : MonoBehaviour {

	private string AnsPrefab = "Answer";
	public static bool AddObject = false;
	public static bool ObjectAdded = false;

	void Awake()
	{
		// Static flags survive scene loads, so clearing here stops a request left from an earlier
		// scene from building slots at once.
		AddObject = false;
	}
	void Update()
	{
		if (AddObject) {
			int[] n = new int[StringComparison.TotalNoOfAns];
			for (int i = 0; i < n.Length; i++) {
				n [i] = ((string)StringComparison.AnsList [i]).Length;
			}
			for (int i = 0; i < StringComparison.TotalNoOfAns; i++) {
				string s_s = string.Empty;
				GameObject go = Instantiate (Resources.Load (AnsPrefab), Vector3.zero, Quaternion.identity) as GameObject;
				go.transform.SetParent (this.transform);
				Vector2 v = go.GetComponent<RectTransform> ().sizeDelta;
				// Width is 45 units per letter and the text holds one asterisk per letter, so a
				// three-letter answer gets a 135-wide slot showing ***.
				v.x = 45 * n [i];
				go.GetComponent<RectTransform> ().sizeDelta = v;
				go.transform.localScale = Vector3.one;
				for (int j = 0; j < n [i]; j++) {
					s_s += "*";
				}
				go.GetComponentInChildren<Text> ().text = s_s;
			}
			ObjectAdded = true;
			AddObject = false;
		}

	}
	public void RestartCurrentLevel()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
}
