/*
 * Holds one cg instance, gives it this component's GameObject, and forwards Unity lifecycle
 * messages to it.
 */
using UnityEngine;

[UnityEngine.AddComponentMenu("uScript/Graphs/cg")]
public class cg_Component : uScriptCode
{
   public cg ExposedVariables = new cg();

   private void Awake()
   {
      useGUILayout = false;
      ExposedVariables.Awake();

      ExposedVariables.SetParent(this.gameObject);

      // A runtime version that differs from the one compiled in logs an error, drops the graph and
      // pauses the editor.
      if ("1.CMR" != uScript_MasterComponent.Version)
      {
         uScriptDebug.Log("The generated code is not compatible with your current uScript Runtime " + uScript_MasterComponent.Version, uScriptDebug.Type.Error);
         ExposedVariables = null;
         UnityEngine.Debug.Break();
      }
   }
   private void Start()
   {
      ExposedVariables.Start();
   }
   private void OnEnable()
   {
      ExposedVariables.OnEnable();
   }
   private void OnDisable()
   {
      ExposedVariables.OnDisable();
   }
   private void Update()
   {
      ExposedVariables.Update();
   }
   private void OnDestroy()
   {
      ExposedVariables.OnDestroy();
   }
}
