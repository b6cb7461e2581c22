using UnityEngine;

/// <summary>
/// The level's notices: oh no, timeout, level lost and level complete.
/// </summary>
public class UISWNotification : MonoBehaviour
{
	public GameObject OhNo;
	public GameObject Timeout;
	public GameObject LevelLoose;
	public GameObject Levelcomplete;

	public void ShowOHNO()
	{
		OhNo.SetActive(true);
	}

	public void ShowTimeout()
	{
		Timeout.SetActive(true);
	}

	public void ShowLevelLoose()
	{
		LevelLoose.SetActive(true);
	}

	public void ShowLevelcomplete()
	{
		Levelcomplete.SetActive(true);
	}
}
