 /*
  * Drives the map screen's top bar. It shows the world name for the current map index, refreshes
  * the coin counter every frame and shows a store arrow while firstTimeStoreOpening is unset. It
  * also fills the power-up slots and one warrior image with icons for goods whose balance is
  * positive. Start draws everything once from the saved map index and subscribes to the map's
  * index changes. storeClosed clears the slots and refills them.
  */
 using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Virtualgoods = SW_Virtualgoods.Virtualgoods;

public class MapTopBar : MonoBehaviour
{
	[SerializeField]
	private Text totalCoins;
    [SerializeField]
    private Text World;
	[SerializeField] private MapManager Map;
	[SerializeField] private Image[] powerupsSlotImages;
	[SerializeField]private Image WarriorImage;
	[SerializeField] private Sprite EmptySprite;
	[SerializeField] private Sprite shieldImage;
	[SerializeField] private Sprite WiperAitStick;
	[SerializeField] private Sprite Clone;
	[SerializeField] private Sprite Discover;
	[SerializeField] private Sprite ExtraTime;
	[SerializeField] private Sprite Giant;
	[SerializeField] private Sprite BubbleImage;
	[SerializeField] private Sprite SnailImage;
	[SerializeField] private Sprite Teleport;
	[SerializeField] private Sprite FreezeImage;
	[SerializeField] private Sprite GhostImage;
	[SerializeField] private Sprite DecoyImage;
	[SerializeField] private Sprite WaxonWaxoff;
	[SerializeField] private Sprite[] WarriorsImage;
	[SerializeField] private Image Store_Arrow;

	private List<Virtualgoods> PowerupsTopBarItems;
	public bool updatecheck = true;

	// Use this for initialization
	void Start()
	{
		PowerupsTopBarItems = new List<Virtualgoods>();
		// Shows the saved map's world name at once; later index changes arrive through
		// MapIndexUpdated. A missing key reads as 0, which shows Comics.
		UpdateMap(PlayerPrefs.GetInt("lastViewedMapIndex"));
		Map.MapIndexUpdated += UpdateMap;
		// A missing key reads as 0, so the arrow stays visible until something stores a nonzero
		// value.
		if (PlayerPrefs.GetInt("firstTimeStoreOpening") == 0) {
		    Store_Arrow.gameObject.SetActive(true);

		} else {
			Store_Arrow.gameObject.SetActive(false);
		}
		checkAvaliblePowerUpsAndWarriors();
	}

	// Update is called once per frame
	void Update()
	{
		// Polled every frame, so coin changes made anywhere appear without needing an event.
		totalCoins.text = PlayerPrefsWrapper.GetCoinsAmount().ToString();
	}

    /// <summary>
    /// The call order sets the fill order: each owned power-up takes the first free slot. With 3
    /// slots and shield, Clone and Ghost owned, they fill slots 0 to 2, and any later owned good
    /// gets no slot. WarriorsImage must have at least 7 entries.
    /// </summary>
    void checkAvaliblePowerUpsAndWarriors() {
		addPowerUpsToTopBar(Virtualgoods.sheild,shieldImage);
		addPowerUpsToTopBar(Virtualgoods.WiperAirStick,WiperAitStick);
		addPowerUpsToTopBar(Virtualgoods.Clone,Clone);
		addPowerUpsToTopBar(Virtualgoods.Discover,Discover);
		addPowerUpsToTopBar(Virtualgoods.ExtraTime,ExtraTime);
		addPowerUpsToTopBar(Virtualgoods.Giant,Giant);
		addPowerUpsToTopBar(Virtualgoods.Ghost,GhostImage);
		addPowerUpsToTopBar(Virtualgoods.Bubble,BubbleImage);
		addPowerUpsToTopBar(Virtualgoods.Snail,SnailImage);
		addPowerUpsToTopBar(Virtualgoods.Teleport,Teleport);
		addPowerUpsToTopBar(Virtualgoods.Decoy,DecoyImage);
		addPowerUpsToTopBar(Virtualgoods.Freeze,FreezeImage);
		addPowerUpsToTopBar(Virtualgoods.WaxOffWaxOn,WaxonWaxoff);
		addWarriorToTopBar(Virtualgoods.SuperManCape,WarriorsImage[0]);
		addWarriorToTopBar(Virtualgoods.HellBoy,WarriorsImage[1]);
		addWarriorToTopBar(Virtualgoods.Avatar,WarriorsImage[2]);
		addWarriorToTopBar(Virtualgoods.Rambo,WarriorsImage[3]);
		addWarriorToTopBar(Virtualgoods.Wizard,WarriorsImage[4]);
		addWarriorToTopBar(Virtualgoods.Ninja,WarriorsImage[5]);
		addWarriorToTopBar(Virtualgoods.Sparton,WarriorsImage[6]);
		
	}

	/// <summary>
	/// Every slot is reset to EmptySprite before refilling, because addPowerUpsToTopBar only writes
	/// into slots whose sprite is named EmptySlot.
	/// </summary>
	public void storeClosed() {
		for (int i = 0; i < powerupsSlotImages.Length; i++) {
			powerupsSlotImages[i].sprite = EmptySprite;
		}
		checkAvaliblePowerUpsAndWarriors();
	}

	/// <summary>
	/// A free slot is found by sprite name, not by reference. The first slot named EmptySlot takes
	/// the icon and the loop stops, so one good fills at most one slot. When no slot is free, the
	/// good is skipped without notice.
	/// </summary>
	private void addPowerUpsToTopBar(Virtualgoods good,Sprite powerupImage) {
		if (SW_Virtualgoods.getGoodsBalance(good) > 0) {
			for (int i = 0; i < powerupsSlotImages.Length; i++) {
				if (powerupsSlotImages[i].sprite.name == "EmptySlot") {
					powerupsSlotImages[i].sprite = powerupImage;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Only the first owned warrior in checkAvaliblePowerUpsAndWarriors's order is shown. Once the
	/// image's sprite is no longer named EmptySlot, later warriors are ignored.
	/// </summary>
	private void addWarriorToTopBar(Virtualgoods good,Sprite warriorImage) {
		if (SW_Virtualgoods.getGoodsBalance(good) > 0 && WarriorImage.sprite.name == "EmptySlot") {
			WarriorImage.sprite = warriorImage;
		}
	}

	/// <summary>
	/// Each world covers two consecutive indices: 0-1 Comics, 2-3 Horror, 4-5 Fantasy, 6-7 Action.
	/// Any other value, negatives included, shows map.
	/// </summary>
	private void UpdateMap(int i) {
	    switch (i) 
        {
	        case 0:
		       World.text = "Comics";
	        break;
			  
	        case 1:
		       World.text = "Comics";
	        break;
	        
	        case 2:
		       World.text = "Horror";
	        break;
	        
	        case 3:
		       World.text = "Horror";
	        break;
	        
	        case 4:
		       World.text = "Fantasy";
	        break;
	       
	        case 5:
		       World.text = "Fantasy";
	        break;
	        
	        case 6:
		       World.text = "Action";
	        break;
	        
	        case 7:
		       World.text = "Action";
	        break;
	        
	        default :
		        World.text ="map";
	        break;
        }
	}
}
