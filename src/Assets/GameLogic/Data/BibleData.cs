/*
 * Holds one page row of the intimacy screens: a 2-byte ID, five length-prefixed UTF-16 strings,
 * then three 4-byte integers. Decode fills the fields in that order from a MemoryStream, and Key
 * returns ID. The strings must be read before the integers because their lengths decide where the
 * integers start.
 */
using UnityEngine;
using Assets.Core.DataManager;
using System;
using System.Text;
using System.IO;

namespace Assets.GameLogic.Data {
public class BibleData:DataBase
{
	public short ID; //亲密度页面编号---------------------------亲密度页面编号---------------------------
	public string name; //瑶姬-页面1-呼唤瑶姬  
	public string iconName; //瑶姬图标：yaoji.unity3d/yaoji.png  
	public string pictName; //名称改变：yaoji.unity3d/self.png  
	public string describe; //内容改变：谆谆教诲万般叮咛，尽是赞美，少有责备  
	public string functionUI; //参考：BibleUI_BigWenZi:PianwenDescribe  
	public int type; //边框类型:0为表示静态文字不点击  
	public int level; //解锁等级：花间之约（InteractiveUI）15级开始解锁，听琴之喻（ListenMusicUI）20级，除尘之行（RuralUI）25级，天庭（TianTingUI）30级，情愫交流（FeelingUI）35级，向我靠拢（OpenMyPackageUI）40级，和好如初（GoodAsBeforeUI）45级，特别关怀（SpecialCareUI）50级，共勉之路（ForwardOurMajorPathUI）55级，旦旦之誓（DayDayOathUI）60级，奋进天途（RiseUpTianTu）65级，英雄末路（EndingUI）100级  
	public int direction; //页面方向  
	
	#region Data Read and Write
	public short Key()
	{
		return ID;
	}
	/// <summary>
	/// Every string is read the same way: a 2-byte count n, then 2n bytes decoded as UTF-16. A
	/// count of 0 leaves the field as an empty string.
	/// </summary>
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
		short wiconName = BitConverter.ToInt16(pTemp2, 0);
		byte[] iconName_Bytes = new byte[wiconName * 2];
		s.Read(iconName_Bytes, 0, wiconName * 2);
		iconName = Encoding.GetEncoding("unicode").GetString(iconName_Bytes);
		s.Read(pTemp2, 0, 2);
		short wpictName = BitConverter.ToInt16(pTemp2, 0);
		byte[] pictName_Bytes = new byte[wpictName * 2];
		s.Read(pictName_Bytes, 0, wpictName * 2);
		pictName = Encoding.GetEncoding("unicode").GetString(pictName_Bytes);
		s.Read(pTemp2, 0, 2);
		short wdescribe = BitConverter.ToInt16(pTemp2, 0);
		byte[] describe_Bytes = new byte[wdescribe * 2];
		s.Read(describe_Bytes, 0, wdescribe * 2);
		describe = Encoding.GetEncoding("unicode").GetString(describe_Bytes);
		s.Read(pTemp2, 0, 2);
		short wfunctionUI = BitConverter.ToInt16(pTemp2, 0);
		byte[] functionUI_Bytes = new byte[wfunctionUI * 2];
		s.Read(functionUI_Bytes, 0, wfunctionUI * 2);
		functionUI = Encoding.GetEncoding("unicode").GetString(functionUI_Bytes);
		// With a 3-unit name and the other four strings empty, type begins at offset 2 + (2 + 6) +
		// 4 × 2 = 18.
		s.Read(pTemp4, 0, 4);
		type = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		level = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		direction = BitConverter.ToInt32(pTemp4, 0);
	}
	#endregion
}
}
