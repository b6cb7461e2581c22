using UnityEngine;

/// <summary>
/// Base of the sponge's powers, Powerup and Warrior. Commencepower runs every frame while the
/// power lasts, and Endpower runs once when time has run out or the power is removed before it.
/// </summary>
public class SpongeSpecialPowers : MonoBehaviour
{
	public delegate void SpecialPowers_del();

	/// <summary>
	/// Static event raised by the base Endpower whenever a power ends.
	/// </summary>
	public static event SpecialPowers_del SpecialPowerEnded;

	/// <summary>
	/// The power's duration in seconds, set by each subclass before or after base.Awake.
	/// </summary>
	protected float time;
	protected Sponge sponge;

	private float m_elapsedtime;
	private bool m_ended;

	protected void Awake()
	{
		sponge = GetComponent<Sponge>();
	}

	void Update()
	{
		if (m_ended)
		{
			return;
		}

		// Commences at least once, so a power whose time is 0 commences once and ends in the same
		// frame.
		Commencepower();

		// Counted in unscaled time, so a power that sets timeScale to 0 still ends.
		m_elapsedtime += Time.unscaledDeltaTime;
		if (m_elapsedtime >= time)
		{
			m_ended = true;
			Endpower();
		}
	}

	/// <summary>
	/// A power removed before its time (as PowerupManager does to start another) ends as if its time
	/// had run out; one destroyed with its object, as when the level is left, does not.
	/// </summary>
	void OnDestroy()
	{
		if (!m_ended && gameObject.activeInHierarchy)
		{
			Endpower();
		}
	}

	protected virtual void Commencepower()
	{

	}

	/// <summary>
	/// Tells the listeners the power ended and removes this component.
	/// </summary>
	protected virtual void Endpower()
	{
		m_ended = true;
		if (SpecialPowerEnded != null)
		{
			SpecialPowerEnded();
		}
		Destroy(this);
	}
}
