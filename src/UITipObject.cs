/*
 * Shows a localized tip in the shared text tooltip when this enabled object is clicked, hiding it
 * after one second.
 */
using UnityEngine;

public class UITipObject : MonoBehaviour
{
    public string Tips;
    void OnClick()
    {
        if (enabled)
        {
            UITextTip.Instance.TipHideType = UITooltip.HideType.TimeOut;
            UITextTip.Instance.HideTimeOut = 1f;
            UITextTip.Instance.ShowText("[FFFFFF]" + Localization.GetString(Tips));
        }
    }
}
