// Stand-in for the game's servers: the items part of a role (bag, worn equipment, tattoo bag and worn tattoos, the
// wing) kept in memory, in the containers the client knows (CONSTANT.BAG 1, WEAR 2, TATTOO 3, TATTOOBAG 4).
using System.Collections.Generic;
using System.Text.Json;

namespace StandInServer
{
    /// <summary>One object in a container slot: an item stack (6), an equipment (7) or a tattoo (8).</summary>
    public class PackItem
    {
        public byte ObjectType;
        public uint ObjectId;
        public ushort BaseId;
        public byte Count = 1;
        public byte Level;          // forge level of an equipment, level of a tattoo
        public uint SoulForce, Capacity, UpgradeNeeded;
        /// <summary>The equipment's unlocked gem sockets.</summary>
        public readonly List<Socket> Sockets = new List<Socket>();
    }

    /// <summary>An unlocked gem socket: the gem's item id (0 when empty), the physical attack it adds (the client's socket
    /// attribute 0) and whether the player locked it against refining.</summary>
    public class Socket
    {
        public uint Gem;
        public int Attack;
        public byte Lock;
    }

    public partial class Role
    {
        public byte BagSize = 20, TattooBagSize = 5;
        public readonly PackItem[] Bag = new PackItem[World.MaxBag];
        public readonly PackItem[] TattooBag = new PackItem[World.MaxTattooBag];
        /// <summary>Worn equipment and worn tattoos, by the wearer's role id (the master or one of its heroes).</summary>
        public readonly Dictionary<uint, PackItem[]> Worn = new Dictionary<uint, PackItem[]>();
        public readonly Dictionary<uint, PackItem[]> WornTattoos = new Dictionary<uint, PackItem[]>();
        public bool StarterItemsGiven;
        /// <summary>The soul works' caught souls (tattoo ids), by position; 0 when empty.</summary>
        public readonly ushort[] Souls = new ushort[World.SoulSlots];
        public byte WingId, WingStar;
        public ushort WingMerit;
        /// <summary>Gem fragments by colour (green … red, the wire's gem type), raids made, the colour last listed.</summary>
        public readonly int[] Pieces = new int[6];
        public uint Robs, RobGemType;

        public PackItem[] WornBy(uint roleId)
        {
            PackItem[] slots;
            if (!Worn.TryGetValue(roleId, out slots)) Worn[roleId] = slots = new PackItem[World.WearSlots];
            return slots;
        }

        public PackItem[] TattoosOf(uint roleId)
        {
            PackItem[] slots;
            if (!WornTattoos.TryGetValue(roleId, out slots)) WornTattoos[roleId] = slots = new PackItem[World.TattooSlots];
            return slots;
        }
    }

    public partial class World
    {
        public const int MaxBag = 60, MaxTattooBag = 20, WearSlots = 6, TattooSlots = 8, MaxStack = 99, SoulSlots = 36, MaxRobs = 10, PiecesPerGem = 5;
        public const byte ContainerBag = 1, ContainerWear = 2, ContainerTattoo = 3, ContainerTattooBag = 4;
        private uint _nextObjectId = 700001;

        /// <summary>ItemData.type of an item id (1 equipment, 7 tattoo, others stack), 0 when the table lacks it.</summary>
        public static int ItemType(int baseId)
        {
            JsonElement row;
            return TableRows("ItemData").TryGetValue(baseId, out row) ? Field(row, "type") : 0;
        }

        public PackItem NewItem(int baseId, int count)
        {
            int type = ItemType(baseId);
            var item = new PackItem { BaseId = (ushort)baseId, ObjectId = _nextObjectId++, Count = (byte)count };
            item.ObjectType = (byte)(type == 1 ? 7 : type == 7 ? 8 : 6);
            if (item.ObjectType != 6) item.Count = 1;
            if (item.ObjectType == 8)
            {
                JsonElement row;
                TableRows("TattooData").TryGetValue(baseId, out row);
                item.Level = 1;
                if (row.ValueKind == JsonValueKind.Object)
                {
                    item.Capacity = (uint)Field(row, "initSoulforce");
                    item.UpgradeNeeded = (uint)Field(row, "ceofUpgrade");
                }
            }
            return item;
        }

        /// <summary>Slots that can take count of baseId in this container (stacks first, then empty slots); null when it does not fit.</summary>
        public List<int> Place(PackItem[] slots, int size, int baseId, int count)
        {
            var changed = new List<int>();
            var copy = (PackItem[])slots.Clone();
            bool stacks = ItemType(baseId) != 1 && ItemType(baseId) != 7;
            for (int i = 0; i < size && count > 0 && stacks; i++)
                if (copy[i] != null && copy[i].BaseId == baseId && copy[i].Count < MaxStack)
                {
                    int n = System.Math.Min(count, MaxStack - copy[i].Count);
                    copy[i] = new PackItem { ObjectType = copy[i].ObjectType, ObjectId = copy[i].ObjectId, BaseId = copy[i].BaseId, Count = (byte)(copy[i].Count + n) };
                    count -= n;
                    changed.Add(i);
                }
            for (int i = 0; i < size && count > 0; i++)
                if (copy[i] == null)
                {
                    int n = stacks ? System.Math.Min(count, MaxStack) : 1;
                    copy[i] = NewItem(baseId, n);
                    count -= n;
                    changed.Add(i);
                }
            if (count > 0) return null;
            foreach (int i in changed) slots[i] = copy[i];
            return changed;
        }

        /// <summary>How many of baseId the bag holds.</summary>
        public static int CountOf(Role role, int baseId)
        {
            int n = 0;
            for (int i = 0; i < role.BagSize; i++)
                if (role.Bag[i] != null && role.Bag[i].BaseId == baseId) n += role.Bag[i].Count;
            return n;
        }

        /// <summary>Takes count of baseId from the bag; returns the slots it changed.</summary>
        public static List<int> Take(Role role, int baseId, int count)
        {
            var changed = new List<int>();
            for (int i = 0; i < role.BagSize && count > 0; i++)
            {
                PackItem it = role.Bag[i];
                if (it == null || it.BaseId != baseId) continue;
                int n = System.Math.Min(count, it.Count);
                it.Count -= (byte)n;
                count -= n;
                if (it.Count == 0) role.Bag[i] = null;
                changed.Add(i);
            }
            return changed;
        }

        /// <summary>What a new role starts with: an equipment, potions, a gift box, a gem, a drawing with its
        /// materials, wing feathers and tonics in the bag, a tattoo in the tattoo bag, green gem fragments and the first wing.</summary>
        public void GiveStarterItems(Role role)
        {
            if (role.StarterItemsGiven) return;
            role.StarterItemsGiven = true;
            foreach (int[] e in new[] { new[] { 1, 1 }, new[] { 2, 3 }, new[] { 3, 1 }, new[] { 4, 2 }, new[] { 6, 1 }, new[] { 5, 2 }, new[] { 9, 5 }, new[] { 10, 2 } })
                Place(role.Bag, role.BagSize, e[0], e[1]);
            Place(role.TattooBag, role.TattooBagSize, 8, 1);
            role.Pieces[0] = 7;
            role.WingId = 1;
        }
    }
}
