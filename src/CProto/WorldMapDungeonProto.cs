/*
 * Message classes for world-map dungeon queries, resets, node moves, quick revives and in-dungeon
 * status updates, each turning its public fields into bytes and back. Every class follows the same
 * path: Encode packs the body with a Protocol.TPackBuffer starting seven bytes past startIndex,
 * sets Len to the body size plus seven, and calls the ProtocolHead base to write the seven-byte
 * header at offset 0. Decode mirrors it with a TUnpackBuffer, lets the base read the header, and
 * returns only the body length. Arrays travel as a short count followed by the elements, and the
 * count field, not the array's Length, drives every loop. Messages with a type or reason byte
 * carry only the fields that value selects, and nested records encode and decode into the same
 * shared buffer as the outer packer.
 */
using UnityEngine;

namespace CProto
{
		//查询沙城战 神秘怪 军团BOSS等副本的开启情况
		public class CMD_WORLDMAP_ELITEINFOCS : ProtocolHead
		{ //查询副本的开启情况
				/// <summary>
				/// Count written ahead of the ids. Encode loops up to this value rather than
				/// m_dwMapIds.Length, so the array must hold at least this many entries or indexing
				/// throws, and any entries beyond it are not sent.
				/// </summary>
				public short m_dwMapIds_arraylen;
				public int[] m_dwMapIds;
				//沙城战 神秘怪 军团BOSS等副本的ID
				public CMD_WORLDMAP_ELITEINFOCS ()
				{
				}
				
				/// <summary>
				/// Packs the body after a seven-byte gap left for the header, then replaces
				/// buffersize with the total message size. Example: with three ids, and the packer
				/// counting two bytes for a short and four for an int, GetSize gives 14, Len
				/// becomes 21 and the caller gets buffersize 21.
				/// </summary>
				public override void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
				{ 
						//开始打包
						int bufferIndex = startIndex + 7;
						// The packer receives the whole capacity in buffersize and starts at the
						// body offset; the code treats GetSize as the body length and adds the
						// header's seven bytes itself.
						Protocol.TPackBuffer MyBuffer = new Protocol.TPackBuffer (ref buffer, buffersize, bufferIndex);

						MyBuffer.PackShort (m_dwMapIds_arraylen);
					
						// Each id is written as a four-byte int, in array order, straight after
						// the count.
						for (int i = 0; i < m_dwMapIds_arraylen; i++) {
								MyBuffer.PackInt (m_dwMapIds [i]);
						}
				
						//上面的消息体打包完了之后，需要对buffersize进行从新的赋值的工作

						buffersize = MyBuffer.GetSize ();
			
						// Len is a ushort, so a body longer than 65528 bytes makes the unchecked
						// cast wrap the stored length.
						Len = (ushort)(buffersize + 7);
						// toffset holds the header size and is handed by ref to the base encoder;
						// buffersize gains the same seven so it reports header plus body.
						int toffset = 7;
						buffersize += toffset;
						//最后给消息头进行赋值	
						base.Encode (ref buffer, ref toffset, 0);
								
				}
		
				/// <summary>
				/// Reads the body from startIndex+7 up to tailIndex in exactly the order Encode
				/// wrote it. The returned value is the body length only; Len carries the
				/// header-inclusive total.
				/// </summary>
				public override int Decode (ref byte[] buffer, int startIndex, int tailIndex)
				{
						//解包
						int bufferIndex = startIndex + 7;
						Protocol.TUnpackBuffer MyBuffer = new Protocol.TUnpackBuffer (ref buffer, bufferIndex, tailIndex);


						// A negative count read from the wire makes the array allocation below
						// throw OverflowException; zero yields an empty array and no ints are
						// read.
						m_dwMapIds_arraylen = MyBuffer.UnPackShort ();
					
						m_dwMapIds = new int[m_dwMapIds_arraylen];
					
						for (int i = 0; i < m_dwMapIds_arraylen; i++) {
								m_dwMapIds [i] = MyBuffer.UnPackInt ();
						}
			
			
						int nUnpackLength = MyBuffer.GetSize ();
						Len = (ushort)(nUnpackLength + 7);
						int toffset = 7;
						// The header is read from the first seven bytes of buffer, offset 0, after
						// the body has been unpacked.
						base.Decode (ref buffer, 0, toffset);
						return	nUnpackLength;	
				}
		
		}
		
		//查询沙城战 神秘怪 军团BOSS等副本的开启情况
		public class CMD_WORLDMAP_ELITEINFOSC : ProtocolHead
		{ //返回副本的开启情况
				/// <summary>
				/// Map ids and their stats are sent as two separately counted lists; nothing here
				/// checks that the counts agree, so m_dwStat[i] lines up with m_dwMapIds[i] only if
				/// the sender keeps them equal.
				/// </summary>
				public short m_dwMapIds_arraylen;
				public uint[] m_dwMapIds;
				//沙城战 神秘怪 军团BOSS等副本的ID
				public short m_dwStat_arraylen;
				public uint[] m_dwStat;
				//是否开启   对应于nMapIds
				public uint m_dwResetCount;
				//剩余重置次数
				public CMD_WORLDMAP_ELITEINFOSC ()
				{
				}
				
				public override void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
				{ 
						//开始打包
						int bufferIndex = startIndex + 7;
						Protocol.TPackBuffer MyBuffer = new Protocol.TPackBuffer (ref buffer, buffersize, bufferIndex);

						MyBuffer.PackShort (m_dwMapIds_arraylen);
					
						for (int i = 0; i < m_dwMapIds_arraylen; i++) {
								// uint values go through an int cast, which keeps the bit pattern;
								// Decode casts back, so 4294967295 travels as -1 and comes back as
								// 4294967295.
								MyBuffer.PackInt ((int)m_dwMapIds [i]);
						}
					
						MyBuffer.PackShort (m_dwStat_arraylen);
					
						for (int i = 0; i < m_dwStat_arraylen; i++) {
								MyBuffer.PackInt ((int)m_dwStat [i]);
						}
						// The reset count follows both lists, so where it sits in the body depends
						// on both counts, and Decode can reach it only after reading the two
						// lists.
						MyBuffer.PackInt ((int)m_dwResetCount);
						//上面的消息体打包完了之后，需要对buffersize进行从新的赋值的工作

						buffersize = MyBuffer.GetSize ();
			
						Len = (ushort)(buffersize + 7);
						int toffset = 7;
						buffersize += toffset;
						//最后给消息头进行赋值	
						base.Encode (ref buffer, ref toffset, 0);
				}
		
				public override int Decode (ref byte[] buffer, int startIndex, int tailIndex)
				{
						//解包
						int bufferIndex = startIndex + 7;
						Protocol.TUnpackBuffer MyBuffer = new Protocol.TUnpackBuffer (ref buffer, bufferIndex, tailIndex);


						// First list: a short count and then that many ints, read back as uint. A
						// negative count throws when the array is allocated.
						m_dwMapIds_arraylen = MyBuffer.UnPackShort ();
					
						m_dwMapIds = new uint[m_dwMapIds_arraylen];
					
						for (int i = 0; i < m_dwMapIds_arraylen; i++) {
								m_dwMapIds [i] = (uint)MyBuffer.UnPackInt ();
						}
					
						// The second count is read only after every map id, since its offset
						// depends on the first list's length.
						m_dwStat_arraylen = MyBuffer.UnPackShort ();
					
						m_dwStat = new uint[m_dwStat_arraylen];
					
						for (int i = 0; i < m_dwStat_arraylen; i++) {
								m_dwStat [i] = (uint)MyBuffer.UnPackInt ();
						}
						m_dwResetCount = (uint)MyBuffer.UnPackInt ();
			
						int nUnpackLength = MyBuffer.GetSize ();
						Len = (ushort)(nUnpackLength + 7);
						int toffset = 7;
						base.Decode (ref buffer, 0, toffset);
						return	nUnpackLength;	
				}
		
		}
		
		//获取从【世界地图】入副本所需的体力
		public class CMD_WORLDMAP_SPINFOSC : ProtocolHead
		{ //返回副本需要体力
				/// <summary>
				/// The whole body is this single value, packed as an int and restored through a
				/// uint cast.
				/// </summary>
				public uint m_dwSPSub;
				//需要扣除的体力
				public CMD_WORLDMAP_SPINFOSC ()
				{
				}
				
				public override void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
				{ 
						//开始打包
						int bufferIndex = startIndex + 7;
						Protocol.TPackBuffer MyBuffer = new Protocol.TPackBuffer (ref buffer, buffersize, bufferIndex);

						MyBuffer.PackInt ((int)m_dwSPSub);
					
				
						//上面的消息体打包完了之后，需要对buffersize进行从新的赋值的工作

						buffersize = MyBuffer.GetSize ();
			
						Len = (ushort)(buffersize + 7);
						int toffset = 7;
						buffersize += toffset;
						//最后给消息头进行赋值	
						base.Encode (ref buffer, ref toffset, 0);
				}
		
				public override int Decode (ref byte[] buffer, int startIndex, int tailIndex)
				{
						//解包
						int bufferIndex = startIndex + 7;
						Protocol.TUnpackBuffer MyBuffer = new Protocol.TUnpackBuffer (ref buffer, bufferIndex, tailIndex);


						m_dwSPSub = (uint)MyBuffer.UnPackInt ();
				
			
						int nUnpackLength = MyBuffer.GetSize ();
						Len = (ushort)(nUnpackLength + 7);
						int toffset = 7;
						base.Decode (ref buffer, 0, toffset);
						return	nUnpackLength;	
				}
		
		}
		
		//重置副本
		public class CMD_WORLDMAP_ELITE_RESETCS : ProtocolHead
		{ 
				
				/// <summary>
				/// Same wire layout as the elite info query: a short count, then that many ints.
				/// Encode again loops on the count field, not on the array length.
				/// </summary>
				public short m_dwMapIds_arraylen;
				public int[] m_dwMapIds;
				//沙城战 神秘怪 军团BOSS等副本的ID
				
				public CMD_WORLDMAP_ELITE_RESETCS ()
				{
				}
				
				public override void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
				{ 
						//开始打包
						int bufferIndex = startIndex + 7;
						Protocol.TPackBuffer MyBuffer = new Protocol.TPackBuffer (ref buffer, buffersize, bufferIndex);
						MyBuffer.PackShort (m_dwMapIds_arraylen);
						for (int i = 0; i < m_dwMapIds_arraylen; i++) {
								MyBuffer.PackInt (m_dwMapIds [i]);
						}
				
						//上面的消息体打包完了之后，需要对buffersize进行从新的赋值的工作

						buffersize = MyBuffer.GetSize ();
			
						Len = (ushort)(buffersize + 7);
						int toffset = 7;
						buffersize += toffset;
						//最后给消息头进行赋值	
						base.Encode (ref buffer, ref toffset, 0);
								
				}
		
				public override int Decode (ref byte[] buffer, int startIndex, int tailIndex)
				{
						//解包
						int bufferIndex = startIndex + 7;
						Protocol.TUnpackBuffer MyBuffer = new Protocol.TUnpackBuffer (ref buffer, bufferIndex, tailIndex);


						m_dwMapIds_arraylen = MyBuffer.UnPackShort ();
					
						m_dwMapIds = new int[m_dwMapIds_arraylen];
					
						for (int i = 0; i < m_dwMapIds_arraylen; i++) {
								m_dwMapIds [i] = MyBuffer.UnPackInt ();
						}
			
			
						int nUnpackLength = MyBuffer.GetSize ();
						Len = (ushort)(nUnpackLength + 7);
						int toffset = 7;
						base.Decode (ref buffer, 0, toffset);
						return	nUnpackLength;	
				}
		
		}
		//重置副本返回数据
		public class CMD_WORLDMAP_ELITE_RESETSC : ProtocolHead
		{
				/// <summary>
				/// The body is this single byte; Decode reads it back with no other fields.
				/// </summary>
				public byte m_bResult;
				//是否可以重置
				public CMD_WORLDMAP_ELITE_RESETSC ()
				{
				}
				
				public override void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
				{ 
						//开始打包
						int bufferIndex = startIndex + 7;
						Protocol.TPackBuffer MyBuffer = new Protocol.TPackBuffer (ref buffer, buffersize, bufferIndex);
						MyBuffer.PackByte (m_bResult);

						buffersize = MyBuffer.GetSize ();
			
						Len = (ushort)(buffersize + 7);
						int toffset = 7;
						buffersize += toffset;
						//最后给消息头进行赋值	
						base.Encode (ref buffer, ref toffset, 0);
				}
		
				public override int Decode (ref byte[] buffer, int startIndex, int tailIndex)
				{
						//解包
						int bufferIndex = startIndex + 7;
						Protocol.TUnpackBuffer MyBuffer = new Protocol.TUnpackBuffer (ref buffer, bufferIndex, tailIndex);

						m_bResult = MyBuffer.UnPackByte ();
				
			
						int nUnpackLength = MyBuffer.GetSize ();
						Len = (ushort)(nUnpackLength + 7);
						int toffset = 7;
						base.Decode (ref buffer, 0, toffset);
						return	nUnpackLength;	
				}
		
		}
		
			
		public class CMD_WORLDMAP_MOVECS : ProtocolHead
		{ //请求移动节点
				/// <summary>
				/// Sent ahead of the node id, one byte then one int; this class only carries the
				/// value and does not interpret it.
				/// </summary>
				public byte m_bType;
				public uint m_dwNodeID;
				//节点编号
				public CMD_WORLDMAP_MOVECS ()
				{
				}
				
				public override void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
				{ 
						//开始打包
						int bufferIndex = startIndex + 7;
						Protocol.TPackBuffer MyBuffer = new Protocol.TPackBuffer (ref buffer, buffersize, bufferIndex);
						
						MyBuffer.PackByte (m_bType);
						MyBuffer.PackInt ((int)m_dwNodeID);
						//上面的消息体打包完了之后，需要对buffersize进行从新的赋值的工作

						buffersize = MyBuffer.GetSize ();
			
						Len = (ushort)(buffersize + 7);
						int toffset = 7;
						buffersize += toffset;
						//最后给消息头进行赋值	
						base.Encode (ref buffer, ref toffset, 0);
								
				}
		
				public override int Decode (ref byte[] buffer, int startIndex, int tailIndex)
				{
						//解包
						int bufferIndex = startIndex + 7;
						Protocol.TUnpackBuffer MyBuffer = new Protocol.TUnpackBuffer (ref buffer, bufferIndex, tailIndex);

						m_bType = MyBuffer.UnPackByte ();
						m_dwNodeID = (uint)MyBuffer.UnPackInt ();
						
			
						int nUnpackLength = MyBuffer.GetSize ();
						Len = (ushort)(nUnpackLength + 7);
						int toffset = 7;
						base.Decode (ref buffer, 0, toffset);
						return	nUnpackLength;	
				}
		
		}
		
		public class CMD_WORLDMAP_MOVESC : ProtocolHead
		{ //相应移动节点
				/// <summary>
				/// Same two-field layout as the move request: a byte followed by an int node id, in
				/// that order on both paths.
				/// </summary>
				public byte m_bType;
				public uint m_dwNodeID;
				//移动至节点编号,为0表示失败
				public CMD_WORLDMAP_MOVESC ()
				{
				}
				
				public override void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
				{ 
						//开始打包
						int bufferIndex = startIndex + 7;
						Protocol.TPackBuffer MyBuffer = new Protocol.TPackBuffer (ref buffer, buffersize, bufferIndex);
						
						MyBuffer.PackByte (m_bType);
						MyBuffer.PackInt ((int)m_dwNodeID);
						//上面的消息体打包完了之后，需要对buffersize进行从新的赋值的工作

						buffersize = MyBuffer.GetSize ();
			
						Len = (ushort)(buffersize + 7);
						int toffset = 7;
						buffersize += toffset;
						//最后给消息头进行赋值	
						base.Encode (ref buffer, ref toffset, 0);
				}
		
				public override int Decode (ref byte[] buffer, int startIndex, int tailIndex)
				{
						//解包
						int bufferIndex = startIndex + 7;
						Protocol.TUnpackBuffer MyBuffer = new Protocol.TUnpackBuffer (ref buffer, bufferIndex, tailIndex);

						m_bType = MyBuffer.UnPackByte ();
						m_dwNodeID = (uint)MyBuffer.UnPackInt ();
			
						int nUnpackLength = MyBuffer.GetSize ();
						Len = (ushort)(nUnpackLength + 7);
						int toffset = 7;
						base.Decode (ref buffer, 0, toffset);
						return	nUnpackLength;	
				}
		
		}
		
		/// <summary>
		/// m_bReason picks which group of fields follows it: 0 the two state bytes, 1 the info
		/// text, 2 the countdown, 3 the treasure award, 4 streak, notify and name, 5 recovery
		/// totals and item prices, 6 to 10 one nested refresh record each, 11 the lord-boss byte,
		/// 50 the scene owner, 51 the reverse-damage fields. Any other value sends the reason byte
		/// alone.
		/// </summary>
		public class CMD_DUNGEON_REFRESHSC : ProtocolHead
		{ //通知副本刷新
				public byte m_bReason;
				//刷新原因
				public byte m_bState;
				//地图满后再通知进程状态
				public byte m_bSubState;
				//宝藏战进度子状态
				public short m_szInfo_arraylen;
				/// <summary>
				/// The count is written from the separate length field while the array is handed to
				/// PackByteArray whole, so the two must agree for Decode, which reads exactly count
				/// bytes, to stay aligned with the fields after it.
				/// </summary>
				public byte[] m_szInfo;
				//服务器退出信息
				public byte m_bCoundownType;
				public uint m_dwCoundown;
				//副本的倒计时
				public byte m_bAwardResult;
				//宝藏奖励结果
				public short m_szAwardHolder_arraylen;
				/// <summary>
				/// Same count-then-bytes rule as the info text; for reason 3 this name is followed
				/// by the nested award record.
				/// </summary>
				public byte[] m_szAwardHolder;
				//宝藏获得者
				public TreasureEventResult m_awardExtra;
				//宝藏战抢夺结果
				public ushort m_wStreak;
				//水晶战杀人数/击杀守护将
				public byte m_bNotify;
				//水晶战死亡通知/血战通知
				public short m_szGodName_arraylen;
				public byte[] m_szGodName;
				//水晶战击杀守护将名字
				public uint m_dwTotalRecover;
				public byte m_bRecoverType;
				public byte m_bMinorItem;
				//小型恢复药水道具
				public byte m_bMinorCost;
				//小型恢复药水消耗(rmb)
				public byte m_bModerateItem;
				public byte m_bModerateCost;
				public byte m_bMajorItem;
				public byte m_bMajorCost;
				/// <summary>
				/// Only the record matching the reason is encoded or decoded. The others are never
				/// touched, so for reasons 6 to 10 the one selected must be populated before
				/// Encode.
				/// </summary>
				public TreasureDungeonRefresh m_treasureRefresh;
				//宝藏战进度通知
				public CrystalDungeonRefresh m_crystalRefresh;
				//水晶战玩家信息
				public WorldBossDungeonRefresh m_worldbossRefresh;
				//军团BOSS信息
				public WorldBossDungeonRefresh m_gangBossRefresh;
				//黑暗要塞BOSS信息
				public BattleFieldDungeonRefresh m_battlefieldRefresh;
				//军团战进度通知
				public byte m_bLordBossNotify;
				//军团主宰战BOSS进度 0神像保护1驱散 2退出1分钟 3退出30秒等待 4开始boss战 5boss逃跑
				public uint m_dwSceneOwner;
				//天界密藏归属
				public byte m_bReverseBiter;
				//是否被反弹
				public uint m_dwReverseDamage;
				public short m_szRDSufferName_arraylen;
				public byte[] m_szRDSufferName;
				public short m_szRDBiterName_arraylen;
				public byte[] m_szRDBiterName;
				//受害人  如果没人被反弹 这些为空
				public CMD_DUNGEON_REFRESHSC ()
				{
				}
				
				/// <summary>
				/// Every if block tests the reason again, so blocks sharing a reason run in file
				/// order and that order is the wire order Decode must repeat. Example: reason 2
				/// with countdown type 1 and countdown 30 packs the reason byte, the type byte 1,
				/// then 30 as an int; all other fields are skipped.
				/// </summary>
				public override void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
				{ 
						//开始打包
						int bufferIndex = startIndex + 7;
						Protocol.TPackBuffer MyBuffer = new Protocol.TPackBuffer (ref buffer, buffersize, bufferIndex);
						MyBuffer.PackByte (m_bReason);
					
						if (m_bReason == 0) {
								MyBuffer.PackByte (m_bState);
						}
				
						if (m_bReason == 0) {
								MyBuffer.PackByte (m_bSubState);
						}
				
						if (m_bReason == 1) {
								MyBuffer.PackShort (m_szInfo_arraylen);
								MyBuffer.PackByteArray (ref m_szInfo);
						}
				
						if (m_bReason == 2) {
								MyBuffer.PackByte (m_bCoundownType);
						}
				
						if (m_bReason == 2) {
								MyBuffer.PackInt ((int)m_dwCoundown);
						}
				
						if (m_bReason == 3) {
								MyBuffer.PackByte (m_bAwardResult);
						}
				
						if (m_bReason == 3) {
								MyBuffer.PackShort (m_szAwardHolder_arraylen);
								MyBuffer.PackByteArray (ref m_szAwardHolder);
						}
				
						if (m_bReason == 3) {
								// The nested record writes straight into the same buffer at the
								// packer's current position, with the space remaining after that
								// position as its limit. The size it reports back through
								// bufferleft is passed to SetPointOffset so the outer packer
								// continues after the nested bytes.
								int curpos = MyBuffer.GetCurrentPosition ();
								int bufferleft = buffersize - curpos;
								m_awardExtra.Encode (ref buffer, ref bufferleft, curpos);
								MyBuffer.SetPointOffset (bufferleft);
						}
				
						if (m_bReason == 4) {
								// The ushort streak is sent through a short cast; values above
								// 32767 travel as negatives and are restored by the ushort cast in
								// Decode.
								MyBuffer.PackShort ((short)m_wStreak);
						}
				
						if (m_bReason == 4) {
								MyBuffer.PackByte (m_bNotify);
						}
				
						if (m_bReason == 4) {
								MyBuffer.PackShort (m_szGodName_arraylen);
								MyBuffer.PackByteArray (ref m_szGodName);
						}
				
						if (m_bReason == 5) {
								// Reason 5 body is one int followed by seven bytes, in this exact
								// order: recover type, then item and cost pairs for the minor,
								// moderate and major levels.
								MyBuffer.PackInt ((int)m_dwTotalRecover);
						}
				
						if (m_bReason == 5) {
								MyBuffer.PackByte (m_bRecoverType);
						}
				
						if (m_bReason == 5) {
								MyBuffer.PackByte (m_bMinorItem);
						}
				
						if (m_bReason == 5) {
								MyBuffer.PackByte (m_bMinorCost);
						}
				
						if (m_bReason == 5) {
								MyBuffer.PackByte (m_bModerateItem);
						}
				
						if (m_bReason == 5) {
								MyBuffer.PackByte (m_bModerateCost);
						}
				
						if (m_bReason == 5) {
								MyBuffer.PackByte (m_bMajorItem);
						}
				
						if (m_bReason == 5) {
								MyBuffer.PackByte (m_bMajorCost);
						}
				
						if (m_bReason == 6) {
								// Same hand-off as the award record: current position in,
								// remaining space as limit, reported size fed to SetPointOffset.
								int curpos = MyBuffer.GetCurrentPosition ();
								int bufferleft = buffersize - curpos;
								m_treasureRefresh.Encode (ref buffer, ref bufferleft, curpos);
								MyBuffer.SetPointOffset (bufferleft);
						}
				
						if (m_bReason == 7) {
								int curpos = MyBuffer.GetCurrentPosition ();
								int bufferleft = buffersize - curpos;
								m_crystalRefresh.Encode (ref buffer, ref bufferleft, curpos);
								MyBuffer.SetPointOffset (bufferleft);
						}
				
						if (m_bReason == 8) {
								int curpos = MyBuffer.GetCurrentPosition ();
								int bufferleft = buffersize - curpos;
								m_worldbossRefresh.Encode (ref buffer, ref bufferleft, curpos);
								MyBuffer.SetPointOffset (bufferleft);
						}
				
						if (m_bReason == 9) {
								int curpos = MyBuffer.GetCurrentPosition ();
								int bufferleft = buffersize - curpos;
								// Reason 9 reuses the world-boss record type, so its layout on the
								// wire matches reason 8, only the target field differs.
								m_gangBossRefresh.Encode (ref buffer, ref bufferleft, curpos);
								MyBuffer.SetPointOffset (bufferleft);
						}
				
						if (m_bReason == 10) {
								int curpos = MyBuffer.GetCurrentPosition ();
								int bufferleft = buffersize - curpos;
								m_battlefieldRefresh.Encode (ref buffer, ref bufferleft, curpos);
								MyBuffer.SetPointOffset (bufferleft);
						}
				
						// Reason 11 carries one byte; the meaning of each value is given in the
						// comment on m_bLordBossNotify.
						if (m_bReason == 11) {
								MyBuffer.PackByte (m_bLordBossNotify);
						}
				
						if (m_bReason == 50) {
								MyBuffer.PackInt ((int)m_dwSceneOwner);
						}
				
						if (m_bReason == 51) {
								MyBuffer.PackByte (m_bReverseBiter);
						}
				
						if (m_bReason == 51) {
								MyBuffer.PackInt ((int)m_dwReverseDamage);
						}
				
						// Both names are always sent for reason 51 as count-then-bytes pairs, so
						// an empty name still costs a zero count.
						if (m_bReason == 51) {
								MyBuffer.PackShort (m_szRDSufferName_arraylen);
								MyBuffer.PackByteArray (ref m_szRDSufferName);
						}
				
						if (m_bReason == 51) {
								MyBuffer.PackShort (m_szRDBiterName_arraylen);
								MyBuffer.PackByteArray (ref m_szRDBiterName);
						}

						buffersize = MyBuffer.GetSize ();
			
						Len = (ushort)(buffersize + 7);
						int toffset = 7;
						buffersize += toffset;
						//最后给消息头进行赋值	
						base.Encode (ref buffer, ref toffset, 0);
				}
		
				/// <summary>
				/// Only the fields m_bReason selects are assigned. Fields of other reasons are not
				/// cleared, so on a reused instance they keep values from an earlier message and
				/// should not be read.
				/// </summary>
				public override int Decode (ref byte[] buffer, int startIndex, int tailIndex)
				{
						//解包
						int bufferIndex = startIndex + 7;
						Protocol.TUnpackBuffer MyBuffer = new Protocol.TUnpackBuffer (ref buffer, bufferIndex, tailIndex);

						m_bReason = MyBuffer.UnPackByte ();
					
						if (m_bReason == 0) {
								m_bState = MyBuffer.UnPackByte ();
						}
				
						if (m_bReason == 0) {
								m_bSubState = MyBuffer.UnPackByte ();
						}
				
						if (m_bReason == 1) {
								// A negative length throws when the byte array is allocated; zero
								// produces an empty array.
								m_szInfo_arraylen = MyBuffer.UnPackShort ();
								m_szInfo = new byte[m_szInfo_arraylen];
								m_szInfo = MyBuffer.UnPackByteArray (m_szInfo_arraylen);
						}
				
						if (m_bReason == 2) {
								m_bCoundownType = MyBuffer.UnPackByte ();
						}
				
						if (m_bReason == 2) {
								m_dwCoundown = (uint)MyBuffer.UnPackInt ();
						}
				
						if (m_bReason == 3) {
								m_bAwardResult = MyBuffer.UnPackByte ();
						}
				
						if (m_bReason == 3) {
								m_szAwardHolder_arraylen = MyBuffer.UnPackShort ();
								m_szAwardHolder = new byte[m_szAwardHolder_arraylen];
								m_szAwardHolder = MyBuffer.UnPackByteArray (m_szAwardHolder_arraylen);
						}
				
						if (m_bReason == 3) {
								// A fresh record is created before decoding, so the award data
								// from a previous reason-3 message is not mixed in.
								m_awardExtra = new TreasureEventResult ();
								int curpos = MyBuffer.GetCurrentPosition ();
								// The nested Decode starts at the current unpack position and
								// returns how many bytes it consumed, which goes to SetPointOffset
								// so later reads begin after the record.
								int bufferleft = m_awardExtra.Decode (ref buffer, curpos, tailIndex);
								MyBuffer.SetPointOffset (bufferleft);
						}
				
						if (m_bReason == 4) {
								m_wStreak = (ushort)MyBuffer.UnPackShort ();
						}
				
						if (m_bReason == 4) {
								m_bNotify = MyBuffer.UnPackByte ();
						}
				
						if (m_bReason == 4) {
								m_szGodName_arraylen = MyBuffer.UnPackShort ();
								m_szGodName = new byte[m_szGodName_arraylen];
								m_szGodName = MyBuffer.UnPackByteArray (m_szGodName_arraylen);
						}
				
						if (m_bReason == 5) {
								m_dwTotalRecover = (uint)MyBuffer.UnPackInt ();
						}
				
						if (m_bReason == 5) {
								m_bRecoverType = MyBuffer.UnPackByte ();
						}
				
						if (m_bReason == 5) {
								m_bMinorItem = MyBuffer.UnPackByte ();
						}
				
						if (m_bReason == 5) {
								m_bMinorCost = MyBuffer.UnPackByte ();
						}
				
						if (m_bReason == 5) {
								m_bModerateItem = MyBuffer.UnPackByte ();
						}
				
						if (m_bReason == 5) {
								m_bModerateCost = MyBuffer.UnPackByte ();
						}
				
						if (m_bReason == 5) {
								m_bMajorItem = MyBuffer.UnPackByte ();
						}
				
						if (m_bReason == 5) {
								m_bMajorCost = MyBuffer.UnPackByte ();
						}
				
						if (m_bReason == 6) {
								m_treasureRefresh = new TreasureDungeonRefresh ();
								int curpos = MyBuffer.GetCurrentPosition ();
								int bufferleft = m_treasureRefresh.Decode (ref buffer, curpos, tailIndex);
								MyBuffer.SetPointOffset (bufferleft);
						}
				
						if (m_bReason == 7) {
								m_crystalRefresh = new CrystalDungeonRefresh ();
								int curpos = MyBuffer.GetCurrentPosition ();
								int bufferleft = m_crystalRefresh.Decode (ref buffer, curpos, tailIndex);
								MyBuffer.SetPointOffset (bufferleft);
						}
				
						if (m_bReason == 8) {
								m_worldbossRefresh = new WorldBossDungeonRefresh ();
								int curpos = MyBuffer.GetCurrentPosition ();
								int bufferleft = m_worldbossRefresh.Decode (ref buffer, curpos, tailIndex);
								MyBuffer.SetPointOffset (bufferleft);
						}
				
						if (m_bReason == 9) {
								m_gangBossRefresh = new WorldBossDungeonRefresh ();
								int curpos = MyBuffer.GetCurrentPosition ();
								int bufferleft = m_gangBossRefresh.Decode (ref buffer, curpos, tailIndex);
								MyBuffer.SetPointOffset (bufferleft);
						}
				
						if (m_bReason == 10) {
								m_battlefieldRefresh = new BattleFieldDungeonRefresh ();
								int curpos = MyBuffer.GetCurrentPosition ();
								int bufferleft = m_battlefieldRefresh.Decode (ref buffer, curpos, tailIndex);
								MyBuffer.SetPointOffset (bufferleft);
						}
				
						if (m_bReason == 11) {
								m_bLordBossNotify = MyBuffer.UnPackByte ();
						}
				
						// Reason 50 body is a single int owner value, cast back to uint.
						if (m_bReason == 50) {
								m_dwSceneOwner = (uint)MyBuffer.UnPackInt ();
						}
				
						if (m_bReason == 51) {
								m_bReverseBiter = MyBuffer.UnPackByte ();
						}
				
						if (m_bReason == 51) {
								m_dwReverseDamage = (uint)MyBuffer.UnPackInt ();
						}
				
						if (m_bReason == 51) {
								m_szRDSufferName_arraylen = MyBuffer.UnPackShort ();
								m_szRDSufferName = new byte[m_szRDSufferName_arraylen];
								m_szRDSufferName = MyBuffer.UnPackByteArray (m_szRDSufferName_arraylen);
						}
				
						if (m_bReason == 51) {
								m_szRDBiterName_arraylen = MyBuffer.UnPackShort ();
								m_szRDBiterName = new byte[m_szRDBiterName_arraylen];
								m_szRDBiterName = MyBuffer.UnPackByteArray (m_szRDBiterName_arraylen);
						}

			
						// For a reason outside the listed values, GetSize covers only the reason
						// byte.
						int nUnpackLength = MyBuffer.GetSize ();
						Len = (ushort)(nUnpackLength + 7);
						int toffset = 7;
						base.Decode (ref buffer, 0, toffset);
						return	nUnpackLength;	
				}
		
		}
		
		//快速复活
		public class CMD_DUNGEON_QUICK_REVIVECS : ProtocolHead
		{ 
				/// <summary>
				/// Map id first, then the revive mode byte; the body is five bytes if the packer
				/// uses four for an int.
				/// </summary>
				public uint m_dwMapID;
				public byte m_bCurr;
				//快速复活的方式
				public CMD_DUNGEON_QUICK_REVIVECS ()
				{
				}
				
				public override void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
				{ 
						//开始打包
						int bufferIndex = startIndex + 7;
						Protocol.TPackBuffer MyBuffer = new Protocol.TPackBuffer (ref buffer, buffersize, bufferIndex);
						MyBuffer.PackInt ((int)m_dwMapID);
						MyBuffer.PackByte (m_bCurr);
						//上面的消息体打包完了之后，需要对buffersize进行从新的赋值的工作

						buffersize = MyBuffer.GetSize ();
			
						Len = (ushort)(buffersize + 7);
						int toffset = 7;
						buffersize += toffset;
						//最后给消息头进行赋值	
						base.Encode (ref buffer, ref toffset, 0);
				}
		
				public override int Decode (ref byte[] buffer, int startIndex, int tailIndex)
				{
						//解包
						int bufferIndex = startIndex + 7;
						Protocol.TUnpackBuffer MyBuffer = new Protocol.TUnpackBuffer (ref buffer, bufferIndex, tailIndex);
						m_dwMapID = (uint)MyBuffer.UnPackInt ();
						m_bCurr = MyBuffer.UnPackByte ();
				
			
						int nUnpackLength = MyBuffer.GetSize ();
						Len = (ushort)(nUnpackLength + 7);
						int toffset = 7;
						base.Decode (ref buffer, 0, toffset);
						return	nUnpackLength;		
				}
		
		}
		
		//快速复活
		public class CMD_DUNGEON_QUICK_REVIVESC : ProtocolHead
		{  
				/// <summary>
				/// Object id then death count, packed as int and byte in this order and read back
				/// the same way.
				/// </summary>
				public uint m_dwObjectID;
				//复活对象
				public byte m_bCount;
				//当前对象的死亡次数
				public CMD_DUNGEON_QUICK_REVIVESC ()
				{
				}
				
				public override void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
				{ 
						//开始打包
						int bufferIndex = startIndex + 7;
						Protocol.TPackBuffer MyBuffer = new Protocol.TPackBuffer (ref buffer, buffersize, bufferIndex);
						MyBuffer.PackInt ((int)m_dwObjectID);
						MyBuffer.PackByte (m_bCount);
						//上面的消息体打包完了之后，需要对buffersize进行从新的赋值的工作

						buffersize = MyBuffer.GetSize ();
			
						Len = (ushort)(buffersize + 7);
						int toffset = 7;
						buffersize += toffset;
						//最后给消息头进行赋值	
						base.Encode (ref buffer, ref toffset, 0);
				}
		 
				public override int Decode (ref byte[] buffer, int startIndex, int tailIndex)
				{
						//解包
						int bufferIndex = startIndex + 7;
						Protocol.TUnpackBuffer MyBuffer = new Protocol.TUnpackBuffer (ref buffer, bufferIndex, tailIndex);
						m_dwObjectID = (uint)MyBuffer.UnPackInt ();
						m_bCount = MyBuffer.UnPackByte ();
				
			
						int nUnpackLength = MyBuffer.GetSize ();
						Len = (ushort)(nUnpackLength + 7);
						int toffset = 7;
						base.Decode (ref buffer, 0, toffset);
						return	nUnpackLength;	
				}
		
		}
		
		
		/// <summary>
		/// m_bType selects the payload, as listed beside the type byte. Type 1 carries the largest
		/// body: the attacker list, the defender list, the player's own record, then the defender
		/// flag and list rank bytes.
		/// </summary>
		public class CMD_DUNGEON_BATTLEFIELD_INFOSC : ProtocolHead
		{//黑暗要塞
				public byte m_bType;
				public uint m_dwProvision;
				//军粮数量
				public uint m_dwProvisionUseRate;
				//军粮消耗比例
				public short m_attackers_arraylen;
				public BattleFieldDungeonPlayer[] m_attackers;
				public short m_defenders_arraylen;
				public BattleFieldDungeonPlayer[] m_defenders;
				/// <summary>
				/// Encoded for type 1 with no check, so it must be populated whenever m_bType is 1.
				/// </summary>
				public BattleFieldDungeonPlayer m_myInfo;
				public byte m_bDefender;
				public byte m_bListRank;
				public short m_fightBuff_arraylen;
				public byte[] m_fightBuff;
				public uint m_dwCastleOwner;
				//要塞归属
				public ushort m_wCountDown;
				//相应结束倒计时
				public CMD_DUNGEON_BATTLEFIELD_INFOSC ()
				{
				}
				
				public override void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
				{ 
						//开始打包
						int bufferIndex = startIndex + 7;
						Protocol.TPackBuffer MyBuffer = new Protocol.TPackBuffer (ref buffer, buffersize, bufferIndex);
						
						// Types outside 0 to 3 send the type byte alone.
						MyBuffer.PackByte (m_bType);//0 军粮消耗信息 1 好友或敌军信息 2 军团战BUFF信息 3 军团战归属信息
						if (m_bType == 0) {
								MyBuffer.PackInt ((int)m_dwProvision);
						}
						if (m_bType == 0) {
								MyBuffer.PackInt ((int)m_dwProvisionUseRate);
						}

						if (m_bType == 1) {
								MyBuffer.PackShort (m_attackers_arraylen);
				
								for (int i = 0; i < m_attackers_arraylen; i++) {
										// Each element encodes itself into the shared buffer at
										// the packer's position, and the size it reports moves the
										// outer packer forward before the next element.
										BattleFieldDungeonPlayer element = m_attackers [i];
										int curpos = MyBuffer.GetCurrentPosition ();
										int bufferleft = buffersize - curpos;
										element.Encode (ref buffer, ref bufferleft, curpos);
										MyBuffer.SetPointOffset (bufferleft);
								}
						}
				
						if (m_bType == 1) {
								// The defender list follows the whole attacker list, so its offset
								// depends on how many bytes every attacker record took.
								MyBuffer.PackShort (m_defenders_arraylen);
				
								for (int i = 0; i < m_defenders_arraylen; i++) {
										BattleFieldDungeonPlayer element = m_defenders [i];
										int curpos = MyBuffer.GetCurrentPosition ();
										int bufferleft = buffersize - curpos;
										element.Encode (ref buffer, ref bufferleft, curpos);
										MyBuffer.SetPointOffset (bufferleft);
								}
						}
						if (m_bType == 1) {
								int curpos = MyBuffer.GetCurrentPosition ();
								int bufferleft = buffersize - curpos;
								m_myInfo.Encode (ref buffer, ref bufferleft, curpos);
								MyBuffer.SetPointOffset (bufferleft);
						}
				
						if (m_bType == 1) {
								MyBuffer.PackByte (m_bDefender);
						}
						if (m_bType == 1) {
								MyBuffer.PackByte (m_bListRank);
						}
						if (m_bType == 2) {
								// The buff bytes use the count-then-bytes rule, so
								// m_fightBuff_arraylen must match the array handed to
								// PackByteArray.
								MyBuffer.PackShort (m_fightBuff_arraylen);
								MyBuffer.PackByteArray (ref m_fightBuff);
						}
                        if (m_bType == 3)
                        {
								MyBuffer.PackInt ((int)m_dwCastleOwner);
						}
						if (m_bType == 3) {
								// A countdown of 40000 goes out as -25536 through the short cast
								// and returns as 40000 through the ushort cast in Decode.
								MyBuffer.PackShort ((short)m_wCountDown);
						}
						//上面的消息体打包完了之后，需要对buffersize进行从新的赋值的工作

						buffersize = MyBuffer.GetSize ();
			
						Len = (ushort)(buffersize + 7);
						int toffset = 7;
						buffersize += toffset;
						//最后给消息头进行赋值	
						base.Encode (ref buffer, ref toffset, 0);
								
				}
		
				/// <summary>
				/// Mirrors Encode block for block; a type that Encode never wrote leaves all other
				/// fields as they were before the call.
				/// </summary>
				public override int Decode (ref byte[] buffer, int startIndex, int tailIndex)
				{
						//解包
						int bufferIndex = startIndex + 7;
						Protocol.TUnpackBuffer MyBuffer = new Protocol.TUnpackBuffer (ref buffer, bufferIndex, tailIndex);
				
						m_bType = MyBuffer.UnPackByte ();
				
						if (m_bType == 0) {
								m_dwProvision = (uint)MyBuffer.UnPackInt ();
						}
						if (m_bType == 0) {
								m_dwProvisionUseRate = (uint)MyBuffer.UnPackInt ();
						}
						if (m_bType == 1) {
								m_attackers_arraylen = MyBuffer.UnPackShort ();
								// A negative attacker count throws on allocation; zero leaves an
								// empty array and no records are read.
								m_attackers = new BattleFieldDungeonPlayer[m_attackers_arraylen];
								for (int i = 0; i < m_attackers_arraylen; i++) {
										int curpos = MyBuffer.GetCurrentPosition ();
										BattleFieldDungeonPlayer element = new BattleFieldDungeonPlayer ();
										// Each element is decoded from the current position, and
										// its consumed length is passed to SetPointOffset before
										// the next element starts.
										int bufferleft = element.Decode (ref buffer, curpos, tailIndex);
										MyBuffer.SetPointOffset (bufferleft);
										m_attackers [i] = element;
								}
						}
				
						if (m_bType == 1) {
								m_defenders_arraylen = MyBuffer.UnPackShort ();
								m_defenders = new BattleFieldDungeonPlayer[m_defenders_arraylen];
								for (int i = 0; i < m_defenders_arraylen; i++) {
										int curpos = MyBuffer.GetCurrentPosition ();
										BattleFieldDungeonPlayer element = new BattleFieldDungeonPlayer ();
										int bufferleft = element.Decode (ref buffer, curpos, tailIndex);
										MyBuffer.SetPointOffset (bufferleft);
										m_defenders [i] = element;
								}
						}
						if (m_bType == 1) {
								// A new record is created for each type-1 message, so the player's
								// own info is never carried over from an earlier decode.
								m_myInfo = new BattleFieldDungeonPlayer ();
								int curpos = MyBuffer.GetCurrentPosition ();
								int bufferleft = m_myInfo.Decode (ref buffer, curpos, tailIndex);
								MyBuffer.SetPointOffset (bufferleft);
						}
						if (m_bType == 1) {
								m_bDefender = MyBuffer.UnPackByte ();
						}
						if (m_bType == 1) {
								m_bListRank = MyBuffer.UnPackByte ();
						}
						if (m_bType == 2) {
								m_fightBuff_arraylen = MyBuffer.UnPackShort ();
								// A negative buff count throws on allocation; zero gives an empty
								// array.
								m_fightBuff = new byte[m_fightBuff_arraylen];
								m_fightBuff = MyBuffer.UnPackByteArray (m_fightBuff_arraylen);
						}
                        if (m_bType == 3)
                        {
								m_dwCastleOwner = (uint)MyBuffer.UnPackInt ();
						}
						if (m_bType == 3) {
								m_wCountDown = (ushort)MyBuffer.UnPackShort ();
						}
						int nUnpackLength = MyBuffer.GetSize ();
						Len = (ushort)(nUnpackLength + 7);
						int toffset = 7;
						base.Decode (ref buffer, 0, toffset);
						return	nUnpackLength;	
				}
		}
	
		/// <summary>
		/// Fixed layout with no type byte: a counted list of player records, then the mine-coin int
		/// and two shorts for streak and rank, always in that order.
		/// </summary>
		public class CMD_DUNGEON_CRYSTAL_INFOSC : ProtocolHead
		{
				public short m_players_arraylen;
				public CrystalDungeonPlayer[] m_players;
				public uint m_dwMineCoin;
				//守护将的矿币
				public ushort m_wStreak;
				//守护将连胜
				public ushort m_wMyRank;
				public CMD_DUNGEON_CRYSTAL_INFOSC ()
				{
				}
				
				public override void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
				{ 
						//开始打包
						int bufferIndex = startIndex + 7;
						Protocol.TPackBuffer MyBuffer = new Protocol.TPackBuffer (ref buffer, buffersize, bufferIndex);
						
						// The list must hold at least m_players_arraylen populated entries, since
						// each is encoded through its own Encode call.
						MyBuffer.PackShort (m_players_arraylen);
				
						for (int i = 0; i < m_players_arraylen; i++) {
								CrystalDungeonPlayer element = m_players [i];
								int curpos = MyBuffer.GetCurrentPosition ();
								int bufferleft = buffersize - curpos;
								element.Encode (ref buffer, ref bufferleft, curpos);
								MyBuffer.SetPointOffset (bufferleft);
						}
						// The three trailing fields start wherever the last player record ended,
						// so their offset depends on the records' encoded sizes.
						MyBuffer.PackInt ((int)m_dwMineCoin);
						MyBuffer.PackShort ((short)m_wStreak);
						MyBuffer.PackShort ((short)m_wMyRank);
						//上面的消息体打包完了之后，需要对buffersize进行从新的赋值的工作

						buffersize = MyBuffer.GetSize ();
			
						Len = (ushort)(buffersize + 7);
						int toffset = 7;
						buffersize += toffset;
						//最后给消息头进行赋值	
						base.Encode (ref buffer, ref toffset, 0);
								
				}
		
				public override int Decode (ref byte[] buffer, int startIndex, int tailIndex)
				{
						//解包
						int bufferIndex = startIndex + 7;
						Protocol.TUnpackBuffer MyBuffer = new Protocol.TUnpackBuffer (ref buffer, bufferIndex, tailIndex);
						// A negative player count throws on allocation; zero skips the loop and
						// the trailing fields follow the count directly.
						m_players_arraylen = MyBuffer.UnPackShort ();
						m_players = new CrystalDungeonPlayer[m_players_arraylen];
						for (int i = 0; i < m_players_arraylen; i++) {
								int curpos = MyBuffer.GetCurrentPosition ();
								CrystalDungeonPlayer element = new CrystalDungeonPlayer ();
								int bufferleft = element.Decode (ref buffer, curpos, tailIndex);
								MyBuffer.SetPointOffset (bufferleft);
								m_players [i] = element;
						}
						m_dwMineCoin = (uint)MyBuffer.UnPackInt ();
						// Streak and rank are read as shorts and cast back to ushort, restoring
						// values above 32767.
						m_wStreak = (ushort)MyBuffer.UnPackShort ();
						m_wMyRank = (ushort)MyBuffer.UnPackShort ();
			
						int nUnpackLength = MyBuffer.GetSize ();
						Len = (ushort)(nUnpackLength + 7);
						int toffset = 7;
						base.Decode (ref buffer, 0, toffset);
						return	nUnpackLength;	
				}
		
		}
		
		
		/// <summary>
		/// Same shape as the crystal info message: a counted list of per-player records followed by
		/// the player's own damage int, rank short and ratio short.
		/// </summary>
		public class CMD_DUNGEON_WORLDBOSS_INFOSC : ProtocolHead
		{
				public short m_players_arraylen;
				public WorldBossDungeonPlayer[] m_players;
				public uint m_dwMyDamage;
				//挑战者攻击值
				public ushort m_wMyRank;
				//排名
				public ushort m_wMyRatio;
				//伤害占比
				public CMD_DUNGEON_WORLDBOSS_INFOSC ()
				{
				}
				
				public override void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
				{ 
						//开始打包
						int bufferIndex = startIndex + 7;
						Protocol.TPackBuffer MyBuffer = new Protocol.TPackBuffer (ref buffer, buffersize, bufferIndex);
						
						MyBuffer.PackShort (m_players_arraylen);
				
						// Elements encode into the shared buffer one after another, each advancing
						// the packer by the size it reports.
						for (int i = 0; i < m_players_arraylen; i++) {
								WorldBossDungeonPlayer element = m_players [i];
								int curpos = MyBuffer.GetCurrentPosition ();
								int bufferleft = buffersize - curpos;
								element.Encode (ref buffer, ref bufferleft, curpos);
								MyBuffer.SetPointOffset (bufferleft);
						}
						MyBuffer.PackInt ((int)m_dwMyDamage);
						MyBuffer.PackShort ((short)m_wMyRank);
						// The ratio is sent through a short cast and restored through ushort in
						// Decode.
						MyBuffer.PackShort ((short)m_wMyRatio);
						//上面的消息体打包完了之后，需要对buffersize进行从新的赋值的工作

						buffersize = MyBuffer.GetSize ();
			
						Len = (ushort)(buffersize + 7);
						int toffset = 7;
						buffersize += toffset;
						//最后给消息头进行赋值	
						base.Encode (ref buffer, ref toffset, 0);
								
				}
		
				public override int Decode (ref byte[] buffer, int startIndex, int tailIndex)
				{
						//解包
						int bufferIndex = startIndex + 7;
						Protocol.TUnpackBuffer MyBuffer = new Protocol.TUnpackBuffer (ref buffer, bufferIndex, tailIndex);
						m_players_arraylen = MyBuffer.UnPackShort ();
						m_players = new WorldBossDungeonPlayer[m_players_arraylen];
						// Each player record is decoded at the current position and its consumed
						// length moves the unpacker on before the next one.
						for (int i = 0; i < m_players_arraylen; i++) {
								int curpos = MyBuffer.GetCurrentPosition ();
								WorldBossDungeonPlayer element = new WorldBossDungeonPlayer ();
								int bufferleft = element.Decode (ref buffer, curpos, tailIndex);
								MyBuffer.SetPointOffset (bufferleft);
								m_players [i] = element;
						}
						// These three values are read only after the whole player list, matching
						// the order Encode wrote them.
						m_dwMyDamage = (uint)MyBuffer.UnPackInt ();
						m_wMyRank = (ushort)MyBuffer.UnPackShort ();
						m_wMyRatio = (ushort)MyBuffer.UnPackShort ();
			
						int nUnpackLength = MyBuffer.GetSize ();
						Len = (ushort)(nUnpackLength + 7);
						int toffset = 7;
						base.Decode (ref buffer, 0, toffset);
						return	nUnpackLength;	
				}
		
		}
}
