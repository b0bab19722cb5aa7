/*
 * Holds one dungeon row: a 2-byte ID, name and description strings, then seven 2-byte shorts. Each
 * string is a 2-byte count followed by UTF-16 units. The shorts hold the type, the chapter and
 * five monster-group numbers. Decode reads them in that order, and Key returns ID.
 */
using UnityEngine;
using Assets.Core.DataManager;
using System;
using System.Text;
using System.IO;

namespace Assets.GameLogic.Data {
public class DungeonData:DataBase
{
	public short ID;
	public string name;
	public string desc;
	public short dungeonType;
	public short chapter;
	/// <summary>
	/// The five monster-group slots are read in order 1 to 5 and stored as they are.
	/// </summary>
	public short mongrp1;
	public short mongrp2;
	public short mongrp3;
	public short mongrp4;
	public short mongrp5;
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
		s.Read(pTemp2, 0, 2);
		short wname = BitConverter.ToInt16(pTemp2, 0);
		byte[] name_Bytes = new byte[wname * 2];
		s.Read(name_Bytes, 0, wname * 2);
		name = Encoding.GetEncoding("unicode").GetString(name_Bytes);
		s.Read(pTemp2, 0, 2);
		short wdesc = BitConverter.ToInt16(pTemp2, 0);
		byte[] desc_Bytes = new byte[wdesc * 2];
		s.Read(desc_Bytes, 0, wdesc * 2);
		desc = Encoding.GetEncoding("unicode").GetString(desc_Bytes);

		// The seven shorts form a fixed 14-byte tail, so a record with empty name and desc is 20
		// bytes long.
		s.Read(pTemp2, 0, 2);
		dungeonType = BitConverter.ToInt16(pTemp2, 0);

		s.Read(pTemp2, 0, 2);
		chapter = BitConverter.ToInt16(pTemp2, 0);

		s.Read(pTemp2, 0, 2);
		mongrp1 = BitConverter.ToInt16(pTemp2, 0);

		s.Read(pTemp2, 0, 2);
		mongrp2 = BitConverter.ToInt16(pTemp2, 0);

		s.Read(pTemp2, 0, 2);
		mongrp3 = BitConverter.ToInt16(pTemp2, 0);

		s.Read(pTemp2, 0, 2);
		mongrp4 = BitConverter.ToInt16(pTemp2, 0);

		s.Read(pTemp2, 0, 2);
		mongrp5 = BitConverter.ToInt16(pTemp2, 0);
	}
	#endregion
}

}
