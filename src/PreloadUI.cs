/*
 * Runs the preload screen: a progress slider, a status label, and retry, OK and cancel buttons
 * whose clicks are reported to one callback.
 */
using UnityEngine;
using Assets.Core.ResMgr;
using Assets.Core;
using Assets.Core.PAL;

public class PreloadUI : MonoBehaviour
{
    /// <summary>
    /// The callback receives 0 for retry, 1 for OK and 2 for cancel.
    /// </summary>
    public delegate void OnClickRetry(int Param);
    public PreloadLabel stateLabel;
    public static PreloadUI Instance;
    public UISlider slider;
    public GameObject goBtnRetry;
    public UILabel label;

    public OnClickRetry onClickRetry;
    public GameObject goBtnCancel;
    public GameObject goBtnOK;

    public UILabel lbl_Cancel;
    public UILabel lbl_OK;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    void Start()
    {
        // The initial layout shows the slider at zero and hides all three buttons.
        stateLabel.ShowState(Localization.GetString("preload_init"));
        Instance.slider.sliderValue = 0;
        Instance.slider.gameObject.SetActiveRecursively(true);
        Instance.goBtnRetry.SetActiveRecursively(false);
        Instance.goBtnCancel.SetActiveRecursively(false);
        Instance.goBtnOK.SetActiveRecursively(false);
    }

    void Update()
    {
    }

    public void SetClickCallBack(OnClickRetry cb)
    {
        // Clearing the callback first leaves at most one handler attached, and passing null
        // removes the current one.
        onClickRetry = null;
        if (cb != null)
        {
            onClickRetry += cb;
        }
    }


    /// <summary>
    /// Each button handler restores the progress layout before reporting its code, so the callback
    /// may immediately show another prompt.
    /// </summary>
    void OnCancel()
    {
        Instance.slider.gameObject.SetActiveRecursively(true);
        Instance.goBtnRetry.SetActiveRecursively(false);
        Instance.goBtnCancel.SetActiveRecursively(false);
        Instance.goBtnOK.SetActiveRecursively(false);
        if (onClickRetry != null)
        {
            onClickRetry(2);
        }
  
    }

    void OnRetryClick()
    {
        Instance.slider.gameObject.SetActiveRecursively(true);
        Instance.goBtnRetry.SetActiveRecursively(false);
        Instance.goBtnCancel.SetActiveRecursively(false);
        Instance.goBtnOK.SetActiveRecursively(false);
        if (onClickRetry != null)
        {
            onClickRetry(0);
        }
  
    }

    void OnOK()
    {
        Instance.slider.gameObject.SetActiveRecursively(true);
        Instance.goBtnRetry.SetActiveRecursively(false);
        Instance.goBtnCancel.SetActiveRecursively(false);
        Instance.goBtnOK.SetActiveRecursively(false);
        if (onClickRetry != null)
        {
            onClickRetry(1);
        }
    }

    //预加载界面显示类似需求
    public void SetShowState(string strHint, bool bOK,string strOKLabel)
    {
        // When no OK label is given, the retry string is used, but only if the label is assigned.
        if(label != null)
        {
            if(strOKLabel == null)
            {
                strOKLabel = Localization.GetString("preload_retry");
            }
            label.text = strOKLabel;
        }

        // Four hint keys are replaced by localized prompts that hide the slider and retry button
        // and show OK and Cancel with prompt-specific captions.
        if (strHint == "wifi")
        {
            strHint = Localization.GetString("preload_wifi");
            Instance.stateLabel.ShowState(strHint);
            Instance.goBtnRetry.SetActiveRecursively(false);

            Instance.slider.gameObject.SetActiveRecursively(false);

            Instance.goBtnOK.SetActiveRecursively(true);
            Instance.goBtnCancel.SetActiveRecursively(true);
            lbl_OK.text = Localization.GetString("preload_continue");
            lbl_Cancel.text = Localization.GetString("preload_reinstall_quit");
        }
        else if (strHint == "downpkg_err")
        {
            strHint = Localization.GetString("preload_downpkg_err");
            Instance.stateLabel.ShowState(strHint);
            Instance.goBtnRetry.SetActiveRecursively(false);

            Instance.slider.gameObject.SetActiveRecursively(false);

            Instance.goBtnOK.SetActiveRecursively(true);
            Instance.goBtnCancel.SetActiveRecursively(true);
            lbl_OK.text = Localization.GetString("preload_retry");
            lbl_Cancel.text = Localization.GetString("preload_downpkg_web");
        }
        else if (strHint == "preload_downpkg_ok")
        {
            strHint = Localization.GetString("preload_downpkg_ok");
            Instance.stateLabel.ShowState(strHint);
            Instance.goBtnRetry.SetActiveRecursively(false);

            Instance.slider.gameObject.SetActiveRecursively(false);

            Instance.goBtnOK.SetActiveRecursively(true);
            Instance.goBtnCancel.SetActiveRecursively(true);
            lbl_OK.text = Localization.GetString("preload_install");
            lbl_Cancel.text = Localization.GetString("preload_downpkg_web");
        }
        else if (strHint == "okcancel")
        {
            strHint = Localization.GetString("preload_reinstall");
            Instance.stateLabel.ShowState(strHint);
            Instance.goBtnRetry.SetActiveRecursively(false);

            Instance.slider.gameObject.SetActiveRecursively(false);

            Instance.goBtnOK.SetActiveRecursively(true);
            Instance.goBtnCancel.SetActiveRecursively(true);
            lbl_OK.text = Localization.GetString("preload_reinstall_download");
            lbl_Cancel.text = Localization.GetString("preload_continue");
        }
        else
        {
            // Any other hint is shown as given; bOK true keeps the progress slider and hides
            // retry, false swaps them. The OK and Cancel buttons keep their previous visibility.
            Instance.stateLabel.ShowState(strHint);
            Instance.goBtnRetry.SetActiveRecursively(!bOK);

            Instance.slider.gameObject.SetActiveRecursively(bOK);
        }
    }
}
