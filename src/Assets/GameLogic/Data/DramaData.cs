/*
 * Holds one story-scene row: a 2-byte ID and two length-prefixed UTF-16 strings for the story and
 * scene names. Decode reads them in that order from a MemoryStream, and Key returns ID.
 */
using UnityEngine;
using Assets.Core.DataManager;
using System;
using System.Text;
using System.IO;

namespace Assets.GameLogic.Data {
public class DramaData:DataBase
{
	public short ID; //剧情编号	  
	public string drameName; //剧情名称	  
	public string stageName; //场景名称	  
	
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
		// A name of 6 units takes 2 + 12 bytes, which puts the stageName prefix at offset 16.
		short wdrameName = BitConverter.ToInt16(pTemp2, 0);
		byte[] drameName_Bytes = new byte[wdrameName * 2];
		s.Read(drameName_Bytes, 0, wdrameName * 2);
		drameName = Encoding.GetEncoding("unicode").GetString(drameName_Bytes);
		s.Read(pTemp2, 0, 2);
		short wstageName = BitConverter.ToInt16(pTemp2, 0);
		byte[] stageName_Bytes = new byte[wstageName * 2];
		s.Read(stageName_Bytes, 0, wstageName * 2);
		stageName = Encoding.GetEncoding("unicode").GetString(stageName_Bytes);
	}
	#endregion
}
}
