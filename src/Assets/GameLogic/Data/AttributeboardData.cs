/*
 * Holds one attribute-panel row: a 2-byte ID followed by four strings. Each string is stored as a
 * 2-byte UTF-16 unit count followed by that many units. Decode reads them from the MemoryStream in
 * declaration order, and Key returns ID.
 */
using UnityEngine;
using Assets.Core.DataManager;
using System;
using System.Text;
using System.IO;

namespace Assets.GameLogic.Data {
public class AttributeboardData:DataBase
{
	public short ID; //属性栏编号-1开始
	public string attributeName; //属性名称
	public string iconName; //属性图标
	public string function; //功能说明
	public string output; //原属性产出提高
	
	#region Data Read and Write
	public short Key()
	{
		return ID;
	}
	/// <summary>
	/// Each string costs 2 + 2n bytes, so a record whose four strings are all empty is 10 bytes
	/// long.
	/// </summary>
	public void Decode(MemoryStream s)
	{
		byte[] pTemp1 = new byte[1];
		byte[] pTemp2 = new byte[2];
		byte[] pTemp4 = new byte[4];
		s.Read(pTemp2, 0, 2);
		ID = BitConverter.ToInt16(pTemp2, 0);
		s.Read(pTemp2, 0, 2);
		// A prefix of 5 reads 10 bytes and decodes to 5 characters.
		short wattributeName = BitConverter.ToInt16(pTemp2, 0);
		byte[] attributeName_Bytes = new byte[wattributeName * 2];
		s.Read(attributeName_Bytes, 0, wattributeName * 2);
		attributeName = Encoding.GetEncoding("unicode").GetString(attributeName_Bytes);
		s.Read(pTemp2, 0, 2);
		short wiconName = BitConverter.ToInt16(pTemp2, 0);
		byte[] iconName_Bytes = new byte[wiconName * 2];
		s.Read(iconName_Bytes, 0, wiconName * 2);
		iconName = Encoding.GetEncoding("unicode").GetString(iconName_Bytes);
		s.Read(pTemp2, 0, 2);
		short wfunction = BitConverter.ToInt16(pTemp2, 0);
		byte[] function_Bytes = new byte[wfunction * 2];
		s.Read(function_Bytes, 0, wfunction * 2);
		function = Encoding.GetEncoding("unicode").GetString(function_Bytes);
		s.Read(pTemp2, 0, 2);
		short woutput = BitConverter.ToInt16(pTemp2, 0);
		byte[] output_Bytes = new byte[woutput * 2];
		s.Read(output_Bytes, 0, woutput * 2);
		output = Encoding.GetEncoding("unicode").GetString(output_Bytes);
	}
	#endregion
}
}
