/*
 * Holds the player's tattoo souls in fixed slots indexed by position, up to
 * PACK_CAPACITY.TATTOO_COUNT. AddSoul, RemoveSoul and ClearSouls keep _soulCount equal to the
 * number of filled slots. Server data is applied by clearing every slot and then re-adding each
 * soul at its reported position.
 */
using UnityEngine;
using CProto;
using Assets.Core;
using Assets.GameLogic.GameModules.PackModule;
using System;
namespace Assets.GameLogic.GameModules.TattooModule
{
    public class SoulWorks :IDisposable
    {
        private int _soulCount = 0;


        private TattooObj[] _souls = new TattooObj[(int)PACK_CAPACITY.TATTOO_COUNT];
        public SoulWorks()
        {
            
        }
        public void Dispose()
        {
        }
        public int SoulCount
        {
            get
            {
                return _soulCount;
            }
        }

        public TattooObj this[int i]
        {
            get
            {
                // An index at or past the capacity returns null instead of throwing; an empty slot
                // also returns null.
                if (i < (int)PACK_CAPACITY.TATTOO_COUNT)
                {
                    return _souls[i];
                }
                return null;
            }
        }

        public TattooObj AddSoul(short soulIds,byte pos)
        {
            TattooObj resultSoul = null;
            // A soul is added only into an in-range, empty slot. Otherwise an error is logged and
            // null is returned, so a duplicate position in server data keeps the first soul.
            if (pos < (int)PACK_CAPACITY.TATTOO_COUNT && _souls[pos] == null)
            {
                // Created on the ASSISTANT pack line; if the created object is not a TattooObj,
                // the as-cast gives null and nothing is stored or counted.
                resultSoul = Module<PackObjManager>.Instance.CreatePackObj(soulIds, (byte)CProto.PACK_LINE.ASSISTANT) as TattooObj;
                if (resultSoul != null)
                {
                    resultSoul.Pos = pos;
                    // New souls start at level 1 with no soul force, and take their capacity and
                    // upgrade need from their extra data.
                    resultSoul.Level = 1;
                    resultSoul.SoulForce = 0;
                    resultSoul.Capacity = (uint)resultSoul.ExData.initSoulforce;
                    resultSoul.UpgradeNeeded = (uint)resultSoul.ExData.ceofUpgrade;
                    _souls[pos] = resultSoul;
                    _soulCount++;
                }
            }
            else
            {
                Debug.LogError("Same position with new catched soul or position error");
            }
            return resultSoul;
        }

        public void RemoveSoul(byte pos)
        {
            // Decrements only when a soul was present, keeping the count in step with the filled
            // slots.
            if (pos < (int)PACK_CAPACITY.TATTOO_COUNT && _souls[pos] != null)
            {
                _souls[pos] = null;
                _soulCount--;
            }
        }

        public void ClearSouls()
        {
            byte count = (byte)PACK_CAPACITY.TATTOO_COUNT;
            for (byte i = 0; i < count; i++)
            {
                _souls[i] = null;
            }
            _soulCount = 0;
        }


        //初始化服务端发送的纹灵
        public void InitFromServerData(SoulInfo[] soulInfos)
        {
            this.ClearSouls();
            foreach (var info in soulInfos)
            {
                this.AddSoul((short)info.m_dwSoulID, info.m_bPos);
            }
        }
    }
}
