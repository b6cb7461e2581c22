/*
 * Runs a timed shop tutorial. Each step hides the previous prompt, shows the next one and
 * schedules the following step with WaitAndDo. The chain pauses after each finger-tap animation
 * and resumes only when the public activePowerup and then activeWarrior are called. The last step
 * loads the Map scene 3 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial_shopFlow : MonoBehaviour
{
	/// <summary>
	/// Needs at least four entries, because indices 0 to 3 are shown in turn.
	/// </summary>
	[SerializeField] private Text[] Sentences;
	[SerializeField] private Text activeText_powerup;
	[SerializeField] private Image powerupArrow;
	[SerializeField] private Image Finger_powerup;

	[SerializeField] private Text activeText_warrior;
	[SerializeField] private Image warriorArrow;
	[SerializeField] private Image Finger_warrior;
	[SerializeField] private Image Bubble;
	[SerializeField] private Image wizard;
    [SerializeField] private GameObject Enemy;

	// Use this for initialization
	void Start()
    {
		m_showfirstsentence();
	}

	private void m_showfirstsentence() {
		Sentences[0].gameObject.SetActive(true);
		// Timeline: sentence 0 shows for 5 s, then sentence 1 with the arrow for 5 s. The finger
		// then appears and starts tapping 2.5 s later, 12.5 s after Start.
		this.WaitAndDo(5f, showsecondA, false);
	}

	private void showsecondA() {
		Sentences[0].gameObject.SetActive(false);
		Sentences[1].gameObject.SetActive(true);
		powerupArrow.gameObject.SetActive(true);
		this.WaitAndDo(5f,showsecondB, false);
	}
	
	private void showsecondB() {
		Sentences[1].gameObject.SetActive(false);
		powerupArrow.gameObject.SetActive(false);
		Finger_powerup.gameObject.SetActive(true);
		this.WaitAndDo(2.5f,playpoweruptappinganimation, false);
	}

	private void playpoweruptappinganimation() {
		Debug.Log("PlayTaping");
		// The finger object needs an Animator with a fingerTap state, and the warrior finger needs
		// the same.
		Finger_powerup.gameObject.GetComponent<Animator>().Play("fingerTap");
	}

	/// <summary>
	/// After 8.5 s the bubble and enemy demo is hidden, and sentence 2 shows for 5 s before the
	/// warrior finger appears.
	/// </summary>
	public void activePowerup() {
		Finger_powerup.gameObject.SetActive(false);
		activeText_powerup.gameObject.SetActive(true);
		Bubble.gameObject.SetActive(true);
		Enemy.gameObject.SetActive(true);
		this.WaitAndDo(8.5f,showthirdsentenceA, false);
	}

	private void showthirdsentenceA() {
		activeText_powerup.gameObject.SetActive(false);
		Bubble.gameObject.SetActive(false);
		Enemy.gameObject.SetActive(false);
		Sentences[2].gameObject.SetActive(true);
		this.WaitAndDo(5f,showthirdsentenceB, false);
	}
	
	private void showthirdsentenceB() {
		Sentences[2].gameObject.SetActive(false);
		Finger_warrior.gameObject.SetActive(true);
		this.WaitAndDo(2.5f,playwarriortappinganimation, false);
	}
	
	private void playwarriortappinganimation() {
		Finger_warrior.gameObject.GetComponent<Animator>().Play("fingerTap");
	}

	/// <summary>
	/// Sentence 3 and the wizard stay visible until Map loads 3 s later.
	/// </summary>
	public void activeWarrior() {
		Sentences[3].gameObject.SetActive(true);
		Finger_warrior.gameObject.SetActive(false);
		activeText_warrior.gameObject.SetActive(true);
		wizard.gameObject.SetActive(true);
		this.WaitAndDo(3f,OpenMap, false);
	}

	public void OpenMap() {
		Application.LoadLevel("Map");
	}
}
