/*
 * Shop icon bound to one skill id: a click moves the shared selection marker onto the icon and
 * selects its skill, and the label shows the skill's current level.
 */
using UnityEngine;

public class ShopWindowSkillIcon : MonoBehaviour {

    public UILabel description;
    public string skillId;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void onClick() {
        ShopWindow.instance.selection.transform.position = transform.position;      
        ShopWindow.instance.OnSkillSelected(skillId);
    }

    public virtual void updateLevelLabel() {
        description.text = Game.instance.skills.getSkill(skillId).getCurrentLevel().ToString();  
    }
}
