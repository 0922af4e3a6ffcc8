/*
 * Checks a level's words: Awake resets the shared statics, Start splits DownloadSQL.WordOfGame
 * into AnsList with a parallel solvedList of 0/1 flags, and each ended touch compares ReadString
 * with the answers. A match writes the word into its AnsText slot, which is rebuilt whenever
 * FooterAnsGrid.ObjectAdded is set, and matching the last unsolved word starts LevelComplete.
 * GetHint spends one hint to reveal a prefix of an unsolved answer, passing over every answer at
 * one length before growing it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class StringComparison : MonoBehaviour
{
	public GoogleAnalyticsV3 googleAnalytics;
    public Text HintRemainText;
    /// <summary>
    /// HintAnsIndex is the prefix length that hints reveal, starting at 1; HintAnsNO is the answer
    /// that gets the next hint.
    /// </summary>
    private int HintAnsIndex = 1, HintAnsNO = 0;
    public AudioClip[] SwapeSound;
    public AudioClip[] WinSound;
    public AudioClip WordOkSound;
    public AudioClip WrongSound;
    private Text[] AnsText;
    private int ansCompleted = 0;
    public static string ReadString = string.Empty;
    public GameObject AnsGridParrent, HeaderPanel, ButtonsGropPanel;
    private PlaySound playSound = new PlaySound();
    public static int CorrectAnsLength;
    public static int CorrectAnsNumber;
    public static int TotalNoOfAns;
    public static bool AnsCorrect;
    public static ArrayList AnsList;
    public static ArrayList solvedList;
    public GameObject HintPanel;
    void Awake()
    {
        HintPanel.SetActive(false);
        HeaderPanel.GetComponent<Animator>().SetInteger("State", 0);
        AnsCorrect = false;
        // The statics are rebuilt here, before Start fills them, so a reloaded scene does not keep
        // the previous level's answers.
        AnsList = new ArrayList ();
        solvedList = new ArrayList ();
    }
    // Use this for initialization
    void Start()
    {
        HintRemainText.text = StringValues.TotalHintRemain + string.Empty;
        SubData(DownloadSQL.WordOfGame);
        TotalNoOfAns = AnsList.Count;
        ReadString = string.Empty;
        FooterAnsGrid.AddObject = true;

		googleAnalytics.LogScreen(new AppViewHitBuilder ().SetScreenName ("GameScene").SetCustomDimension (1, "GameScene"));
    }
    // Update is called once per frame
    void Update()
    {
        if (ButtonClick.PlaySwapeSound)
        {
            // The int overload of Random.Range excludes its maximum, so the index stays within
            // SwapeSound.
            playSound.PlaySwapeSound(SwapeSound [Random.Range (0, SwapeSound.Length)], this.transform.position);
            ButtonClick.PlaySwapeSound = false;
        }
        if (Input.touchCount > 0)
        {
            // Only the first touch counts: each time it ends, the letters read so far are compared
            // and ReadString is cleared.
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                DoCompareStrings();
            }
        }
        if (FooterAnsGrid.ObjectAdded)
        {
            // DoCompareStrings and GetHint index AnsText by answer position, in the order that
            // GetComponentsInChildren returns.
            AnsText = AnsGridParrent.GetComponentsInChildren<Text>();
            FooterAnsGrid.ObjectAdded = false;
        }
    }

    /// <summary>
    /// Splits at the first comma and recurses on the rest, stripping spaces and adding a 0 flag for
    /// each answer; for example, "CAT, DOG" gives CAT then DOG, and a trailing comma adds an empty
    /// answer.
    /// </summary>
    void SubData(string data)
    {
        string holdData = data;
        if (holdData.IndexOf(",") != -1)
        {
            string value = data.Substring(0, data.IndexOf(","));
            print ("answers1 a" + value + "a");
            value = value.Replace(" ", string.Empty);
            print ("answers1 b" + value + "b");
            AnsList.Add(value);
            solvedList.Add(0);
            data = data.Substring(data.IndexOf(",") + 1);	
            SubData(data);
        }
        else
        {
            print("answers2 a" + data + "a");
            holdData = holdData.Replace(" ", string.Empty);
            print("answers2 b" + data + "b");
            AnsList.Add(holdData);	
            solvedList.Add(0);
        }

    }

    /// <summary>
    /// Only the first matching answer is counted. A word that was already solved is not counted
    /// again toward ansCompleted.
    /// </summary>
    public void DoCompareStrings()
    {
        for (int i = 0; i < AnsList.Count; i++)
        {
            if (ReadString.Equals(AnsList[i]))
            {
                if ((int) solvedList[i] == 0)
                {
                    ansCompleted++;
                }
                CorrectAnsNumber = i;
                solvedList[i] = 1;
                AnsCorrect = true;
                AnsText[i].text = (string)AnsList[i];
                CorrectAnsLength = ReadString.Length;
                playSound.PlayWordOKSound(WordOkSound, this.transform.position);
                // Example: with three answers, matching the third different word brings
                // ansCompleted to 3 and starts LevelComplete after half a second.
                if (ansCompleted == AnsList.Count)
                {
                    StartCoroutine(LevelComplete(0.5f));
                }
				break;
            }
            else
            {
                // Only a miss on the last answer clears AnsCorrect; a match breaks out of the loop
                // first.
                if (i == AnsList.Count - 1)
                {
                    AnsCorrect = false;
                }
             }
        }
        if (AnsCorrect == false)
        {
            playSound.PlayWrongSound(WrongSound, this.transform.position);
        }
        ReadString = string.Empty;
    }
    IEnumerator LevelComplete(float delay)
    {
        yield return new WaitForSeconds(delay);
        ButtonsGropPanel.GetComponent<Animator>().SetInteger("State", 1);
        HeaderPanel.GetComponent<Animator>().SetInteger("State", 1);
        // Finishing the newest unlocked level unlocks the next one and gives the pack's points.
        if (StringValues.CurrentLevel + 1 == StringValues.LevelUnlocked)
        {
            StringValues.LevelUnlocked++;
            StringValues.Score += LevelPackSelectScript.AddPoint;
            StringValues.SaveData();
        }
        // The score is uploaded after every completion, including replays that added no points.
        GameCenter.uploadDataToGameCenter(StringValues.Score);
    }
    public void GetHint()
    {
        // The search stops at the first answer at least HintAnsIndex long: with CAT and HORSE,
        // prefix lengths 1 to 5 still qualify, but 6 does not.
        bool AllAnsInReveal = false;
        for (int i = 0; i < AnsList.Count; i++)
        {
            if(HintAnsIndex <= ((string) AnsList[i]).Length)
            {
                AllAnsInReveal = true;
                break;
            }
            else
            {
                AllAnsInReveal = false;
            }
        }
        // Nothing is revealed when no answer is long enough or no hints remain; only running out
        // of hints is logged.
        if (AllAnsInReveal && StringValues.TotalHintRemain > 0)
        {
            if (HintAnsNO < AnsList.Count)
            {
                // Answers that are solved or too short are skipped by moving to the next one and
                // recursing; HintAnsNO moves once per answer.
                if (HintAnsIndex <= ((string) AnsList[HintAnsNO]).Length && (int) solvedList[HintAnsNO] == 0)
                {
                    StringValues.TotalHintRemain -= 1;
                    StringValues.SaveData();
                    HintRemainText.text = StringValues.TotalHintRemain + string.Empty;
                    string temp = ((string) AnsList[HintAnsNO]).Substring(0, HintAnsIndex);
                    // Example: for CAT at HintAnsIndex 1, the slot shows C**, the prefix padded by
                    // ReturnStar.
                    AnsText[HintAnsNO].text = temp + ReturnStar(HintAnsIndex, ((string) AnsList[HintAnsNO]).Length);
                    HintAnsNO++;
                }
                else
                {
                    HintAnsNO++;
                    GetHint();
                }
            }
            else
            {
                // Past the last answer, the round restarts at answer 0 with one more letter; if
                // every answer long enough is already solved, HintAnsIndex climbs past the longest
                // answer and the call ends without spending a hint.
                HintAnsNO = 0;
                HintAnsIndex++;
                GetHint();
            }
			// The event action is the number of hints left, and each nested call logs as well.
			googleAnalytics.LogEvent (new EventHitBuilder ().SetEventCategory ("Hints").SetEventAction (StringValues.TotalHintRemain + string.Empty));
        }
		else if (StringValues.TotalHintRemain <= 0) {
			googleAnalytics.LogEvent (new EventHitBuilder ().SetEventCategory ("Hints").SetEventAction ("HintZero"));
		}
    }
    /// <summary>
    /// Returns length minus start asterisks, or an empty string when start is at least length.
    /// </summary>
    string ReturnStar(int start, int length)
    {
        string temp = string.Empty;
        for (int i = start; i < length; i++)
        {
            temp = temp + "*";
        }
        return temp;
    }
    public void GoToStore()
    {
    }
    public void CloseHintPanel()
    {
        HintPanel.SetActive(false);
    }
}
