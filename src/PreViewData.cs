/*
 * Holds the inspector settings for a skill preview and starts it. GeneratePreview runs only in
 * scenes whose name starts with "BattleScene". It registers the first caller as Instance, adds
 * SkillPreview and the audio components to BattleSceneRoot if they are missing, and asks
 * SkillPreview to play the preview.
 */
using System;
using UnityEngine;

[Serializable]
public class PreViewData : MonoBehaviour
{
    public bool isLeftAttack;

    public bool isLongAttack;

    public string attacker;
    public string actionName;
    public string defenderName;

    public string movetarget;
    public Vector3 moveOffset;

    public string preEffectName;
    public string preBindPoint;

    public string postEffectName;
    public string postBindPoint;
    public string postBindTarget;

    public string defenderAction;

    public string defenderEffect;
    public string defenderBindPoint;
    public string defenderEffectAnim;

    /// <summary>
    /// Set by the first GeneratePreview call only; PreView and OnBattleEffect read the preview
    /// settings from it.
    /// </summary>
    public static PreViewData Instance;

    public void GeneratePreview()
    {
        if (!Application.loadedLevelName.StartsWith("BattleScene", StringComparison.Ordinal))
        {
            return;
        }

        if (Instance == null)
        {
            Instance = this;
        }

        // AudioListener is added only together with a missing AudioManager.
        if (BattleSceneRoot.Instance.gameObject.GetComponent<SkillPreview>() == null)
        {
            BattleSceneRoot.Instance.gameObject.AddComponent("SkillPreview");
        }
        if (BattleSceneRoot.Instance.gameObject.GetComponent<AudioManager>() == null)
        {
            BattleSceneRoot.Instance.gameObject.AddComponent("AudioManager");
            BattleSceneRoot.Instance.gameObject.AddComponent("AudioListener");
        }

        SkillPreview.Instance.preview();
    }
}
