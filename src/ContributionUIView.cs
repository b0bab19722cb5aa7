using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.ArmyGroupModule;

/// <summary>
/// Donation box of the guild panel ("ContributionUI"): the player types how much to give and OK
/// sends the donation; ArmyGroupManager closes the box when the server accepts it.
/// </summary>
public class ContributionUIView : MonoBehaviour
{
    public static ContributionUIView Instance;
    public UIInput CountInput;

    void Awake()
    {
        Instance = this;
    }

    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
            CountInput.text = string.Empty;
    }

    void OnOK()
    {
        int count;
        if (!int.TryParse(CountInput.text, out count) || count <= 0)
        {
            UIMsgCenter.Notify(Localization.GetString("armygroup_donate_empty"), false);
            return;
        }
        Module<ArmyGroupManager>.Instance.SendDonate(count);
    }

    public void CloseBox()
    {
        MainUI.Instance.ShowUIBlock("ContributionUI", false);
    }
}
