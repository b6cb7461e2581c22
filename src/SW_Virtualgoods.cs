/*
 * Keeps the player's virtual goods as per-item counts in PlayerPrefs, keyed by the name of each
 * enum value. The first seven values are warriors and the next fourteen are power-ups. BuyGoods
 * turns a shop index (enum value plus one) into a coin deduction and a grant, while the static
 * helpers read, add, remove or clear a count by enum or by int.
 */
using UnityEngine;

public class SW_Virtualgoods : MonoBehaviour {


	/// <summary>
	/// Order sets the int values used for loops and casts elsewhere, and each name is a storage
	/// key, so renaming or reordering values loses or mixes up saved balances.
	/// </summary>
	public enum Virtualgoods
	{
		SuperManCape,
		HellBoy,
		Avatar,
		Rambo,
		Wizard,
		Ninja,
		Sparton,
		sheild,
		WiperAirStick,
		Clone,
		Discover,
		ExtraTime,
		Giant,
		Bubble,
		Snail,
		Ghost,
		Teleport,
		Potion,
		Decoy,
		Freeze,
		WaxOffWaxOn
	}
		
	/// <summary>
	/// Indexed 0 to 6 in the same order as warrior IDs 1 to 7.
	/// </summary>
	[SerializeField]
	private SW_warriorItem_handler[] warriorHandler;

	/// <summary>
	/// No coin check is made here; the shop checks the balance before confirming. An ID with no
	/// case does nothing. For example, ID 8 deducts 400 coins and adds one sheild.
	/// </summary>
	public void BuyGoods(int ID)
	{
		switch(ID)
		{
			case 1:
			PlayerPrefsWrapper.RemoveCoinsAmount(1500);
			warriorHandler[0].hideBuyButton();
			AddWarrior(Virtualgoods.SuperManCape);
			break;
			case 2:
			PlayerPrefsWrapper.RemoveCoinsAmount(2500);
			warriorHandler[1].hideBuyButton();
			AddWarrior(Virtualgoods.HellBoy);
			break;		
			case 3:
			PlayerPrefsWrapper.RemoveCoinsAmount(2600);
			warriorHandler[2].hideBuyButton();
			AddWarrior(Virtualgoods.Avatar);
			break;
			case 4:
			PlayerPrefsWrapper.RemoveCoinsAmount(3000);
			warriorHandler[3].hideBuyButton();
			AddWarrior(Virtualgoods.Rambo);
			break;
			case 5:
			PlayerPrefsWrapper.RemoveCoinsAmount(3500);
			warriorHandler[4].hideBuyButton();
			AddWarrior(Virtualgoods.Wizard);
			break;
			case 6:
			PlayerPrefsWrapper.RemoveCoinsAmount(2000);
			warriorHandler[5].hideBuyButton();
			AddWarrior(Virtualgoods.Ninja);
			break;
			case 7:
			PlayerPrefsWrapper.RemoveCoinsAmount(3500);
			warriorHandler[6].hideBuyButton();
			AddWarrior(Virtualgoods.Sparton);
			break;
			case 8:
			PlayerPrefsWrapper.RemoveCoinsAmount(400);
			Add_powerup_Virtualgood(Virtualgoods.sheild);
			break;
			case 9:
			PlayerPrefsWrapper.RemoveCoinsAmount(420);
			Add_powerup_Virtualgood(Virtualgoods.WiperAirStick);
			break;
			case 10:
			PlayerPrefsWrapper.RemoveCoinsAmount(750);
			Add_powerup_Virtualgood(Virtualgoods.Clone);
			break;
			case 11:
			PlayerPrefsWrapper.RemoveCoinsAmount(300);
			Add_powerup_Virtualgood(Virtualgoods.Discover);
			break;
			case 12:
			PlayerPrefsWrapper.RemoveCoinsAmount(260);
			Add_powerup_Virtualgood(Virtualgoods.ExtraTime);
			break;
			case 13:
			PlayerPrefsWrapper.RemoveCoinsAmount(320);
			Add_powerup_Virtualgood(Virtualgoods.Giant);
			break;
			case 14:
			PlayerPrefsWrapper.RemoveCoinsAmount(650);
			Add_powerup_Virtualgood(Virtualgoods.Bubble);
			break;
			case 15:
			PlayerPrefsWrapper.RemoveCoinsAmount(450);
			Add_powerup_Virtualgood(Virtualgoods.Snail);
			break;
			case 16:
			PlayerPrefsWrapper.RemoveCoinsAmount(900);
			Add_powerup_Virtualgood(Virtualgoods.Ghost);
			break;
			case 17:
			PlayerPrefsWrapper.RemoveCoinsAmount(450);
			Add_powerup_Virtualgood(Virtualgoods.Teleport);
			break;
			case 18:
			PlayerPrefsWrapper.RemoveCoinsAmount(600);
			Add_powerup_Virtualgood(Virtualgoods.Potion);
			break;
			case 19:
			PlayerPrefsWrapper.RemoveCoinsAmount(580);
			Add_powerup_Virtualgood(Virtualgoods.Decoy);
			break;
			case 20:
			PlayerPrefsWrapper.RemoveCoinsAmount(600);
			Add_powerup_Virtualgood(Virtualgoods.Freeze);
			break;
			case 21:
			PlayerPrefsWrapper.RemoveCoinsAmount(500);
			Add_powerup_Virtualgood(Virtualgoods.WaxOffWaxOn);
			break;
			
		}
	}

	/// <summary>
	/// A missing key reads as 0. An int outside 0 to 20 still casts, and its key becomes the
	/// number's text.
	/// </summary>
	public static int getGoodsBalance(int i)
	{
		Virtualgoods good = (Virtualgoods)i;

		return PlayerPrefs.GetInt(good.ToString());
	}

	public static int getGoodsBalance(Virtualgoods goodID)
	{
		return PlayerPrefs.GetInt(goodID.ToString());
	}

	public static void Add_powerup_Virtualgood(Virtualgoods good)
	{	
		string name = good.ToString();
		int currentVG = PlayerPrefs.GetInt(name);
		PlayerPrefs.SetInt(name, currentVG + 1);
			
	}

	/// <summary>
	/// Each warrior purchase adds three, so a balance of 0 becomes 3.
	/// </summary>
	public static void AddWarrior(Virtualgoods good)
	{

		string name = good.ToString();
		int currentVG = PlayerPrefs.GetInt(name);
		PlayerPrefs.SetInt(name, currentVG + 3);
			

	}

	/// <summary>
	/// Subtracts one without checking the current balance, so 0 becomes -1.
	/// </summary>
	public static void RemoveVirtualgood(int i)
	{
		Virtualgoods good = (Virtualgoods)i;
			
		int currentVG = PlayerPrefs.GetInt(good.ToString());
		PlayerPrefs.SetInt(good.ToString(), currentVG - 1);

	}

	public static void RemoveVirtualgood(Virtualgoods goodID)
	{
		RemoveVirtualgood((int)goodID);
	}

	public static void ClearVirtualgood(int i)
	{
		Virtualgoods good = (Virtualgoods)i;

		PlayerPrefs.SetInt(good.ToString(), 0);
	}
	
}
