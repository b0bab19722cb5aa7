/*
 * Holds the state of a serializable uScriptLogic subclass and has no behaviour of its own, only
 * fields. The attributes give it the labels "Untitled" and "shack3" and the node path "Graphs".
 * The fields fall into four groups: a few runtime flags and counters, a cache of 64 GameObject
 * references, one "_previous" partner for each cache entry, and typed node parameters. None of the
 * fields carries SerializeField and all are private, so Unity's serializer skips them despite the
 * Serializable attribute, and their values exist only at runtime.
 */
using System;
using UnityEngine;

[System.Serializable]
[FriendlyNameAttribute("Untitled", "shack3")]
[NodePath("Graphs")]
public partial class cg : uScriptLogic {

    /// <summary>
    /// Because it is a const, the value 1000 is fixed when the code is built and cannot be changed
    /// per instance or at runtime.
    /// </summary>
    private const int MaxRelayCallCount = 1000;

	/// <summary>
	/// Starts null, so code reading it before assignment must handle a missing reference.
	/// </summary>
	private GameObject parentGameObject = null;

	/// <summary>
	/// Starts null until something assigns a uScript_GUI instance.
	/// </summary>
	private uScript_GUI thisScriptsOnGuiListener = null;

    /// <summary>
    /// Starts false, so a new instance begins in the unregistered state.
    /// </summary>
    private bool m_RegisteredForEvents = false;

    /// <summary>
    /// Has no initializer, so it holds its type's default value until assigned.
    /// </summary>
    private ContinueExecution m_ContinueExecution;

    /// <summary>
    /// Starts false, so a new instance begins with this flag cleared.
    /// </summary>
    private bool m_Breakpoint = false;

    /// <summary>
    /// An int that starts at zero, kept next to the constant MaxRelayCallCount of 1000.
    /// </summary>
    private int relayCallCount = 0;

	// Local Node Variable Cache
    private GameObject local_104_UnityEngine_GameObject = null;
    /// <summary>
    /// The cache entries all start null and differ only by the number in their name, and these
    /// numbers are not in order. Each entry has exactly one "_previous" field with the same number
    /// below, giving 64 pairs. A new entry keeps that pairing only if it gets a matching
    /// "_previous" field.
    /// </summary>
    private GameObject local_122_UnityEngine_GameObject = null;
    private GameObject local_137_UnityEngine_GameObject = null;
    private GameObject local_10_UnityEngine_GameObject = null;
    private GameObject local_109_UnityEngine_GameObject = null;
    private GameObject local_12_UnityEngine_GameObject = null;
    private GameObject local_13_UnityEngine_GameObject = null;
    private GameObject local_15_UnityEngine_GameObject = null;
    private GameObject local_129_UnityEngine_GameObject = null;
    private GameObject local_17_UnityEngine_GameObject = null;
    private GameObject local_138_UnityEngine_GameObject = null;
    private GameObject local_24_UnityEngine_GameObject = null;
    private GameObject local_124_UnityEngine_GameObject = null;
    private GameObject local_26_UnityEngine_GameObject = null;
    private GameObject local_27_UnityEngine_GameObject = null;
    private GameObject local_130_UnityEngine_GameObject = null;
    private GameObject local_127_UnityEngine_GameObject = null;
    private GameObject local_2_UnityEngine_GameObject = null;
    private GameObject local_30_UnityEngine_GameObject = null;
    private GameObject local_3_UnityEngine_GameObject = null;
    private GameObject local_31_UnityEngine_GameObject = null;
    private GameObject local_32_UnityEngine_GameObject = null;
    private GameObject local_37_UnityEngine_GameObject = null;
    private GameObject local_143_UnityEngine_GameObject = null;
    private GameObject local_22_UnityEngine_GameObject = null;
    private GameObject local_132_UnityEngine_GameObject = null;
    private GameObject local_23_UnityEngine_GameObject = null;
    private GameObject local_39_UnityEngine_GameObject = null;
    private GameObject local_140_UnityEngine_GameObject = null;
    private GameObject local_42_UnityEngine_GameObject = null;
    private GameObject local_4_UnityEngine_GameObject = null;
    private GameObject local_44_UnityEngine_GameObject = null;
    private GameObject local_5_UnityEngine_GameObject = null;
    private GameObject local_118_UnityEngine_GameObject = null;
    private GameObject local_6_UnityEngine_GameObject = null;
    private GameObject local_92_UnityEngine_GameObject = null;
    private GameObject local_98_UnityEngine_GameObject = null;
    private GameObject local_7_UnityEngine_GameObject = null;
    private GameObject local_93_UnityEngine_GameObject = null;
    private GameObject local_8_UnityEngine_GameObject = null;
    private GameObject local_94_UnityEngine_GameObject = null;
    private GameObject local_128_UnityEngine_GameObject = null;
    private GameObject local_95_UnityEngine_GameObject = null;
    private GameObject local_121_UnityEngine_GameObject = null;
    private GameObject local_68_UnityEngine_GameObject = null;
    private GameObject local_96_UnityEngine_GameObject = null;
    private GameObject local_63_UnityEngine_GameObject = null;
    private GameObject local_88_UnityEngine_GameObject = null;
    private GameObject local_74_UnityEngine_GameObject = null;
    private GameObject local_345_UnityEngine_GameObject = null;
    private GameObject local_69_UnityEngine_GameObject = null;
    private GameObject local_70_UnityEngine_GameObject = null;
    private GameObject local_71_UnityEngine_GameObject = null;
    private GameObject local_61_UnityEngine_GameObject = null;
    private GameObject local_150_UnityEngine_GameObject = null;
    private GameObject local_151_UnityEngine_GameObject = null;
    private GameObject local_111_UnityEngine_GameObject = null;
    private GameObject local_91_UnityEngine_GameObject = null;
    private GameObject local_52_UnityEngine_GameObject = null;
    private GameObject local_108_UnityEngine_GameObject = null;
    private GameObject local_131_UnityEngine_GameObject = null;
    private GameObject local_49_UnityEngine_GameObject = null;
    private GameObject local_58_UnityEngine_GameObject = null;
    private GameObject local_56_UnityEngine_GameObject = null;

    /// <summary>
    /// The same 64 numbers as the cache above, sorted as strings rather than by value, so 10, 104
    /// and 108 come before 12. Look a field up by its number, not by its position. For example,
    /// local_345_UnityEngine_GameObject pairs with local_345_UnityEngine_GameObject_previous.
    /// </summary>
    private GameObject local_10_UnityEngine_GameObject_previous = null;
    private GameObject local_104_UnityEngine_GameObject_previous = null;
    private GameObject local_108_UnityEngine_GameObject_previous = null;
    private GameObject local_109_UnityEngine_GameObject_previous = null;
    private GameObject local_111_UnityEngine_GameObject_previous = null;
    private GameObject local_118_UnityEngine_GameObject_previous = null;
    private GameObject local_12_UnityEngine_GameObject_previous = null;
    private GameObject local_121_UnityEngine_GameObject_previous = null;
    private GameObject local_122_UnityEngine_GameObject_previous = null;
    private GameObject local_124_UnityEngine_GameObject_previous = null;
    private GameObject local_127_UnityEngine_GameObject_previous = null;
    private GameObject local_128_UnityEngine_GameObject_previous = null;
    private GameObject local_129_UnityEngine_GameObject_previous = null;
    private GameObject local_13_UnityEngine_GameObject_previous = null;
    private GameObject local_130_UnityEngine_GameObject_previous = null;
    private GameObject local_131_UnityEngine_GameObject_previous = null;
    private GameObject local_132_UnityEngine_GameObject_previous = null;
    private GameObject local_137_UnityEngine_GameObject_previous = null;
    private GameObject local_138_UnityEngine_GameObject_previous = null;
    private GameObject local_140_UnityEngine_GameObject_previous = null;
    private GameObject local_143_UnityEngine_GameObject_previous = null;
    private GameObject local_15_UnityEngine_GameObject_previous = null;
    private GameObject local_150_UnityEngine_GameObject_previous = null;
    private GameObject local_151_UnityEngine_GameObject_previous = null;
    private GameObject local_17_UnityEngine_GameObject_previous = null;
    private GameObject local_2_UnityEngine_GameObject_previous = null;
    private GameObject local_22_UnityEngine_GameObject_previous = null;
    private GameObject local_23_UnityEngine_GameObject_previous = null;
    private GameObject local_24_UnityEngine_GameObject_previous = null;
    private GameObject local_26_UnityEngine_GameObject_previous = null;
    private GameObject local_27_UnityEngine_GameObject_previous = null;
    private GameObject local_3_UnityEngine_GameObject_previous = null;
    private GameObject local_30_UnityEngine_GameObject_previous = null;
    private GameObject local_31_UnityEngine_GameObject_previous = null;
    private GameObject local_32_UnityEngine_GameObject_previous = null;
    private GameObject local_345_UnityEngine_GameObject_previous = null;
    private GameObject local_37_UnityEngine_GameObject_previous = null;
    private GameObject local_39_UnityEngine_GameObject_previous = null;
    private GameObject local_4_UnityEngine_GameObject_previous = null;
    private GameObject local_42_UnityEngine_GameObject_previous = null;
    private GameObject local_44_UnityEngine_GameObject_previous = null;
    private GameObject local_49_UnityEngine_GameObject_previous = null;
    private GameObject local_5_UnityEngine_GameObject_previous = null;
    private GameObject local_52_UnityEngine_GameObject_previous = null;
    private GameObject local_56_UnityEngine_GameObject_previous = null;
    private GameObject local_58_UnityEngine_GameObject_previous = null;
    private GameObject local_6_UnityEngine_GameObject_previous = null;
    private GameObject local_61_UnityEngine_GameObject_previous = null;
    private GameObject local_63_UnityEngine_GameObject_previous = null;
    private GameObject local_68_UnityEngine_GameObject_previous = null;
    private GameObject local_69_UnityEngine_GameObject_previous = null;
    private GameObject local_7_UnityEngine_GameObject_previous = null;
    private GameObject local_70_UnityEngine_GameObject_previous = null;
    private GameObject local_71_UnityEngine_GameObject_previous = null;
    private GameObject local_74_UnityEngine_GameObject_previous = null;
    private GameObject local_8_UnityEngine_GameObject_previous = null;
    private GameObject local_88_UnityEngine_GameObject_previous = null;
    private GameObject local_91_UnityEngine_GameObject_previous = null;
    private GameObject local_92_UnityEngine_GameObject_previous = null;
    private GameObject local_93_UnityEngine_GameObject_previous = null;
    private GameObject local_94_UnityEngine_GameObject_previous = null;
    private GameObject local_95_UnityEngine_GameObject_previous = null;
    private GameObject local_96_UnityEngine_GameObject_previous = null;
    private GameObject local_98_UnityEngine_GameObject_previous = null;

    /// <summary>
    /// These parameter fields have no initializers, so before assignment the bools are false, the
    /// WrapMode fields hold the enum's zero value, the AudioClip is null and the float is 0. The
    /// trailing number groups fields that share it: DelayTime_152 and WaitOneTick_152 belong to the
    /// same Destroy entry. Unlike the cache fields, they have no "_previous" partners.
    /// </summary>
    private bool logic_uScriptAct_SetActive_Active_1;
    private WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_16;
    private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_18;
    private bool logic_uScriptAct_Delay_DrivenDelay_19;
    private WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_29;
    private bool logic_uScriptAct_Delay_DrivenDelay_34;
    private WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_35;
    private bool logic_uScriptAct_Delay_DrivenDelay_36;
    private WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_40;
    private WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_41;
    private bool logic_uScriptAct_Delay_DrivenDelay_43;
    private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_45;
    private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_46;
    private WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_48;
    private bool logic_uScriptAct_Delay_DrivenDelay_54;
    private WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_55;
    private WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_59;
    private bool logic_uScriptAct_Delay_DrivenDelay_64;
    private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_67;
    private bool logic_uScriptAct_SetActive_Active_75;
    private bool logic_uScriptAct_SetActive_Active_76;
    private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_77;
    private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_78;
    private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_79;
    private bool logic_uScriptAct_Delay_DrivenDelay_86;
    private WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_87;
    private bool logic_uScriptAct_Delay_DrivenDelay_89;
    private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_97;
    private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_99;
    private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_100;
    private bool logic_uScriptAct_Delay_DrivenDelay_101;
    private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_103;
    private WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_112;
    private bool logic_uScriptAct_Delay_DrivenDelay_113;
    private bool logic_uScriptAct_Delay_DrivenDelay_116;
    private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_120;
    private bool logic_uScriptAct_SetActive_Active_123;
    private bool logic_uScriptAct_SetActive_Active_126;
    private bool logic_uScriptAct_Delay_DrivenDelay_133;
    private AudioClip logic_uScriptAct_PlayAudioSource_audioClip_139;
    private WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_141;
    private WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_142;
    private bool logic_uScriptAct_SetActive_Active_144;
    private bool logic_uScriptAct_SetActive_Active_145;
    private bool logic_uScriptAct_SetActive_Active_146;
    private bool logic_uScriptAct_Delay_DrivenDelay_147;
    private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_148;
    private bool logic_uScriptAct_SetActive_Active_149;
    private float logic_uScriptAct_Destroy_DelayTime_152;
    private bool logic_uScriptAct_Destroy_WaitOneTick_152;

    /// <summary>
    /// Starts null and is kept apart from the numbered cache above, so it has no "_previous"
    /// partner.
    /// </summary>
    private GameObject event_UnityEngine_GameObject_Instance_0 = null;
}
