/*
 * Holds one intimacy-level text row: a 2-byte ID and one length-prefixed UTF-16 description.
 * Decode reads them in that order, and Key returns ID.
 */
using UnityEngine;
using Assets.Core.DataManager;
using System;
using System.Text;
using System.IO;

namespace Assets.GameLogic.Data {
public class BibleLevelData:DataBase
{
	public short ID; //亲密等级描述编号
	public string describe; //亲密等级描述 
	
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
		// A count of 0 reads no bytes and leaves describe as an empty string.
		short wdescribe = BitConverter.ToInt16(pTemp2, 0);
		byte[] describe_Bytes = new byte[wdescribe * 2];
		s.Read(describe_Bytes, 0, wdescribe * 2);
		describe = Encoding.GetEncoding("unicode").GetString(describe_Bytes);
	}
	#endregion
}
}
