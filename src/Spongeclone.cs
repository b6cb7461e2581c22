/*
 * A wiping clone that mirrors the sponge across x = 0 every frame and wipes along its own screen
 * path. It destroys itself EndTimer seconds after being enabled.
 */
using UnityEngine;

public class Spongeclone : WipeObject
{ 
	
	[SerializeField]
	private float EndTimer = 5.0f;
	
	private Sponge sponge;
	[SerializeField]
	private SpriteRenderer m_spriterenderer;
	private Vector2 m_prev_pos;
	
	void OnEnable()
	{
		Invoke("m_destroy_self", EndTimer);
		sponge = FindObjectOfType<Sponge>();
		mirrorSpongePosition();
		sponge.enabled = true;//show the sponge
		CurrentSpriteRender = m_spriterenderer;
		
		// Seeding the previous point here makes the first wipe segment start at the clone's
		// position.
		m_prev_pos = Camera.main.WorldToScreenPoint(transform.position);
	}
	
	void Update()
	{
		mirrorSpongePosition();
		
		Vector2 OnScreenPos = Camera.main.WorldToScreenPoint(transform.position);
		// Wiping from last frame's screen point to this frame's keeps the stroke continuous.
		Wipe( m_prev_pos, OnScreenPos);
		
		m_prev_pos = OnScreenPos;
	}
	
	private void mirrorSpongePosition()
	{
		Vector3 mirrorSpongePosition = sponge.transform.position;
		//set postion x scale to opposite
		transform.position = new Vector3( -mirrorSpongePosition.x, mirrorSpongePosition.y, mirrorSpongePosition.z);
	}
	
	private void m_destroy_self(){
		
		GameObject.Destroy(this.gameObject);
	}
}
