// Stand-in for the game's servers: items and equipment — the bag and the tattoo bag (14001/14002 pushed at enter,
// sort, extend 14005/14006, move/wear 14007, use 14008, destroy 14009, container changes 14000), forge 14011,
// crafting 14012, gem sockets (COMMANDS.MOSAIC_AVAIL/PLACE/LOCK) and refining (EQUIPREFINE), tattoo upgrade 14013, the soul works 14301→14307 (catch
// 14302, convert 14304, a soul dropped into the tattoo bag 14305), the wing (19050–19052), gem upgrade (14025), and the gem fragments: counts and combining (15205/15206), the raid list and raids (15201–15204).
using System;
using System.Collections.Generic;
using System.Text.Json;
using CProto;

namespace StandInServer
{
    public static partial class Handlers
    {
        public const ushort ChangeContainers = 14000, RoleBag = 14001, TattooBag = 14002, BagExtend = 14005,
            TattooBagExtend = 14006, PackMove = 14007, PackUse = 14008, PackDestroy = 14009, EquipForge = 14011,
            EquipAssemble = 14012, TattooUpgrade = 14013, TattooSoulInfo = 14301, TattooCatch = 14302, TattooConvert = 14304,
            TattooDropSoul = 14305, TattooInfo = 14307;

        static partial void RegisterItems(Server s)
        {
            s.MainHandlers[RoleBag] = OnBagSort;
            s.MainHandlers[BagExtend] = OnBagExtend;
            s.MainHandlers[TattooBagExtend] = OnTattooBagExtend;
            s.MainHandlers[PackMove] = OnPackMove;
            s.MainHandlers[PackUse] = OnPackUse;
            s.MainHandlers[PackDestroy] = OnPackDestroy;
            s.MainHandlers[EquipForge] = OnEquipForge;
            s.MainHandlers[EquipAssemble] = OnEquipAssemble;
            s.MainHandlers[(ushort)COMMANDS.MOSAIC_AVAILCS] = OnMosaicAvail;
            s.MainHandlers[(ushort)COMMANDS.MOSAIC_PLACECS] = OnMosaicPlace;
            s.MainHandlers[(ushort)COMMANDS.MOSAICLOCKCS] = OnMosaicLock;
            s.MainHandlers[(ushort)COMMANDS.EQUIPREFINECS] = OnEquipRefine;
            s.MainHandlers[TattooUpgrade] = OnTattooUpgrade;
            s.MainHandlers[TattooSoulInfo] = OnTattooSoulInfo;
            s.MainHandlers[TattooCatch] = OnTattooCatch;
            s.MainHandlers[TattooConvert] = OnTattooConvert;
            s.MainHandlers[TattooDropSoul] = OnTattooDropSoul;
            s.MainHandlers[CProto.Protocol.CMD_MIRACLE_WING_STRENGTHENCS] = OnWingStrengthen;
            s.MainHandlers[CProto.Protocol.CMD_MIRACLE_WING_UPGRADECS] = OnWingUpgrade;
            s.MainHandlers[(ushort)COMMANDS.MOSAIC_UPGRADESTONECS] = OnGemUpgrade;
            s.MainHandlers[(ushort)COMMANDS.RB_GEM_CNTCS] = (x, m, l) => SendPieces(x);
            s.MainHandlers[(ushort)COMMANDS.RB_GEM_COMBINECS] = OnPieceCombine;
            s.MainHandlers[(ushort)COMMAND.CMD_ROB_REFRESH_LIST] = OnRobList;
            s.MainHandlers[(ushort)COMMAND.CMD_ROB_FIGHT] = OnRobFight;
        }

        /// <summary>At enter-game: the bag, the worn equipment and tattoos, the tattoo bag and the wing.</summary>
        public static void EnterItems(Session s)
        {
            Role role = s.Role;
            s.World.GiveStarterItems(role);
            SendBag(s);
            SendWorn(s);
            var bag = new CMD_ROLE_TATTOOBAGSC { m_stData = BagData(role.TattooBag, role.TattooBagSize) };
            s.Send(TattooBag, bag);
            SendWing(s);
            SendRobInfo(s);
        }

        /// <summary>The master's worn equipment and tattoos (at enter-game, and to the master made anew after the first battle).</summary>
        static void SendWorn(Session s)
        {
            Role role = s.Role;
            var wear = new CMD_ROLE_WEARSC { m_dwRoleID = role.RoleId, m_astWear = Pack(role.WornBy(role.RoleId), WearSlotsAll) };
            wear.m_astWear_arraylen = (short)wear.m_astWear.Length;
            s.Send((ushort)CMDDef.RoleWearSC, wear);
            var tattoos = new CMD_ROLE_TATTOOSC { m_dwRoleID = role.RoleId, m_bBagSize = World.TattooSlots, m_tattoos = Pack(role.TattoosOf(role.RoleId), TattooSlotsAll) };
            tattoos.m_tattoos_arraylen = (short)tattoos.m_tattoos.Length;
            s.Send((ushort)CMDDef.RoleTattooSC, tattoos);
        }

        static readonly int[] WearSlotsAll = { 0, 1, 2, 3, 4, 5 }, TattooSlotsAll = { 0, 1, 2, 3, 4, 5, 6, 7 };

        static PackObj ToPackObj(PackItem it, int pos)
        {
            var p = new PackObj { m_bPos = (byte)pos };
            if (it == null) return p;       // type 0: the client empties that slot
            p.m_bObjectType = it.ObjectType;
            p.m_dwObjectID = it.ObjectId;
            if (it.ObjectType == 6) p.m_stItem = new Item { m_wBaseID = it.BaseId, m_bCount = it.Count };
            else if (it.ObjectType == 7)
            {
                p.m_stEquip = new Equip { m_wBaseID = it.BaseId, m_bCurForgeLv = it.Level, m_stMosaicItems = it.Sockets.ConvertAll(g => new MosaicItemObj { m_dwObjID = g.Gem, m_wAttrAddValue = g.Attack, m_cLock = g.Lock }).ToArray() };
                p.m_stEquip.m_stMosaicItems_arraylen = (short)it.Sockets.Count;
            }
            else p.m_stTattoo = new Tattoo { m_wBaseID = it.BaseId, m_bLevel = it.Level, m_dwSoulforce = it.SoulForce, m_dwCapacity = it.Capacity, m_dwUpgradeNeeded = it.UpgradeNeeded };
            return p;
        }

        /// <summary>The filled slots among these positions (all of them when empties are wanted, for a change message).</summary>
        static PackObj[] Pack(PackItem[] slots, IEnumerable<int> positions, bool withEmpty = false)
        {
            var list = new List<PackObj>();
            foreach (int i in positions)
                if (withEmpty || slots[i] != null) list.Add(ToPackObj(slots[i], i));
            return list.ToArray();
        }

        static RoleBag BagData(PackItem[] slots, byte size)
        {
            var all = new List<int>();
            for (int i = 0; i < size; i++) all.Add(i);
            var data = new RoleBag { m_bBagSize = size, m_Bag = Pack(slots, all) };
            data.m_Bag_arraylen = (short)data.m_Bag.Length;
            return data;
        }

        static void SendBag(Session s)
        {
            s.Send(RoleBag, new CMD_ROLE_BAGSC { m_stData = BagData(s.Role.Bag, s.Role.BagSize) });
        }

        /// <summary>CMD_CHANGE_CONTAINERSC: these slots of one container (of the wearer roleId for worn ones) as they are now.</summary>
        static void SendChange(Session s, byte container, uint roleId, PackItem[] slots, IEnumerable<int> positions)
        {
            var chg = new CHANGE_CONTAINER { m_bType = container, m_Container = Pack(slots, positions, true) };
            chg.m_Container_arraylen = (short)chg.m_Container.Length;
            s.Send(ChangeContainers, new CMD_CHANGE_CONTAINERSC { m_dwRoleID = roleId, m_stChgContainer = chg });
        }

        /// <summary>The master's or one of its heroes' ids; others are refused.</summary>
        static bool OwnWearer(Role role, uint roleId)
        {
            return roleId == role.RoleId || role.Buddies.Exists(b => b.RoleId == roleId);
        }

        /// <summary>The equipment at pos of the bag (container 1) or of a wearer's slots (2); null when there is none.</summary>
        static PackItem EquipAt(Role role, byte container, uint wearer, int pos)
        {
            PackItem[] slots = container == World.ContainerBag || container == World.ContainerWear ? Slots(role, container, wearer) : null;
            PackItem it = slots != null && pos < Size(role, container, slots) ? slots[pos] : null;
            return it != null && it.ObjectType == 7 ? it : null;
        }

        // ---- bag ----

        /// <summary>14001 with flag 1: the bag sorted by item id (stacks of one kind joined), then sent whole.</summary>
        static void OnBagSort(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_ROLE_BAGCS>(msg, len);
            Role role = s.Role;
            if (cs.m_bFlag == 1)
            {
                var items = new List<PackItem>();
                for (int i = 0; i < role.BagSize; i++)
                    if (role.Bag[i] != null) { items.Add(role.Bag[i]); role.Bag[i] = null; }
                items.Sort((a, b) => a.BaseId != b.BaseId ? a.BaseId.CompareTo(b.BaseId) : a.ObjectId.CompareTo(b.ObjectId));
                int n = 0;
                foreach (PackItem it in items)
                {
                    if (n > 0 && it.ObjectType == 6 && role.Bag[n - 1].BaseId == it.BaseId && role.Bag[n - 1].Count + it.Count <= World.MaxStack)
                        role.Bag[n - 1].Count += it.Count;
                    else role.Bag[n++] = it;
                }
            }
            SendBag(s);
        }

        /// <summary>14005: the bag grows to m_bPackNum slots (at most 60) for what the bag view quotes.</summary>
        static void OnBagExtend(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_ROLE_BAGEXTENDCS>(msg, len);
            s.Role.BagSize = Extend(s, s.Role.BagSize, cs.m_bPackNum, World.MaxBag, 20);
            s.Send(BagExtend, new CMD_ROLE_BAGEXTENDSC { m_bPackNum = s.Role.BagSize });
        }

        /// <summary>14006: the tattoo bag grows to m_bPackNum slots (at most 20) for what the tattoo bag view quotes.</summary>
        static void OnTattooBagExtend(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_ROLE_TATTOOBAGEXTENDCS>(msg, len);
            s.Role.TattooBagSize = Extend(s, s.Role.TattooBagSize, cs.m_bPackNum, World.MaxTattooBag, 5);
            s.Send(TattooBagExtend, new CMD_ROLE_TATTOOBAGEXTENDSC { m_bPackNum = s.Role.TattooBagSize });
        }

        /// <summary>The size a bag of size slots (first ones free up to initial) has after asking for to slots (at most
        /// max): 2 gold for each new slot's place past initial (the first 2, the next 4 …), as the bag views count it; too
        /// little gold leaves it as it is.</summary>
        static byte Extend(Session s, byte size, int to, int max, int initial)
        {
            to = Math.Min(to, max);
            int cost = 0;
            for (int i = size; i < to; i++) cost += (i - initial + 1) * 2;
            if (to <= size || s.Role.Gold < cost) return size;
            s.Role.Gold -= (uint)cost;
            SendAttributes(s, World.AttrGold);
            return (byte)to;
        }

        /// <summary>
        /// 14007: m_bContainerType names the source container in its high nibble and the target in its low one
        /// (0x11 bag to bag, 0x12 wear, 0x21 take off; 0x44, 0x43, 0x34 the same for tattoos). The two slots swap;
        /// wearing checks the equipment's slot (EquipData.equipPos) and tattoos may not be worn twice of a kind.
        /// </summary>
        static void OnPackMove(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_PACKOBJ_MOVECS>(msg, len);
            Role role = s.Role;
            int from = cs.m_bContainerType >> 4, to = cs.m_bContainerType & 0xF;
            PackItem[] src = Slots(role, from, cs.m_dwWearRoleID), dst = Slots(role, to, cs.m_dwWearRoleID);
            if (src == null || dst == null || cs.m_bSrcPos >= Size(role, from, src) || cs.m_bDesPos >= Size(role, to, dst)) return;
            PackItem moving = src[cs.m_bSrcPos], back = dst[cs.m_bDesPos];
            if (moving == null) return;
            if (to == World.ContainerWear && (moving.ObjectType != 7 || EquipPos(moving.BaseId) != cs.m_bDesPos)) return;
            if (from == World.ContainerWear && back != null && EquipPos(back.BaseId) != cs.m_bSrcPos) return;
            if (to == World.ContainerTattoo && (moving.ObjectType != 8 || Array.Exists(dst, t => t != null && t != back && t.BaseId == moving.BaseId))) return;
            src[cs.m_bSrcPos] = back;
            dst[cs.m_bDesPos] = moving;
            uint srcOwner = from == World.ContainerWear || from == World.ContainerTattoo ? cs.m_dwWearRoleID : 0;
            uint dstOwner = to == World.ContainerWear || to == World.ContainerTattoo ? cs.m_dwWearRoleID : 0;
            if (src == dst) SendChange(s, (byte)from, srcOwner, src, new[] { (int)cs.m_bSrcPos, cs.m_bDesPos });
            else
            {
                SendChange(s, (byte)from, srcOwner, src, new[] { (int)cs.m_bSrcPos });
                SendChange(s, (byte)to, dstOwner, dst, new[] { (int)cs.m_bDesPos });
            }
        }

        static PackItem[] Slots(Role role, int container, uint wearer)
        {
            switch (container)
            {
                case World.ContainerBag: return role.Bag;
                case World.ContainerTattooBag: return role.TattooBag;
                case World.ContainerWear: return OwnWearer(role, wearer) ? role.WornBy(wearer) : null;
                case World.ContainerTattoo: return OwnWearer(role, wearer) ? role.TattoosOf(wearer) : null;
            }
            return null;
        }

        static int Size(Role role, int container, PackItem[] slots)
        {
            return container == World.ContainerBag ? role.BagSize : container == World.ContainerTattooBag ? role.TattooBagSize : slots.Length;
        }

        static int EquipPos(int baseId)
        {
            JsonElement row;
            return World.TableRows("EquipData").TryGetValue(baseId, out row) ? World.Field(row, "equipPos") : -1;
        }

        /// <summary>
        /// 14008: one item of the bag slot is used. A gift box (type 3) gives its GiftItemData items (result 4 when
        /// they do not fit, nothing used); a potion (type 8) answers 2 (ERR_DRUGGROUD); a consumable adds its
        /// useEffect to stamina (1), gold (4), copper (5) or experience (7), or its drugData to the chosen role's
        /// strength, intelligence and skill (17). Then the slot change.
        /// </summary>
        static void OnPackUse(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_PACKOBJ_USECS>(msg, len);
            Role role = s.Role;
            World w = s.World;
            PackItem it = cs.m_bPos < role.BagSize ? role.Bag[cs.m_bPos] : null;
            var sc = new CMD_PACKOBJ_USESC { m_bResult = 1, m_GetItem = new uint[0], m_nUsedItemPos = cs.m_bPos };
            JsonElement row;
            if (it == null || it.ObjectType != 6 || !World.TableRows("ItemData").TryGetValue(it.BaseId, out row))
            {
                s.Send(PackUse, sc);
                return;
            }
            sc.m_nUsedItemId = it.BaseId;
            int type = World.Field(row, "type");
            var changed = new List<int> { cs.m_bPos };
            var got = new List<uint>();
            if (type == 3)
            {
                JsonElement gift;
                World.TableRows("GiftItemData").TryGetValue(it.BaseId, out gift);
                var trial = (PackItem[])role.Bag.Clone();
                it.Count--;
                if (it.Count == 0) trial[cs.m_bPos] = null;
                var placed = new List<int>();
                for (int k = 1; k <= 15 && gift.ValueKind == JsonValueKind.Object; k++)
                {
                    int id = World.Field(gift, "item" + k), count = World.Field(gift, "item" + k + "Count");
                    if (id <= 0 || count <= 0) continue;
                    List<int> at = w.Place(trial, role.BagSize, id, count);
                    if (at == null) { placed = null; break; }
                    placed.AddRange(at);
                    got.Add((uint)id);
                }
                if (placed == null)
                {
                    it.Count++;
                    sc.m_bResult = 4;
                    s.Send(PackUse, sc);
                    return;
                }
                Array.Copy(trial, role.Bag, trial.Length);
                changed.AddRange(placed);
                sc.m_bResult = 0;
                sc.m_bPlayEffect = 1;
            }
            else if (type == 2 || type == 8)
            {
                int effect = World.Field(row, "useEffectType"), value = World.Field(row, "useEffect");
                var attrs = new List<int>();
                uint[] target = role.Attr;
                uint targetId = role.RoleId;
                if (effect == 17)
                {
                    JsonElement drug;
                    Buddy b = role.Buddies.Find(x => x.RoleId == cs.m_dwObjectID);
                    if (b != null) { target = b.Attr; targetId = b.RoleId; }
                    else if (cs.m_dwObjectID != role.RoleId) { s.Send(PackUse, sc); return; }
                    if (World.TableRows("drugData").TryGetValue(it.BaseId, out drug))
                    {
                        target[6] += (uint)World.Field(drug, "StrengthAdd");
                        target[7] += (uint)World.Field(drug, "IntelAdd");
                        target[8] += (uint)World.Field(drug, "SkillAdd");
                        attrs.AddRange(new[] { 6, 7, 8 });
                    }
                }
                else
                {
                    int slot = effect == 1 ? World.AttrSp : effect == 4 ? World.AttrGold : effect == 5 ? World.AttrCopper : effect == 7 ? 0 : -1;
                    if (slot >= 0) { role.Attr[slot] += (uint)value; attrs.Add(slot); }
                }
                it.Count--;
                if (it.Count == 0) role.Bag[cs.m_bPos] = null;
                sc.m_bResult = (byte)(type == 8 ? 2 : 0);
                if (attrs.Count > 0) SendAttr(s, targetId, target, attrs.ToArray());
            }
            else
            {
                s.Send(PackUse, sc);
                return;
            }
            sc.m_GetItem = got.ToArray();
            sc.m_GetItem_arraylen = (short)got.Count;
            s.Send(PackUse, sc);
            SendChange(s, World.ContainerBag, 0, role.Bag, changed);
        }

        /// <summary>14009: the bag slot is emptied when it holds that item id and ItemData.isDestroy marks it destroyable (0 done, 1 refused).</summary>
        static void OnPackDestroy(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_PACKOBJ_DESTROYCS>(msg, len);
            Role role = s.Role;
            PackItem it = cs.m_iConType == World.ContainerBag && cs.m_iItemPos < role.BagSize ? role.Bag[cs.m_iItemPos] : null;
            JsonElement row;
            bool ok = it != null && it.BaseId == cs.m_iItemId && World.TableRows("ItemData").TryGetValue(it.BaseId, out row)
                && World.Field(row, "isDestroy") == 1;
            if (ok) role.Bag[cs.m_iItemPos] = null;
            s.Send(PackDestroy, new CMD_PACKOBJ_DESTROYSC { m_bResult = ok ? 0u : 1u });
            if (ok) SendChange(s, World.ContainerBag, 0, role.Bag, new[] { (int)cs.m_iItemPos });
        }

        // ---- forge and crafting ----

        /// <summary>
        /// 14011: the equipment (bag slot, or a wearer's slot) goes up one level for EquipForgeData[level].rank{rank+1}
        /// copper, up to EquipData.maxForgeLevel; result 0 done, 1 refused (too little copper or at the top).
        /// </summary>
        static void OnEquipForge(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_EQUIP_FORGECS>(msg, len);
            Role role = s.Role;
            PackItem it = EquipAt(role, cs.m_bConType, cs.m_dwObjectID, cs.m_bConPos);
            if (it == null) return;
            JsonElement equip, forge;
            World.TableRows("EquipData").TryGetValue(it.BaseId, out equip);
            World.TableRows("EquipForgeData").TryGetValue(it.Level, out forge);
            int cost = forge.ValueKind == JsonValueKind.Object ? World.Field(forge, "rank" + (World.Field(equip, "rank") + 1)) : -1;
            var sc = new CMD_EQUIP_FORGESC { m_dwObjectID = cs.m_dwObjectID, m_bConType = cs.m_bConType, m_bConPos = cs.m_bConPos, m_bResult = 1 };
            if (cost >= 0 && it.Level < World.Field(equip, "maxForgeLevel") && role.Copper >= cost)
            {
                role.Copper -= (uint)cost;
                it.Level++;
                sc.m_bResult = 0;
            }
            s.Send(EquipForge, sc);
            if (sc.m_bResult == 0) SendAttributes(s, World.AttrCopper);     // the client raises the level of its own object
        }

        /// <summary>
        /// 14012: the drawing (bag slot m_dwAssemblePos) turns the equipment (EquipAssembleData.preID, in the bag or
        /// on a wearer) into postID, keeping its level; it takes the materials from the bag and, when m_bIsConsumeGold
        /// is 1, each missing one's ItemData goldReplace in gold (the price the client quotes). Results: 0 done, 2 too
        /// little gold, 3 materials missing, 1 anything else.
        /// </summary>
        static void OnEquipAssemble(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_EQUIP_ASSEMBLECS>(msg, len);
            Role role = s.Role;
            var sc = new CMD_EQUIP_ASSEMBLESC { m_dwAssembleID = cs.m_dwAssembleID, m_dwBaseEquipID = cs.m_dwBaseEquipID, m_dwAssemblePos = cs.m_dwAssemblePos, m_bResult = 1 };
            PackItem drawing = cs.m_dwAssemblePos < role.BagSize ? role.Bag[cs.m_dwAssemblePos] : null;
            PackItem[] slots = cs.m_bConType == World.ContainerBag ? role.Bag : cs.m_bConType == World.ContainerWear && OwnWearer(role, cs.m_dwRoleID) ? role.WornBy(cs.m_dwRoleID) : null;
            PackItem equip = slots != null && cs.m_bConPos < slots.Length ? slots[cs.m_bConPos] : null;
            JsonElement data;
            if (drawing == null || drawing.BaseId != cs.m_dwAssembleID || equip == null || equip.BaseId != cs.m_dwBaseEquipID
                || !World.TableRows("EquipAssembleData").TryGetValue(drawing.BaseId, out data) || World.Field(data, "preID") != equip.BaseId)
            {
                s.Send(EquipAssemble, sc);
                return;
            }
            var bagChanged = new List<int>();
            int gold = 0;
            for (int k = 1; k <= 6; k++)
            {
                int id = World.Field(data, "material" + k + "ID"), missing = World.Field(data, "material" + k + "Count") - World.CountOf(role, id);
                if (id <= 0 || missing <= 0) continue;
                if (cs.m_bIsConsumeGold != 1) { sc.m_bResult = 3; s.Send(EquipAssemble, sc); return; }
                gold += missing * World.Field(World.TableRows("ItemData")[id], "goldReplace");
            }
            if (role.Gold < gold) { sc.m_bResult = 2; s.Send(EquipAssemble, sc); return; }
            if (gold > 0) { role.Gold -= (uint)gold; SendAttributes(s, World.AttrGold); }
            for (int k = 1; k <= 6; k++)
                if (World.Field(data, "material" + k + "ID") > 0)
                    bagChanged.AddRange(World.Take(role, World.Field(data, "material" + k + "ID"), World.Field(data, "material" + k + "Count")));
            bagChanged.AddRange(World.Take(role, drawing.BaseId, 1));
            equip.BaseId = (ushort)World.Field(data, "postID");
            sc.m_bResult = 0;
            if (slots == role.Bag) bagChanged.Add(cs.m_bConPos);
            else SendChange(s, World.ContainerWear, cs.m_dwRoleID, slots, new[] { (int)cs.m_bConPos });
            SendChange(s, World.ContainerBag, 0, role.Bag, bagChanged);
            s.Send(EquipAssemble, sc);
        }

        // ---- gem sockets ----

        public const int MaxSockets = 3;

        /// <summary>COMMANDS.MOSAIC_AVAILCS: one more socket on the equipment (bag or a wearer's), at most 3, for
        /// 20 gold times the new count; result 1 with the new count, 0 refused.</summary>
        static void OnMosaicAvail(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_MOSAIC_AVAILCS>(msg, len);
            Role role = s.Role;
            PackItem it = EquipAt(role, cs.m_bConType, cs.m_dwObjectID, cs.m_bConPos);
            var sc = new CMD_MOSAIC_AVAILSC { m_dwObjectID = cs.m_dwObjectID, m_bConType = cs.m_bConType, m_bConPos = cs.m_bConPos };
            uint cost = (uint)(it != null ? it.Sockets.Count + 1 : 0) * 20;     // InlayPanel.UnlockMosaic's price
            if (it != null && it.Sockets.Count < MaxSockets && role.Gold >= cost)
            {
                role.Gold -= cost;
                it.Sockets.Add(new Socket());
                sc.m_cResult = 1;
                sc.m_availCount = (byte)it.Sockets.Count;
                SendAttributes(s, World.AttrGold);
            }
            s.Send((ushort)COMMANDS.MOSAIC_AVAILSC, sc);
        }

        /// <summary>COMMANDS.MOSAICLOCKCS: the equipment's sockets take the player's locks (m_lock, one a socket); no answer.</summary>
        static void OnMosaicLock(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_MOSAIC_LOCKCS>(msg, len);
            PackItem it = EquipAt(s.Role, cs.m_bConType, cs.m_dwObjectID, cs.m_bConPos);
            for (int i = 0; it != null && i < it.Sockets.Count && i < cs.m_lock_arraylen; i++) it.Sockets[i].Lock = cs.m_lock[i];
        }

        /// <summary>COMMANDS.EQUIPREFINECS: the gems of the equipment's unlocked sockets get a new physical attack between
        /// their RefineData row's physicAttackMin and physicAttackMax, for what the inlay panel quotes (10, and 10 more a
        /// locked socket) in crystals, or in refine stones (m_bUseRefineStone 1); then the equipment's change. Result 0 done,
        /// 2 too little to pay, 1 no gem to refine.</summary>
        static void OnEquipRefine(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_EQUIP_REFINECS>(msg, len);
            Role role = s.Role;
            PackItem it = EquipAt(role, cs.m_bConType, cs.m_dwObjectID, cs.m_bConPos);
            var sc = new CMD_EQUIP_REFINESC { m_bResult = 1, m_dwObjectID = cs.m_dwObjectID, m_bConType = cs.m_bConType, m_bConPos = cs.m_bConPos };
            List<Socket> refined = it != null ? it.Sockets.FindAll(g => g.Gem != 0 && g.Lock == 0) : new List<Socket>();
            int cost = it != null ? 10 + 10 * it.Sockets.FindAll(g => g.Lock != 0).Count : 0;
            bool paid = false;
            if (refined.Count > 0 && cs.m_bUseRefineStone == 1 && World.CountOf(role, RefineStone) >= cost)
            {
                SendChange(s, World.ContainerBag, 0, role.Bag, World.Take(role, RefineStone, cost));
                paid = true;
            }
            else if (refined.Count > 0 && cs.m_bUseRefineStone != 1 && role.Gold >= cost)
            {
                role.Gold -= (uint)cost;
                SendAttributes(s, World.AttrGold);
                paid = true;
            }
            sc.m_bResult = (byte)(paid ? 0 : refined.Count > 0 ? 2 : 1);
            if (paid)
            {
                foreach (Socket g in refined) g.Attack = s.World.RandomInt(RefineField(g.Gem, "physicAttackMin"), RefineField(g.Gem, "physicAttackMax") + 1);
                SendChange(s, cs.m_bConType, cs.m_bConType == World.ContainerWear ? cs.m_dwObjectID : 0, Slots(role, cs.m_bConType, cs.m_dwObjectID), new[] { (int)cs.m_bConPos });
            }
            s.Send((ushort)COMMANDS.EQUIPREFINESC, sc);
        }

        const int RefineStone = 2001;   // InlayPanel's refine stone

        /// <summary>A field of the gem's RefineData row (the row of its ItemID); 0 when it has none.</summary>
        static int RefineField(uint gem, string field)
        {
            foreach (JsonElement row in World.TableRows("RefineData").Values)
                if (World.Field(row, "ItemID") == gem) return World.Field(row, field);
            return 0;
        }

        /// <summary>COMMANDS.MOSAIC_PLACECS: the gem (ItemData type 4) of the bag slot goes into an open socket of the
        /// wearer's equipment with its RefineData row's physicAttackMin; a gem already there goes back to the bag. Result 1
        /// done, 0 refused.</summary>
        static void OnMosaicPlace(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_MOSAIC_PLACECS>(msg, len);
            Role role = s.Role;
            PackItem[] worn = OwnWearer(role, cs.m_dwObjectID) ? role.WornBy(cs.m_dwObjectID) : null;
            PackItem equip = worn != null && cs.m_bWearConPos < worn.Length ? worn[cs.m_bWearConPos] : null;
            PackItem gem = cs.m_bBagConPos < role.BagSize ? role.Bag[cs.m_bBagConPos] : null;
            var sc = new CMD_MOSAIC_PLACESC();
            if (equip != null && gem != null && World.ItemType(gem.BaseId) == 4 && cs.m_bMosaicPos < equip.Sockets.Count)
            {
                var bagChanged = World.Take(role, gem.BaseId, 1);
                Socket socket = equip.Sockets[cs.m_bMosaicPos];
                if (socket.Gem != 0)
                    bagChanged.AddRange(s.World.Place(role.Bag, role.BagSize, (int)socket.Gem, 1) ?? new List<int>());
                socket.Gem = gem.BaseId;
                socket.Attack = RefineField(socket.Gem, "physicAttackMin");
                sc.m_cResult = 1;
                CountGoal(s, GoalInlay);
                SendChange(s, World.ContainerWear, cs.m_dwObjectID, worn, new[] { (int)cs.m_bWearConPos });
                SendChange(s, World.ContainerBag, 0, role.Bag, bagChanged);
            }
            s.Send((ushort)COMMANDS.MOSAIC_PLACESC, sc);
        }

        /// <summary>COMMANDS.MOSAIC_UPGRADESTONECS: nextDiamExchangeRatio gems of the RefineData row holding that item become
        /// one gem of the next row; result 0 done, 1 too few gems (or no next gem), 2 no room for the new gem.</summary>
        static void OnGemUpgrade(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_MOSAIC_UPGRADESTONECS>(msg, len);
            Role role = s.Role;
            var rows = World.TableRows("RefineData");
            byte result = 1;
            foreach (var kv in rows)
            {
                int ratio = World.Field(kv.Value, "nextDiamExchangeRatio");
                if (World.Field(kv.Value, "ItemID") != cs.m_dwBaseID || ratio <= 0 || !rows.ContainsKey(kv.Key + 1) || World.CountOf(role, (int)cs.m_dwBaseID) < ratio) continue;
                List<int> placed = s.World.Place(role.Bag, role.BagSize, World.Field(rows[kv.Key + 1], "ItemID"), 1);
                result = 2;
                if (placed == null) break;
                placed.AddRange(World.Take(role, (int)cs.m_dwBaseID, ratio));
                SendChange(s, World.ContainerBag, 0, role.Bag, placed);
                result = 0;
                break;
            }
            s.Send((ushort)COMMANDS.MOSAIC_UPGRADESTONESC, new CMD_MOSAIC_UPGRADESTONESC { m_cResult = result });
        }

        // ---- tattoos and the soul works ----

        /// <summary>14013: the role's soul force (LIFEATT_SOULFORCE) is poured into a tattoo of the bag (m_dwRoleID 0) or
        /// worn by the role, up to what its level still needs; filled, it goes up a level (result 0), else it keeps what
        /// it got (1); at its top level or with no soul force nothing happens (2).</summary>
        static void OnTattooUpgrade(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_TATTOO_UPGRADECS>(msg, len);
            Role role = s.Role;
            PackItem[] slots = cs.m_dwRoleID == 0 ? role.TattooBag : OwnWearer(role, cs.m_dwRoleID) ? role.TattoosOf(cs.m_dwRoleID) : null;
            PackItem t = slots != null && cs.m_bPos < slots.Length ? slots[cs.m_bPos] : null;
            var sc = new CMD_TATTOO_UPGRADESC { m_bResult = 2, m_dwRoleID = cs.m_dwRoleID, m_bPos = cs.m_bPos };
            uint force = role.Attr[(int)CONSTANT.LIFEATT_SOULFORCE];
            if (t != null && t.Level < CONSTANTMaxTattooLevel && force > 0)
            {
                uint poured = Math.Min(force, t.UpgradeNeeded - t.SoulForce);
                role.Attr[(int)CONSTANT.LIFEATT_SOULFORCE] -= poured;
                t.SoulForce += poured;
                sc.m_bResult = 1;
                if (t.SoulForce >= t.UpgradeNeeded)
                {
                    t.SoulForce = 0;
                    t.Level++;
                    t.Capacity += t.UpgradeNeeded;
                    t.UpgradeNeeded *= 2;
                    sc.m_bResult = 0;
                }
                SendAttributes(s, (int)CONSTANT.LIFEATT_SOULFORCE);
            }
            if (t != null)
            {
                sc.m_bLevel = t.Level; sc.m_dwSoulforce = t.SoulForce; sc.m_dwCapacity = t.Capacity; sc.m_dwUpgradeNeeded = t.UpgradeNeeded;
            }
            s.Send(TattooUpgrade, sc);
        }

        const int CONSTANTMaxTattooLevel = (int)CONSTANT.MAX_TATTOO_LEVEL;

        /// <summary>14301: the soul works' state (reason 0, the caught souls, catcher 1, the role's soul force).</summary>
        static void OnTattooSoulInfo(Session s, byte[] msg, int len)
        {
            var souls = new List<SoulInfo>();
            for (int i = 0; i < World.SoulSlots && s.Role != null; i++)
                if (s.Role.Souls[i] != 0) souls.Add(new SoulInfo { m_bPos = (byte)i, m_dwSoulID = s.Role.Souls[i] });
            s.Send(TattooInfo, new CMD_TATTOO_INFOSC
            {
                m_wInfoReason = (ushort)CONSTANT.TATTOO_INFO_SOULS, m_bCurCatcherID = 1, m_curSouls = souls.ToArray(), m_curSouls_arraylen = (short)souls.Count,
                m_dwSoulForce = s.Role != null ? s.Role.Attr[(int)CONSTANT.LIFEATT_SOULFORCE] : 0,
            });
        }

        /// <summary>14302: the catcher (SoulCatcherData) catches a soul, the first tattoo of TattooData, into the first
        /// free place of the soul works for its cost in copper; answered with 14307 reason 1 (m_bCatchSuccess 0 when
        /// the works are full or the copper too little).</summary>
        static void OnTattooCatch(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_TATTOO_CATCHCS>(msg, len);
            Role role = s.Role;
            JsonElement catcher;
            int cost = World.TableRows("SoulCatcherData").TryGetValue(cs.m_bCatcherID, out catcher) ? World.Field(catcher, "cost") : -1;
            int pos = Array.IndexOf(role.Souls, (ushort)0);
            var sc = new CMD_TATTOO_INFOSC { m_wInfoReason = (ushort)CONSTANT.TATTOO_INFO_CATCH_SOUL, m_bCurCatcherID = cs.m_bCatcherID };
            if (cost >= 0 && pos >= 0 && role.Copper >= cost)
            {
                role.Copper -= (uint)cost;
                role.Souls[pos] = (ushort)new List<int>(World.TableRows("TattooData").Keys)[0];
                sc.m_bCatchSuccess = 1;
                sc.m_bCatchedSoulPos = (byte)pos;
                sc.m_wCatchedSoulID = role.Souls[pos];
                SendAttributes(s, World.AttrCopper);
            }
            s.Send(TattooInfo, sc);
        }

        /// <summary>14305: the caught soul at m_bPos becomes a tattoo of its id in the tattoo bag (when it has room);
        /// answered with the bag's change and 14307 reason 2.</summary>
        static void OnTattooDropSoul(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_TATTOO_DROPSOULCS>(msg, len);
            Role role = s.Role;
            if (cs.m_bPos >= World.SoulSlots || role.Souls[cs.m_bPos] == 0 || role.Souls[cs.m_bPos] != cs.m_wTattooID) return;
            List<int> placed = s.World.Place(role.TattooBag, role.TattooBagSize, cs.m_wTattooID, 1);
            if (placed == null) return;
            role.Souls[cs.m_bPos] = 0;
            SendChange(s, World.ContainerTattooBag, 0, role.TattooBag, placed);
            s.Send(TattooInfo, new CMD_TATTOO_INFOSC { m_wInfoReason = (ushort)CONSTANT.TATTOO_INFO_DROP_SOUL, m_bCurCatcherID = 1, m_bDroppedSoulPos = cs.m_bPos, m_wDroppedSoulID = cs.m_wTattooID });
        }

        /// <summary>14304: type 0 turns every caught soul into soul force (its TattooData initSoulforce; 14307 reason 3
        /// with the force gained); type 1 turns the bag tattoo at m_bPos into the soul force it holds (the bag's change).</summary>
        static void OnTattooConvert(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_TATTOO_CONVERTCS>(msg, len);
            Role role = s.Role;
            uint gained = 0;
            if (cs.m_bType == 0)
            {
                for (int i = 0; i < World.SoulSlots; i++)
                {
                    JsonElement row;
                    if (role.Souls[i] != 0 && World.TableRows("TattooData").TryGetValue(role.Souls[i], out row)) gained += (uint)World.Field(row, "initSoulforce");
                    role.Souls[i] = 0;
                }
                s.Send(TattooInfo, new CMD_TATTOO_INFOSC { m_wInfoReason = (ushort)CONSTANT.TATTOO_INFO_CONVERT_SOULS, m_bCurCatcherID = 1, m_dwSoulForce = gained });
            }
            else
            {
                PackItem t = cs.m_bPos < role.TattooBagSize ? role.TattooBag[cs.m_bPos] : null;
                if (t == null || t.ObjectType != 8) return;
                gained = t.Capacity + t.SoulForce;
                role.TattooBag[cs.m_bPos] = null;
                SendChange(s, World.ContainerTattooBag, 0, role.TattooBag, new[] { (int)cs.m_bPos });
            }
            role.Attr[(int)CONSTANT.LIFEATT_SOULFORCE] += gained;
            SendAttributes(s, (int)CONSTANT.LIFEATT_SOULFORCE);
        }

        // ---- the wing ----

        static void SendWing(Session s)
        {
            s.Send(CProto.Protocol.CMD_MIRACLE_INFOSC, new CMD_MIRACLE_INFOSC { m_bWingID = s.Role.WingId, m_bWingStar = s.Role.WingStar, m_wWingMerit = s.Role.WingMerit });
        }

        /// <summary>
        /// 19051: one star more for MiracleWingData's price in the chosen currency (StrengMethod: 1 gold, 2 the
        /// strengthen item, 3 copper); replies the MIRACLE_OP_RESULT_* lack codes 1–3 or 4 (strengthened).
        /// </summary>
        static void OnWingStrengthen(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_MIRACLE_WING_STRENGTHENCS>(msg, len);
            Role role = s.Role;
            JsonElement wing;
            var sc = new CMD_MIRACLE_WING_STRENGTHENSC { m_bWingID = role.WingId, m_bWingStar = role.WingStar };
            if (cs.m_bWingID != role.WingId || !World.TableRows("MiracleWingData").TryGetValue(role.WingId, out wing)) return;
            byte result = Pay(s, wing, cs.m_bCurrency, "strengthenGoldNum", "strengthenItemId", "strengthenItemNum", "strengthenCopperNum");
            if (result == 0)
            {
                role.WingStar++;
                result = 4;
            }
            sc.m_bWingStar = role.WingStar;
            sc.m_bResult = result;
            s.Send(CProto.Protocol.CMD_MIRACLE_WING_STRENGTHENSC, sc);
        }

        /// <summary>19052: ten merit more for upgradeGoldNum gold (1) or upgradeItemNum of upgradeItemId (2); 6 when done, 7 when
        /// the merit fills maxLucky: then the next wing (MiracleWingData ID + 1) follows, without stars or merit.</summary>
        static void OnWingUpgrade(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_MIRACLE_WING_UPGRADECS>(msg, len);
            Role role = s.Role;
            JsonElement wing;
            if (cs.m_bWingID != role.WingId || !World.TableRows("MiracleWingData").TryGetValue(role.WingId, out wing)) return;
            byte result = Pay(s, wing, cs.m_bCurrency, "upgradeGoldNum", "upgradeItemId", "upgradeItemNum", null);
            if (result == 0)
            {
                role.WingMerit += 10;
                result = (byte)(role.WingMerit >= World.Field(wing, "maxLucky") && World.TableRows("MiracleWingData").ContainsKey(role.WingId + 1) ? 7 : 6);
            }
            s.Send(CProto.Protocol.CMD_MIRACLE_WING_UPGRADESC, new CMD_MIRACLE_WING_UPGRADESC { m_bWingID = role.WingId, m_wWingMerit = role.WingMerit, m_bResult = result });
            if (result != 7) return;
            role.WingId++;
            role.WingStar = 0;
            role.WingMerit = 0;
            SendWing(s);
        }

        /// <summary>Takes the price in that currency (CONSTANT.MIRACLE_OP_CURR_*): 0 paid, else the MIRACLE_OP_RESULT_LACK* code.</summary>
        static byte Pay(Session s, JsonElement wing, byte currency, string goldField, string itemField, string itemNumField, string copperField)
        {
            Role role = s.Role;
            if (currency == 1)
            {
                int gold = World.Field(wing, goldField);
                if (role.Gold < gold) return 1;
                role.Gold -= (uint)gold;
                SendAttributes(s, World.AttrGold);
            }
            else if (currency == 2)
            {
                int id = World.Field(wing, itemField), n = World.Field(wing, itemNumField);
                if (World.CountOf(role, id) < n) return 2;
                SendChange(s, World.ContainerBag, 0, role.Bag, World.Take(role, id, n));
            }
            else if (currency == 3 && copperField != null)
            {
                int copper = World.Field(wing, copperField);
                if (role.Copper < copper) return 3;
                role.Copper -= (uint)copper;
                SendAttributes(s, World.AttrCopper);
            }
            else return 1;
            return 0;
        }

        // ---- gem fragments and raids ----

        static void SendPieces(Session s)
        {
            int[] p = s.Role.Pieces;
            s.Send((ushort)COMMANDS.ROB_GEM_CNTSC, new CMD_ROB_GEM_CNTSC { m_dwGreenGemCnt = p[0], m_dwBlueGemCnt = p[1], m_dwPurpleGemCnt = p[2], m_dwGoldGemCnt = p[3], m_dwOrangeGemCnt = p[4], m_dwRedGemCnt = p[5] });
        }

        /// <summary>15204: raids made and allowed; PiecesPerGem fragments of each colour make one gem.</summary>
        static void SendRobInfo(Session s)
        {
            const uint n = World.PiecesPerGem;
            s.Send((ushort)COMMAND.CMD_ROB_INFO, new CMD_ROB_INFOSC { m_dwRobCnt = s.Role.Robs, m_dwRobMaxCnt = World.MaxRobs, m_dwGemGreenCombine = n, m_dwGemBlueCombine = n, m_dwGemPurpleCombine = n, m_dwGemGoldCombine = n, m_dwGemOrangeCombine = n, m_dwGemRedCombine = n });
        }

        /// <summary>15206: PiecesPerGem fragments of the colour become its gem (RefineData key colour+2's item) in the bag;
        /// result 0 done, 1 too few fragments or no room. Then the counts (15205).</summary>
        static void OnPieceCombine(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_ROB_GEM_COMBINECS>(msg, len);
            Role role = s.Role;
            JsonElement gem;
            List<int> placed = null;
            if (cs.m_dwGemType < 6 && role.Pieces[cs.m_dwGemType] >= World.PiecesPerGem && World.TableRows("RefineData").TryGetValue((int)cs.m_dwGemType + 2, out gem))
                placed = s.World.Place(role.Bag, role.BagSize, World.Field(gem, "ItemID"), 1);
            if (placed != null) role.Pieces[cs.m_dwGemType] -= World.PiecesPerGem;
            s.Send((ushort)COMMANDS.ROB_GEM_COMBINESC, new CMD_ROB_GEM_COMBINESC { m_dwResult = placed != null ? 0 : 1 });
            if (placed != null) SendChange(s, World.ContainerBag, 0, role.Bag, placed);
            SendPieces(s);
        }

        /// <summary>15201: up to five other roles holding fragments of that colour, with the raider's chance (higher level, better).</summary>
        static void OnRobList(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_ROB_REFRESH_LISTCS>(msg, len);
            Role me = s.Role;
            me.RobGemType = Math.Min(cs.m_dwGemType, 5u);
            var list = new List<RobRole>();
            foreach (Role r in s.World.AllRoles())
                if (r != me && r.Pieces[me.RobGemType] > 0 && list.Count < 5)
                {
                    byte[] name = System.Text.Encoding.UTF8.GetBytes(r.Name);
                    list.Add(new RobRole { m_szName = name, m_szName_arraylen = (short)name.Length, m_baseID = (ushort)r.BaseId, m_bLevel = (byte)r.Level, m_RoleID = r.RoleId,
                        m_nSuRate = (uint)Math.Max(5, Math.Min(95, 50 + 10 * ((int)me.Level - (int)r.Level))) });
                }
            s.Send((ushort)COMMAND.CMD_ROB_REFRESH_LIST, new CMD_ROB_REFRESH_LISTSC { m_arrList = list.ToArray(), m_arrList_arraylen = (short)list.Count });
        }

        /// <summary>15202: a raid on a listed role while raids are left: the answer (the client goes to battle), the two
        /// roles' fight, then the result (15203): a win takes one fragment of the listed colour; then the raid counts.</summary>
        static void OnRobFight(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_ROB_FIGHTCS>(msg, len);
            Role me = s.Role, rival = s.World.FindRole((uint)cs.m_dwRoleID);
            if (rival == null || rival == me || me.Robs >= World.MaxRobs) return;
            me.Robs++;
            uint type = me.RobGemType;
            s.Send((ushort)COMMAND.CMD_ROB_FIGHT, new CMD_ROB_FIGHTSC { m_dwGemType = type });
            bool win = SendRoleFight(s, me, rival);
            int got = win ? Math.Min(1, rival.Pieces[type]) : 0;
            rival.Pieces[type] -= got;
            me.Pieces[type] += got;
            s.Send((ushort)COMMAND.CMD_ROB_FIGHT_RESULT, new CMD_ROB_FIGHT_RESULTSC { m_dwWin = win ? 1 : 0, m_dwGemType = type, m_dwRobCnt = got });
            SendRobInfo(s);
        }
    }
}
