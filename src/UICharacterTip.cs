/*
 * Character tooltip reachable through a static Instance, set in Awake and cleared on destroy;
 * write-only properties fill the labels and SetHP/SetMP update bars and numbers.
 */
using UnityEngine;

public class UICharacterTip : UITooltip
{
    static public UICharacterTip Instance;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    public UILabel LabName;

    public string Name
    {
        set
        {
            LabName.text = value;
        }
    }

    public UILabel LabLevel;
    public int Level
    {
        set
        {
            LabLevel.text = "Lv. " + value;
        }
    }

    public UISlider SliHPBar;
    public UISlider SliMPBar;

    public UILabel LabHPNum;
    public UILabel LabMPNum;
    public UILabel LabSkillName;

    public string SkillName
    {
        set
        {
			LabSkillName.text = value;
        }
    }

    public void SetHP(int HP, int MaxHP)
    {
        // The bar takes the ratio, e.g. 300 of 1200 gives 0.25.
        SliHPBar.sliderValue = (float)HP / MaxHP;
		string hpValue = HP.ToString() ;
		// Values over 100000 are shown in units of 10000 with integer division, e.g. 250000 gives
		// "25W" and 123456 gives "12W".
		if(HP > 100000)
		{
			hpValue = (HP/10000).ToString()+"W" ;
		}
		string hpMaxValue = MaxHP.ToString() ;
		if(MaxHP > 100000)
		{
			hpMaxValue = (MaxHP/10000).ToString()+"W" ;
		}
		LabHPNum.text = hpValue + "/" + hpMaxValue;
    }

    public void SetMP(int MP,int MaxMP)
    {
        SliMPBar.sliderValue = (float)MP / MaxMP;
        LabMPNum.text = MP + "/" + MaxMP;
    }
    
}
