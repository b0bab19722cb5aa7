/*
 * Tracks the player's army rank from server message 17050 and reacts to rank changes. The
 * constructor registers the 17050 handler and caches the player roles that can be recruited at a
 * given rank. Each 17050 reply replaces the stored rank snapshot, notifies subscribers, and then
 * shows the message for a gift claim or a rank upgrade. A successful upgrade also switches the
 * main character's appearance and saves the new appearance layer to the current account. When a
 * rank test passes, a coroutine waits two seconds, warps from a dungeon to the main city, and
 * opens the upgrade UI once that scene has loaded.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using CProto;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.Core;
using Assets.Core.DataManager;
using Assets.Core.Network;

namespace Assets.GameLogic.GameModules.ArmyRankModule 
{
    /// <summary>
    /// 军衔模块
    /// </summary>
    public class ArmyRankMod : IDisposable
    {
        public static ArmyRankMod Instance { get { return Assets.Core.Module<ArmyRankMod>.Instance; } }
        /// <summary>
        /// Starts as an empty message and is replaced by each 17050 reply, so the getters below
        /// always read the latest server snapshot.
        /// </summary>
        private CMD_ARMYRANK_INFOSC _rankInfo = new CMD_ARMYRANK_INFOSC();
        /// <summary>
        /// Filled once in the constructor and never refreshed, so role data loaded later is not
        /// included.
        /// </summary>
        private List<RoleBaseParam> _recruitRole = new List<RoleBaseParam>();    //招募军衔的角色

        //军衔状态发生变化
        public delegate void ArmyRankStateChange(CMD_ARMYRANK_INFOSC rankInfo);
        /// <summary>
        /// Subscribers get the new snapshot before the gift or upgrade handling runs; Dispose drops
        /// all subscribers.
        /// </summary>
        public event ArmyRankStateChange _armyRankStateChange;//军衔信息变化后的事件

        public ArmyRankMod() //初始化
        {
            GameOnlineManager.MainConnection.RegisterMsg(17050, OnRankInfo);

            // Any role whose recruitArmyRank is above zero is kept, so a rank of 0 means the role
            // cannot be recruited by rank.
            DataManager<RoleBaseParam> playerData = Module<CharacterManager>.Instance.GetPlayerDatas();
            List<object> keyList = null;
            playerData.GetKeyList(ref keyList);
            foreach(object key in keyList)
            {
                // Keys come back as objects and are converted to Int16 because GetData takes a
                // short id.
                RoleBaseParam roleData = playerData.GetData(Convert.ToInt16(key)) as RoleBaseParam;
                if (null != roleData)
                {
                    if (roleData.recruitArmyRank > 0)//可以招募的军衔
                    {
                        _recruitRole.Add(roleData);
                    }
                }
            }
        }

        public void Dispose()
        {            
            GameOnlineManager.MainConnection.UnregisterMsg(17050, OnRankInfo);
            _armyRankStateChange = null;
        }

        public void Update()
        {
            
        }
        /// <summary>
        /// 传入军衔，获得可招募武将
        /// </summary>
        /// <returns></returns>
        public RoleBaseParam GetRoleBaseByRank(int nRank)
        {
            RoleBaseParam roleData = null;
            // Linear scan that returns the first cached role whose recruit rank equals nRank, or
            // null if none matches.
            for (int i = 0; i < _recruitRole.Count; ++i)
            {
                if (_recruitRole[i].recruitArmyRank == nRank)
                {
                    roleData = _recruitRole[i];
                    break;
                }
            }            
            return roleData;
        }

        /// <summary>
        /// 改军衔的礼物是否可以领取
        /// </summary>
        /// <param name="nRank"></param>
        /// <returns></returns>
        public bool IsGiftAvail(int nRank)
        {
            // The gift table is indexed directly by the rank value, and a stored 0 means the gift
            // is still available; any other value means it is not.
            return _rankInfo.rankGift[nRank] == 0 ? true : false;
        }

        private void OnRankInfo(ref byte[] data, int msgLen)
        {
            // A new instance is decoded each time, so no fields carry over from the previous
            // reply.
            _rankInfo = new CMD_ARMYRANK_INFOSC();
            _rankInfo.Decode(ref data, 0, msgLen);

            //通知军衔状态变化
            if (_armyRankStateChange != null)
            {
                _armyRankStateChange(_rankInfo);
            }

            // Reason 1 is a gift claim and reason 4 is an upgrade; for any other reason,
            // subscribers are notified and nothing else happens.
            if (_rankInfo.reason == 1)//领取军饷
            {
                if (_rankInfo.result == 1)//领取成功
                {
                    UIMsgCenter.Notify(Localization.GetString("rankUI_get_gift_sucess"), false);
                }
                else
                {
                    UIMsgCenter.Notify(Localization.GetString("rankUI_get_gift_fail"), false);
                }
            }
            else if (_rankInfo.reason == 4)//档案升级
            {
                if (_rankInfo.result == 1)//升级成功
                {                    
                    //通知主界面提示
                    Assets.GameLogic.GameModules.MessageModule.NotifyInfo notifyInfo = new Assets.GameLogic.GameModules.MessageModule.NotifyInfo();
                    notifyInfo.type = Assets.GameLogic.GameModules.MessageModule.NotifyType._sprite;
                    notifyInfo.notifyString = "armyrank_levelup";
                    Assets.Core.Module<Assets.GameLogic.GameModules.MessageModule.MessageModule>.Instance.MessageMgr.Instant = true;
                    Assets.Core.Module<Assets.GameLogic.GameModules.MessageModule.MessageModule>.Instance.MessageMgr.addNotifyString(notifyInfo);

                    //改变形象
                    Player master = Module<CharacterManager>.Instance.MasterPlayer();
                    if (null != master)
                    {
                        // The new rank is read from the master player's LIFEATT_ARMY_RANK
                        // attribute, not from this message.
                        int nRank = (int)master.GetAttribute(CONSTANT.LIFEATT_ARMY_RANK);
                        short layer = 0;
                        ArmyRankData rankData = ArmyRankDataManager.Instance.GetData((short)nRank);
                        if (null != rankData)
                        {
                            layer = rankData.malefsPrefab;//形象层数
                        }
                        // The layer stays 0 when the rank has no ArmyRankData entry, and the
                        // character is switched to layer 0.
                        master.SwitchAppearance(layer);
                        

                        //播放升级特效
                        GameObject uppgrade = ResourceMgr.Load("Prefabs/Effect/UI/junjie_up") as GameObject;
                        if (null != uppgrade)
                        {
                            NGUITools.AddChild(master.gameObject, uppgrade);
                        }

                        //修改存储带图标
                        GameOnlineManager onlineMgr = Assets.Core.Module<GameOnlineManager>.Instance;
                        GameAccountManager accountrMgr = onlineMgr.AccountManager;
                        // The saved account rank is the appearance layer, not the rank number, and
                        // it is written to prefs right away.
                        accountrMgr.CurrentAccount.rank = layer;
                        accountrMgr.CurrentAccount.SaveToPrefs();
                    }
                }
                else
                {
                    UIMsgCenter.Notify(Localization.GetString("rankUI_upgrade_fail"), false);
                }
            }
        }

        //获得档案状态
        public short GetRankStepInfo()
        {
            return _rankInfo.step;
        }

        /// <summary>
        /// 获得对应军衔的人物PREFAB的路径
        /// </summary>
        /// <param name="rank"></param>
        /// <returns></returns>
        public string GetRankAppearancePath(int nRank, RoleBaseParam RoleBaseInfo)
        {
            short layer = 0;
            ArmyRankData rankData = ArmyRankDataManager.Instance.GetData((short)nRank);
            if (null != rankData)
            {
                layer = rankData.malefsPrefab;//形象层数
            }

            //修改PREFAB路径
            string apPath = RoleBaseInfo.appearance;
            if (layer > 0)
            {
                // Replaces only the last character of the appearance path with the layer, e.g.
                // "abc1" with layer 3 becomes "abc3", and layer 12 gives "abc12"; layer 0 keeps
                // the path unchanged.
                apPath = apPath.Substring(0, apPath.Length - 1);
                apPath += layer.ToString();
            }
            return apPath;
        }

        /// <summary>
        /// 自己军衔通过考核
        /// </summary>
        public void OnArmyRankTestSucess()
        {
            // Does nothing unless the last snapshot's step is 2.
            if (_rankInfo.step != 2)
            {
                return;
            }
            ResourceMgr.Instance.RunTask(AmryDelayLoad());
            
        }

        /// <summary>
        /// 军衔考核通过延迟加载
        /// </summary>
        /// <returns></returns>
        public IEnumerator AmryDelayLoad()
        {
            UIMsgCenter.Notify(Localization.GetString("rankUI_test_success"), false);

            // The success message stays visible for two seconds before any scene change is tried.
            yield return new WaitForSeconds(2f);

            // If the world map is warping, a scene is loading, or either module is missing,
            // nothing happens after the message.
            if (Module<Assets.GameLogic.GameModules.Worldmap.WorldmapModule>.Instance != null
                && !Module<Assets.GameLogic.GameModules.Worldmap.WorldmapModule>.Instance.InWarping
                && SceneLoading.Instance != null
                && !SceneLoading.Instance.IsLoading())
            {
                // 当前是副本前往主城
                if (Module<Assets.GameLogic.GameModules.DungeonModule.DungeonModule>.Instance != null)
                {
                    // The handler is attached before the warp starts so that the main city load
                    // cannot be missed.
                    SceneManager.Instance.SceneLoadedEvent += OnMainCityLoaded;
                    Module<Assets.GameLogic.GameModules.Worldmap.WorldmapModule>.Instance.WarpMainCity();
                }
            }
        }

        public void OnMainCityLoaded(string sceneName)
        {
            if (sceneName == "MainCity")
            {
                // The handler detaches only on the "MainCity" load, so loads of other scenes leave
                // it attached.
                SceneManager.Instance.SceneLoadedEvent -= OnMainCityLoaded;

                MainUI.Instance.ShowUIBlock("UpgradeRankUI", true);
            }
        }
    }
}
