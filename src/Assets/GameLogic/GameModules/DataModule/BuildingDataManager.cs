/*
 * Loads Data/BuildingData when constructed and returns BuildingData rows by short ID, giving null
 * when the stored object is not a BuildingData; Dispose releases nothing.
 */
using System;

using Assets.GameLogic.Data;
using Assets.Core.DataManager;

namespace Assets.GameLogic.GameModules.DataModule
{
	internal class BuildingDataManager : IDisposable
	{
		private DataManager<BuildingData> _buildingData = new DataManager<BuildingData>();
		
		private BuildingDataManager()
		{
			_buildingData.Load("Data/BuildingData");
		}
		
		public void Dispose()
		{
		}
		
		public BuildingData GetBuildingData(short id)
		{
			return _buildingData.GetData(id) as BuildingData;
		}
	}
}
