using UnityEngine;

/// <summary>
/// The trivia modal: its three answers are set from the level's TriviaData when it is shown.
/// </summary>
public class UIModalTriviaController : MonoBehaviour
{
	public GameObject TriviaModal;
	public TriviaAnswer Answer0;
	public TriviaAnswer Answer1;
	public TriviaAnswer Answer2;

	public void ShowTrivia()
	{
		TriviaData triviadata = FindObjectOfType<TriviaData>();

		Answer0.SetupAnswer(triviadata.Answer0Text, triviadata.CorrectAnswer == 0);
		Answer1.SetupAnswer(triviadata.Answer1Text, triviadata.CorrectAnswer == 1);
		Answer2.SetupAnswer(triviadata.Answer2Text, triviadata.CorrectAnswer == 2);

		TriviaModal.SetActive(true);
	}

	public void HideTrivia()
	{
		TriviaModal.SetActive(false);
	}
}
