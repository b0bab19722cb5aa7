/*
 * Describes one world-map scene: fixed identity fields set at construction, and open, unlock and
 * sweep flags that start false and are changed by callers. The loadable scene name is worked out
 * once, from the dungeon type and template id. MainCity gives the city prefix alone, and Normal
 * and Pvp give the checker prefix plus the template id. For any other type the name is null.
 * AdjoinMaps hands back the same list instance, so callers add neighbouring map ids to it
 * directly.
 */
using System;
using System.Collections.Generic;
using Assets.Core;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.Data;

namespace Assets.GameLogic.GameModules.Worldmap
{
    public class SceneMap
    {
        public static string CityMapPrefix = "MainCity";
        private static string _dungeonMapPrefix = "CheckerMap";

        private int _type;
        private bool _open;
        private bool _unlock;
        private bool _sweepable;

        private uint _id;
        private string _name;
        private string _description;
        private uint _templateId;
        private string _sceneName;
        private List<uint> _adjoinMaps = new List<uint>();

        public SceneMap(int type, uint id, string name, string desc, uint templateId)
        {
            _type = type;
            _id = id;
            _name = name;
            _description = desc;
            _templateId = templateId;

            _sceneName = MakeName(type, templateId);
        }

        public int Type { get { return _type; } }

        public bool Open { get { return _open; } set { _open = value; } }

        public bool Unlock { get { return _unlock; } set { _unlock = value; } }

        public bool Sweepable { get { return _sweepable; } set { _sweepable = value; } }

        public uint Id { get { return _id; } }

        public string Name { get { return _name; } }

        public string Description { get { return _description; } }

        public uint TemplateId { get { return _templateId; } }

        public string SceneName { get { return _sceneName; } }

        public List<uint> AdjoinMaps { get { return _adjoinMaps; } }

        public bool PvpScene { get { return _type == (int)DungeonType.Pvp; } }

        /// <summary>
        /// The template id is padded to at least four digits. For example, 12 gives
        /// "CheckerMap0012", and 12345 gives "CheckerMap12345".
        /// </summary>
        private static String MakeName(int type, uint index)
        {
            if (type == (int)DungeonType.MainCity)
            {
                return String.Format("{0}", CityMapPrefix);
            }
            else if (type == (int)DungeonType.Normal || type == (int)DungeonType.Pvp)
            {
                return String.Format("{0}{1:d4}", _dungeonMapPrefix, index);
            }
            
            return null;
        }
    }
}
