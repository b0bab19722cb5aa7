/*
 * Finds a child transform of root by name and returns its world position, or a zero vector when
 * nothing is found. Success and Failed report the outcome of the latest In call, so read them
 * after it.
 */
using UnityEngine;
using Assets.Core.Helper;

[NodeCopyright("Copyright 2012 by Sample Developer")]
[NodeToolTip("Delays execution of a script.")]
[NodeDescription("Delays execution of a script but can also fire off an immediate response.\n \nDuration: Amount of time (in seconds) to delay.")]
[NodeAuthor("Sample Developer", "http://www.developer.example")]
[NodeHelp("http://uscript.net/manual/node_delay.html")]
[FriendlyName("get child GameObject position by name recursively")]
[NodePath("Actions/GameObjects")]
public class uScriptAct_GetChildRecursively : uScriptLogic
{	
	private bool succss = false;
    public Vector3 In(GameObject root, string name)
	{
		// Reset first so that an earlier success does not carry over into this lookup.
		succss = false;
		
		Vector3 pos = new Vector3();
        FightBase fb = root.GetComponent<FightBase>();
		AnimationEventHandler aeh = null;
		if(fb != null)
			aeh = fb.getAnimationEventHandler();
		Transform t = null;
		// When a handler exists, its bind-point lookup is the only search, and a null result does
		// not fall back to the recursive search.
		if(aeh != null)
			t = aeh.getBindPointbyName(name);
		else
			t = Assets.Core.Helper.WelnoRio.GetChildRecursively(root,name);
        if (t != null)
		{
			succss = true;
			pos = t.position;
		}
		return pos;
	}
	
	public bool Success
	{
		get
		{
			bool b = true;
			return succss == b;
		}
	}
	
	public bool Failed
	{
		get
		{
			return !succss;
		}
	}	
}
