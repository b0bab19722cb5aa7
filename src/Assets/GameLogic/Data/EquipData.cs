/*
 * Holds one equipment stat row: a 2-byte ID, eight 4-byte integers and three 2-byte shorts, 40
 * bytes per record with no strings. Decode reads them in declaration order, and Key returns ID.
 */
using UnityEngine;
using Assets.Core.DataManager;
using System;
using System.IO;

namespace Assets.GameLogic.Data {
public class EquipData:DataBase
{
	public short ID;
	public int equipPos;
	public int attack;
	public int skillAttack;
	public int physicalDef;
	public int magicDef;
	public int skillDef;
	public int HP;
	public int levelPlus;
	/// <summary>
	/// rank, ocupation and maxForgeLevel are 2 bytes each, unlike the 4-byte stats before them. The
	/// first of them starts at offset 34.
	/// </summary>
	public short rank;
	public short ocupation;
	public short maxForgeLevel;
	#region Data Read and Write
	public short Key()
	{
		return ID;
	}
	public void Decode(MemoryStream s)
	{
		byte[] pTemp1 = new byte[1];
		byte[] pTemp2 = new byte[2];
		byte[] pTemp4 = new byte[4];
		s.Read(pTemp2, 0, 2);
		ID = BitConverter.ToInt16(pTemp2, 0);
		s.Read(pTemp4, 0, 4);
		equipPos = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		attack = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		skillAttack = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		physicalDef = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		magicDef = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		skillDef = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		HP = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		levelPlus = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp2, 0, 2);
		rank = BitConverter.ToInt16(pTemp2, 0);
		s.Read(pTemp2, 0, 2);
		ocupation = BitConverter.ToInt16(pTemp2, 0);
		s.Read(pTemp2, 0, 2);
		maxForgeLevel = BitConverter.ToInt16(pTemp2, 0);
	}
	#endregion
}
}
