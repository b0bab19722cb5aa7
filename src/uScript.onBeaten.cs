using System;
/// <summary>
/// Forwards the Unity lifecycle and the inspector-facing properties to one onBeaten graph instance,
/// so the graph runs as a plain component.
/// </summary>
[UnityEngine.AddComponentMenu("uScript/Graphs/onBeaten")]
///<summary>
///This uScript can be attached to a GameObject as a component. This is a runtime script that is created using the uScript visual programming IDE. 
///</summary>
public class onBeaten_Component : uScriptCode
{
	///<summary>
	///Accepts input signals and variable values from other uScripts and sets values to their related node properties.
	///</summary>
	public onBeaten ExposedVariables = new onBeaten();
	public onBeaten_Component() : base()
	{
	}
	
	
	///<summary>Bind Point <summary>
	public string BindPoint 
	{
		get{ 
			return ExposedVariables.BindPoint;
		}
		set{ 
			ExposedVariables.BindPoint = value;
		}
	}
	///<summary>Effect Name <summary>
	public string EffectName 
	{
		get{ 
			return ExposedVariables.EffectName;
		}
		set{ 
			ExposedVariables.EffectName = value;
		}
	}
	///<summary>Effect Anim <summary>
	public string EffectAnim 
	{
		get{ 
			return ExposedVariables.EffectAnim;
		}
		set{ 
			ExposedVariables.EffectAnim = value;
		}
	}
	///<summary>Action Name <summary>
	public string ActionName 
	{
		get{ 
			return ExposedVariables.ActionName;
		}
		set{ 
			ExposedVariables.ActionName = value;
		}
	}
	///<summary>Attacker <summary>
	public UnityEngine.GameObject Attacker 
	{
		get{ 
			return ExposedVariables.Attacker;
		}
		set{ 
			ExposedVariables.Attacker = value;
		}
	}
	///<summary>Round <summary>
	public System.Int32 Round 
	{
		get{ 
			return ExposedVariables.Round;
		}
		set{ 
			ExposedVariables.Round = value;
		}
	}
	///<summary>factor <summary>
	public System.Single factor 
	{
		get{ 
			return ExposedVariables.factor;
		}
		set{ 
			ExposedVariables.factor = value;
		}
	}
	void Awake()
	{
		useGUILayout = false;
		// Awake must come before SetParent here, so that node setup is done before the owning
		// GameObject is handed down.
		ExposedVariables.Awake();
		ExposedVariables.SetParent(gameObject);
		// The graph is only run against the runtime version string it expects. On a mismatch
		// ExposedVariables is set to null and the editor is paused, so every later lifecycle call
		// on this component would throw a null reference.
		if ( uScript_MasterComponent.Version != "1.CMR" )
		{
			uScriptDebug.Log("The generated code is not compatible with your current uScript Runtime " + uScript_MasterComponent.Version, uScriptDebug.Type.Error);
			this.ExposedVariables = null;
			UnityEngine.Debug.Break();
		}
	}
	void Start()
	{
		ExposedVariables.Start();
	}
	void OnEnable()
	{
		ExposedVariables.OnEnable();
	}
	void OnDisable()
	{
		ExposedVariables.OnDisable();
	}
	void Update()
	{
		ExposedVariables.Update();
	}
	void OnDestroy()
	{
		ExposedVariables.OnDestroy();
	}
}
