/*
 * Binds seven HUD buttons to warrior powers. Start attaches a click handler to each button and
 * subscribes HideActiveText to the power-ended and gameplay-over events. A click does something
 * only when the matching virtual good has a balance of at least one. It then spends the good,
 * writes a display name into WarriorText and asks the static WarriorManager to activate that
 * warrior. OnDestroy removes both event subscriptions that Start added.
 */
using UnityEngine;

public class UI_WarriorManager : MonoBehaviour {

    public UIButton Supermancapebtn, Hellboybtn, Avatarbtn, Rambobtn, Wizardbtn, Ninjabtn, Spartanbtn;

    [SerializeField]
    private UILabel WarriorText;

    private void Start() {
        // The event is reached through the type, not an instance, so this subscription keeps this
        // component referenced until OnDestroy removes it.
        SpongeSpecialPowers.SpecialPowerEnded += HideActiveText;
        SpongeWorldLevelGameplayManager.getInstance().GameplayOver += HideActiveText;

        // UIEventListener.Get returns the listener on the button's object, so each handler is
        // added to that object's onClick chain.
        UIEventListener.Get(Supermancapebtn.gameObject).onClick += SupermancapebtnClicked;
        UIEventListener.Get(Hellboybtn.gameObject).onClick += HellboybtnClicked;
        UIEventListener.Get(Avatarbtn.gameObject).onClick += AvatarbtnClicked;
        UIEventListener.Get(Rambobtn.gameObject).onClick += RambobtnClicked;
        UIEventListener.Get(Wizardbtn.gameObject).onClick += WizardbtnClicked;
        UIEventListener.Get(Ninjabtn.gameObject).onClick += NinjabtnClicked;
        UIEventListener.Get(Spartanbtn.gameObject).onClick += SpartanbtnClicked;
    }

    public void SupermancapebtnClicked(GameObject go) {
        // A balance below one makes the click a no-op: no good is spent, the label stays unchanged
        // and no warrior starts.
        if (SW_Virtualgoods.getGoodsBalance((int)SW_Virtualgoods.Virtualgoods.SuperManCape) >= 1) {
            // The good is removed before WarriorManager is called, so the spend has already
            // happened when the new warrior is added.
            SW_Virtualgoods.RemoveVirtualgood((int)SW_Virtualgoods.Virtualgoods.SuperManCape);
            ShowActiveText("Super Man Cape");
            WarriorManager.Supermancapeactive();
        }
    }
    public void HellboybtnClicked(GameObject go) {
        if (SW_Virtualgoods.getGoodsBalance((int)SW_Virtualgoods.Virtualgoods.HellBoy) >= 1) {
            SW_Virtualgoods.RemoveVirtualgood((int)SW_Virtualgoods.Virtualgoods.HellBoy);
            ShowActiveText("Hell Sponge");
            WarriorManager.Hellboyactivate();
        }
    }
    public void AvatarbtnClicked(GameObject go) {
        if (SW_Virtualgoods.getGoodsBalance((int)SW_Virtualgoods.Virtualgoods.Avatar) >= 1) {
            SW_Virtualgoods.RemoveVirtualgood((int)SW_Virtualgoods.Virtualgoods.Avatar);
            ShowActiveText("avatar");
            WarriorManager.Avataractivate();
        }
    }
    public void RambobtnClicked(GameObject go) {
        if (SW_Virtualgoods.getGoodsBalance((int)SW_Virtualgoods.Virtualgoods.Rambo) >= 1) {
            SW_Virtualgoods.RemoveVirtualgood((int)SW_Virtualgoods.Virtualgoods.Rambo);
            ShowActiveText("Rambo");
            WarriorManager.Ramboactivate();
        }
    }
    public void WizardbtnClicked(GameObject go) {
        if (SW_Virtualgoods.getGoodsBalance((int)SW_Virtualgoods.Virtualgoods.Wizard) >= 1) {
            SW_Virtualgoods.RemoveVirtualgood((int)SW_Virtualgoods.Virtualgoods.Wizard);
            ShowActiveText("Wizard");
            WarriorManager.Wizardactivate();
        }
    }
    public void NinjabtnClicked(GameObject go) {
        if (SW_Virtualgoods.getGoodsBalance((int)SW_Virtualgoods.Virtualgoods.Ninja) >= 1) {
            SW_Virtualgoods.RemoveVirtualgood((int)SW_Virtualgoods.Virtualgoods.Ninja);
            ShowActiveText("Ninja");
            WarriorManager.Ninjaactivate();
        }
    }
    public void SpartanbtnClicked(GameObject go) {
        // The enum member is spelled Sparton; the HUD setup uses the same member, so both places
        // read the same balance.
        if (SW_Virtualgoods.getGoodsBalance((int)SW_Virtualgoods.Virtualgoods.Sparton) >= 1) {
            SW_Virtualgoods.RemoveVirtualgood((int)SW_Virtualgoods.Virtualgoods.Sparton);
            ShowActiveText("Spartan");
            WarriorManager.Spartanactivate();
        }
    }

    /// <summary>
    /// Only sets the label text; nothing in this class changes the label's visibility.
    /// </summary>
    private void ShowActiveText(string warriorName) {
        WarriorText.text = warriorName;
    }

    private void HideActiveText() {
    }

    private void OnDestroy() {
        SpongeSpecialPowers.SpecialPowerEnded -= HideActiveText;
        // Unsubscribes only when getInstance returns an object, so a gameplay manager that is
        // already gone during teardown is not dereferenced.
        if (SpongeWorldLevelGameplayManager.getInstance() != null) {
            SpongeWorldLevelGameplayManager.getInstance().GameplayOver -= HideActiveText;
        }
    }
}
