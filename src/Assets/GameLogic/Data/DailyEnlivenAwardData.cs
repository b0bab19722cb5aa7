/*
 * Holds one daily-activity reward row as a fixed 6-byte record: a 2-byte ID, then a 4-byte item
 * number. Decode reads them in that order, and Key returns ID.
 */
using UnityEngine;
using Assets.Core.DataManager;
using System;
using System.IO;

namespace Assets.GameLogic.Data {
public class DailyEnlivenAwardData:DataBase
{
	public short ID; //奖励编号
	public int itemID; //奖励物品编号，为零时为金币
	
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
		itemID = BitConverter.ToInt32(pTemp4, 0);
	}
	#endregion
}
}
