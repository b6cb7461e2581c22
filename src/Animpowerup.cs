using UnityEngine;

/// <summary>
/// On the sponge. Shows a power's animation: each entry of Animations is the animation object of
/// one power, by index (power-ups 0 to 2, warriors 5 to 10).
/// </summary>
public class Animpowerup : MonoBehaviour
{
	public GameObject[] Animations;

	private int m_powerupindex;

	/// <summary>
	/// Shows the power-up's animation; powerupend hides the one shown last.
	/// </summary>
	public void powerupbegin(int index)
	{
		m_powerupindex = index;
		Animations[index].SetActive(true);
	}

	public void powerupend()
	{
		Animations[m_powerupindex].SetActive(false);
	}

	public void Warriorbegin(int index)
	{
		Animations[index].SetActive(true);
	}

	public void Warriorend(int index)
	{
		Animations[index].SetActive(false);
	}
}
