/*
 * Holds one equipment-assembly row with only fixed-width fields: a 2-byte ID then twenty-one
 * 4-byte integers, 86 bytes in all. Decode reads them in declaration order from a MemoryStream,
 * and Key returns ID.
 */
using UnityEngine;
using Assets.Core.DataManager;
using System;
using System.IO;

namespace Assets.GameLogic.Data {
public class EquipAssembleData:DataBase
{
	public short ID;
	public int preID;
	public int postID;
	/// <summary>
	/// Each material slot is an id, count and map-number triple, and consecutive slots start twelve
	/// bytes apart. material1ID is at offset 10, material2ID at 22 and material6ID at 70.
	/// </summary>
	public int material1ID;
	public int material1Count;
	public int material1MapID;
	public int material2ID;
	public int material2Count;
	public int material2MapID;
	public int material3ID;
	public int material3Count;
	public int material3MapID;
	public int material4ID;
	public int material4Count;
	public int material4MapID;
	public int material5ID;
	public int material5Count;
	public int material5MapID;
	public int material6ID;
	public int material6Count;
	public int material6MapID;
	/// <summary>
	/// This is the last field, at offset 82, and its 4 bytes end the record at 86.
	/// </summary>
	public int GoldConsume;
	#region Data Read and Write
	public short Key()
	{
		return ID;
	}
	/// <summary>
	/// Reads all 22 fields without any condition, so the layout has no optional parts.
	/// </summary>
	public void Decode(MemoryStream s)
	{
		byte[] pTemp1 = new byte[1];
		byte[] pTemp2 = new byte[2];
		byte[] pTemp4 = new byte[4];
		s.Read(pTemp2, 0, 2);
		ID = BitConverter.ToInt16(pTemp2, 0);
		s.Read(pTemp4, 0, 4);
		preID = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		postID = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		material1ID = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		material1Count = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		material1MapID = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		material2ID = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		material2Count = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		material2MapID = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		material3ID = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		material3Count = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		material3MapID = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		material4ID = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		material4Count = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		material4MapID = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		material5ID = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		material5Count = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		material5MapID = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		material6ID = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		material6Count = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		material6MapID = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		GoldConsume = BitConverter.ToInt32(pTemp4, 0);
	}
	#endregion
}
}
