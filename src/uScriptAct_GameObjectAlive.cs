/*
 * Decides whether a GameObject counts as alive and exposes the answer as two opposite flags, Alive
 * and Dead. A null object is dead, and an object with FightBase is alive only while CurrentHP is
 * above zero.
 */
using UnityEngine;

[FriendlyName("Check GameObject Alive State")]
[NodePath("Actions/GameObjects")]
[NodeCopyright("Copyright 2012 by Sample Developer")]
[NodeToolTip("Delays execution of a script.")]
[NodeAuthor("Sample Developer", "http://www.developer.example")]
[NodeDescription("Delays execution of a script but can also fire off an immediate response.\n \nDuration: Amount of time (in seconds) to delay.")]
[NodeHelp("http://uscript.net/manual/node_delay.html")]
public class uScriptAct_GameObjectAlive : uScriptLogic
{
	private bool alive = true;

    public bool Alive{
		get{
			return alive;
		}
	}
	
	public bool Dead{
		get{
			return ! alive;
		}
	}
	
	public void In(GameObject gameObject)
	{
		if(gameObject == null)
		{
			alive = false;
			return;
		}
		
		FightBase fb = gameObject.GetComponent<FightBase>();
		
		// Without FightBase the flag keeps its previous value, which is true before any call.
		if(fb != null)
		{
			int hp = fb.CurrentHP;
			
			if(hp <= 0)
			{
				alive = false;
			}
			else
			{
				alive = true;
			}
		}
		
	}
}
