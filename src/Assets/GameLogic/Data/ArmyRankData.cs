/*
 * Holds one row of the military rank table and fills it from a binary record. Decode reads the
 * fields from the current position of a MemoryStream in exactly the order they are declared. The
 * order is a 2-byte ID, a length-prefixed UTF-16 name, twenty-seven 4-byte integers, two 2-byte
 * shorts, and then six more length-prefixed strings. Key hands back ID so the row can be looked up
 * by it. Each Read advances the stream, so after Decode it sits past this record and the next row
 * can be decoded straight away.
 */
using UnityEngine;
using Assets.Core.DataManager;
using System;
using System.Text;
using System.IO;

namespace Assets.GameLogic.Data {
/// <summary>
/// Field order is the wire order. Adding, removing or retyping a field here without the same change
/// in Decode and the source data shifts every value read after it.
/// </summary>
public class ArmyRankData:DataBase
{
	/// <summary>
	/// Read as a signed 16-bit value, so IDs above 32767 cannot be represented.
	/// </summary>
	public short ID; //军衔编号-1开始
	public string rankName; //军衔名称
	public int coin; //代币数
	public int cards; //卡牌积分
	public int giftfeat; //礼勋数
	public int fight; //战力
	public int forgeLvl; //装备锻炼等级
	public int starAtlas; //星图表等级
	public int mainAttr; //主属性数
	public int prestige; //声望值
	public int greenBuddy; //绿色魂魄数
	public int blueBuddy; //蓝色魂魄数
	public int purpleBuddy; //紫色魂魄数
	public int goldenBuddy; //金色魂魄数
	public int godBuddy; //神格魂魄数
	public int greenTattoo; //绿刺青数量
	public int greenTattooLvl; //绿刺青强化等级
	public int blueTattoo; //蓝刺青数量
	public int blueTattooLvl; //蓝刺青强化等级
	public int purpleTattoo; //紫刺青数量
	public int purpleTattooLvl; //紫刺青强化等级
	public int goldenTattoo; //金刺青数量
	public int goldenTattooLvl; //金刺青强化等级
	public int greenEquip; //绿装备数
	public int blueEquip; //蓝装备数
	public int purpleEquip; //紫装备数
	public int goldenEquip; //金装备数
	public int orangeEquip; //橙装备数
	public int bloodEquip; //赤装备数
	/// <summary>
	/// Read as 2 bytes, unlike the 4-byte counts declared above it.
	/// </summary>
	public short malefsPrefab; //性别对应的人物模型名称
	public short mapID; //进入某军衔的地图编号
	public string DescReputation; //声望达成条件
	public string DescCapablity; //战力达成条件
	public string DescBag; //背包装备升阶条件
	public string DescFormation; //阵法继承条件
	public string DescTattoo; //刺青收集要求
	public string DescArmySuite; //继承军衔副本要求
	
	#region Data Read and Write
	/// <summary>
	/// Returns ID unchanged. Two rows with the same ID give the same key, and nothing here rejects
	/// duplicates.
	/// </summary>
	public short Key()
	{
		return ID;
	}
	/// <summary>
	/// Expects s to be positioned at the first byte of a record. Numbers are converted with
	/// BitConverter, which uses the byte order of the machine it runs on, so the data must use that
	/// same order.
	/// </summary>
	public void Decode(MemoryStream s)
	{
		byte[] pTemp1 = new byte[1];
		// pTemp2 and pTemp4 are reused scratch buffers. Each value is converted before the next
		// Read overwrites them.
		byte[] pTemp2 = new byte[2];
		byte[] pTemp4 = new byte[4];
		s.Read(pTemp2, 0, 2);
		ID = BitConverter.ToInt16(pTemp2, 0);
		s.Read(pTemp2, 0, 2);
		// The prefix counts UTF-16 code units, not bytes, so a length of 4 reads 8 bytes. A length
		// of 0 yields an empty string, and a negative length makes the array allocation throw.
		short wrankName = BitConverter.ToInt16(pTemp2, 0);
		byte[] rankName_Bytes = new byte[wrankName * 2];
		s.Read(rankName_Bytes, 0, wrankName * 2);
		// In .NET, "unicode" selects UTF-16 little-endian, which matches the two bytes per counted
		// unit.
		rankName = Encoding.GetEncoding("unicode").GetString(rankName_Bytes);
		// With a 4-unit name, coin begins at offset 12 of the record: 2 bytes for ID, 2 for the
		// prefix and 8 for the text.
		s.Read(pTemp4, 0, 4);
		coin = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		cards = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		giftfeat = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		fight = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		forgeLvl = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		starAtlas = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		mainAttr = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		prestige = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		greenBuddy = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		blueBuddy = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		purpleBuddy = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		goldenBuddy = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		godBuddy = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		greenTattoo = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		greenTattooLvl = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		blueTattoo = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		blueTattooLvl = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		purpleTattoo = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		purpleTattooLvl = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		goldenTattoo = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		goldenTattooLvl = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		greenEquip = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		blueEquip = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		purpleEquip = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		goldenEquip = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		orangeEquip = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		bloodEquip = BitConverter.ToInt32(pTemp4, 0);
		// The 27 integers from coin to bloodEquip take 108 bytes, so with the 4-unit name above,
		// malefsPrefab starts at offset 120.
		s.Read(pTemp2, 0, 2);
		malefsPrefab = BitConverter.ToInt16(pTemp2, 0);
		s.Read(pTemp2, 0, 2);
		mapID = BitConverter.ToInt16(pTemp2, 0);
		s.Read(pTemp2, 0, 2);
		// Each of the six trailing descriptions uses the same prefix-then-text layout as rankName,
		// so their offsets depend on every string length before them.
		short wDescReputation = BitConverter.ToInt16(pTemp2, 0);
		byte[] DescReputation_Bytes = new byte[wDescReputation * 2];
		s.Read(DescReputation_Bytes, 0, wDescReputation * 2);
		DescReputation = Encoding.GetEncoding("unicode").GetString(DescReputation_Bytes);
		s.Read(pTemp2, 0, 2);
		short wDescCapablity = BitConverter.ToInt16(pTemp2, 0);
		byte[] DescCapablity_Bytes = new byte[wDescCapablity * 2];
		s.Read(DescCapablity_Bytes, 0, wDescCapablity * 2);
		DescCapablity = Encoding.GetEncoding("unicode").GetString(DescCapablity_Bytes);
		s.Read(pTemp2, 0, 2);
		short wDescBag = BitConverter.ToInt16(pTemp2, 0);
		byte[] DescBag_Bytes = new byte[wDescBag * 2];
		s.Read(DescBag_Bytes, 0, wDescBag * 2);
		DescBag = Encoding.GetEncoding("unicode").GetString(DescBag_Bytes);
		s.Read(pTemp2, 0, 2);
		short wDescFormation = BitConverter.ToInt16(pTemp2, 0);
		byte[] DescFormation_Bytes = new byte[wDescFormation * 2];
		s.Read(DescFormation_Bytes, 0, wDescFormation * 2);
		DescFormation = Encoding.GetEncoding("unicode").GetString(DescFormation_Bytes);
		s.Read(pTemp2, 0, 2);
		short wDescTattoo = BitConverter.ToInt16(pTemp2, 0);
		byte[] DescTattoo_Bytes = new byte[wDescTattoo * 2];
		s.Read(DescTattoo_Bytes, 0, wDescTattoo * 2);
		DescTattoo = Encoding.GetEncoding("unicode").GetString(DescTattoo_Bytes);
		s.Read(pTemp2, 0, 2);
		short wDescArmySuite = BitConverter.ToInt16(pTemp2, 0);
		byte[] DescArmySuite_Bytes = new byte[wDescArmySuite * 2];
		s.Read(DescArmySuite_Bytes, 0, wDescArmySuite * 2);
		DescArmySuite = Encoding.GetEncoding("unicode").GetString(DescArmySuite_Bytes);
	}
	#endregion
}
}
