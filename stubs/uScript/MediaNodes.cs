// Stand-in for uScript's audio, particle and UI fade nodes (uScript node library and the project's
// custom node set): Play AudioSource, Particles, UI Fade In/Out.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Plays a clip on each target's AudioSource; Finished once the clip has played through (never when looping).</summary>
[NodePath("Actions/Audio")]
[FriendlyName("Play AudioSource", "Plays an AudioClip on the AudioSource of the target GameObjects.")]
public class uScriptAct_PlayAudioSource : uScriptLogic
{
   public event EventHandler Finished;

   private float m_Remaining;
   private bool m_Playing;

   public bool Out { get { return true; } }

   public void Play(GameObject[] target, AudioClip audioClip)
   {
      bool loop = false;
      foreach (AudioSource source in Sources(target, true))
      {
         if (audioClip != null) source.clip = audioClip;
         loop |= source.loop;
         source.Play();
      }
      AudioClip clip = audioClip;
      m_Remaining = loop ? float.PositiveInfinity : (clip != null ? clip.length : 0f);
      m_Playing = true;
   }

   public void Stop(GameObject[] target, AudioClip audioClip)
   {
      foreach (AudioSource source in Sources(target, false)) source.Stop();
      m_Playing = false;
   }

   public void Update()
   {
      if (!m_Playing) return;
      m_Remaining -= Time.deltaTime;
      if (m_Remaining > 0f) return;
      m_Playing = false;
      if (Finished != null) Finished(this, EventArgs.Empty);
   }

   private static IEnumerable<AudioSource> Sources(GameObject[] targets, bool add)
   {
      if (targets == null) yield break;
      foreach (GameObject go in targets)
      {
         if (go == null) continue;
         AudioSource source = go.GetComponent<AudioSource>();
         if (source == null && add) source = go.AddComponent<AudioSource>();
         if (source != null) yield return source;
      }
   }
}

/// <summary>Turns emission of the particle systems on the targets (and their children) on or off.</summary>
[NodePath("Actions/Particles")]
[FriendlyName("Particles", "Starts or stops particle emission on the target GameObjects.")]
public class uScriptAct_Particles : uScriptLogic
{
   public void StartEmitting(GameObject[] Target, bool ClearParticles) { Set(Target, true, ClearParticles); }
   public void StopEmitting(GameObject[] Target, bool ClearParticles) { Set(Target, false, ClearParticles); }

   private static void Set(GameObject[] targets, bool emit, bool clear)
   {
      if (targets == null) return;
      foreach (GameObject go in targets)
      {
         if (go == null) continue;
         foreach (ParticleSystem ps in go.GetComponentsInChildren<ParticleSystem>(true))
         {
            if (clear) ps.Clear();
            ps.enableEmission = emit;
            if (emit) ps.Play();
         }
      }
   }
}

/// <summary>Fades the alpha of every UI widget on the targets (and their children) in (0 to 1) or out (1 to 0) over FadeTime; then Finished.</summary>
[NodePath("Actions/UI")]
[FriendlyName("UI Fade In/Out", "Fades UI widgets in or out.")]
public class uScriptAct_UIFadeInOut : uScriptLogic
{
   public delegate void uScriptEventHandler(object sender, EventArgs args);
   public event uScriptEventHandler Finished;

   private readonly List<UIWidget> m_Widgets = new List<UIWidget>();
   private float m_FadeTime;
   private float m_Time;
   private bool m_FadeIn;
   private bool m_Fading;

   public bool Out { get { return true; } }

   public void In(GameObject[] Target, float FadeTime, bool IsFadeIn)
   {
      m_Widgets.Clear();
      if (Target != null)
         foreach (GameObject go in Target)
            if (go != null) m_Widgets.AddRange(go.GetComponentsInChildren<UIWidget>(true));
      m_FadeTime = FadeTime;
      m_FadeIn = IsFadeIn;
      m_Time = 0f;
      m_Fading = true;
      Apply(FadeTime <= 0f ? 1f : 0f);
   }

   public void Update()
   {
      if (!m_Fading) return;
      m_Time += Time.deltaTime;
      float k = m_FadeTime <= 0f ? 1f : Mathf.Clamp01(m_Time / m_FadeTime);
      Apply(k);
      if (k < 1f) return;
      m_Fading = false;
      if (Finished != null) Finished(this, EventArgs.Empty);
   }

   private void Apply(float k)
   {
      float alpha = m_FadeIn ? k : 1f - k;
      foreach (UIWidget w in m_Widgets) if (w != null) w.alpha = alpha;
   }
}
