/*
 * Holds one boss-advice row: a 2-byte ID followed by six strings. Each string is a 2-byte UTF-16
 * unit count followed by that many units. Decode reads them in declaration order from a
 * MemoryStream, and Key returns ID.
 */
using UnityEngine;
using Assets.Core.DataManager;
using System;
using System.Text;
using System.IO;

namespace Assets.GameLogic.Data {
public class BossAdviseData:DataBase
{
	public short ID;
	public string forge;
	public string star;
	public string practice;
	public string tattoo;
	public string formation;
	public string boss;
	
	#region Data Read and Write
	public short Key()
	{
		return ID;
	}
	/// <summary>
	/// The six strings have no fixed offsets, because each one starts after the full length of all
	/// strings before it. None can be skipped or read out of order without first reading the
	/// earlier prefixes.
	/// </summary>
	public void Decode(MemoryStream s)
	{
		byte[] pTemp1 = new byte[1];
		byte[] pTemp2 = new byte[2];
		byte[] pTemp4 = new byte[4];
		s.Read(pTemp2, 0, 2);
		ID = BitConverter.ToInt16(pTemp2, 0);
		s.Read(pTemp2, 0, 2);
		// A forge text of 10 units takes 2 + 20 bytes, so the star prefix is read at offset 24.
		short wforge = BitConverter.ToInt16(pTemp2, 0);
		byte[] forge_Bytes = new byte[wforge * 2];
		s.Read(forge_Bytes, 0, wforge * 2);
		forge = Encoding.GetEncoding("unicode").GetString(forge_Bytes);
		s.Read(pTemp2, 0, 2);
		short wstar = BitConverter.ToInt16(pTemp2, 0);
		byte[] star_Bytes = new byte[wstar * 2];
		s.Read(star_Bytes, 0, wstar * 2);
		star = Encoding.GetEncoding("unicode").GetString(star_Bytes);
		s.Read(pTemp2, 0, 2);
		short wpractice = BitConverter.ToInt16(pTemp2, 0);
		byte[] practice_Bytes = new byte[wpractice * 2];
		s.Read(practice_Bytes, 0, wpractice * 2);
		practice = Encoding.GetEncoding("unicode").GetString(practice_Bytes);
		s.Read(pTemp2, 0, 2);
		short wtattoo = BitConverter.ToInt16(pTemp2, 0);
		byte[] tattoo_Bytes = new byte[wtattoo * 2];
		s.Read(tattoo_Bytes, 0, wtattoo * 2);
		tattoo = Encoding.GetEncoding("unicode").GetString(tattoo_Bytes);
		s.Read(pTemp2, 0, 2);
		short wformation = BitConverter.ToInt16(pTemp2, 0);
		byte[] formation_Bytes = new byte[wformation * 2];
		s.Read(formation_Bytes, 0, wformation * 2);
		formation = Encoding.GetEncoding("unicode").GetString(formation_Bytes);
		s.Read(pTemp2, 0, 2);
		short wboss = BitConverter.ToInt16(pTemp2, 0);
		byte[] boss_Bytes = new byte[wboss * 2];
		s.Read(boss_Bytes, 0, wboss * 2);
		boss = Encoding.GetEncoding("unicode").GetString(boss_Bytes);
	}
	#endregion
}
}
