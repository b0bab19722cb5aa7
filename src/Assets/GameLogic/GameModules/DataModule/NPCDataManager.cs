/*
 * Loads Data/NPCData at construction and returns NPCData rows by short ID, null for entries of
 * another type.
 */
using System;

using Assets.Core.DataManager;
using Assets.GameLogic.Data;

namespace Assets.GameLogic.GameModules.DataModule
{
	class NPCDataManager : IDisposable
	{
		private DataManager<NPCData> _npcData = new DataManager<NPCData>();
		
		private NPCDataManager()
		{
			_npcData.Load("Data/NPCData");
		}
		
		public void Dispose()
		{
		}
		
		public NPCData GetNPCData(short id)
		{
			return _npcData.GetData(id) as NPCData;
		}
	}
}
