/*
 * Runs the shop panel, which shows either a levelled skill or an ammo item with two purchase
 * packs. Icons select items through the static instance. Each purchase takes money, changes the
 * skill, refreshes every icon's level label, then selects the item again so prices and button
 * states match the new balance.
 */
using UnityEngine;

public class ShopWindow : MonoBehaviour {

    public static ShopWindow instance;

    public GameObject selection;

    public UILabel itemTitle;
    public UILabel itemDescription;
    public UILabel itemPrice;
    public UIButton buyButton;

    public UILabel ammoTitle;
    public UILabel ammoDescrption;
    public UILabel ammoPrice1;
    public UILabel ammoPrice2;

    public UILabel ammo1Quantity;
    public UILabel ammo2Quantity;

    public UIButton buyAmmoButton1;
    public UIButton buyAmmoButton2;

    public string selectedSkill;

    public GameObject skillInfo;
    public GameObject ammoInfo;

    protected bool inited = false;

	// Use this for initialization
	void Start () {
        // Icons can reach the shop only after this Start has run.
        instance = this;
	}
	
	// Update is called once per frame
	void Update () {
        // Runs init once, on the first Update rather than in Start, because Unity runs pending
        // Start calls before Update.
        if (!inited) {
            inited = true;
            init();

        }
	}

    public void OnSkillSelected(string id) {
        this.selectedSkill = id;

        // Any id containing AMMO shows the ammo panel and is cast to IAmmoSkill; every other id is
        // treated as a levelled skill.
        bool isSkill = !id.Contains("AMMO");

        skillInfo.SetActive(isSkill);
        ammoInfo.SetActive(!isSkill);

        Skill selectedSkill = Game.instance.skills.getSkill(id);

        if (isSkill) {
            int price = selectedSkill.getPriceForNextLevel();
            itemPrice.text = price.ToString();

            itemTitle.text = Localization.Get(id + "_TITLE");
            itemDescription.text = Localization.Get(id + "_DESCRIPTION");
            Debug.Log("Price: " + price);
            // Enabled only when affordable: with a price of 100, money of 100 enables the button
            // and money of 99 disables it.
            buyButton.isEnabled = price <= Game.instance.money;
        } else {
            ammoTitle.text = Localization.Get(id + "_TITLE");
            ammoDescrption.text = Localization.Get(id + "_DESCRIPTION");
            ammoPrice1.text = ((IAmmoSkill)selectedSkill).getPrice1().ToString();
            ammo1Quantity.text = ((IAmmoSkill)selectedSkill).getQuantity1().ToString();
            ammoPrice2.text = ((IAmmoSkill)selectedSkill).getPrice2().ToString();
            ammo2Quantity.text = ((IAmmoSkill)selectedSkill).getQuantity2().ToString();

            buyAmmoButton1.isEnabled = ((IAmmoSkill)selectedSkill).getPrice1() <= Game.instance.money;
            buyAmmoButton2.isEnabled = ((IAmmoSkill)selectedSkill).getPrice2() <= Game.instance.money;
        }
    }

    public void init() {
        updateLevelsAndAmounts();
        // Selects whatever id selectedSkill already holds, so it must name a valid skill before
        // the first frame.
        OnSkillSelected(selectedSkill);
    }

    public void updateLevelsAndAmounts() {
        foreach(ShopWindowSkillIcon icon in GetComponentsInChildren<ShopWindowSkillIcon>()) {
            // Icons with no skillId have no skill to look up, so they are left untouched.
            if (icon.skillId != string.Empty) {
                icon.updateLevelLabel();
            }
        }
    }

    public void CloseShop() {
        Game.instance.CloseShop();
    }


    public void BuyBtnClicked() {

        Skill s = Game.instance.skills.getSkill(selectedSkill);
        Game.instance.money -= s.getPriceForNextLevel();
        s.levelUp();
        updateLevelsAndAmounts();
        // Selecting again recomputes the price for the new level and checks it against the reduced
        // money.
        OnSkillSelected(selectedSkill);
    }

    protected void BuyAmmoBtnClick(int amount, int price) {

        Skill s = Game.instance.skills.getSkill(selectedSkill);
        Game.instance.money -= price;
        // The pack quantity goes to applyLevel, where skills use levelUp instead.
        s.applyLevel(amount);
        updateLevelsAndAmounts();
        OnSkillSelected(selectedSkill);
    }

    public void BuyAmmoBtn1Click() {
        IAmmoSkill s = (IAmmoSkill)Game.instance.skills.getSkill(selectedSkill);                       
        BuyAmmoBtnClick(s.getQuantity1(), s.getPrice1());  
    }

    public void BuyAmmoBtn2Click() {
        IAmmoSkill s = (IAmmoSkill)Game.instance.skills.getSkill(selectedSkill);            
        BuyAmmoBtnClick(s.getQuantity2(), s.getPrice2());
    }

}
