/*
 * Decides at level start which warrior buttons the HUD shows. Awake hides all seven buttons, and
 * Start runs after it and turns each one back on if its virtual good balance is positive. Start
 * counts the shown buttons in index and shows EmptySlot only when that count is zero.
 */
using UnityEngine;


public class UI_warrioors_levelHandler : MonoBehaviour {
    Gamedata gamedata;
    public UI_WarriorManager uiWarriorManager;
    public GameObject EmptySlot;
    /// <summary>
    /// Count of buttons shown by addWarriorToHud; it starts at the int default of zero.
    /// </summary>
    int index;
    private void Awake()
    {
        uiWarriorManager.Supermancapebtn.gameObject.SetActive(false);
        uiWarriorManager.Hellboybtn.gameObject.SetActive(false);
        uiWarriorManager.Wizardbtn.gameObject.SetActive(false);
        uiWarriorManager.Rambobtn.gameObject.SetActive(false);
        uiWarriorManager.Avatarbtn.gameObject.SetActive(false);
        uiWarriorManager.Ninjabtn.gameObject.SetActive(false);
        uiWarriorManager.Spartanbtn.gameObject.SetActive(false);
    }
    void Start() {
        addWarriorToHud(SW_Virtualgoods.Virtualgoods.SuperManCape, uiWarriorManager.Supermancapebtn);
        addWarriorToHud(SW_Virtualgoods.Virtualgoods.HellBoy, uiWarriorManager.Hellboybtn);
        addWarriorToHud(SW_Virtualgoods.Virtualgoods.Avatar, uiWarriorManager.Avatarbtn);
        addWarriorToHud(SW_Virtualgoods.Virtualgoods.Rambo, uiWarriorManager.Rambobtn);
        addWarriorToHud(SW_Virtualgoods.Virtualgoods.Wizard, uiWarriorManager.Wizardbtn);
        addWarriorToHud(SW_Virtualgoods.Virtualgoods.Ninja, uiWarriorManager.Ninjabtn);
        addWarriorToHud(SW_Virtualgoods.Virtualgoods.Sparton, uiWarriorManager.Spartanbtn);
        // Example: all seven balances are zero, so index stays 0 and EmptySlot is shown; owning
        // one Ninja makes index 1 and EmptySlot is hidden.
        if (index <= 0) {
            EmptySlot.SetActive(true);
        }
        else {
            EmptySlot.SetActive(false);
        }
    }

    private void addWarriorToHud(SW_Virtualgoods.Virtualgoods good, UIButton warrior) {
        // The good and its button are passed as a pair, so each call must match the enum member to
        // the right button.
        if (SW_Virtualgoods.getGoodsBalance((int)good) > 0) {
            warrior.gameObject.SetActive(true);
            index++;
        }
    }
}
