/*
 * Builds the local model of elite dungeons, grouped into chapters, from the dungeon table. It
 * keeps that model in step with the server through the world-map module: it sends the map ids of
 * every elite copy, applies per-map open, available and sweep flags from replies, and records the
 * reset count. UI code reads the model through queries for chapter navigation, reset and sweep
 * eligibility, and monster-group summaries. It subscribes to eliteStateChange to hear about
 * changes. The handler's argument is true when only sweep flags changed.
 */
using System;
using System.Collections.Generic;
using Assets.Core;
using Assets.Core.DataManager;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.VIPModule;
using CProto;
using UnityEngine;

namespace Assets.GameLogic.GameModules.Worldmap
{
    /// <summary>
    /// One row of a chapter summary built by GetMonGrpMapByChapterId. The defaults are ids of -1,
    /// an empty name, available, not sweepable and quality 0.
    /// </summary>
    public class SMonGrpIdAndMapId
    {
        public short MonGrpId;
        public short MapId;
        public string monName;
        public bool bAvail;
        public bool bSweep;
        public int monQuality;
        public SMonGrpIdAndMapId()
        {
            MonGrpId = -1;
            MapId = -1;
            monName = string.Empty;
            bAvail = true;
            bSweep = false;
            monQuality = 0;
        }
    };

    /// <summary>
    /// Placement read from the elite JSON resource and looked up by name through GetPosDataByPath.
    /// </summary>
    public class SElitePosData
    {
        public Vector3 pos;
        public Vector3 scale;
        public Quaternion rot;
    }

    /// <summary>
    /// Runtime state of one elite copy, wrapping its dungeon table row. isOpen defaults to true,
    /// but InitLocalData sets it to false for every copy it creates.
    /// </summary>
    public class EliteCopyData
    {
        public EliteCopyData(DungeonData data) { _data = data; }

        public bool isRunning;			// 战斗中
        public bool isOpen = true;
        public bool isAvailable;		// 可用
        public bool isSweepable;		// 可扫荡

        public DungeonData _data = new DungeonData();					// 副本表
    }

    /// <summary>
    /// Groups the elite copies that share a chapter number in the dungeon table, in the order
    /// InitLocalData met them.
    /// </summary>
    public class EliteChapter
    {
        public bool isRunning;
        public bool isFinish;			// 是否已完成所有的客本

        public short chapterId;
        public string name = string.Empty;	// 章节名

        public List<EliteCopyData> copydata = new List<EliteCopyData>();

        /// <summary>
        /// A chapter counts as open when at least one of its copies is open. A chapter with no
        /// copies is closed.
        /// </summary>
        public bool isOpen { get { if (copydata.Count == 0) return false; bool bOpen = false; foreach (var data in copydata) { bOpen = bOpen || data.isOpen; } return bOpen;} }

        public List<short> GetCopyIdList()
        {
            List<short> idList = new List<short>();
            foreach (var copydata in this.copydata)
            {
                idList.Add(copydata._data.ID);
            }
            return idList;
        }
        
    }

    /// <summary>
    /// Owns every elite chapter, keyed by chapter number, plus the placement data and the reset
    /// count last reported by the server.
    /// </summary>
    public class EliteCopy
    {
        private int _nEliteResetCount = 0;
        private Dictionary<short, EliteChapter> eliteChapterData = new Dictionary<short, EliteChapter>();
        private SortedDictionary<string, SElitePosData> _elitePosData = new SortedDictionary<string, SElitePosData>();

        /// <summary>
        /// Reset price by reset count. For example, after two resets ResetCost reads index 2 and
        /// returns 120. The table has 12 entries, so counts 0 through 11 map to a price.
        /// </summary>
        protected int[] _moneyCost = new int[] { 50, 80, 120, 170, 230, 300, 300, 300, 300, 300, 300, 300 };

        /// <summary>
        /// The argument is true when only a copy's sweep flag changed, and false for open,
        /// available or full refreshes.
        /// </summary>
        public delegate void EliteStateChange(bool bOnlyChangeSweep);
        public event EliteStateChange eliteStateChange;

        public int ResetCost {
            // Indexes the price table directly with the reset count stored by OnWorldMapElite.
            get { return _moneyCost[_nEliteResetCount]; }
        }

        /// <summary>
        /// A chapter can be reset when at least one open copy is no longer available and the reset
        /// count is below the current VIP level's resetEliteTimes limit. Closed copies are ignored.
        /// An unknown chapter gives false.
        /// </summary>
        public bool GetChapterCanReset(short chapterId)
        {
            bool bCanReset = false;
            EliteChapter chapter = GetEliteChapterByKey(chapterId);
            if (chapter != null)
            {
                foreach (var copy in chapter.copydata)
                {
                    if (!copy.isOpen)
                        continue;    
                    if (!copy.isAvailable)
                    {
                        bCanReset = true;
                        break;
                    }
                }
            }
            int nResetMax = Module<VIPManager>.Instance.CurrentVipInfo.BasData.resetEliteTimes;
            return bCanReset && (_nEliteResetCount < nResetMax);
        }

        /// <summary>
        /// True when any copy in the chapter, open or not, is both available and sweepable. An
        /// unknown chapter gives false.
        /// </summary>
        public bool GetChapterCanSweep(short chapterId)
        {
            bool bCanSweep = false;
            EliteChapter chapter = GetEliteChapterByKey(chapterId);
            if (chapter != null)
            {
                foreach (var copy in chapter.copydata)
                {
                    if (copy.isAvailable && copy.isSweepable)
                    {
                        bCanSweep = true;
                        break;
                    }
                }
            }
            return bCanSweep;
        }

        /// <summary>
        /// Returns null when no placement was loaded under that name.
        /// </summary>
        public SElitePosData GetPosDataByPath(string strPath)
        {
            SElitePosData posData = null;
            _elitePosData.TryGetValue(strPath, out posData);
            return posData;
        }

        /// <summary>
        /// Each "elites" entry is a list of the form [name, [x,y,z], [sx,sy,sz], [qx,qy,qz,qw]],
        /// with the numbers stored as strings. If any entry fails to parse, or repeats a name (Add
        /// throws on duplicates), the loop stops there. Entries added before it stay, and the
        /// exception is discarded.
        /// </summary>
        private void LoadPosData()
        {
            TextAsset ta = ResourceMgr.Load("Prefabs/Elite/elite") as TextAsset;
            if (ta != null)
            {
                try
                {
                    JSONObject obj = new JSONObject(ta.text);
                    JSONObject poses = obj.GetField("elites");
                    for (int i = 0; i < poses.list.Count; ++i)
                    {
                        JSONObject pos = poses.list[i] as JSONObject;
                        string strName = (pos.list[0] as JSONObject).str;

                        SElitePosData data = new SElitePosData();
                        JSONObject posObj = pos.list[1] as JSONObject;
                        data.pos.x = float.Parse((posObj.list[0] as JSONObject).str);
                        data.pos.y = float.Parse((posObj.list[1] as JSONObject).str);
                        data.pos.z = float.Parse((posObj.list[2] as JSONObject).str);

                        JSONObject scaleObj = pos.list[2] as JSONObject;
                        data.scale.x = float.Parse((scaleObj.list[0] as JSONObject).str);
                        data.scale.y = float.Parse((scaleObj.list[1] as JSONObject).str);
                        data.scale.z = float.Parse((scaleObj.list[2] as JSONObject).str);

                        JSONObject rotObj = pos.list[3] as JSONObject;
                        data.rot.x = float.Parse((rotObj.list[0] as JSONObject).str);
                        data.rot.y = float.Parse((rotObj.list[1] as JSONObject).str);
                        data.rot.z = float.Parse((rotObj.list[2] as JSONObject).str);
                        data.rot.w = float.Parse((rotObj.list[3] as JSONObject).str);

                        _elitePosData.Add(strName, data);
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// The chapter model must exist before any server reply arrives, because the update methods
        /// only change copies that InitLocalData created.
        /// </summary>
        public EliteCopy()
        {
            InitLocalData(DungeonDataMgr.Instance._dungeonDataMgr);

            LoadPosData();
        }

        /// <summary>
        /// Takes only Elite-type rows from the table. It makes a chapter the first time a chapter
        /// number appears, and the chapter takes its name from that first row. Every copy starts
        /// closed until the server opens it.
        /// </summary>
        public void InitLocalData(DataManager<DungeonData> datamgr)
        {
            List<object> keyList = null;

            // The data manager fills keyList through the ref parameter. The keys are boxed, so
            // each is converted to short below.
            datamgr.GetKeyList(ref keyList);

            foreach (var id in keyList)
            {
                short nId = Convert.ToInt16(id);

                DungeonData data = datamgr.GetData(nId) as DungeonData;
                if (data != null)
                {
                    if (data.dungeonType != (int)DungeonType.Elite)
                        continue;

                    EliteChapter eChapter = null;
                    if (!eliteChapterData.TryGetValue(data.chapter, out eChapter))
                    {
                        eChapter = new EliteChapter();
                        eChapter.name = data.name;
                        eChapter.chapterId = data.chapter;
                        eliteChapterData[data.chapter] = eChapter;
                    }

                    EliteCopyData eDungeon = new EliteCopyData(data);
                    eDungeon.isOpen = false;
                    eChapter.copydata.Add(eDungeon);
                }
            }
        }

        /// <summary>
        /// Returns a new list, but the chapter objects in it are the live ones, so changes through
        /// them change this model.
        /// </summary>
        public List<EliteChapter> GetEliteChapterList()
        {
            List<EliteChapter> echapter = new List<EliteChapter>();
            foreach (KeyValuePair<short, EliteChapter> pair in eliteChapterData)
            {
                echapter.Add(pair.Value);
            }
            return echapter;
        }

        /// <summary>
        /// Keys come back in the dictionary's enumeration order, not sorted.
        /// </summary>
        public List<short> GetLiteChapterIdList()
        {
            List<short> chapterList = new List<short>();
            foreach (KeyValuePair<short, EliteChapter> pair in eliteChapterData)
            {
                chapterList.Add(pair.Key);
            }
            return chapterList;
        }

        public EliteChapter GetEliteChapterByKey(short key)
        {
            EliteChapter eChapter = null;
            eliteChapterData.TryGetValue(key, out eChapter);
            return eChapter;
        }
        /// <summary>
        /// Converts a server map id to a dungeon id. A result of zero or less means the map has no
        /// dungeon, and nothing changes. Otherwise it copies the world-map module's sweep flag into
        /// the copy and raises a sweep-only change.
        /// </summary>
        public void SweepMapHandle(uint mapId)
        {
            short nId = Module<WorldmapModule>.Instance.GetDungeonIdByMapId((short)mapId);
            if (nId > 0)
            {
                bool bSweep = Module<WorldmapModule>.Instance.GetMapSweepable(nId);
                SetCopyDataSweep(nId, bSweep);
            }
        }

        /// <summary>
        /// Opens the copy behind the map and makes it available, taking its sweep flag from the
        /// world-map module.
        /// </summary>
        public void OpenMapHandle(uint mapId)
        {
            short nId = Module<WorldmapModule>.Instance.GetDungeonIdByMapId((short)mapId);
            if (nId > 0)
            {
                bool bSweep = Module<WorldmapModule>.Instance.GetMapSweepable(nId);
                SetCopyDataOpen(nId, true, true, bSweep);
            }
        }

        // 找到指定副本
        EliteCopyData GetCopyByID(short dungId)
        {
            // Looks up the table row first to learn the chapter, then searches that chapter's
            // copies in order. Returns null for unknown ids, non-elite rows and chapters that were
            // never built.
            EliteCopyData copyData = null;
            DungeonData data = DungeonDataMgr.Instance._dungeonDataMgr.GetData(dungId) as DungeonData;
            if (data != null)
            {
                if (data.dungeonType == (int)DungeonType.Elite)
                {
                    EliteChapter eChapter = null;
                    if (eliteChapterData.TryGetValue(data.chapter, out eChapter))
                    {
                        foreach (EliteCopyData eDungeon in eChapter.copydata)
                        {
                            if (eDungeon._data.ID == dungId)
                            {
                                copyData = eDungeon;
                                break;
                            }
                        }
                    }
                }
            }
            return copyData;
        }

        // 修改副本sweep状态
        public void SetCopyDataSweep(short dungId, bool bSweep, bool bSendChgMsg = true)
        {
            EliteCopyData dungeon = GetCopyByID(dungId);
            if (dungeon != null)
            {
                dungeon.isSweepable = bSweep;
                // Pass bSendChgMsg false when updating many copies in a batch, and raise one event
                // afterwards.
                if (bSendChgMsg && (eliteStateChange != null))
                {
                    eliteStateChange(true);
                }
            }
        }

        // 修改副本状态
        public void SetCopyDataOpen(short dungId, bool bOpen, bool bAvail, bool Sweep, bool bSendChgMsg = true)
        {
            EliteCopyData dungeon = GetCopyByID(dungId);
            if (dungeon != null)
            {
                dungeon.isOpen = bOpen;
                dungeon.isAvailable = bAvail;
                dungeon.isSweepable = Sweep;
                if (bSendChgMsg && eliteStateChange != null)
                {
                    eliteStateChange(false);
                }
            }
        }

        /// <summary>
        /// A result of 0 is taken as success, and the info request is sent again to refresh flags
        /// and the reset count. Any other result changes nothing.
        /// </summary>
        public void OnEliteReset(CMD_WORLDMAP_ELITE_RESETSC resetResult)
        {
            if (resetResult.m_bResult == 0)
            {
                RequestWorldMapEliteInfo();
            }
        }

        /// <summary>
        /// For each reported map, a status of 1 means available. The open and sweep flags come from
        /// the world-map module instead of the message. Events are held back for each copy, and one
        /// full-change event is raised after the reset count is stored.
        /// </summary>
        public void OnWorldMapElite(CMD_WORLDMAP_ELITEINFOSC worlmapSc)
        {
            for (int i = 0; i < worlmapSc.m_dwMapIds_arraylen; i++)
            {
                short nId = Module<WorldmapModule>.Instance.GetDungeonIdByMapId((short)worlmapSc.m_dwMapIds[i]);
                if (nId > 0)
                {
                    bool bOpen = Module<WorldmapModule>.Instance.GetDungeonOpen(nId);
                    bool bSweep = Module<WorldmapModule>.Instance.GetMapSweepable(nId);
                    SetCopyDataOpen(nId, bOpen, worlmapSc.m_dwStat[i] == 1, bSweep, false);
                }
            }
            _nEliteResetCount = (int)worlmapSc.m_dwResetCount;
            if (eliteStateChange != null)
            {
                eliteStateChange(false);
            }
        }

        public void RequestWorldMapEliteInfo()
        {
            // Covers every elite copy, whether open or not. The list name says dungeon ids, but
            // the values added are map ids.
            List<EliteChapter> eliteChapter = GetEliteChapterList();
            List<int> listDongeonId = new List<int>();
            foreach (var eChapter in eliteChapter)
            {
                List<short> listCopy = eChapter.GetCopyIdList();
                foreach (var nDungeonId in listCopy)
                {
                    int nMapId = Module<WorldmapModule>.Instance.GetMapIdByDungeonId(nDungeonId);
                    listDongeonId.Add(nMapId);
                }
            }
            Module<WorldmapModule>.Instance.GetWorldMapElite(listDongeonId);
        }

        // 获取定章节数据
        public List<SMonGrpIdAndMapId> GetMonGrpMapByChapterId(short nId)
        {
            // Only open copies appear. The group comes from mongrp1, and if no data exists for it,
            // mongrp2 is used. When neither has data, the row keeps the mongrp2 id and an empty
            // name.
            List<SMonGrpIdAndMapId> monGrpAndMap = new List<SMonGrpIdAndMapId>();
            EliteChapter eliteDungList = GetEliteChapterByKey(nId);
            if (eliteDungList != null)
            {
                foreach (var eliteCopy in eliteDungList.copydata)
                {
                    if (!eliteCopy.isOpen)
                        continue;
                    SMonGrpIdAndMapId monGrpMap = new SMonGrpIdAndMapId();
                    monGrpMap.MonGrpId = eliteCopy._data.mongrp1;
                    monGrpMap.MapId = Module<WorldmapModule>.Instance.GetMapIdByDungeonId(eliteCopy._data.ID);
                    MonsterGroupData monData = Module<MonsterGroupMgr>.Instance.GetMonsterGroupData(eliteCopy._data.mongrp1);
                    if (null == monData)
                    {
                        monData = Module<MonsterGroupMgr>.Instance.GetMonsterGroupData(eliteCopy._data.mongrp2);
                        monGrpMap.MonGrpId = eliteCopy._data.mongrp2;
                    }
                    if (monData != null) 
                    {
                        monGrpMap.monName = monData.name;
                        // Quality is taken from the item named by the group's itemID1, or 0 when
                        // that item has no data.
                        ItemData itemD = Module<PackObjManager>.Instance.GetItemData((short)monData.itemID1);
                        if (itemD != null)
                        {
                            monGrpMap.monQuality = itemD.quality;
                        }
                        else
                        {
                            monGrpMap.monQuality = 0;
                        }
                    }
                    monGrpMap.bAvail = eliteCopy.isAvailable;
                    monGrpMap.bSweep = eliteCopy.isSweepable;
                    monGrpAndMap.Add(monGrpMap);
                }

            }
            return monGrpAndMap;
        }

        /// <summary>
        /// Marks the open copy on the clicked map as unavailable locally. No event is raised, so
        /// listeners only learn of it from a later refresh.
        /// </summary>
        public void OnClickElite(int nMapId, short chapterId)
        {
            EliteChapter eliteDungList = GetEliteChapterByKey(chapterId);
            if (eliteDungList != null)
            {
                foreach (var eliteCopy in eliteDungList.copydata)
                {
                    if (!eliteCopy.isOpen)
                        continue;
                    int nDungeonMapId = Module<WorldmapModule>.Instance.GetMapIdByDungeonId(eliteCopy._data.ID);
                    if (nDungeonMapId == nMapId)
                    {
                        eliteCopy.isAvailable = false;
                    }
                }
            }
        }

        // 前一章的ID
        public short GetPreChapterId(short nCurrentId)
        {
            // Walks chapters in dictionary enumeration order and keeps the last open key below the
            // current one. It stops at the first key that is not below it. For example, with keys
            // enumerated 1, 2, 3, chapter 2 closed and current 3, it returns 1. It returns -1 when
            // there is none.
            short nLastId = -1;
            foreach (KeyValuePair<short, EliteChapter> pair in eliteChapterData)
            {
                if (pair.Key < nCurrentId && pair.Value.isOpen)
                {
                    nLastId = pair.Key;
                }
                if (pair.Key >= nCurrentId)
                    break;
            }
            return nLastId;
        }

        /// <summary>
        /// Gives the chapter's position among open chapters, and the total number of open chapters
        /// through totalCount. For example, if the open chapters are 1, 3 and 4, chapter 3 gives
        /// index 1 and totalCount 3. A closed or unknown chapter gives -1.
        /// </summary>
        public int IndexOf(short charpterId,out int totalCount)
        {
            int index = -1;
            totalCount = 0;
            foreach (KeyValuePair<short, EliteChapter> pair in eliteChapterData)
            {
                if (pair.Value.isOpen)
                {
                    if (pair.Value.chapterId == charpterId)
                    {
                        index = totalCount;
                    }
                    ++totalCount;
                }
            }
            return index;
        }
        // 下一章的ID
        public short GetNextChapterId(short nCurrentId)
        {
            // Returns the first open key above the current one in enumeration order, or -1.
            short nNextId = -1;
            foreach (KeyValuePair<short, EliteChapter> pair in eliteChapterData)
            {
                if (pair.Key > nCurrentId && pair.Value.isOpen)
                {
                    nNextId = pair.Key;
                    break;
                }
            }
            return nNextId;
        }

        /// <summary>
        /// True when any open copy in the chapter is still available. This goes through
        /// GetMonGrpMapByChapterId, so closed copies never count.
        /// </summary>
        public bool GetChapterCanBattle(short currChapter)
        {
            List<SMonGrpIdAndMapId> monMap = GetMonGrpMapByChapterId(currChapter);
            bool bCanBattle = false;
            foreach (var monMapId in monMap)
            {
                bCanBattle = bCanBattle || monMapId.bAvail;
            }
            return bCanBattle;
        }

        // 查找一个有效的章节ID
        public short GetValidChapterId(short nCurrentId)
        {
            // Prefers the current chapter if it is open, then the next open chapter, then the
            // previous open one. The result is -1 only when no chapter is open.
            short nValidId = -1;
            EliteChapter chapter = null;
            if (eliteChapterData.TryGetValue(nCurrentId, out chapter))
            {
                if (chapter.isOpen)
                {
                    return nCurrentId;
                }
            }
            nValidId = GetNextChapterId(nCurrentId);
            if (nValidId != -1)
            {
                return nValidId;
            }
            return GetPreChapterId(nCurrentId);
        }
    }
}
