/*
 * Holds one membership gift-pack row with only fixed-width fields: a 2-byte ID and eleven 4-byte
 * integers, 46 bytes per record. Decode reads them in declaration order from a MemoryStream, and
 * Key returns ID. No strings are stored, so System.Text is not needed.
 */
using UnityEngine;
using Assets.Core.DataManager;
using System;
using System.IO;

namespace Assets.GameLogic.Data {
public class BenefitData:DataBase
{
	public short ID; //会员礼包编号，（钻石—黄金，会员等级0为假数据）
	public int coin; //铜钱数量
	public int gold; //元宝
	public int sp; //战魂
	/// <summary>
	/// Item slots come in id/count pairs read back to back, so item1 sits at offset 14 and
	/// item1Count at 18.
	/// </summary>
	public int item1; //物品1代号，无为0
	public int item1Count; //物品1数量
	public int item2; //物品2代号，无为0
	public int item2Count; //物品2数量
	public int item3; //物品3代号，无为0
	public int item3Count; //物品3数量
	public int item4; //物品4代号，无为0
	public int item4Count; //物品4数量
	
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
		coin = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		gold = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		sp = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		item1 = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		item1Count = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		item2 = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		item2Count = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		item3 = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		item3Count = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		item4 = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		item4Count = BitConverter.ToInt32(pTemp4, 0);
	}
	#endregion
}
}
