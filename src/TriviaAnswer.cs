/*
 * Handles a tap on one trivia answer. It locks every answer under the same parent, hides the skip
 * button, and plays a green or red tween and sound. A correct answer awards 50 coins and shows the
 * Right panel; a wrong one shows the Wrong panel. It then stores the question state for the
 * current level and reports the choice to analytics.
 */
using UnityEngine;

public class TriviaAnswer : MonoBehaviour
{

    public const int COINS_EARN = 50;

    [SerializeField]
    bool IsRightAnswer = false;

    [SerializeField]
    UILabel Answerlabel;

    public void SetupAnswer(string Answertext, bool isRight)
    {
        Answerlabel.text = Answertext;
        IsRightAnswer = isRight;
    }

    public void OnClick()
    {
        // Disabling all sibling colliders first keeps a second answer from being clicked during
        // the effects.
        DisableALLColliders();
        DisableSkipButton();
        ActivateFX();
        if (IsRightAnswer)
        {
            // The amount is assigned, not added, so repeated awards do not stack.
            SpongeWorldLevelGameplayManager.TrivaCoinsEarned = COINS_EARN;
            ShowSuccessPopup();
        }
        else
        {
            ShowFailPopup();
        }

        PlayerPrefsWrapper.SetLevelQuestionState(SpongeWorldLevelGameplayManager.LevelNumber);
        ReportToAnaalytics ();
    }

    private void ReportToAnaalytics() {
        // The analytics label is the first child label's text, and the value is 1 for right, 0 for
        // wrong.
        string answerText = GetComponentInChildren<UILabel> ().text;

        GoogleAnalytics.Instance.TrackEvent(Enums.GoogleAnalyticsEventCategory.Trivia.ToString(),
                                            answerText,
                                            "Answer", 
                                            IsRightAnswer ? 1 : 0);
    }

    void ShowFailPopup()
    {
        transform.parent.FindChild("Question").gameObject.SetActive(false);
        transform.parent.FindChild("Wrong").gameObject.SetActive(true);
    }

    void ShowSuccessPopup()
    {
        transform.parent.FindChild("Question").gameObject.SetActive(false);
        transform.parent.FindChild("Right").gameObject.SetActive(true);
    }
    void DisableALLColliders()
    {
        TriviaAnswer[] Answers = transform.parent.GetComponentsInChildren<TriviaAnswer>();
        foreach (TriviaAnswer item in Answers)
        {
            item.collider.enabled = false;
        }
    }

    void ActivateFX()
    {
        UITweener[] FXs = GetComponents<UITweener>();
        foreach (UITweener item in FXs)
        {
            if (item is TweenColor)
            {
                TweenColor tmp = item as TweenColor;
                // The color tween runs from the answer's current color to green or red.
                tmp.SetStartToCurrentValue();
                tmp.to = IsRightAnswer ? Color.green : Color.red;
            }
            else if (item is TweenAlpha)
            {
                TweenAlpha tmp = item as TweenAlpha;
                // When the fade finishes, the trivia is dismissed through SWUI_LevelUIManager.
                tmp.onFinished.Add(new EventDelegate(SWUI_LevelUIManager.DismissTrivia));
            }
            item.enabled = true;
        }
        SoundManager.Instance.PlaySound(IsRightAnswer ? Enums.Sound.RightTriviaAnswer : Enums.Sound.WrongTriviaAnswer);
    }

    void DisableSkipButton()
    {
        SkipTriviaQuestion skipBtn = FindObjectOfType<SkipTriviaQuestion>();

        if (skipBtn)
        {
            skipBtn.gameObject.SetActive(false);
        }
    }
}
