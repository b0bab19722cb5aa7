/*
 * Forwards each Unity lifecycle call to a longrangeattack object holding the graph's state. The
 * actionName and factor properties read and write that object's fields directly, so there is no
 * separate copy to keep in step.
 */
using UnityEngine;

[AddComponentMenu("uScript/Graphs/longrangeattack")]
public class longrangeattack_Component : uScriptCode {

   //Script Variables have moved to longrangeattack.cs in order to support script sharing.
   public longrangeattack ExposedVariables = new longrangeattack();

   public string actionName {
      get {
         return ExposedVariables.actionName;
      }
      set {
         ExposedVariables.actionName = value;
      }
   }
   public float factor {
      get {
         return ExposedVariables.factor;
      }
      set {
         ExposedVariables.factor = value;
      }
   }

   // Use this for initialization
   void Awake () {
      // Skips Unity's OnGUI layout pass for this component.
      useGUILayout = false;
      ExposedVariables.Awake();
      // Hands the graph its host game object once the graph's own Awake has run.
      ExposedVariables.SetParent(this.gameObject);
      // On a runtime version mismatch the error is logged, the graph object is dropped and play is
      // paused.
      if (uScript_MasterComponent.Version != "1.CMR"){
         uScriptDebug.Log("The generated code is not compatible with your current uScript Runtime " + uScript_MasterComponent.Version, uScriptDebug.Type.Error);
         ExposedVariables = null;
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

   void Update () {
      ExposedVariables.Update();
   }
   
   void OnDestroy()
   {
      ExposedVariables.OnDestroy();
   }
}
