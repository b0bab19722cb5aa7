/*
 * A Unity component that owns one shortattack and forwards Awake, Start, OnEnable, OnDisable,
 * Update and OnDestroy to it. Its five properties read and write the same fields on that instance,
 * so inspector or script changes reach the sequence directly.
 */
using UnityEngine;

[AddComponentMenu("uScript/Graphs/shortattack")]
public class shortattack_Component : uScriptCode {

   //Script Variables have moved to shortattack.cs in order to support script sharing.
   public shortattack ExposedVariables = new shortattack();

   public GameObject Target {
      get {
         return ExposedVariables.Target;
      }
      set {
         ExposedVariables.Target = value;
      }
   }
   public string actionName {
      get {
         return ExposedVariables.actionName;
      }
      set {
         ExposedVariables.actionName = value;
      }
   }
   public Vector3 offset {
      get {
         return ExposedVariables.offset;
      }
      set {
         ExposedVariables.offset = value;
      }
   }
   public GameObject Defender {
      get {
         return ExposedVariables.Defender;
      }
      set {
         ExposedVariables.Defender = value;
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
      useGUILayout = false;
      // Awake runs before SetParent, so node events are subscribed before the owner is set; Start
      // later relies on the parent stored here.
      ExposedVariables.Awake();
      ExposedVariables.SetParent(this.gameObject);
      // On any runtime version other than "1.CMR", it logs an error, drops the instance and pauses
      // the editor.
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
