using UnityEngine;
using System;

/// <summary>
/// Sets one clip's blend weight, clamped to 0–1, then raises Out.
/// </summary>
[NodeHelp("http://www.uscript.net/docs/index.php?title=Node_Reference_Guide")]
[FriendlyNameAttribute("Set Animation Blend Weight",
                "Sets the blend weight of the specified animation.")]
[NodeAuthor("Detox Studios LLC. Original node by sampleuser on the uScript Community Forum", "http://www.detoxstudios.com")]
[NodeToolTip("Returns the machine's IP address as a string")]
[NodeCopyright("Copyright 2011 by Detox Studios LLC")]
[NodePath("Actions/Animation")]
public class uScriptAct_SetAnimationWeight : uScriptLogic
{
    public delegate void uScriptEventHandler(object sender, System.EventArgs args);

    public uScriptAct_SetAnimationWeight()
    {
    }
    public event uScriptEventHandler Out;
    /// <summary>
    /// Sets the animation blend weight on the specified animation.
    /// </summary>
    /// <param name="target">The GameObject containing the animtion clip.</param>
    /// <param name="animationName">The animation clip name you wish to use.</param>
    /// <param name="weight">The blend weight you wish to set (0.0 - 1.0).</param>
    public void In([FriendlyNameAttribute("Target", "The GameObject containing the animtion clip.")] GameObject target, 
                   [FriendlyNameAttribute("Animation", "The animation clip name you wish to use.")] string animationName, 
                   [FriendlyNameAttribute("Blend Weight", "The blend weight you wish to set (0.0 - 1.0).")] [DefaultValueAttribute(1)] float weight)
    {
        // In-range values pass through unchanged. Outside values are clamped, so -0.3 becomes 0
        // and 1.7 becomes 1. NaN fails every comparison here, so no weight is written.
        if(weight >= 0.0f && weight <= 1.0f)
        {
        	target.animation[animationName].weight = weight;
		}
		else
    	{
	        if(weight < 0.0f)
    	    {
        	    target.animation[animationName].weight = (float)0.0f;
        	}
        	else if(weight > 1.0f)
        	{
        	    target.animation[animationName].weight = (float)1.0f;
        	}
        }
        // Raised whether or not the value was clamped.
        if (null != Out)
            Out(this, new System.EventArgs());
    }
}
