/*
 * Shows one inventory slot as empty when its linked good's balance is zero or below: it uses the
 * "EmptySlot" sprite, hides the count label and disables clicks. Otherwise it restores the
 * original sprite.
 */
using UnityEngine;

public class SW_virtualGoodItemDisable : MonoBehaviour {

	[SerializeField]
	private SW_virtualgoodItem goodItem;

	[SerializeField]
	private Sprite Empty;

	private BoxCollider collider;

	private UISprite image;
	private string filledSprite;

	void Start()
	{
		image = GetComponent<UISprite>();
		// Saves the scene's sprite name so it can be restored once the balance rises again.
		filledSprite = image.spriteName;
		collider = GetComponent<BoxCollider>();
	}
	
	void Update()
	{
		if(SW_Virtualgoods.getGoodsBalance(goodItem.getvirtualgood()) <= 0)
		{
			image.spriteName = "EmptySlot";
			goodItem.GoodBalance.gameObject.SetActive(false);
			collider.enabled = false;
		}
		else
		{
			image.spriteName = filledSprite;
			image.color = new Color(1,1,1,1);
			goodItem.GoodBalance.gameObject.SetActive(true);
			collider.enabled = true;
		}
	}


}
