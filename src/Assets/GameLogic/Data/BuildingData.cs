/*
 * Holds one map-interaction point row: a 2-byte ID, two length-prefixed UTF-16 strings, then five
 * 2-byte shorts. Decode reads them in that order from a MemoryStream, and Key returns ID.
 */
using UnityEngine;
using Assets.Core.DataManager;
using System;
using System.Text;
using System.IO;

namespace Assets.GameLogic.Data {
public class BuildingData:DataBase
{
	public short ID;//地图上交互物编号
	public string name;//交互点名字
	public string icon;//交互点图标
	public short npcID;//对应NPC编号
	/// <summary>
	/// The four function slots are independent shorts, and nothing here interprets their values.
	/// </summary>
	public short function1;//功能1
	public short function2;//功能2
	public short function3;//功能3
	public short function4;//功能4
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
		short wicon = BitConverter.ToInt16(pTemp2, 0);
		byte[] icon_Bytes = new byte[wicon * 2];
		s.Read(icon_Bytes, 0, wicon * 2);
		icon = Encoding.GetEncoding("unicode").GetString(icon_Bytes);

		// After the two strings every field is 2 bytes, giving a fixed 10-byte tail. With name and
		// icon both 2 units long, npcID starts at offset 14.
		s.Read(pTemp2, 0, 2);
		npcID = BitConverter.ToInt16(pTemp2, 0);

		s.Read(pTemp2, 0, 2);
		function1 = BitConverter.ToInt16(pTemp2, 0);

		s.Read(pTemp2, 0, 2);
		function2 = BitConverter.ToInt16(pTemp2, 0);

		s.Read(pTemp2, 0, 2);
		function3 = BitConverter.ToInt16(pTemp2, 0);

		s.Read(pTemp2, 0, 2);
		function4 = BitConverter.ToInt16(pTemp2, 0);

	}
	#endregion
}

}
