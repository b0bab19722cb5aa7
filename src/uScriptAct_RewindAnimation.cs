using UnityEngine;
using System;

/// <summary>
/// Rewinds legacy Animation clips on each target and skips null entries.
/// </summary>
[NodeCopyright("Copyright 2011 by Detox Studios LLC")]
[FriendlyNameAttribute("Rewind Animation",
                "Rewind all animations on the target GameObjects. You can specify an optional animation name to rewind just that animation on the target GameObjects.")]
[NodePath("Actions/Animation")]
[NodeHelp("http://www.uscript.net/docs/index.php?title=Node_Reference_Guide")]
[NodeAuthor("Detox Studios LLC", "http://www.detoxstudios.com")]
[NodeToolTip("Rewind all animations on the target GameObjects.")]
public class uScriptAct_RewindAnimation : uScriptLogic
{
    public delegate void uScriptEventHandler(object sender, System.EventArgs args);

    /// <summary>
    /// Rewind all animations on the target GameObjects. You can specify an optional animation name to rewind just that animation on the target GameObjects.
    /// </summary>
    /// <param name="Target">The target GameObject(s) you wish to rewind animations on.</param>
    /// <param name="AnimationName">(optional) Provide an animation name to just rewind a specific animation.</param>
    public void In([FriendlyNameAttribute("Target", "The target GameObject(s) you wish to rewind animations on.")] GameObject[] Target, 
                   [SocketState(false, false)][FriendlyNameAttribute("Animation Name", "(optional) Provide an animation name to just rewind a specific animation.")] string AnimationName)
    {
        foreach (GameObject sTarget in Target)
        {
            if (sTarget != null)
            {
                // Only an empty name rewinds every clip; any other value, including null, goes to
                // the named overload.
                if (AnimationName != string.Empty)
                {
                    // Each target needs an Animation component, because .animation is used without
                    // a check.
                    sTarget.animation.Rewind(AnimationName);
                }
                else
                {
                    sTarget.animation.Rewind();
                }
            }
        }
    }
    /// <summary>
    /// Always true, so the graph continues as soon as In returns.
    /// </summary>
    public bool Out
    {
        get
        {
            return true;
        }
    }
}
