/*
 * Drives a touch-dragged sponge that wipes as it moves, reacts to being hit, and swaps a visual
 * child object for each state. Touch callbacks go to OnTouchChange, which lets one owning finger
 * drag the sponge while keeping its grab offset, and flings it through the Rigidbody2D on release.
 * Meanwhile CoRoutineUpdate passes each frame's screen-space movement to Wipe. Hits arrive in
 * GotHitBy and are dispatched by the hitter's runtime type name. Each ends either in a return to
 * Normal handed to WaitAndDo, or in a death state that raises OnSpongeDeath. SetState turns the
 * old state's child off and the new one's on, and gameplay-manager listeners enable or stop the
 * sponge.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class SpongeBase : WipeObject
{

	///////
	#region PUBLIC_STATIC_CONSTANTS
	///////
	public const float DEFAULTSPONGESIZE = 0.7f;
	#endregion

	/// <summary>
	/// Screen-space offset from the touching finger to the sponge centre. It is set when a touch
	/// begins and zeroed on release, and while it is zero the wipe loop wipes every frame.
	/// </summary>
	Vector2 relativeDelta;
	/// <summary>
	/// Sponge's screen point as of the last wipe frame. Wipe spans from here to the current point,
	/// and m_drag_touch measures previousDelta from it.
	/// </summary>
	Vector2 previousTouch;
	/// <summary>
	/// Screen movement of the drag target since the last wipe frame; its direction sets the fling
	/// direction on release.
	/// </summary>
	Vector2 previousDelta;
	/// <summary>
	/// -1 means no finger holds the sponge; only a finger whose touch began on touchcollider gets
	/// stored.
	/// </summary>
	int fingerId = -1; //the ID of the finger that we are processing

	#region REFERENCES
	[SerializeField]
	Collider2D touchcollider; //collider that will not the sponge touches
	[SerializeField]
	Collider2D hitcollider; //collider that spiders, ghosts, etc. will hit
	#endregion

	#region STATES
	Dictionary<Enums.ObjectState, ObjectStateDefinition> states;

	[SerializeField]
	Enums.ObjectState CurrentState;
	Enums.ObjectState previousState;
	#endregion

	#region REDUNDANT_VARIABLES
	//PARTICLESYSTEM//
	ParticleSystem _particleSystem;
	Rigidbody2D _rigidBody2D;

	//INDESTRUCTABLE//
	bool _isInDestructable;
	#endregion

	#region PUBLIC_SETTINGS
	/// <summary>
	/// Largest world distance the sponge may move per Moved touch, used as the MoveTowards step;
	/// the Samara hit lowers it to 0.25.
	/// </summary>
	public float followSpeed = 100f;
	public GameObject Cover;
	#endregion

	/// <summary>
	/// Keeps a second wipe loop from starting, since both OnEnable and the gameplay-start listener
	/// start CoRoutineUpdate; only m_stop_wipe_coroutine clears it.
	/// </summary>
	bool m_coroutine_running;
	/// <summary>
	/// Sponge position just before the latest drag step; m_let_go measures the fling speed from it.
	/// </summary>
	Vector3 m_initialposition;
	/// <summary>
	/// Last clamped drag target in world space.
	/// </summary>
	Vector3 m_targetposition;
	Enemy[] m_enemy
	{
		// Each read runs a fresh FindObjectsOfType scene search; nothing is cached.
		get { return FindObjectsOfType<Enemy>(); }
	}

	///////
	//EVENT FUNCTIONS//
	///////
	#region EVENTS
	public Action OnSpongeDeath;
	/// <summary>
	/// Raised on every hit, even when isInDestructable blocks the damage.
	/// </summary>
	public Action<DamagableObjectsBase> OnHitWithDamagableObject;
	#endregion


	///////
	//PROPERTIES//
	///////
	#region PROPERTIES
	public bool CanDrag
	{
		// Dragging is gated only by touchcollider: OnTouchChange ignores touches while it is off,
		// and setting SpongeEnabled to true switches it back on.
		get { return this.touchcollider.enabled; }
		set { this.touchcollider.enabled = value; }
	}

	public bool SpongeEnabled
	{
		get { return this.enabled; }
		// Changing enabled also fires Unity's OnEnable or OnDisable, so this setter starts or
		// stops the wipe loop as well as switching both colliders.
		set
		{
			this.enabled = value;
			if (this.enabled)
			{
				touchcollider.enabled = true;
				hitcollider.enabled = true;
			}
			else
			{
				touchcollider.enabled = false;
				hitcollider.enabled = false;
			}


		}
	}

	public bool isInDestructable
	{

		get { return _isInDestructable; }
		set
		{
			_isInDestructable = value;
		}

	}

	public GameObject ActiveStateObject
	{
		get
		{
			// Null when no child ObjectStateDefinition matches CurrentState, which leaves
			// CurrentSpriteRender null after SetState.
			if (!States.ContainsKey(CurrentState))
			{
				return null;
			}

			return States[CurrentState].gameObject;
		}
	}

	public Dictionary<Enums.ObjectState, ObjectStateDefinition> States
	{
		get
		{
			// Built once on first read from every ObjectStateDefinition among the children,
			// inactive ones included, then cached; children added later are not seen.
			if (states == null)
			{
				states = new Dictionary<Enums.ObjectState, ObjectStateDefinition>();
				ObjectStateDefinition[] arrObj = GetComponentsInChildren<ObjectStateDefinition>(true);

				foreach (ObjectStateDefinition obj in arrObj)
				{
					// Dictionary.Add throws if two children declare the same State, so each state
					// may appear on only one child.
					states.Add(obj.State, obj);
				}
			}

			return states;
		}
	}
	#endregion

	///////
	//SPONGE FUNCTIONS//
	///////
	#region SPONGE_FUNCTIONS
	public void Revive()
	{
		// Restores Normal and re-enables the sponge, then attaches a new Bubblepowerup component
		// and re-allows wiping.
		ReturnToNormalState();
		gameObject.AddComponent<Bubblepowerup>();
		SetSpongeonWipe(true);
	}
	#endregion

	///////
	//UNITY FUNCTIONS//
	///////
	#region UNITY_FUNCTIONS
	protected void Awake()
	{
		// Subscribes to four gameplay-manager events; OnDestroy removes the same four handlers.
		SpongeWorldLevelGameplayManager.getInstance().GameplayOver +=
         new SpongeWorldLevelGameplayManager.delGameplayEvent(OnGameOver);

		SpongeWorldLevelGameplayManager.getInstance().GameplayStarted +=
		 new SpongeWorldLevelGameplayManager.delGameplayEvent(m_on_game_play_start);

		SpongeWorldLevelGameplayManager.getInstance().GameplayStopped +=
		 new SpongeWorldLevelGameplayManager.delGameplayEvent(m_on_game_play_stop);

		SpongeWorldLevelGameplayManager.getInstance().OnLayerCompleted +=
		 new SpongeWorldLevelGameplayManager.delGameplayEvent(m_on_layer_done);

		// Toggles children only if the serialized CurrentState differs from Normal, but always
		// refreshes CurrentSpriteRender.
		SetState(Enums.ObjectState.Normal);
	}

	protected void OnEnable()
	{
		// Starting here covers every re-enable through SpongeEnabled; the guard in CoRoutineUpdate
		// keeps it from doubling with m_on_game_play_start.
		StartCoroutine(CoRoutineUpdate());
	}

	protected void OnDisable()
	{
		m_stop_wipe_coroutine();
	}

	protected void Start()
	{
		_particleSystem = GetComponent<ParticleSystem>();
		_rigidBody2D = GetComponent<Rigidbody2D>();
		// Registers this sponge for touch callbacks; OnDestroy unregisters it.
		TouchManager.OnTouchesChangeHanlders.Add(this);
	}

	protected void OnDestroy()
	{
		if (SpongeWorldLevelGameplayManager.getInstance() != null)
		{
			// A new delegate over the same method and instance compares equal to the one added in
			// Awake, so -= removes it.
			SpongeWorldLevelGameplayManager.getInstance().GameplayOver -=
		     new SpongeWorldLevelGameplayManager.delGameplayEvent(OnGameOver);

			SpongeWorldLevelGameplayManager.getInstance().GameplayStarted -=
		     new SpongeWorldLevelGameplayManager.delGameplayEvent(m_on_game_play_start);

			SpongeWorldLevelGameplayManager.getInstance().GameplayStopped -=
		     new SpongeWorldLevelGameplayManager.delGameplayEvent(m_on_game_play_stop);

			SpongeWorldLevelGameplayManager.getInstance().OnLayerCompleted -=
		     new SpongeWorldLevelGameplayManager.delGameplayEvent(m_on_layer_done);
		}

		TouchManager.OnTouchesChangeHanlders.Remove(this);
	}

	IEnumerator CoRoutineUpdate()
	{
		if (m_coroutine_running)
		{
			yield break;
		}

		m_coroutine_running = true;

		while (true)
		{
			// Wipes only while the sponge is enabled and CanWipe allows it; otherwise
			// previousTouch keeps its old value.
			if (SpongeEnabled && CanWipe)
			{
				Vector2 screenPoint = Camera.main.WorldToScreenPoint(transform.position);

				// Skips wiping between a touch Began and the first drag step, when relativeDelta
				// is set but previousDelta is still zero. After release both are zero again and
				// wiping resumes every frame.
				if (relativeDelta == Vector2.zero || previousDelta != Vector2.zero)
				{
					Wipe(screenPoint, previousTouch);
				}
				// Stored after Wipe so the next frame wipes only that frame's movement, for
				// example from (400,300) to (420,310).
				previousTouch = screenPoint;
			}
			yield return null;
		}
	}
	#endregion

	///////
	//FUNCTIONS//
	///////
	#region FUNCTIONS
	void KillSponge()
	{
		// Unlike a bare SpongeEnabled = false, this also stops particle emission; reset and
		// ReturnToNormalState turn emission back on.
		SpongeEnabled = false;
		_particleSystem.enableEmission = false;
	}

	void reset()
	{
		SpongeEnabled = true;
		_particleSystem.enableEmission = true;
	}

	/// <summary>
	/// Function used by Game Manager to disable the sponge during gameplay over.
	/// </summary>
	void OnGameOver()
	{
		// Disables the sponge, stops every coroutine on this component, and hides Cover at once
		// instead of waiting for its Invoke.
		SpongeEnabled = false;
		StopAllCoroutines();
		BubbleArtDisabled();
	}
	/// <summary>
	/// Function used by Power up.
	/// </summary>
	/// <param name="intervel">Intervel.</param>
	public void CoverArtEnabled(float intervel)
	{
		Cover.SetActive(true);
		// Invoke finds the method by name, so renaming BubbleArtDisabled stops the cover from
		// hiding. A second call before the first fires queues another hide.
		Invoke("BubbleArtDisabled", intervel);
	}

	void BubbleArtDisabled()
	{
		Cover.SetActive(false);
	}

	void m_on_layer_done()
	{
		// Only on level 11 does a finished layer show the Oh state, disable the sponge, and hand
		// ReturnToNormalState to WaitAndDo with 3.
		if (SpongeWorldLevelGameplayManager.LevelNumber == 11)
		{
			SetState(Enums.ObjectState.Oh);
			SpongeEnabled = false;
			
			this.WaitAndDo(3f, ReturnToNormalState);
		}
	}
	#endregion

	///////
	//SETTERS//
	///////
	#region SETTERS
	public void GotHitBy(DamagableObjectsBase damagableObject)
	{
		// Being indestructible only skips OnDamage; listeners below still hear about the hit.
		if (!isInDestructable)
		{
			OnDamage(damagableObject);
		}

		if (OnHitWithDamagableObject != null)
		{
			OnHitWithDamagableObject(damagableObject);
		}
	}

	public void SetState(Enums.ObjectState newState)
	{
		// Both toggles must run before CurrentState changes, because m_toggle_state compares
		// against it. Going from Normal to Frozen, toggle(Normal) matches and turns Normal off,
		// and toggle(Frozen) does not match and turns Frozen on. Passing the current state skips
		// this and only refreshes the sprite.
		if (newState != CurrentState)
		{
			m_toggle_state(CurrentState);
			m_toggle_state(newState);

			this.previousState = CurrentState;
			this.CurrentState = newState;
		}

		// CurrentSpriteRender follows the active child; m_drag_touch reads its bounds to clamp the
		// sponge.
		if (ActiveStateObject != null)
		{
			this.CurrentSpriteRender = ActiveStateObject.GetComponent<SpriteRenderer>();
		}
		else
		{
			this.CurrentSpriteRender = null;
		}
	}

	/// <summary>
	/// OnTouchChange Tells what to do with the object when a player touches the screen or moves his finger
	/// accross the screen.
	/// </summary>
	/// <param name="touch">Touch.</param>
	protected virtual void OnTouchChange(MouseOrTouchPoint touch)
	{
		if (!SpongeEnabled || !CanWipe || !CanDrag)
		{
			// The owning finger's lift still gives the sponge up, so a later touch does not drag it.
			if (touch.Phase == TouchPhase.Ended && touch.FingerId == fingerId)
				fingerId = -1;
			return;
		}

		Vector3 TouchPosition = Camera.main.ScreenToWorldPoint(touch.Position);

		switch (touch.Phase)
		{
			case TouchPhase.Began: // A finger has tocuhed the screen
				// Only a touch that begins on touchcollider takes ownership; a second finger
				// beginning on it replaces the first owner.
				if (touchcollider != null && touchcollider.OverlapPoint(TouchPosition))
				{
					fingerId = touch.FingerId;
					m_first_touch(touch.Position);
				}
				break;

			case TouchPhase.Moved: // A finger is movig accross the screen
				// Only the owning finger drags. The stored grab offset is added so the sponge
				// keeps its position relative to the finger instead of centring on it.
				if (touch.FingerId == fingerId && TouchPosition != m_targetposition)
				{
					m_initialposition = transform.position;
					m_drag_touch(touch.Position + relativeDelta);
				}
				break;

			case TouchPhase.Ended: // Finger was lifted from the screen
				// Only the owning finger's lift lets go and clears ownership.
				if (touch.FingerId == fingerId)
				{
					m_let_go();
					fingerId = -1;
				}
				break;

			// Stationary and Canceled touches change nothing, ownership included.
			default: break;
		}
	}
	#endregion

	///////
	//DAMAGE FUNCTIONS//
	///////
	#region DAMAGE_FUNCTIONS
	protected virtual void OnDamage(DamagableObjectsBase damagableObjects)
	{
		// Dispatch is by the exact runtime type string, which for a namespaced type includes the
		// namespace. Matching is case-sensitive (note "shuriken"), and any unmatched type,
		// including a subclass under another name, causes no reaction.
		switch (damagableObjects.GetType().ToString())
		{
			case "IcePick":
				GetHitBy_IcePick();
				break;
			case "Spider":
				GetHitBy_Spider();
				break;
			case "Net":
				GetHitBy_Net();
				break;
			case "Samara":
				GetHitBy_Samara();
				break;
			case "Ghost":
				GetHitBy_Ghost();
				break;
			case "FireBall":
				GetHitBy_FireBall();
				break;
			case "NapalmFire":
				GetHitBy_NapalmFire();
				break;
			case "Bomb":
				GetHitBy_Bomb();
				break;
			case "Bullet57":
				GetHitBy_Bullet57();
				break;
			case "Bullet":
				GetHitBy_Bullet();
				break;
			case "HulkHand":
				GetHitBy_HulkHand();
				break;
			case "RobotFoot":
				GetHitBy_RobotFoot();
				break;
			case "CAmerica":
				GetHitBy_CAmerica();
				break;
			case "shuriken":
				GetHitBy_shuriken();
				break;
			case "WolverineKnives":
				GetHitBy_WolverineKnives();
				break;
			case "FreddyKrugerKnives":
				GetHitBy_FreddyKrugerKnives();
				break;
			case "GuilitineBlades":
				GetHitBy_GuilitineBlades();
				break;
			case "Arrow":
				GetHitBy_Arrow();
				break;
			case "Knife":
				GetHitBy_Knife();
				break;
			case "Zombie":
				GetHitBy_Zombie();
				break;
			case "Scarygirl_Enemy":
				GetHitBy_Scarygirl_Enemy();
				break;
			case "ChainSaw":
				GetHitBy_ChainSaw();
				break;
			case "Sorcerer":
				GetHitBy_Sorcerer();
				break;
			case "Wolf":
				GetHitBy_Wolf();
				break;
			case "WithOutChainSaw":
				GetHitBy_WithOutChainSaw();
				break;
			case "Dragen":
				GetHitBy_Dragen();
				break;
			case "Witches": 
				GetHitBy_Witches();
				break;
		}
	}

	#region GET_HIT_BY_NORMAL
	/// <summary>
	/// Gets the hit by object ice pick.
	/// </summary>
	protected virtual void GetHitBy_IcePick()
	{
		// Blocks dragging but not wiping, since SpongeEnabled stays true, and hands
		// ReturnToNormalState to WaitAndDo with 3.
		Handheld.Vibrate();
		SoundManager.Instance.PlaySound(Enums.Sound.SpongeFreeze);
		SetState(Enums.ObjectState.Frozen);
		CanDrag = false;
		this.WaitAndDo(3f, () => this.ReturnToNormalState());

	}

	//*************************************************************************************
	//==========================|Gets Hit By Spider|======================================
	//=========================================================================================
	//================MAKES SPONGE VIBRATE
	//================PLAYS SPONGE SOUND AND VIBRATION
	//================CALLS SWITCH TO OH FUNCTION 

	protected virtual void GetHitBy_Spider()
	{
		SoundManager.Instance.PlaySound(Enums.Sound.SpongeScream);
		Handheld.Vibrate();
		m_switch_to_oh();

	}

	protected virtual void GetHitBy_Net()
	{
		SoundManager.Instance.PlaySound(Enums.Sound.SpongeScream);
		m_switch_to_oh();
	}
	#endregion
	#region MONSTER_VS_SPONGE
	//*************************************************************************************
	//==========================|Gets Hit By Samara|======================================
	//=========================================================================================
	//================PLAYS SPONGE SOUND
	//================CHANGES THE SPONGE TO GREEN SPONGE

	public virtual void GetHitBy_Samara()
	{
		// Nothing in this class raises followSpeed again, ReturnToNormalState included, and unlike
		// other green-sponge hits this raises no OnSpongeDeath.
		this.followSpeed = 0.25f;
		SetState(Enums.ObjectState.GreenSponge);
		SoundManager.Instance.PlaySound(Enums.Sound.SpongeScream);
	}

	protected virtual void GetHitBy_Ghost()
	{
		SetState(Enums.ObjectState.Disappear);
		// Moves the sponge to the world origin and disables it. Recovery goes through WaitAndDo
		// with 4, and ReturnToNormalState then resets previousTouch at the origin.
		transform.position = new Vector3(0, 0, 0);
		SpongeEnabled = false;
		_particleSystem.enableEmission = false;
		this.WaitAndDo(4f, () => this.ReturnToNormalState());
	}

	protected virtual void GetHitBy_FireBall()
	{
		SoundManager.Instance.PlaySound(Enums.Sound.SetOnFire);
		SoundManager.Instance.PlaySound(Enums.Sound.SpongeScream);
		m_switch_to_burned();
		// FireBall and NapalmFire differ only in the argument passed to Explode.
		this.Explode(false);
	}

	protected virtual void GetHitBy_NapalmFire()
	{
		SoundManager.Instance.PlaySound(Enums.Sound.SetOnFire);
		SoundManager.Instance.PlaySound(Enums.Sound.SpongeScream);
		m_switch_to_burned();
		this.Explode(true);
	}

	protected virtual void GetHitBy_Bomb()
	{
		SoundManager.Instance.PlaySound(Enums.Sound.SpongeExplosion);
		m_switch_to_disappear();
		this.Explode(true);
	}

	protected virtual void GetHitBy_Bullet57()
	{
		SoundManager.Instance.PlaySound(Enums.Sound.SpongeExplosion);
		m_switch_to_disappear();
		// Bomb and Bullet57 differ only in the argument passed to Explode.
		this.Explode(false);

	}

	protected virtual void GetHitBy_Bullet()
	{
		SoundManager.Instance.PlaySound(Enums.Sound.SpongeExplosion);
		// Ends in the Oh state, which other hits use as a temporary reaction, but here the sponge
		// is killed and death is raised.
		this.SetState(Enums.ObjectState.Oh);
		this.KillSponge();
		this.OnSpongeDeath();
	}

	#region MONSTER_VS_SPONGE
	/// <summary>
	/// Gets the hit by_ hulk hand. 
	/// </summary>
	protected virtual void GetHitBy_HulkHand()
	{
		SoundManager.Instance.PlaySound(Enums.Sound.SpongeFreeze);
		m_switch_to_smashed();
	}

	protected virtual void GetHitBy_RobotFoot()
	{
		SoundManager.Instance.PlaySound(Enums.Sound.SpongeFreeze);
		m_switch_to_smashed();
	}

	protected virtual void GetHitBy_CAmerica()
	{

		m_switch_to_sliced();
	}

	protected virtual void GetHitBy_shuriken()
	{
		SoundManager.Instance.PlaySound(Enums.Sound.ShurikenEffect);
		m_switch_to_sliced();
	}

	protected virtual void GetHitBy_WolverineKnives()
	{
		SoundManager.Instance.PlaySound(Enums.Sound.WolverineKnives);
		m_switch_to_sliced();

	}

	protected virtual void GetHitBy_FreddyKrugerKnives()
	{
		SoundManager.Instance.PlaySound(Enums.Sound.Hr_FreddyKrugerKnives);

		m_switch_to_sliced();
	}

	protected virtual void GetHitBy_GuilitineBlades()
	{

		m_switch_to_sliced();
	}

	protected virtual void GetHitBy_Arrow()
	{
		SoundManager.Instance.PlaySound(Enums.Sound.Fan_Arrow);
		m_switch_to_sliced();
	}

	protected virtual void GetHitBy_Knife()
	{
		SoundManager.Instance.PlaySound(Enums.Sound.Act_Sword);
		m_switch_to_sliced();
	}

	protected virtual void GetHitBy_Zombie()
	{
		m_switch_to_greensponge();
	}

	protected virtual void GetHitBy_Scarygirl_Enemy()
	{
		m_switch_to_greensponge();
	}

	protected virtual void GetHitBy_ChainSaw()
	{
		m_switch_to_sliced();
	}

	protected virtual void GetHitBy_Sorcerer()
	{
		m_switch_to_greensponge_and_explode();
	}

	protected virtual void GetHitBy_Wolf()
	{

		m_switch_to_redsponge();
	}

	protected virtual void GetHitBy_WithOutChainSaw()
	{

		m_switch_to_redsponge();
	}

	protected virtual void GetHitBy_Dragen()
	{

		m_switch_to_redsponge();
	}

	/// <summary>
	/// Gets the hit by_ witches.
	/// </summary>
	protected virtual void GetHitBy_Witches()
	{
		// Witches reuse the Scarygirl handler, so overriding GetHitBy_Scarygirl_Enemy changes
		// witch hits too.
		GetHitBy_Scarygirl_Enemy();
	}
	#endregion
	#endregion
	#endregion


	#region NEW_HANDLING
	void m_switch_to_redsponge()
	{
		// The death helpers differ in whether emission stops. KillSponge stops it, while the red,
		// smashed, burned and green-and-explode helpers only clear SpongeEnabled.
		Handheld.Vibrate();
		SetState(Enums.ObjectState.redSponge);
		SpongeEnabled = false;
		OnSpongeDeath();
	}

	void m_switch_to_greensponge()
	{
		SetState(Enums.ObjectState.GreenSponge);
		Handheld.Vibrate();
		KillSponge();
		OnSpongeDeath();
	}

	void m_switch_to_greensponge_and_explode()
	{
		Handheld.Vibrate();
		SetState(Enums.ObjectState.GreenSponge);
		SpongeEnabled = false;
		this.Explode(true);
		OnSpongeDeath();
	}

	void m_switch_to_sliced()
	{
		SetState(Enums.ObjectState.Sliced);
		Handheld.Vibrate();
		KillSponge();
		OnSpongeDeath();
	}

	void m_switch_to_smashed()
	{
		Handheld.Vibrate();
		SetState(Enums.ObjectState.Smashed);
		SpongeEnabled = false;
		OnSpongeDeath();
	}

	void m_switch_to_oh()
	{
		// The only non-fatal helper: it blocks dragging but not wiping, and SpongeEnabled = true
		// in ReturnToNormalState re-enables touchcollider.
		SetState(Enums.ObjectState.Oh);
		CanDrag = false;
		this.WaitAndDo(3f, () => this.ReturnToNormalState());
	}

	void m_switch_to_burned()
	{
		Handheld.Vibrate();
		SetState(Enums.ObjectState.Burned);
		SpongeEnabled = false;
		OnSpongeDeath();
	}

	void m_switch_to_disappear()
	{
		Handheld.Vibrate();
		SetState(Enums.ObjectState.Disappear);
		KillSponge();
		OnSpongeDeath();
	}
	#endregion

	/// <summary>
	/// Returns the to normal state used with  Booki's varying states.
	/// </summary>
	public void ReturnToNormalState()
	{
		// previousTouch is moved to the sponge's current screen point before enabling, so the
		// first wipe after recovery starts where the sponge is. Enabling last also restarts the
		// wipe loop through OnEnable.
		SetState(Enums.ObjectState.Normal);
		_particleSystem.enableEmission = true;
		previousTouch = Camera.main.WorldToScreenPoint(transform.position);
		SpongeEnabled = true;
	}
	/// <summary>
	/// Sets the sponge on wipe.
	/// </summary>
	/// <param name="w">If set to <c>true</c> w.</param>
	public void SetSpongeonWipe(bool w)
	{
		// Turning wiping off also zeroes previousTouch.
		CanWipe = w;
		if (!w)
			this.previousTouch = new Vector2(0, 0);
	}
	/// <summary>
	/// Setpotionpowerup the specified p.
	/// </summary>
	public void Setpotionpowerup(bool p)
	{
		Handheld.Vibrate();
		SoundManager.Instance.PlaySound(Enums.Sound.SpongeFreeze);
		// Plays the freeze feedback, then clears whatever state the sponge was in.
		ReturnToNormalState();
	}
	/// <summary>
	/// Sets the size of the sponge.
	/// </summary>
	/// <param name="scale">Scale.</param>
	public void SetSpongeSize(float scale)
	{
		transform.localScale = new Vector3(scale, scale, scale);

	}

	public void SetSpongeWinningState()
	{
		this.SetState(Enums.ObjectState.Happy);
	}

	#region WIPE_IMPLEMENTATIONS
	void m_drag_touch(Vector2 newScreenPoint)
	{
		// Screen movement of the target since the wipe loop last stored previousTouch.
		previousDelta = newScreenPoint - previousTouch;
		// Half the sprite's height, despite the name; it keeps the whole sprite inside the top and
		// bottom edges.
		var _width = CurrentSpriteRender.bounds.size.y * 0.5f;
		var target = Camera.main.ScreenToWorldPoint(newScreenPoint);
		target.z = transform.position.z;

		// Viewport (0,0) and (1,1) map to the bottom-left and top-right corners in world space.
		// With edges at -5..5 and a 1.4-tall sprite, y is clamped to -4.3..4.3.
		var bounds_min = Camera.main.ViewportToWorldPoint(Vector3.zero);
		var bounds_max = Camera.main.ViewportToWorldPoint(Vector3.one);

		target.x = Mathf.Clamp(target.x, bounds_min.x, bounds_max.x);
		target.y = Mathf.Clamp(target.y, bounds_min.y + _width, bounds_max.y - _width);
		m_targetposition = target;
		var v3_at_height = new Vector3(m_targetposition.x, m_targetposition.y, this.transform.position.z);
		// MoveTowards from the pre-step position moves at most followSpeed toward the target, so a
		// small followSpeed makes the sponge lag behind the finger.
		this.transform.position = Vector3.MoveTowards(m_initialposition, v3_at_height, followSpeed);
	}

	void m_let_go()
	{
		Vector3 v3_at_height = new Vector3(m_targetposition.x, m_targetposition.y, transform.position.z);
		// Direction comes from the last screen delta and speed from the last pre-step-to-target
		// distance. A delta of (30,40) with a distance of 0.5 gives a velocity of (0.3,0.4).
		_rigidBody2D.velocity = previousDelta.normalized * Vector3.Distance(m_initialposition, v3_at_height);
		// Zeroing both deltas returns the wipe loop to wiping every frame.
		relativeDelta = Vector2.zero;

		previousDelta = Vector2.zero;
	}

	void m_first_touch(Vector2 position)
	{
		// Grab offset in screen pixels. A sponge at (400,300) touched at (380,310) gives (20,-10),
		// so a finger later at (500,310) targets (520,300).
		this.relativeDelta = Camera.main.WorldToScreenPoint(transform.position) - (Vector3)position;
		previousTouch = position;

		// Stops any fling still in progress so it does not fight the drag.
		_rigidBody2D.velocity = Vector2.zero;
	}
	#endregion

	#region LISTENERS
	void m_on_game_play_start()
	{
		SpongeEnabled = true;
		// If the component was off, OnEnable has already started the loop and this call exits on
		// the guard; if it was on with no loop running, this call starts it.
		StartCoroutine(CoRoutineUpdate());
	}

	void m_on_game_play_stop()
	{
		SpongeEnabled = false;
		// OnDisable also stops the loop; this explicit call covers a component that was already
		// disabled.
		m_stop_wipe_coroutine();
	}

	void m_stop_wipe_coroutine()
	{
		StopAllCoroutines();
		// Cleared after stopping so a later CoRoutineUpdate is not turned away by the guard.
		m_coroutine_running = false;
	}
	#endregion


	void m_toggle_state(Enums.ObjectState state)
	{
		// States without a child definition are skipped. Whether to turn a state on or off is read
		// from CurrentState, not passed in.
		if (States.ContainsKey(state))
		{
			if (CurrentState == state)
			{
				m_set_state_game_object_active(state, false);
			}
			else
			{
				m_set_state_game_object_active(state, true);
			}
		}
	}

	void m_set_state_game_object_active(Enums.ObjectState state, bool isActive)
	{
		if (isActive)
		{
			States[state].turnOn();
		}
		else
		{
			States[state].turnOff();
		}
	}
}
