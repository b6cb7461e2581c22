 /*
  * Holds three trivia answer texts and the index of the correct one, defaulting to NONE and -1.
  */
 using UnityEngine;

public class TriviaData : MonoBehaviour
{
	public string Answer0Text = "NONE";
	public string Answer1Text = "NONE";
	public string Answer2Text = "NONE";
	
	public int CorrectAnswer = -1;
}
