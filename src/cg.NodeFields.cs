/*
 * Holds the per-node state of a cg logic graph, which derives from uScriptLogic: each group of
 * fields sharing a numeric suffix pairs one action instance (show or hide, UI fade, play or stop
 * animation, delay, subtitle, audio source, destroy) with the input values and output flags kept
 * for it. The instance and its parameters belong together only through that suffix, so a field
 * copied or renamed under another suffix silently binds to a different node. Every target array
 * starts empty rather than null, and every output flag starts true. The numbers run with gaps and
 * are labels, not positions or counts.
 */
using System;
public partial class cg : uScriptLogic
{
   
      /// <summary>
      /// Action instance for node 1; this group keeps only a target array and an output flag and,
      /// unlike node 20, no Active field, so this class holds no value for that input for node 1.
      /// </summary>
      private uScriptAct_SetActive logic_uScriptAct_SetActive_uScriptAct_SetActive_1 = new uScriptAct_SetActive( );
      /// <summary>
      /// Starts as a zero-length array, not null, so reading Length or iterating before objects are
      /// assigned yields 0 items instead of a NullReferenceException.
      /// </summary>
      private UnityEngine.GameObject[] logic_uScriptAct_SetActive_Target_1 = new UnityEngine.GameObject[]{};
      /// <summary>
      /// Output flag begins true, so reading it before the action has run gives the same value as
      /// after a run; it cannot show whether the node has fired.
      /// </summary>
      private bool logic_uScriptAct_SetActive_Out_1 = true;
      /// <summary>
      /// Node 9 fade group: the instance plus a target array, a fade time of 1, an IsFadeIn input
      /// set true and an output flag.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_9 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_9 = new UnityEngine.GameObject[]{};
      /// <summary>
      /// (float)1 converts the integer literal exactly to 1.0f; the cast only fixes the literal's
      /// type.
      /// </summary>
      private float logic_uScriptAct_UIFadeInOut_FadeTime_9 = (float)1;
      /// <summary>
      /// Casting the literal true to bool changes nothing; the field simply starts true.
      /// </summary>
      private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_9 = (bool)true;
      private bool logic_uScriptAct_UIFadeInOut_Out_9 = true;
      /// <summary>
      /// Node 11 fade: same shape as node 9 but with a fade time of 1.5.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_11 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_11 = new UnityEngine.GameObject[]{};
      /// <summary>
      /// 1.5 is a double literal, but it is exact in binary (1 + 1/2), so the cast to float loses
      /// nothing and the field holds exactly 1.5f.
      /// </summary>
      private float logic_uScriptAct_UIFadeInOut_FadeTime_11 = (float)1.5;
      private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_11 = (bool)true;
      private bool logic_uScriptAct_UIFadeInOut_Out_11 = true;
      /// <summary>
      /// Node 14 repeats node 11's values (fade time 1.5, IsFadeIn true) with its own instance and
      /// arrays, so editing one group's fields leaves the other unchanged.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_14 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_14 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_14 = (float)1.5;
      private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_14 = (bool)true;
      private bool logic_uScriptAct_UIFadeInOut_Out_14 = true;
      /// <summary>
      /// Node 16 animation group: the clip is picked by the literal name, with speed factor 1 and
      /// StopOtherAnimations true; unlike node 50 it declares no wrap-mode field.
      /// </summary>
      private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_16 = new uScriptAct_PlayAnimation( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_16 = new UnityEngine.GameObject[]{};
      /// <summary>
      /// The clip name is stored as a plain string literal; the cast to string has no effect.
      /// </summary>
      private string logic_uScriptAct_PlayAnimation_Animation_16 = (string)"anim1_1";
      /// <summary>
      /// A speed factor of 1 is a float converted exactly from the integer literal.
      /// </summary>
      private float logic_uScriptAct_PlayAnimation_SpeedFactor_16 = (float)1;
      private bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_16 = (bool)true;
      private bool logic_uScriptAct_PlayAnimation_Out_16 = true;
      /// <summary>
      /// Node 18 fade group declares no IsFadeIn field, unlike nodes 9, 11 and 14, so this class
      /// holds no direction value for it; its fade time is 2.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_18 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_18 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_18 = (float)2;
      private bool logic_uScriptAct_UIFadeInOut_Out_18 = true;
      /// <summary>
      /// Node 19 delay group: a duration of 1.5 with the Immediate and AfterDelay outputs both
      /// starting true.
      /// </summary>
      private uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_19 = new uScriptAct_Delay( );
      private float logic_uScriptAct_Delay_Duration_19 = (float)1.5;
      /// <summary>
      /// Immediate starts true; across the delay groups here (19, 34, 36, 43, 54, 64, 86, 89, 101,
      /// 113, 116, 133, 147) each Immediate field is initialised true.
      /// </summary>
      private bool logic_uScriptAct_Delay_Immediate_19 = (bool)true;
      /// <summary>
      /// AfterDelay also starts true, so before the delay runs both of its outputs read true at
      /// once.
      /// </summary>
      private bool logic_uScriptAct_Delay_AfterDelay_19 = true;
      /// <summary>
      /// Node 20 show or hide group with an Active input set true; compare node 1, whose group has
      /// no Active field.
      /// </summary>
      private uScriptAct_SetActive logic_uScriptAct_SetActive_uScriptAct_SetActive_20 = new uScriptAct_SetActive( );
      private UnityEngine.GameObject[] logic_uScriptAct_SetActive_Target_20 = new UnityEngine.GameObject[]{};
      private bool logic_uScriptAct_SetActive_Active_20 = (bool)true;
      private bool logic_uScriptAct_SetActive_Out_20 = true;
      /// <summary>
      /// Node 21 fade group with a fade time of 3, the largest fade time in this class, shared only
      /// with nodes 46 and 73.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_21 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_21 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_21 = (float)3;
      private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_21 = (bool)true;
      private bool logic_uScriptAct_UIFadeInOut_Out_21 = true;
      /// <summary>
      /// Node 25 fade group: fade time 2 with IsFadeIn true, the same values nodes 51, 57, 105 and
      /// 106 carry.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_25 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_25 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_25 = (float)2;
      private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_25 = (bool)true;
      private bool logic_uScriptAct_UIFadeInOut_Out_25 = true;
      /// <summary>
      /// Node 28 fade group: fade time 1.5, IsFadeIn true.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_28 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_28 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_28 = (float)1.5;
      private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_28 = (bool)true;
      private bool logic_uScriptAct_UIFadeInOut_Out_28 = true;
      /// <summary>
      /// Node 29 animation group naming "anim2_2", with speed 1 and other animations stopped.
      /// </summary>
      private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_29 = new uScriptAct_PlayAnimation( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_29 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlayAnimation_Animation_29 = (string)"anim2_2";
      private float logic_uScriptAct_PlayAnimation_SpeedFactor_29 = (float)1;
      private bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_29 = (bool)true;
      private bool logic_uScriptAct_PlayAnimation_Out_29 = true;
      /// <summary>
      /// Node 33 show or hide group with Active true.
      /// </summary>
      private uScriptAct_SetActive logic_uScriptAct_SetActive_uScriptAct_SetActive_33 = new uScriptAct_SetActive( );
      private UnityEngine.GameObject[] logic_uScriptAct_SetActive_Target_33 = new UnityEngine.GameObject[]{};
      private bool logic_uScriptAct_SetActive_Active_33 = (bool)true;
      private bool logic_uScriptAct_SetActive_Out_33 = true;
      /// <summary>
      /// Node 34 delay group: duration 0.5, which is exact in binary (1/2), so the float holds
      /// exactly 0.5f.
      /// </summary>
      private uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_34 = new uScriptAct_Delay( );
      private float logic_uScriptAct_Delay_Duration_34 = (float)0.5;
      private bool logic_uScriptAct_Delay_Immediate_34 = (bool)true;
      private bool logic_uScriptAct_Delay_AfterDelay_34 = true;
      /// <summary>
      /// Node 35 plays "anim3_2"; nodes 40 and 41 declare "anim3_3" and "anim3_1" after it, so
      /// declaration order here does not follow the numbers inside the names and says nothing about
      /// playing order.
      /// </summary>
      private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_35 = new uScriptAct_PlayAnimation( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_35 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlayAnimation_Animation_35 = (string)"anim3_2";
      private float logic_uScriptAct_PlayAnimation_SpeedFactor_35 = (float)1;
      private bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_35 = (bool)true;
      private bool logic_uScriptAct_PlayAnimation_Out_35 = true;
      /// <summary>
      /// Node 36 delay group with a duration of 2.
      /// </summary>
      private uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_36 = new uScriptAct_Delay( );
      private float logic_uScriptAct_Delay_Duration_36 = (float)2;
      private bool logic_uScriptAct_Delay_Immediate_36 = (bool)true;
      private bool logic_uScriptAct_Delay_AfterDelay_36 = true;
      /// <summary>
      /// Node 38 fade group: fade time 1.5, IsFadeIn true.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_38 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_38 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_38 = (float)1.5;
      private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_38 = (bool)true;
      private bool logic_uScriptAct_UIFadeInOut_Out_38 = true;
      /// <summary>
      /// Node 40 animation group naming "anim3_3".
      /// </summary>
      private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_40 = new uScriptAct_PlayAnimation( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_40 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlayAnimation_Animation_40 = (string)"anim3_3";
      private float logic_uScriptAct_PlayAnimation_SpeedFactor_40 = (float)1;
      private bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_40 = (bool)true;
      private bool logic_uScriptAct_PlayAnimation_Out_40 = true;
      /// <summary>
      /// Node 41 animation group naming "anim3_1", declared after "anim3_3".
      /// </summary>
      private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_41 = new uScriptAct_PlayAnimation( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_41 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlayAnimation_Animation_41 = (string)"anim3_1";
      private float logic_uScriptAct_PlayAnimation_SpeedFactor_41 = (float)1;
      private bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_41 = (bool)true;
      private bool logic_uScriptAct_PlayAnimation_Out_41 = true;
      /// <summary>
      /// Node 43 delay group: 2.5 is exact in binary (2 + 1/2), so the cast keeps it exactly.
      /// </summary>
      private uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_43 = new uScriptAct_Delay( );
      private float logic_uScriptAct_Delay_Duration_43 = (float)2.5;
      private bool logic_uScriptAct_Delay_Immediate_43 = (bool)true;
      private bool logic_uScriptAct_Delay_AfterDelay_43 = true;
      /// <summary>
      /// Node 45 fade group has no IsFadeIn field; its fade time is 1.5.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_45 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_45 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_45 = (float)1.5;
      private bool logic_uScriptAct_UIFadeInOut_Out_45 = true;
      /// <summary>
      /// Node 46 fade group also lacks an IsFadeIn field and uses the largest fade time, 3.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_46 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_46 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_46 = (float)3;
      private bool logic_uScriptAct_UIFadeInOut_Out_46 = true;
      /// <summary>
      /// Node 47 show or hide group with Active true.
      /// </summary>
      private uScriptAct_SetActive logic_uScriptAct_SetActive_uScriptAct_SetActive_47 = new uScriptAct_SetActive( );
      private UnityEngine.GameObject[] logic_uScriptAct_SetActive_Target_47 = new UnityEngine.GameObject[]{};
      private bool logic_uScriptAct_SetActive_Active_47 = (bool)true;
      private bool logic_uScriptAct_SetActive_Out_47 = true;
      /// <summary>
      /// Node 48 animation group naming "anim5_1".
      /// </summary>
      private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_48 = new uScriptAct_PlayAnimation( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_48 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlayAnimation_Animation_48 = (string)"anim5_1";
      private float logic_uScriptAct_PlayAnimation_SpeedFactor_48 = (float)1;
      private bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_48 = (bool)true;
      private bool logic_uScriptAct_PlayAnimation_Out_48 = true;
      /// <summary>
      /// Node 50 plays "shack" looping; of the animation groups in this class only nodes 50, 66 and
      /// 117 declare a wrap-mode field, each set to Loop.
      /// </summary>
      private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_50 = new uScriptAct_PlayAnimation( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_50 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlayAnimation_Animation_50 = (string)"shack";
      private float logic_uScriptAct_PlayAnimation_SpeedFactor_50 = (float)1;
      /// <summary>
      /// WrapMode.Loop is Unity's wrap mode that restarts the clip at its end, so a clip played
      /// this way keeps running until something stops it; node 65's stop group names this same
      /// "shack" string.
      /// </summary>
      private UnityEngine.WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_50 = UnityEngine.WrapMode.Loop;
      /// <summary>
      /// StopOtherAnimations true here as in every animation group in this class.
      /// </summary>
      private bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_50 = (bool)true;
      private bool logic_uScriptAct_PlayAnimation_Out_50 = true;
      /// <summary>
      /// Node 51 fade group: fade time 2, IsFadeIn true.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_51 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_51 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_51 = (float)2;
      private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_51 = (bool)true;
      private bool logic_uScriptAct_UIFadeInOut_Out_51 = true;
      /// <summary>
      /// Node 53 show or hide group with Active true.
      /// </summary>
      private uScriptAct_SetActive logic_uScriptAct_SetActive_uScriptAct_SetActive_53 = new uScriptAct_SetActive( );
      private UnityEngine.GameObject[] logic_uScriptAct_SetActive_Target_53 = new UnityEngine.GameObject[]{};
      private bool logic_uScriptAct_SetActive_Active_53 = (bool)true;
      private bool logic_uScriptAct_SetActive_Out_53 = true;
      /// <summary>
      /// Node 54 delay group with a duration of 3, the longest delay in this class, shared only
      /// with node 86.
      /// </summary>
      private uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_54 = new uScriptAct_Delay( );
      private float logic_uScriptAct_Delay_Duration_54 = (float)3;
      private bool logic_uScriptAct_Delay_Immediate_54 = (bool)true;
      private bool logic_uScriptAct_Delay_AfterDelay_54 = true;
      /// <summary>
      /// Node 55 animation group naming "anim6_2".
      /// </summary>
      private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_55 = new uScriptAct_PlayAnimation( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_55 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlayAnimation_Animation_55 = (string)"anim6_2";
      private float logic_uScriptAct_PlayAnimation_SpeedFactor_55 = (float)1;
      private bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_55 = (bool)true;
      private bool logic_uScriptAct_PlayAnimation_Out_55 = true;
      /// <summary>
      /// Node 57 fade group: fade time 2, IsFadeIn true.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_57 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_57 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_57 = (float)2;
      private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_57 = (bool)true;
      private bool logic_uScriptAct_UIFadeInOut_Out_57 = true;
      /// <summary>
      /// Node 59 animation group naming "anim6_3".
      /// </summary>
      private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_59 = new uScriptAct_PlayAnimation( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_59 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlayAnimation_Animation_59 = (string)"anim6_3";
      private float logic_uScriptAct_PlayAnimation_SpeedFactor_59 = (float)1;
      private bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_59 = (bool)true;
      private bool logic_uScriptAct_PlayAnimation_Out_59 = true;
      /// <summary>
      /// Node 60 fade group with a short fade time of 0.2.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_60 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_60 = new UnityEngine.GameObject[]{};
      /// <summary>
      /// 0.2 has no exact binary form; casting the double literal to float rounds it to the nearest
      /// float, about 0.200000003, so exact equality tests against 0.2 as a double would fail.
      /// </summary>
      private float logic_uScriptAct_UIFadeInOut_FadeTime_60 = (float)0.2;
      private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_60 = (bool)true;
      private bool logic_uScriptAct_UIFadeInOut_Out_60 = true;
      /// <summary>
      /// Node 62 fade group with a fade time of 0.3.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_62 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_62 = new UnityEngine.GameObject[]{};
      /// <summary>
      /// 0.3 rounds when cast to float, to about 0.300000012, not exactly 0.3.
      /// </summary>
      private float logic_uScriptAct_UIFadeInOut_FadeTime_62 = (float)0.3;
      private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_62 = (bool)true;
      private bool logic_uScriptAct_UIFadeInOut_Out_62 = true;
      /// <summary>
      /// Node 64 delay group: duration 0.5, held exactly.
      /// </summary>
      private uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_64 = new uScriptAct_Delay( );
      private float logic_uScriptAct_Delay_Duration_64 = (float)0.5;
      private bool logic_uScriptAct_Delay_Immediate_64 = (bool)true;
      private bool logic_uScriptAct_Delay_AfterDelay_64 = true;
      /// <summary>
      /// Node 65 stop group names "shack", the clip node 50 plays on loop; the two strings have to
      /// stay equal for the stop to name that clip, so rename them together.
      /// </summary>
      private uScriptAct_StopAnimation logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_65 = new uScriptAct_StopAnimation( );
      private UnityEngine.GameObject[] logic_uScriptAct_StopAnimation_Target_65 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_StopAnimation_AnimationName_65 = (string)"shack";
      private bool logic_uScriptAct_StopAnimation_Out_65 = true;
      /// <summary>
      /// Node 66 plays "shack2" on loop; nodes 110 and 119 stop "shack2" and node 117 plays it on
      /// loop again, so all four strings must change together.
      /// </summary>
      private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_66 = new uScriptAct_PlayAnimation( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_66 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlayAnimation_Animation_66 = (string)"shack2";
      private float logic_uScriptAct_PlayAnimation_SpeedFactor_66 = (float)1;
      private UnityEngine.WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_66 = UnityEngine.WrapMode.Loop;
      private bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_66 = (bool)true;
      private bool logic_uScriptAct_PlayAnimation_Out_66 = true;
      /// <summary>
      /// Node 67 fade group has no IsFadeIn field; fade time 1.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_67 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_67 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_67 = (float)1;
      private bool logic_uScriptAct_UIFadeInOut_Out_67 = true;
      /// <summary>
      /// Node 72 fade group: fade time 1, IsFadeIn true.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_72 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_72 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_72 = (float)1;
      private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_72 = (bool)true;
      private bool logic_uScriptAct_UIFadeInOut_Out_72 = true;
      /// <summary>
      /// Node 73 fade group: fade time 3 with IsFadeIn true.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_73 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_73 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_73 = (float)3;
      private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_73 = (bool)true;
      private bool logic_uScriptAct_UIFadeInOut_Out_73 = true;
      /// <summary>
      /// Nodes 75 and 76 are show or hide groups without an Active field, like node 1.
      /// </summary>
      private uScriptAct_SetActive logic_uScriptAct_SetActive_uScriptAct_SetActive_75 = new uScriptAct_SetActive( );
      private UnityEngine.GameObject[] logic_uScriptAct_SetActive_Target_75 = new UnityEngine.GameObject[]{};
      private bool logic_uScriptAct_SetActive_Out_75 = true;
      private uScriptAct_SetActive logic_uScriptAct_SetActive_uScriptAct_SetActive_76 = new uScriptAct_SetActive( );
      private UnityEngine.GameObject[] logic_uScriptAct_SetActive_Target_76 = new UnityEngine.GameObject[]{};
      private bool logic_uScriptAct_SetActive_Out_76 = true;
      /// <summary>
      /// Nodes 77, 78 and 79 are fade groups without an IsFadeIn field, with fade times 1, 2 and 1.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_77 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_77 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_77 = (float)1;
      private bool logic_uScriptAct_UIFadeInOut_Out_77 = true;
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_78 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_78 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_78 = (float)2;
      private bool logic_uScriptAct_UIFadeInOut_Out_78 = true;
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_79 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_79 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_79 = (float)1;
      private bool logic_uScriptAct_UIFadeInOut_Out_79 = true;
      /// <summary>
      /// Node 80 show or hide group with Active true.
      /// </summary>
      private uScriptAct_SetActive logic_uScriptAct_SetActive_uScriptAct_SetActive_80 = new uScriptAct_SetActive( );
      private UnityEngine.GameObject[] logic_uScriptAct_SetActive_Target_80 = new UnityEngine.GameObject[]{};
      private bool logic_uScriptAct_SetActive_Active_80 = (bool)true;
      private bool logic_uScriptAct_SetActive_Out_80 = true;
      /// <summary>
      /// Node 81 subtitle group: besides the target array it keeps a subtitle key string,
      /// "subtitle1", and an output flag.
      /// </summary>
      private uScriptAct_PlaySubtitle logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_81 = new uScriptAct_PlaySubtitle( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlaySubtitle_Target_81 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlaySubtitle_Subtitle_81 = (string)"subtitle1";
      private bool logic_uScriptAct_PlaySubtitle_Out_81 = true;
      /// <summary>
      /// Node 82 subtitle group keyed "subtitle2".
      /// </summary>
      private uScriptAct_PlaySubtitle logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_82 = new uScriptAct_PlaySubtitle( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlaySubtitle_Target_82 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlaySubtitle_Subtitle_82 = (string)"subtitle2";
      private bool logic_uScriptAct_PlaySubtitle_Out_82 = true;
      /// <summary>
      /// Nodes 83, 84 and 85 hold the keys "subtitle3_1", "subtitle3_2" and "subtitle3_3", each
      /// with its own instance and target array.
      /// </summary>
      private uScriptAct_PlaySubtitle logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_83 = new uScriptAct_PlaySubtitle( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlaySubtitle_Target_83 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlaySubtitle_Subtitle_83 = (string)"subtitle3_1";
      private bool logic_uScriptAct_PlaySubtitle_Out_83 = true;
      private uScriptAct_PlaySubtitle logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_84 = new uScriptAct_PlaySubtitle( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlaySubtitle_Target_84 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlaySubtitle_Subtitle_84 = (string)"subtitle3_2";
      private bool logic_uScriptAct_PlaySubtitle_Out_84 = true;
      private uScriptAct_PlaySubtitle logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_85 = new uScriptAct_PlaySubtitle( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlaySubtitle_Target_85 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlaySubtitle_Subtitle_85 = (string)"subtitle3_3";
      private bool logic_uScriptAct_PlaySubtitle_Out_85 = true;
      /// <summary>
      /// Node 86 delay group with duration 3, equal to node 54's.
      /// </summary>
      private uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_86 = new uScriptAct_Delay( );
      private float logic_uScriptAct_Delay_Duration_86 = (float)3;
      private bool logic_uScriptAct_Delay_Immediate_86 = (bool)true;
      private bool logic_uScriptAct_Delay_AfterDelay_86 = true;
      /// <summary>
      /// Node 87 animation group naming "anim7_1".
      /// </summary>
      private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_87 = new uScriptAct_PlayAnimation( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_87 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlayAnimation_Animation_87 = (string)"anim7_1";
      private float logic_uScriptAct_PlayAnimation_SpeedFactor_87 = (float)1;
      private bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_87 = (bool)true;
      private bool logic_uScriptAct_PlayAnimation_Out_87 = true;
      /// <summary>
      /// Node 89 delay group: duration 0.5.
      /// </summary>
      private uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_89 = new uScriptAct_Delay( );
      private float logic_uScriptAct_Delay_Duration_89 = (float)0.5;
      private bool logic_uScriptAct_Delay_Immediate_89 = (bool)true;
      private bool logic_uScriptAct_Delay_AfterDelay_89 = true;
      /// <summary>
      /// Node 90 fade group: fade time 0.5, IsFadeIn true.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_90 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_90 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_90 = (float)0.5;
      private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_90 = (bool)true;
      private bool logic_uScriptAct_UIFadeInOut_Out_90 = true;
      /// <summary>
      /// Node 97 fade group without an IsFadeIn field; fade time 0.5.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_97 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_97 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_97 = (float)0.5;
      private bool logic_uScriptAct_UIFadeInOut_Out_97 = true;
      /// <summary>
      /// Node 99 fade group without an IsFadeIn field; fade time 0.8.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_99 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_99 = new UnityEngine.GameObject[]{};
      /// <summary>
      /// 0.8 is not exact in binary; the float cast stores about 0.800000012.
      /// </summary>
      private float logic_uScriptAct_UIFadeInOut_FadeTime_99 = (float)0.8;
      private bool logic_uScriptAct_UIFadeInOut_Out_99 = true;
      /// <summary>
      /// Node 100 fade group without an IsFadeIn field; fade time 0.5.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_100 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_100 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_100 = (float)0.5;
      private bool logic_uScriptAct_UIFadeInOut_Out_100 = true;
      /// <summary>
      /// Node 101 delay group with 0.3, the shortest delay here; the cast stores about 0.300000012.
      /// </summary>
      private uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_101 = new uScriptAct_Delay( );
      private float logic_uScriptAct_Delay_Duration_101 = (float)0.3;
      private bool logic_uScriptAct_Delay_Immediate_101 = (bool)true;
      private bool logic_uScriptAct_Delay_AfterDelay_101 = true;
      /// <summary>
      /// Node 102 fade group with fade time 0.1, the shortest fade time in this class.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_102 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_102 = new UnityEngine.GameObject[]{};
      /// <summary>
      /// 0.1 cast to float becomes about 0.100000001, the nearest float to one tenth.
      /// </summary>
      private float logic_uScriptAct_UIFadeInOut_FadeTime_102 = (float)0.1;
      private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_102 = (bool)true;
      private bool logic_uScriptAct_UIFadeInOut_Out_102 = true;
      /// <summary>
      /// Node 103 fade group without an IsFadeIn field; fade time 2.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_103 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_103 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_103 = (float)2;
      private bool logic_uScriptAct_UIFadeInOut_Out_103 = true;
      /// <summary>
      /// Nodes 105 and 106 are fade groups with fade time 2 and IsFadeIn true.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_105 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_105 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_105 = (float)2;
      private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_105 = (bool)true;
      private bool logic_uScriptAct_UIFadeInOut_Out_105 = true;
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_106 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_106 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_106 = (float)2;
      private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_106 = (bool)true;
      private bool logic_uScriptAct_UIFadeInOut_Out_106 = true;
      /// <summary>
      /// Node 107 show or hide group with Active true.
      /// </summary>
      private uScriptAct_SetActive logic_uScriptAct_SetActive_uScriptAct_SetActive_107 = new uScriptAct_SetActive( );
      private UnityEngine.GameObject[] logic_uScriptAct_SetActive_Target_107 = new UnityEngine.GameObject[]{};
      private bool logic_uScriptAct_SetActive_Active_107 = (bool)true;
      private bool logic_uScriptAct_SetActive_Out_107 = true;
      /// <summary>
      /// Node 110 stop group names "shack2", matching the looped clip of nodes 66 and 117.
      /// </summary>
      private uScriptAct_StopAnimation logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_110 = new uScriptAct_StopAnimation( );
      private UnityEngine.GameObject[] logic_uScriptAct_StopAnimation_Target_110 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_StopAnimation_AnimationName_110 = (string)"shack2";
      private bool logic_uScriptAct_StopAnimation_Out_110 = true;
      /// <summary>
      /// Node 112 plays "shack3" with no wrap-mode field, unlike the "shack" and "shack2" groups;
      /// node 114 stops the same name.
      /// </summary>
      private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_112 = new uScriptAct_PlayAnimation( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_112 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlayAnimation_Animation_112 = (string)"shack3";
      private float logic_uScriptAct_PlayAnimation_SpeedFactor_112 = (float)1;
      private bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_112 = (bool)true;
      private bool logic_uScriptAct_PlayAnimation_Out_112 = true;
      /// <summary>
      /// Node 113 delay group: duration 1.
      /// </summary>
      private uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_113 = new uScriptAct_Delay( );
      private float logic_uScriptAct_Delay_Duration_113 = (float)1;
      private bool logic_uScriptAct_Delay_Immediate_113 = (bool)true;
      private bool logic_uScriptAct_Delay_AfterDelay_113 = true;
      /// <summary>
      /// Node 114 stop group names "shack3", the clip node 112 plays.
      /// </summary>
      private uScriptAct_StopAnimation logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_114 = new uScriptAct_StopAnimation( );
      private UnityEngine.GameObject[] logic_uScriptAct_StopAnimation_Target_114 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_StopAnimation_AnimationName_114 = (string)"shack3";
      private bool logic_uScriptAct_StopAnimation_Out_114 = true;
      /// <summary>
      /// Node 115 fade group: fade time 1.5, IsFadeIn true.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_115 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_115 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_115 = (float)1.5;
      private bool logic_uScriptAct_UIFadeInOut_IsFadeIn_115 = (bool)true;
      private bool logic_uScriptAct_UIFadeInOut_Out_115 = true;
      /// <summary>
      /// Node 116 delay group: duration 1.
      /// </summary>
      private uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_116 = new uScriptAct_Delay( );
      private float logic_uScriptAct_Delay_Duration_116 = (float)1;
      private bool logic_uScriptAct_Delay_Immediate_116 = (bool)true;
      private bool logic_uScriptAct_Delay_AfterDelay_116 = true;
      /// <summary>
      /// Node 117 plays "shack2" on loop again, the same settings as node 66 but on a separate
      /// instance.
      /// </summary>
      private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_117 = new uScriptAct_PlayAnimation( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_117 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlayAnimation_Animation_117 = (string)"shack2";
      private float logic_uScriptAct_PlayAnimation_SpeedFactor_117 = (float)1;
      private UnityEngine.WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_117 = UnityEngine.WrapMode.Loop;
      private bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_117 = (bool)true;
      private bool logic_uScriptAct_PlayAnimation_Out_117 = true;
      /// <summary>
      /// Node 119 stop group names "shack2", a second stop for that clip next to node 110.
      /// </summary>
      private uScriptAct_StopAnimation logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_119 = new uScriptAct_StopAnimation( );
      private UnityEngine.GameObject[] logic_uScriptAct_StopAnimation_Target_119 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_StopAnimation_AnimationName_119 = (string)"shack2";
      private bool logic_uScriptAct_StopAnimation_Out_119 = true;
      /// <summary>
      /// Node 120 fade group without an IsFadeIn field; fade time 1.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_120 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_120 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_120 = (float)1;
      private bool logic_uScriptAct_UIFadeInOut_Out_120 = true;
      /// <summary>
      /// Nodes 123 and 126 are show or hide groups without an Active field; node 125 between them
      /// sets Active true.
      /// </summary>
      private uScriptAct_SetActive logic_uScriptAct_SetActive_uScriptAct_SetActive_123 = new uScriptAct_SetActive( );
      private UnityEngine.GameObject[] logic_uScriptAct_SetActive_Target_123 = new UnityEngine.GameObject[]{};
      private bool logic_uScriptAct_SetActive_Out_123 = true;
      private uScriptAct_SetActive logic_uScriptAct_SetActive_uScriptAct_SetActive_125 = new uScriptAct_SetActive( );
      private UnityEngine.GameObject[] logic_uScriptAct_SetActive_Target_125 = new UnityEngine.GameObject[]{};
      private bool logic_uScriptAct_SetActive_Active_125 = (bool)true;
      private bool logic_uScriptAct_SetActive_Out_125 = true;
      private uScriptAct_SetActive logic_uScriptAct_SetActive_uScriptAct_SetActive_126 = new uScriptAct_SetActive( );
      private UnityEngine.GameObject[] logic_uScriptAct_SetActive_Target_126 = new UnityEngine.GameObject[]{};
      private bool logic_uScriptAct_SetActive_Out_126 = true;
      /// <summary>
      /// Node 133 delay group: duration 1.
      /// </summary>
      private uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_133 = new uScriptAct_Delay( );
      private float logic_uScriptAct_Delay_Duration_133 = (float)1;
      private bool logic_uScriptAct_Delay_Immediate_133 = (bool)true;
      private bool logic_uScriptAct_Delay_AfterDelay_133 = true;
      /// <summary>
      /// Nodes 134, 135 and 136 are subtitle groups keyed "subtitle5", "subtitle6" and "subtitle7".
      /// </summary>
      private uScriptAct_PlaySubtitle logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_134 = new uScriptAct_PlaySubtitle( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlaySubtitle_Target_134 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlaySubtitle_Subtitle_134 = (string)"subtitle5";
      private bool logic_uScriptAct_PlaySubtitle_Out_134 = true;
      private uScriptAct_PlaySubtitle logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_135 = new uScriptAct_PlaySubtitle( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlaySubtitle_Target_135 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlaySubtitle_Subtitle_135 = (string)"subtitle6";
      private bool logic_uScriptAct_PlaySubtitle_Out_135 = true;
      private uScriptAct_PlaySubtitle logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_136 = new uScriptAct_PlaySubtitle( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlaySubtitle_Target_136 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlaySubtitle_Subtitle_136 = (string)"subtitle7";
      private bool logic_uScriptAct_PlaySubtitle_Out_136 = true;
      /// <summary>
      /// Node 139 audio group keeps only a target array and an output flag; its array field is
      /// spelled with a lowercase "target", unlike every other group, so a search for "Target"
      /// misses it.
      /// </summary>
      private uScriptAct_PlayAudioSource logic_uScriptAct_PlayAudioSource_uScriptAct_PlayAudioSource_139 = new uScriptAct_PlayAudioSource( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlayAudioSource_target_139 = new UnityEngine.GameObject[]{};
      private bool logic_uScriptAct_PlayAudioSource_Out_139 = true;
      /// <summary>
      /// Node 141 plays "sound_in" and node 142 plays "sound_out", both with StopOtherAnimations
      /// true.
      /// </summary>
      private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_141 = new uScriptAct_PlayAnimation( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_141 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlayAnimation_Animation_141 = (string)"sound_in";
      private float logic_uScriptAct_PlayAnimation_SpeedFactor_141 = (float)1;
      private bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_141 = (bool)true;
      private bool logic_uScriptAct_PlayAnimation_Out_141 = true;
      private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_142 = new uScriptAct_PlayAnimation( );
      private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_142 = new UnityEngine.GameObject[]{};
      private string logic_uScriptAct_PlayAnimation_Animation_142 = (string)"sound_out";
      private float logic_uScriptAct_PlayAnimation_SpeedFactor_142 = (float)1;
      private bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_142 = (bool)true;
      private bool logic_uScriptAct_PlayAnimation_Out_142 = true;
      /// <summary>
      /// Nodes 144, 145 and 146 are show or hide groups with no Active field.
      /// </summary>
      private uScriptAct_SetActive logic_uScriptAct_SetActive_uScriptAct_SetActive_144 = new uScriptAct_SetActive( );
      private UnityEngine.GameObject[] logic_uScriptAct_SetActive_Target_144 = new UnityEngine.GameObject[]{};
      private bool logic_uScriptAct_SetActive_Out_144 = true;
      private uScriptAct_SetActive logic_uScriptAct_SetActive_uScriptAct_SetActive_145 = new uScriptAct_SetActive( );
      private UnityEngine.GameObject[] logic_uScriptAct_SetActive_Target_145 = new UnityEngine.GameObject[]{};
      private bool logic_uScriptAct_SetActive_Out_145 = true;
      private uScriptAct_SetActive logic_uScriptAct_SetActive_uScriptAct_SetActive_146 = new uScriptAct_SetActive( );
      private UnityEngine.GameObject[] logic_uScriptAct_SetActive_Target_146 = new UnityEngine.GameObject[]{};
      private bool logic_uScriptAct_SetActive_Out_146 = true;
      /// <summary>
      /// Node 147 delay group: duration 1.
      /// </summary>
      private uScriptAct_Delay logic_uScriptAct_Delay_uScriptAct_Delay_147 = new uScriptAct_Delay( );
      private float logic_uScriptAct_Delay_Duration_147 = (float)1;
      private bool logic_uScriptAct_Delay_Immediate_147 = (bool)true;
      private bool logic_uScriptAct_Delay_AfterDelay_147 = true;
      /// <summary>
      /// Node 148 fade group without an IsFadeIn field; fade time 1.
      /// </summary>
      private uScriptAct_UIFadeInOut logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_148 = new uScriptAct_UIFadeInOut( );
      private UnityEngine.GameObject[] logic_uScriptAct_UIFadeInOut_Target_148 = new UnityEngine.GameObject[]{};
      private float logic_uScriptAct_UIFadeInOut_FadeTime_148 = (float)1;
      private bool logic_uScriptAct_UIFadeInOut_Out_148 = true;
      /// <summary>
      /// Node 149 show or hide group with no Active field.
      /// </summary>
      private uScriptAct_SetActive logic_uScriptAct_SetActive_uScriptAct_SetActive_149 = new uScriptAct_SetActive( );
      private UnityEngine.GameObject[] logic_uScriptAct_SetActive_Target_149 = new UnityEngine.GameObject[]{};
      private bool logic_uScriptAct_SetActive_Out_149 = true;
      /// <summary>
      /// Node 152 destroy group: one target array and two output flags, Out and ObjectsDestroyed.
      /// </summary>
      private uScriptAct_Destroy logic_uScriptAct_Destroy_uScriptAct_Destroy_152 = new uScriptAct_Destroy( );
      private UnityEngine.GameObject[] logic_uScriptAct_Destroy_Target_152 = new UnityEngine.GameObject[]{};
      private bool logic_uScriptAct_Destroy_Out_152 = true;
      /// <summary>
      /// ObjectsDestroyed starts true like Out, so before the destroy action runs both flags
      /// already read true.
      /// </summary>
      private bool logic_uScriptAct_Destroy_ObjectsDestroyed_152 = true;
}
