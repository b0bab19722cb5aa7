/*
 * Holds one daily-activity item row: a 2-byte ID, a length-prefixed UTF-16 name, three 4-byte
 * integers, then icon and uiName strings in the same prefixed form. Decode reads them in that
 * order from a MemoryStream, and Key returns ID.
 */
using UnityEngine;
using Assets.Core.DataManager;
using System;
using System.Text;
using System.IO;

namespace Assets.GameLogic.Data {
public class DailyEnlivenQuestData:DataBase
{
	public short ID; //每日活跃项编号
	public string name; //每日活跃项名
	public int upperLimit; //完成此项可获得的活跃度
	public int value; //激活此项活跃度达到要求的数值
	public int level; //图标的星星数
	public string icon; //图标
	public string uiName; //进入功能强做了节制——-----------默认为”” 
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
		// With a 2-unit name, upperLimit starts at offset 8. The three integers end at offset 20,
		// where the icon prefix is read.
		s.Read(pTemp4, 0, 4);
		upperLimit = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		value = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		level = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp2, 0, 2);
		short wicon = BitConverter.ToInt16(pTemp2, 0);
		byte[] icon_Bytes = new byte[wicon * 2];
		s.Read(icon_Bytes, 0, wicon * 2);
		icon = Encoding.GetEncoding("unicode").GetString(icon_Bytes);
		s.Read(pTemp2, 0, 2);
		// A prefix of 0 gives an empty uiName.
		short wuiName = BitConverter.ToInt16(pTemp2, 0);
		byte[] uiName_Bytes = new byte[wuiName * 2];
		s.Read(uiName_Bytes, 0, wuiName * 2);
		uiName = Encoding.GetEncoding("unicode").GetString(uiName_Bytes);
	}
	#endregion
}
}
