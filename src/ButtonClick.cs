using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// A letter button of the grid. The letters that the finger goes down on or passes onto build the
/// word being read; the header fades while the finger is down.
/// </summary>
public class ButtonClick : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerUpHandler
{
	public static bool PlaySwapeSound = false;

	public void OnPointerDown(PointerEventData eventData)
	{
		ReadLetter ();
	}
	public void OnPointerEnter(PointerEventData eventData)
	{
		// Passing over a letter without a touch down reads nothing.
		if (Input.touchCount > 0) {
			ReadLetter ();
		}
	}
	public void OnPointerUp(PointerEventData eventData)
	{
		GameCanvas.ButtonClicked = false;
	}
	void ReadLetter()
	{
		StringComparison.ReadString += GetComponentInChildren<Text> ().text;
		PlaySwapeSound = true;
		GameCanvas.ButtonClicked = true;
	}
}
