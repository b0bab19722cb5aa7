// Stand-in for uScript's stock spawn nodes (uScript node library): Spawn Prefab and Spawn Prefab At Location
// instantiate a prefab from Resources; Immediate right away, FinishedSpawning on the next frame update.
using System;
using UnityEngine;

public abstract class uScriptSpawnNode : uScriptLogic
{
   public delegate void uScriptEventHandler(object sender, EventArgs args);
   public event uScriptEventHandler FinishedSpawning;

   private bool m_Spawned;
   private bool m_Immediate;

   public bool Immediate { get { return m_Immediate; } }

   protected GameObject Spawn(string prefabName, string resourcePath, Vector3 position, Quaternion rotation, string spawnedName, out int instanceId)
   {
      m_Spawned = false;
      m_Immediate = true;
      instanceId = 0;
      string path = string.IsNullOrEmpty(resourcePath) ? prefabName : resourcePath.TrimEnd('/') + "/" + prefabName;
      UnityEngine.Object prefab = string.IsNullOrEmpty(path) ? null : Resources.Load(path);
      if (prefab == null)
      {
         uScriptDebug.Log("Spawn Prefab: no prefab at Resources path \"" + path + "\"", uScriptDebug.Type.Error);
         return null;
      }
      if (rotation.x == 0f && rotation.y == 0f && rotation.z == 0f && rotation.w == 0f) rotation = Quaternion.identity;
      GameObject spawned = UnityEngine.Object.Instantiate(prefab, position, rotation) as GameObject;
      if (spawned == null) return null;
      if (!string.IsNullOrEmpty(spawnedName)) spawned.name = spawnedName;
      instanceId = spawned.GetInstanceID();
      m_Spawned = true;
      return spawned;
   }

   public void Update()
   {
      if (!m_Spawned) return;
      m_Spawned = false;
      if (FinishedSpawning != null) FinishedSpawning(this, EventArgs.Empty);
   }
}

[NodePath("Actions/Assets")]
[FriendlyName("Spawn Prefab", "Spawns a prefab from Resources at a spawn point.")]
public class uScriptAct_SpawnPrefab : uScriptSpawnNode
{
   public void In(string PrefabName, string ResourcePath, GameObject SpawnPoint, string SpawnedName, Vector3 LocationOffset, out GameObject SpawnedGameObject, out int SpawnedInstancedID)
   {
      Vector3 position = SpawnPoint != null ? SpawnPoint.transform.position : Vector3.zero;
      Quaternion rotation = SpawnPoint != null ? SpawnPoint.transform.rotation : Quaternion.identity;
      SpawnedGameObject = Spawn(PrefabName, ResourcePath, position + LocationOffset, rotation, SpawnedName, out SpawnedInstancedID);
   }
}

[NodePath("Actions/Assets")]
[FriendlyName("Spawn Prefab At Location", "Spawns a prefab from Resources at a position and rotation.")]
public class uScriptAct_SpawnPrefabAtLocation : uScriptSpawnNode
{
   public void In(string PrefabName, string ResourcePath, Vector3 SpawnPosition, Quaternion SpawnRotation, string SpawnedName, out GameObject SpawnedGameObject, out int SpawnedInstancedID)
   {
      SpawnedGameObject = Spawn(PrefabName, ResourcePath, SpawnPosition, SpawnRotation, SpawnedName, out SpawnedInstancedID);
   }
}
