/*
 * Holds one help-message row that decides what a UI entry shows and how it reacts. The row is a
 * 2-byte ID, five length-prefixed UTF-16 strings, then six 4-byte integers. Decode reads them in
 * that order from a MemoryStream, and Key returns ID. This class only stores the integer codes in
 * control and showType and does not act on them.
 */
using UnityEngine;
using Assets.Core.DataManager;
using System;
using System.Text;
using System.IO;

namespace Assets.GameLogic.Data {
public class DisplayerMessageData:DataBase
{
	public short ID; //说明编号
	public string name; //标题名称
	public string iconName; //标题左侧图标名称
	public string buttonName; //转到功能的按钮名称
	public string describe; //需要文字显示的介绍描述
	/// <summary>
	/// Stored as text only; the method it names is not invoked from this class.
	/// </summary>
	public string functionUI; //伪动态文字显示的脚盘函数名：type为10或区域控制为4时参考BibleUI_BigWenZi脚本中的PianWen方法的第一个参数，其中type为1是PianwenShasha，type为2和交互控制为4的是PianwenDescribe
	public int gift; //功能开启礼勋值-----1礼勋功能开启（默认为0）-2礼勋功能关闭（前端调用时设置为-1）
	public int starLevel; //功能开启等级
	public int stopLevel; //功能关闭等级
	/// <summary>
	/// Read as a signed 4-byte integer, so negative codes survive decoding unchanged.
	/// </summary>
	public int control; //交互控制--1点击跳转界面，-2功能未开放提示，-3点击放大收起---------1点击跳转界面，-2功能未开放提示，-3点击放大收起，-4点击播放伪动态文字，-5点击直接替换已显示的文字-6供服务器发公告的专用ID，-7调用”关于对话框”方法，-8调用”心跳练功”上线方法然后调用BibleManager.Instance.FreshCircleTime()方法-9开启礼勋引导流程    -13调用scriptManager.Instance.Invoke(ui.GetFunctionUI, 2f);   -17声望-18战力-19挂机修炼-20段位升级-21表白-22矿物-23广告-24持鼎赴昆仑-25碧落之翼-26点劫废墟 -27 昆仑秘境 -29 开启小黑屋流程
	public int showAllPlace; //同时显示说明位置---说明果子亲密度页面ID，非特殊情况此处为0即可
	public int showType; //说明类型---10为伪动态文字显示，1为气泡对话框显示，0无说明，不包裹左右气泡，2为右侧气泡
	
	#region Data Read and Write
	public short Key()
	{
		return ID;
	}
	/// <summary>
	/// Strings are read before integers, so a wrong length prefix in any string shifts every
	/// integer after it.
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
		short wbuttonName = BitConverter.ToInt16(pTemp2, 0);
		byte[] buttonName_Bytes = new byte[wbuttonName * 2];
		s.Read(buttonName_Bytes, 0, wbuttonName * 2);
		buttonName = Encoding.GetEncoding("unicode").GetString(buttonName_Bytes);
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
		// The six integers form a fixed 24-byte tail after the strings. With all five strings
		// empty, gift begins at offset 12.
		s.Read(pTemp4, 0, 4);
		gift = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		starLevel = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		stopLevel = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		control = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		showAllPlace = BitConverter.ToInt32(pTemp4, 0);
		s.Read(pTemp4, 0, 4);
		showType = BitConverter.ToInt32(pTemp4, 0);
	}
	#endregion
}
}
