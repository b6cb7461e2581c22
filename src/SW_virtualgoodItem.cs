/*
 * Shows one chosen virtual good's saved balance in its label, refreshed every frame.
 */
using UnityEngine;

public class SW_virtualgoodItem : MonoBehaviour {

	public SW_Virtualgoods.Virtualgoods virtualgoods;

	public UILabel GoodBalance;
	
	void Update()
	{
		GoodBalance.text = SW_Virtualgoods.getGoodsBalance(virtualgoods).ToString();
	}

	public int getvirtualgood()
	{
		return (int)virtualgoods;
	}
}
