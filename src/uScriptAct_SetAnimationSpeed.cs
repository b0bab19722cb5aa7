using UnityEngine;
using System;

/// <summary>
/// Sets one clip's playback speed, then raises Out.
/// </summary>
[NodeCopyright("Copyright 2011 by Detox Studios LLC")]
[NodeHelp("http://www.uscript.net/docs/index.php?title=Node_Reference_Guide")]
[FriendlyNameAttribute("Set Animation Speed",
                "Sets the animation speed of the specified animation.")]
[NodeAuthor("Detox Studios LLC. Original node by sampleuser on the uScript Community Forum", "http://www.detoxstudios.com")]
[NodePath("Actions/Animation")]
[NodeToolTip("Returns the machine's IP address as a string")]
public class uScriptAct_SetAnimationSpeed : uScriptLogic
{
    public delegate void uScriptEventHandler(object sender, System.EventArgs args);

    public uScriptAct_SetAnimationSpeed()
    {
    }
    public event uScriptEventHandler Out;
    /// <summary>
    /// Sets the animation speed on the specified animation.
    /// </summary>
    /// <param name="target">The GameObject containing the animtion clip.</param>
    /// <param name="animationName">The animation clip name you wish to use.</param>
    /// <param name="speed">The speed of the animation.</param>
    public void In([FriendlyNameAttribute("Target", "The GameObject containing the animtion clip.")] GameObject target, 
                   [FriendlyNameAttribute("Animation", "The animation clip name you wish to use.")] string animationName, 
                   [DefaultValueAttribute(1f)][FriendlyNameAttribute("Speed Factor", "The speed of the animation.")] float speed)
    {
        // 1 is normal speed, 2 is double, and a negative value plays backward. The target and the
        // named clip must exist, because nothing here checks them.
        target.animation[animationName].speed = speed;
        // Raised synchronously after the speed is set. The null check covers a graph with no
        // handler attached.
        if (null != Out)
            Out(this, new System.EventArgs());
    }
}
