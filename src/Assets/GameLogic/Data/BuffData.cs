/*
 * Holds one buff row: a 2-byte ID and three length-prefixed UTF-16 strings for name, resource path
 * and bind point. Decode reads them in that order, and Key returns ID.
 */
using UnityEngine;
using Assets.Core.DataManager;
using System;
using System.Text;
using System.IO;

namespace Assets.GameLogic.Data {
public class BuffData:DataBase
{
	public short ID; //BUFF编号
	public string name; //BUFF名称
	public string resPath; //资源路径
	public string bindPoint; //绑定点
	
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
		// A 0-unit prefix gives an empty resPath rather than null. The text is stored as decoded,
		// with no check on what it points to.
		short wresPath = BitConverter.ToInt16(pTemp2, 0);
		byte[] resPath_Bytes = new byte[wresPath * 2];
		s.Read(resPath_Bytes, 0, wresPath * 2);
		resPath = Encoding.GetEncoding("unicode").GetString(resPath_Bytes);
		s.Read(pTemp2, 0, 2);
		short wbindPoint = BitConverter.ToInt16(pTemp2, 0);
		byte[] bindPoint_Bytes = new byte[wbindPoint * 2];
		s.Read(bindPoint_Bytes, 0, wbindPoint * 2);
		bindPoint = Encoding.GetEncoding("unicode").GetString(bindPoint_Bytes);
	}
	#endregion
}

}
