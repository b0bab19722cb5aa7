using System;
using UnityEngine;

[AddComponentMenu("uScript/Graphs/goback")]
public class goback_Component : uScriptCode
{
   #region Public Members

   /// <summary>
   ///   A componentized version of the script used for attaching to Game Objects.
   /// </summary>
   public goback ExposedVariables = new goback( );

   #endregion

   /// <summary>
   ///   This callback forwards Awake() calls from Unity and is used to initialize variables and setup encapsulated objects. 
   /// </summary>   
   void Awake()
   {
      // Switching off GUI layout skips Unity's OnGUI layout pass; this component has no OnGUI.
      useGUILayout = false;
      ExposedVariables.Awake( );
      // Awake runs first so handlers are hooked before the sub-nodes get their parent.
      ExposedVariables.SetParent( gameObject );
      if( uScript_MasterComponent.Version != "1.CMR" )
      {
          uScriptDebug.Log("The generated code is not compatible with your current uScript Runtime " + uScript_MasterComponent.Version, uScriptDebug.Type.Error);
          // When the runtime version doesn't match, ExposedVariables is null, so the later Start,
          // Update and other forwards would throw NullReferenceException.
          ExposedVariables = null;
          UnityEngine.Debug.Break();
      }
   }

   /// <summary>
   ///   This callback forwards Start() calls from Unity and is used to initialize data.
   /// </summary>
   void Start()
   {
      ExposedVariables.Start( );
   }

   /// <summary>
   ///   This callback forwards OnEnable() calls from Unity to register for hooks.  
   /// </summary>
   void OnEnable()
   {
      ExposedVariables.OnEnable( );
   }

   /// <summary>
   ///   This callback forwards OnDisable() calls from Unity to unregister for hooks.  
   /// </summary>
   void OnDisable()
   {
      ExposedVariables.OnDisable( );
   }

   /// <summary>
   ///   This callback forwards Update() calls from Unity to allow hooks and infinite loop detection. 
   /// </summary>
   void Update()
   {
      ExposedVariables.Update( );
   }
   
   void OnDestroy()
   {
      ExposedVariables.OnDestroy( );
   }
}
