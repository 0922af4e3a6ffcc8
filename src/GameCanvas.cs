/*
 * Runs the in-game header: Start shows the pack title with a one-based level number, and each
 * frame fades TopHeader and copies StringComparison.ReadString into ReadLeter.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCanvas : MonoBehaviour
{
    [SerializeField]
    private Text LevelPackName;
    [SerializeField]
    private Text ReadLeter;
    public static bool ButtonClicked = false;
    public GameObject TopHeader;

    // Use this for initialization
    void Start()
    {
        TopHeader.GetComponent<CanvasGroup>().alpha = 1f;
        ButtonClicked = false;
        if (LevelPackName)
        {
            // For example, CurrentLevel 0 is shown as level 1.
            LevelPackName.text = StringValues.CurretLevelPackTitle + " - " + (StringValues.CurrentLevel + 1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The static ButtonClicked, reset to false in Start, picks the direction; alpha moves
        // 0.075 per frame and is clamped, so a full fade takes 14 frames.
        if (ButtonClicked)
        {
            float val = TopHeader.GetComponent<CanvasGroup>().alpha;
            val -= 0.075f;
            val = Mathf.Clamp(val, 0f, 1f);
            TopHeader.GetComponent<CanvasGroup>().alpha = val;
        }
        else
        { 
            float val = TopHeader.GetComponent<CanvasGroup>().alpha;
            val += 0.075f;
            val = Mathf.Clamp(val, 0f, 1f);
            TopHeader.GetComponent<CanvasGroup>().alpha = val;
        }
        if (ReadLeter)
        {
            ReadLeter.text = StringComparison.ReadString;
        }
    }
    public void GoBack()
    {
        Application.LoadLevel (3);
    }
}
