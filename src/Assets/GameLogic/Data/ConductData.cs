/*
 * Holds one activity row: a 2-byte ID, name and description strings, two 2-byte shorts, then one
 * more string. Decode reads them in exactly that interleaved order, and each string is a 2-byte
 * UTF-16 unit count followed by its units. Key returns ID.
 */
using UnityEngine;
using Assets.Core.DataManager;
using System;
using System.Text;
using System.IO;

namespace Assets.GameLogic.Data {
public class ConductData:DataBase
{
	public short ID; //活动编号
	public string name; //活动名
	public string desc; //活动描述
	/// <summary>
	/// As a signed short, the minute count is limited to 32767.
	/// </summary>
	public short timeConsume; //完成活动所需时间，单位为分钟
	public short iconId; //对应活跃度项图标编号
	public string resPath; //预留（一般是游戏活泼度UI查看界面的按钮显示，但可能直接打开界面的可以直接写入界面名称，然后通过按钮方法InvokeStatic打开） 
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
		// These two shorts sit between strings, so their offset moves with the lengths of name and
		// desc.
		s.Read(pTemp2, 0, 2);
		timeConsume = BitConverter.ToInt16(pTemp2, 0);
		s.Read(pTemp2, 0, 2);
		iconId = BitConverter.ToInt16(pTemp2, 0);
		s.Read(pTemp2, 0, 2);
		short wresPath = BitConverter.ToInt16(pTemp2, 0);
		byte[] resPath_Bytes = new byte[wresPath * 2];
		s.Read(resPath_Bytes, 0, wresPath * 2);
		resPath = Encoding.GetEncoding("unicode").GetString(resPath_Bytes);
	}
	#endregion
}

}
