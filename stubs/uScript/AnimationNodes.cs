// Stand-in for uScript's stock animation nodes (uScript node library): Play Animation, Stop Animation, Get Animations.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Plays a clip on the targets; Out at once, Finished when the clip has run its length (never for looping clips).</summary>
[NodePath("Actions/Animation")]
[FriendlyName("Play Animation", "Plays an animation on the target GameObjects.")]
public class uScriptAct_PlayAnimation : uScriptLogic
{
   public delegate void uScriptEventHandler(object sender, EventArgs args);
   [FriendlyName("Finished")]
   public event uScriptEventHandler Finished;

   private GameObject m_Target;
   private string m_Animation;
   private float m_Remaining;
   private bool m_EndsByTime;
   private bool m_Playing;

   public bool Out { get { return true; } }

   public void In(GameObject[] Target, string Animation, [DefaultValue(1f)] float SpeedFactor, WrapMode AnimWrapMode, bool StopOtherAnimations)
   {
      m_Playing = false;
      if (Target == null) return;
      foreach (GameObject go in Target)
      {
         if (go == null) continue;
         m_Target = go;
         m_Animation = Animation;
         m_Playing = true;
         m_EndsByTime = true;
         m_Remaining = 0f;
         Animation anim = go.GetComponent<Animation>();
         if (anim == null) continue;
         AnimationState state = anim[Animation];
         if (state != null)
         {
            state.speed = SpeedFactor;
            state.wrapMode = AnimWrapMode;
            // Default leaves the clip's own wrap setting in charge (not the component's)
            WrapMode wrap = AnimWrapMode != WrapMode.Default ? AnimWrapMode : state.clip.wrapMode;
            m_EndsByTime = wrap == WrapMode.Once || wrap == WrapMode.Default;
            float speed = Math.Abs(SpeedFactor);
            m_Remaining = speed > 0f ? state.length / speed : float.PositiveInfinity;
         }
         if (StopOtherAnimations) anim.Play(Animation, PlayMode.StopAll);
         else anim.Play(Animation);
      }
   }

   public void Update()
   {
      if (!m_Playing) return;
      if (m_Target == null) { m_Playing = false; return; }
      Animation anim = m_Target.GetComponent<Animation>();
      m_Remaining -= Time.deltaTime;
      bool done = anim == null || !anim.IsPlaying(m_Animation) || (m_EndsByTime && m_Remaining <= 0f);
      if (!done) return;
      m_Playing = false;
      if (Finished != null) Finished(this, EventArgs.Empty);
   }
}

/// <summary>Stops one named clip, or every clip when no name is given.</summary>
[NodePath("Actions/Animation")]
[FriendlyName("Stop Animation", "Stops animations on the target GameObjects.")]
public class uScriptAct_StopAnimation : uScriptLogic
{
   public bool Out { get { return true; } }

   public void In(GameObject[] Target, string AnimationName)
   {
      if (Target == null) return;
      foreach (GameObject go in Target)
      {
         Animation anim = go != null ? go.GetComponent<Animation>() : null;
         if (anim == null) continue;
         if (string.IsNullOrEmpty(AnimationName)) anim.Stop();
         else anim.Stop(AnimationName);
      }
   }
}

/// <summary>Lists the clip names of the target's Animation, keeping those that contain Filter (all when empty).</summary>
[NodePath("Actions/Animation")]
[FriendlyName("Get Animations", "Returns the names of the animations on the target.")]
public class uScriptAct_GetAnimations : uScriptLogic
{
   public void In(GameObject Target, string Filter, out string[] Animations)
   {
      List<string> names = new List<string>();
      Animation anim = Target != null ? Target.GetComponent<Animation>() : null;
      if (anim != null)
      {
         foreach (AnimationState state in anim)
         {
            if (string.IsNullOrEmpty(Filter) || state.name.Contains(Filter)) names.Add(state.name);
         }
      }
      Animations = names.ToArray();
   }
}
