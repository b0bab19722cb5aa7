/*
 * Tracks the player's position on a graph of LinkNode objects in a dungeon map and runs the events
 * placed on those nodes. Server messages registered in the constructor add, update, touch, settle
 * and remove LinkEvent objects. While the state is inactive (after Suspend), each such call is
 * queued as a FreezedEvent and replayed later by Continue or Operate. Operate first replays that
 * queue. It then moves events through the touching, touched, activating and reserving lists one at
 * a time. Finally it hops the checker one node along _routeSequence, which is filled by manual
 * direction input, by Retreat, or by an A* search in AutoDrive.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Assets.Core;
using Assets.Core.DataManager;
using Assets.Core.Network;
using Assets.GameLogic;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.QuestModule;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.GameLogic.Data;

namespace Assets.GameLogic.GameModules.DungeonModule
{
    /// <summary>
    /// Owns the event and node tables for one dungeon map. It must be disposed to drop its message
    /// handlers and worldmap subscriptions.
    /// </summary>
    public class LinkState : IDisposable
    {
        string _dungeonName;
        bool _active;
        /// <summary>
        /// _entry, _last and _current are node ids into _nodeDict. The value 0 means no node, and
        /// the Entry setter relies on this to seed _current.
        /// </summary>
        int _entry;
        int _last;
        int _current;
        int _maxVisiblePlayers;
        /// <summary>
        /// Event whose activation is in progress. While it is non-null, ProcessEvents starts no
        /// other activation. SettleEvent, RemoveEvent or a node change clears it.
        /// </summary>
        LinkEvent _handlingEvent;
        /// <summary>
        /// Event the player asked to reach through ExecuteEvent. Once it is touched on the current
        /// node, ProcessEvents promotes it to activating.
        /// </summary>
        LinkEvent _targetEvent;
        /// <summary>
        /// In Manual mode RouteNext reads _controlDirection on each step; in Auto mode it follows
        /// _routeSequence until that queue is empty.
        /// </summary>
        GameDefines.MoveType _driveType;
        GameDefines.Dir _controlDirection;
        /// <summary>
        /// Last direction the checker hopped, in camera-relative terms; Retreat steps away from it.
        /// </summary>
        GameDefines.Dir _faceDirection;
        WarpHandle _warpHandle;
        OpenMapHandle _openMapHandle;
        DataManager<EventData> _eventDataMgr = new DataManager<EventData>();
        /// <summary>
        /// Starts true, so routing stays off until Liberalize is called.
        /// </summary>
        bool _grounded = true;
        /// <summary>
        /// Running sums per attribute, filled by AddOutput.
        /// </summary>
        Dictionary<int, int> _outputDict = new Dictionary<int, int>();
        Dictionary<int, LinkEvent> _eventDict = new Dictionary<int, LinkEvent>();
        /// <summary>
        /// Type-10 events in creation order. AdjustVisiblePlayer and AddEvent use an event's index
        /// in this list to decide whether it is visible.
        /// </summary>
        List<LinkEvent> _playerEvents = new List<LinkEvent>();
        /// <summary>
        /// Events forecast for the current node, whose gizmos roll. SetCurrentNode empties this
        /// list.
        /// </summary>
        List<LinkEvent> _eventsProcessing = new List<LinkEvent>();
        /// <summary>
        /// Touch pipeline: server touches land here, PostTouchEvent moves each one to activating,
        /// touched or reserving by its trait, and ActivateEvent moves it from activating to
        /// touched. HasTouched checks all four lists so an event is not touched twice.
        /// </summary>
        List<LinkEvent> _eventsTouching = new List<LinkEvent>();
        List<LinkEvent> _eventsTouched = new List<LinkEvent>();
        List<LinkEvent> _eventsActivating = new List<LinkEvent>();
        List<LinkEvent> _eventsReserving = new List<LinkEvent>();
        /// <summary>
        /// Deferred handler calls recorded while _active is false, replayed in order by
        /// ProcessFreezedEvents.
        /// </summary>
        List<FreezedEvent> _eventsFreezed = new List<FreezedEvent>();
        Dictionary<int, LinkNode> _nodeDict = new Dictionary<int, LinkNode>();
        /// <summary>
        /// Node ids still to hop to, front first. RouteNext dequeues one per call.
        /// </summary>
        Queue<int> _routeSequence = new Queue<int>();

        /// <summary>
        /// Loads event definitions and reads the visible-player cap from PlayerPrefs, with 30 when
        /// unset. It then hooks server message handlers and worldmap callbacks. _active stays
        /// false, so event messages arriving before Continue are frozen.
        /// </summary>
        public LinkState()
        {
            _eventDataMgr.Load("Data/EventData");

            _maxVisiblePlayers = PlayerPrefs.GetInt("MaxScenePlayerCount", 30);

            GameOnlineManager.MainConnection.RegisterMsg(13017, OnEventTouch);
            GameOnlineManager.MainConnection.RegisterMsg(13019, OnEventResult);

            GameOnlineManager.MainConnection.RegisterMsg(13020, OnEventAdd);
            GameOnlineManager.MainConnection.RegisterMsg(13021, OnEventRemove);
            GameOnlineManager.MainConnection.RegisterMsg(13022, OnEventUpdate);

            GameOnlineManager.MainConnection.RegisterMsg(13023, OnEventForceBattle);

            GameOnlineManager.MainConnection.RegisterMsg(12910, OnWorldMapMove);

            // The delegates are kept in fields so Dispose can unsubscribe the same instances it
            // subscribed.
            _warpHandle = DoWarp;
            _openMapHandle = DoOpenMap;
            WorldmapModule.Instance.warpHandle += _warpHandle;
            WorldmapModule.Instance.openMapHandle += _openMapHandle;
		}

        /// <summary>
        /// Undoes every registration made by the constructor and deactivates. It sets the message
        /// manager's Instant flag back to true, as Continue does.
        /// </summary>
        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg(13017, OnEventTouch);
            GameOnlineManager.MainConnection.UnregisterMsg(13019, OnEventResult);

            GameOnlineManager.MainConnection.UnregisterMsg(13020, OnEventAdd);
            GameOnlineManager.MainConnection.UnregisterMsg(13021, OnEventRemove);
            GameOnlineManager.MainConnection.UnregisterMsg(13022, OnEventUpdate);

            GameOnlineManager.MainConnection.UnregisterMsg(13023, OnEventForceBattle);

            GameOnlineManager.MainConnection.UnregisterMsg(12910, OnWorldMapMove);

            WorldmapModule.Instance.warpHandle -= _warpHandle;
            WorldmapModule.Instance.openMapHandle -= _openMapHandle;

            _active = false;
            MessageModule.MessageModule.Instance.MessageMgr.Instant = true;
        }

        /// <summary>
        /// Clears event data, per-node lists and the current position for a new map. _nodeDict,
        /// _active, _grounded, _targetEvent and the visible-player cap are left as they are.
        /// </summary>
        public void Reset()
        {
            _outputDict.Clear();

            _eventDict.Clear();
            _playerEvents.Clear();
            _eventsProcessing.Clear();
            _eventsTouching.Clear();
            _eventsTouched.Clear();
            _eventsActivating.Clear();
            _eventsReserving.Clear();
            _eventsFreezed.Clear();
            _routeSequence.Clear();

            _dungeonName = null;

            _entry = 0;
            _last = 0;
            _current = 0;

            _handlingEvent = null;

            _driveType = GameDefines.MoveType.Manual;
            _controlDirection = GameDefines.Dir.Center;
            _faceDirection = GameDefines.Dir.Center;
        }

        /// <summary>
        /// Deactivates the state. From here on, event handlers freeze their work instead of
        /// applying it, and canRoute returns false. It also turns off the message manager's Instant
        /// flag.
        /// </summary>
        public void Suspend()
        {
            _active = false;

            MessageModule.MessageModule.Instance.MessageMgr.Instant = false;
        }

        /// <summary>
        /// Reactivates the state. With unfreezeEvent true, queued calls are replayed at once;
        /// otherwise they wait for the next Operate.
        /// </summary>
        public void Continue(bool unfreezeEvent)
        {
            _active = true;

            MessageModule.MessageModule.Instance.MessageMgr.Instant = true;

            if (unfreezeEvent)
                ProcessFreezedEvents();
        }

        /// <summary>
        /// Ground blocks routing through canRoute; Liberalize lifts the block.
        /// </summary>
        public void Ground()
        {
            _grounded = true;
        }

        public void Liberalize()
        {
            _grounded = false;
        }

        /// <summary>
        /// Accumulates values: AddOutput(5, 3) followed by AddOutput(5, 2) leaves GetOutput(5) at
        /// 5. An attribute never added reads as 0.
        /// </summary>
        public void AddOutput(int attrib, int value)
        {
            if (_outputDict.ContainsKey(attrib))
                _outputDict[attrib] += value;
            else
                _outputDict[attrib] = value;
        }

        public int GetOutput(int attrib)
        {
            if (_outputDict.ContainsKey(attrib))
                return _outputDict[attrib];

            return 0;
        }

        /// <summary>
        /// Shows the first count type-10 events and hides the rest. The loop covers the larger of
        /// the old cap and count, limited to the list size. Example: with cap 30, count 10 and 25
        /// entries, indices 0 to 9 become visible and 10 to 24 hidden. Nothing changes when count
        /// equals the current cap.
        /// </summary>
        public void AdjustVisiblePlayer(int count)
        {
            if (count != _maxVisiblePlayers)
            {
                int maxPlayerCount = (count > _maxVisiblePlayers) ? count : _maxVisiblePlayers;
                maxPlayerCount = (maxPlayerCount < _playerEvents.Count) ? maxPlayerCount : _playerEvents.Count;

                for (int i = 0; i < maxPlayerCount; i++)
                {
                    LinkEvent linkEvent = _playerEvents[i];

                    bool visible = i < count;
                    linkEvent.Visible = visible;
                }

                _maxVisiblePlayers = count;
            }
        }

        public void EmbodyAllEvents()
        {
            foreach (KeyValuePair<int, LinkEvent> item in _eventDict)
            {
                LinkEvent linkEvent = item.Value;
                linkEvent.MakeCarrier();
            }
        }

        /// <summary>
        /// Current must exist. Forecasts its events and highlights it, without the list reset that
        /// SetCurrentNode performs.
        /// </summary>
        public void InitCurrent()
        {
            LinkNode currentLinkNode = Current;

            ForcastEventsByNode(currentLinkNode);
            currentLinkNode.Highlight(true);
        }

        /// <summary>
        /// True while the current node has forecast events.
        /// </summary>
        public bool EventProcessing
        {
            get { return (_eventsProcessing.Count != 0); }
        }

        /// <summary>
        /// True while any event waits to be post-touched, activated or reserved; canRoute refuses
        /// to move the checker then.
        /// </summary>
        public bool EventOperating
        {
            get { return (_eventsTouching.Count != 0) || (_eventsActivating.Count != 0) || (_eventsReserving.Count != 0); }
        }

        public string DungeonName
        {
            get { return _dungeonName; }
            set { _dungeonName = value; }
        }

        /// <summary>
        /// Sets the entry node and, when no current node is set yet (0), starts there too.
        /// </summary>
        public int Entry
        {
            set
            {
                _entry = value;

                if (_current == 0)
                    _current = _entry;
            }
        }

        public LinkNode Last
        {
            get { return GetLinkNode(_last); }
        }

        public LinkNode Current
        {
            get { return GetLinkNode(_current); }
        }

        public GameDefines.MoveType DriveType
        {
            get { return _driveType; }
            set { _driveType = value; }
        }

        public GameDefines.Dir ControlDirection
        {
            set { _controlDirection = value; }
        }

        public GameDefines.Dir FaceDirection
        {
            get { return _faceDirection; }
        }

        /// <summary>
        /// Returns a fresh array of the nodes, or null rather than an empty array when no nodes are
        /// registered.
        /// </summary>
        public LinkNode[] LinkNodes
        {
            get
            {
                if (_nodeDict.Count > 0)
                {
                    LinkNode[] nodeArray = new LinkNode[_nodeDict.Count];
                    _nodeDict.Values.CopyTo(nodeArray, 0);
                    return nodeArray;
                }

                return null;
            }
        }

        public void ClearLinkNodes()
        {
            _nodeDict.Clear();
        }

        /// <summary>
        /// A duplicate node id is logged and dropped, so the first node with that id is kept.
        /// </summary>
        public void AddLinkNode(LinkNode node)
        {
            try
            {
                _nodeDict.Add(node.nodeId, node);
            }
            catch (System.ArgumentException)
            {
                Debug.Log("Error! Try to add the same node key");
            }
        }

        /// <summary>
        /// Moves the logical position to id; passing the current id does nothing. Each forecast
        /// event of the node being left gets PostTouch and stops rolling, or has its gizmo reset
        /// when forceMove is true. All per-node lists and _handlingEvent are then cleared. Last,
        /// the events of the new node are forecast and the node is highlighted.
        /// </summary>
        public void SetCurrentNode(int id, bool forceMove = false)
        {
            if (_current != id)
            {
                _last = _current;
                _current = id;

                LinkNode last = Last;
                if (last != null)
                {
                    last.Highlight(false);
                }

                foreach (LinkEvent linkEvent in _eventsProcessing)
                {
                    linkEvent.PostTouch();

                    if (linkEvent.Gizmo != null)
                    {
                        if (forceMove)
                            linkEvent.Gizmo.ResetRolling();
                        else
                            linkEvent.Gizmo.Rolling(false);
                    }
                }

                _eventsProcessing.Clear();
                _eventsTouching.Clear();
                _eventsTouched.Clear();
                _eventsActivating.Clear();
                _eventsReserving.Clear();

                _handlingEvent = null;

                LinkNode current = Current;
                if (current != null)
                {
                    ForcastEventsByNode(current);
                    current.Highlight(true);

                    Debug.Log("Current Node: " + current.nodeId);
                }
            }
        }

        public LinkNode GetLinkNode(int id)
        {
            LinkNode node;
            if (_nodeDict.TryGetValue(id, out node))
                return node;

            return null;
        }

        /// <summary>
        /// Strict lookup: returns the first neighbor within 45° of the camera-relative direction.
        /// </summary>
        public LinkNode GetNeighborLinkNode(LinkNode linkNode, GameDefines.Dir dir)
        {
            Vector3 refDir = GetReferencedDir(dir);
            return GetNeighborLinkNodeByRefDir(linkNode, refDir, false);
        }

        /// <summary>
        /// Computes axis-aligned bounds of all node positions, widened on x and z by the biases; y
        /// is not widened. With no nodes, min is (-biasX, 0, -biasZ) and max is (biasX, 0, biasZ).
        /// </summary>
        public void GetLinkNodesBound(float biasX, float biasZ, out Vector3 max, out Vector3 min)
        {
            bool first = false;

            max = Vector3.zero;
            min = Vector3.zero;

            foreach (KeyValuePair<int, LinkNode> node in _nodeDict)
            {
                Vector3 position = node.Value.transform.position;
                // The first position seeds both bounds. Starting from zero instead would pull the
                // origin into the bounds.
                if (!first)
                {
                    max = position;
                    min = position;

                    first = true;
                }
                else
                {
                    max.x = (max.x > position.x) ? max.x : position.x;
                    max.y = (max.y > position.y) ? max.y : position.y;
                    max.z = (max.z > position.z) ? max.z : position.z;

                    min.x = (min.x < position.x) ? min.x : position.x;
                    min.y = (min.y < position.y) ? min.y : position.y;
                    min.z = (min.z < position.z) ? min.z : position.z;
                }
            }

            min.x -= biasX;
            min.z -= biasZ;

            max.x += biasX;
            max.z += biasZ;
        }

        /// <summary>
        /// Paths are child transforms of the path root, named by the smaller id then the larger.
        /// Both (7, 3) and (3, 7) look up "3_7". Returns null when no such child exists.
        /// </summary>
        public LinkPath GetLinkPath(int node0, int node1)
        {
            Transform pathRoot = DungeonModule.Instance.PathRoot;

            string pathName = (node0 < node1) ? String.Format("{0}_{1}", node0, node1) : String.Format("{1}_{0}", node0, node1);
            Transform transform = pathRoot.Find(pathName);
            if (transform != null)
                return transform.GetComponent<LinkPath>();

            return null;
        }

        /// <summary>
        /// Returns a yaw-only rotation facing from nodeFrom to nodeTo, or identity if either node
        /// is null.
        /// </summary>
        public Quaternion GetNodeRotation(LinkNode nodeFrom, LinkNode nodeTo)
        {
            if ((nodeFrom != null) && (nodeTo != null))
            {
                Vector3 dir = nodeTo.transform.position - nodeFrom.transform.position;
                dir.y = 0; // keep only the horizontal direction
                dir.Normalize();

                return Quaternion.LookRotation(dir);
            }

            return Quaternion.identity;
        }

        public LinkEvent GetLinkEvent(int id)
        {
            LinkEvent ev = null;
            if (_eventDict.ContainsKey(id))
            {
                ev = _eventDict[id];
            }

            return ev;
        }

        /// <summary>
        /// The lookups below scan every event linearly, in the dictionary's enumeration order.
        /// </summary>
        public LinkEvent[] GetLinkEventsByBindId(int bindId)
        {
            List<LinkEvent> list = new List<LinkEvent>();

            foreach (KeyValuePair<int, LinkEvent> item in _eventDict)
            {
                LinkEvent ev = item.Value;
                if (ev.BindId == bindId)
                    list.Add(ev);
            }

            return list.ToArray();
        }

        /// <summary>
        /// Returns the first match found, or null.
        /// </summary>
        public LinkEvent GetLinkEventByBindId(int bindId)
        {
            foreach (KeyValuePair<int, LinkEvent> item in _eventDict)
            {
                LinkEvent ev = item.Value;
                if (ev.BindId == bindId)
                    return ev;
            }

            return null;
        }

        public LinkEvent[] GetLinkEventsByQuestId(int questId)
        {
            List<LinkEvent> list = new List<LinkEvent>();

            foreach (KeyValuePair<int, LinkEvent> item in _eventDict)
            {
                LinkEvent ev = item.Value;
                if (ev.QuestId == questId)
                    list.Add(ev);
            }

            return list.ToArray();
        }

        /// <summary>
        /// Falls back to the quest target's isQuestEvent test only when no event carries the
        /// quest's id.
        /// </summary>
        public LinkEvent[] GetLinkEventsByQuest(Quest q)
        {
            LinkEvent[] list = GetLinkEventsByQuestId(q.QuestDataObject.ID);
            if (list.GetLength(0) == 0)
            {
                List<LinkEvent> tempList = new List<LinkEvent>();

                foreach (KeyValuePair<int, LinkEvent> item in _eventDict)
                {
                    LinkEvent linkEvent = item.Value;
                    if (q.Target.isQuestEvent(linkEvent))
                        tempList.Add(linkEvent);
                }

                list = tempList.ToArray();
            }

            return list;
        }

        public LinkEvent GetLinkEventByQuestId(int questId)
        {
            foreach (KeyValuePair<int, LinkEvent> item in _eventDict)
            {
                LinkEvent ev = item.Value;
                if (ev.QuestId == questId)
                    return ev;
            }

            return null;
        }

        public LinkEvent[] GetLinkEventsByType(int type)
        {
            List<LinkEvent> list = new List<LinkEvent>();

            foreach (KeyValuePair<int, LinkEvent> item in _eventDict)
            {
                LinkEvent ev = item.Value;
                if (ev.EventType == type)
                    list.Add(ev);
            }

            return list.ToArray();
        }

        public LinkEvent GetLinkEventByType(int type)
        {
            foreach (KeyValuePair<int, LinkEvent> item in _eventDict)
            {
                LinkEvent ev = item.Value;
                if (ev.EventType == type)
                    return ev;
            }

            return null;
        }

        /// <summary>
        /// Creates the event with the proto's id, or reuses an existing one, then overwrites its
        /// fields from the proto. A repeated add therefore refreshes the existing event. Random is
        /// true for any nonzero m_dwCoef.
        /// </summary>
        public LinkEvent AddEvent(CProto.MapEvent eventProto)
        {
            LinkEvent linkEvent = AddEvent((int)eventProto.m_dwEventID, (int)eventProto.m_wEventType);
            linkEvent.NodeId = (int)eventProto.m_dwNodeID;
            linkEvent.QuestId = (int)eventProto.m_dwQuestID;
            linkEvent.BindId = (int)eventProto.m_dwBindID;
            linkEvent.Random = (eventProto.m_dwCoef != 0) ? true : false;
            linkEvent.Importance = eventProto.m_wImportance;
            linkEvent.PreDramaId = eventProto.m_wPreDrama;
            linkEvent.PostDramaId = eventProto.m_wPostDrama;
            linkEvent.Param0 = eventProto.m_dwParam0;
            linkEvent.Param1 = eventProto.m_dwParam1;

            // ExtraInfo is set only for type 10 (from m_stRole) and type 1 (from m_dwGangID).
            // Other types keep whatever ExtraInfo they had.
            if (eventProto.m_wEventType == 10u)
                linkEvent.ExtraInfo = eventProto.m_stRole;
            else if (eventProto.m_wEventType == 1u)
                linkEvent.ExtraInfo = (int)eventProto.m_dwGangID;

            return linkEvent;
        }

        /// <summary>
        /// Sets the auto-drive target. A new route is planned only for a non-null event that is not
        /// already the target and lies on another node. An event on the current node just becomes
        /// the target, and ProcessEvents activates it once it is touched. Passing null clears the
        /// target.
        /// </summary>
        public void ExecuteEvent(LinkEvent linkEvent)
        {
            if ((linkEvent != null) && (linkEvent != _targetEvent) && (linkEvent.NodeId != _current))
            {
                // The old highlight is removed before the queue is cleared, because HighLightRoute
                // walks _routeSequence to find the segments.
                HighLightRoute(false);
                _routeSequence.Clear();

                AutoDrive(GetLinkNode(linkEvent.NodeId));

                if (_targetEvent != linkEvent)
                    UIMsgCenter.Notify(Localization.GetString("worldmap_autopathing"), true);
            }

            _targetEvent = linkEvent;
        }

        /// <summary>
        /// One update step: replay frozen calls, advance the events, then hop at most one node.
        /// </summary>
        public void Operate()
        {
            ProcessFreezedEvents();

            ProcessEvents();

            RouteNext();
        }

        /// <summary>
        /// Returns to manual control with no target and no queued route. ExecuteEvent(null) only
        /// clears _targetEvent, which is already null here.
        /// </summary>
        public void StopDrive()
        {
            _driveType = GameDefines.MoveType.Manual;
            _targetEvent = null;
            _controlDirection = GameDefines.Dir.Center;

            ExecuteEvent(null);

            HighLightRoute(false);
            _routeSequence.Clear();
        }

        /// <summary>
        /// Switches to Auto. When no route is queued, fills _routeSequence with the A* path to
        /// dest, excluding the current node. An existing route is kept unchanged, and a null dest
        /// only changes the drive type.
        /// </summary>
        public void AutoDrive(LinkNode dest)
        {
            _driveType = GameDefines.MoveType.Auto;

            if ((dest == null) || (_routeSequence.Count != 0))
                return;

            LinkNode current = Current;
            if (current != dest)
            {
                List<LinkNode> nodeList;
                float R = SearchPathByAStar(current, dest, out nodeList);
                if ((R != float.MaxValue) && (nodeList.Count > 1))
                {
                    // nodeList runs from dest back to the start, so reading downward from Count-2
                    // enqueues nodes in travel order. For [D, B, A] with A current, B and then D
                    // are queued.
                    int top = nodeList.Count - 1;
                    while (top > 0)
                        _routeSequence.Enqueue(nodeList[--top].nodeId);
                }

                // Highlights the new route. This runs even when the search failed and the queue
                // stayed empty.
                HighLightRoute(true);
            }
        }

        /// <summary>
        /// Queues a single hop back from the current node and shows the localized text keyed
        /// "event_battle_fail". Directions are tried in this order, each with the strict 45° match:
        /// opposite the facing, a perpendicular of that, the other perpendicular, then the facing
        /// itself.
        /// </summary>
        public void Retreat()
        {
            _driveType = GameDefines.MoveType.Auto;

            GameDefines.Dir opposite = OppositeDirection(_faceDirection);
            Vector3 refDir = GetReferencedDir(opposite);

            LinkNode neighbor = GetNeighborLinkNodeByRefDir(Current, refDir, false);
            if (neighbor == null)
            {
                // OrthoDirection followed by OppositeDirection yields both perpendiculars. From
                // Left this gives Up, then Down; from Down it gives Right, then Left.
                opposite = OrthoDirection(opposite);
                refDir = GetReferencedDir(opposite);

                neighbor = GetNeighborLinkNodeByRefDir(Current, refDir, false);
                if (neighbor == null)
                {
                    opposite = OppositeDirection(opposite);
                    refDir = GetReferencedDir(opposite);

                    neighbor = GetNeighborLinkNodeByRefDir(Current, refDir, false);
                    if (neighbor == null)
                    {
                        opposite = _faceDirection;
                        refDir = GetReferencedDir(opposite);

                        neighbor = GetNeighborLinkNodeByRefDir(Current, refDir, false);
                    }
                }
            }

            _routeSequence.Clear();
            if (neighbor != null)
            {
                // Facing is set opposite to the step, and the checker is turned from the neighbor
                // toward the current node. The checker therefore moves back without turning round.
                _faceDirection = OppositeDirection(opposite);

                Vector3 dir = Current.transform.position - neighbor.transform.position;
                dir.y = 0;

                DungeonModule.Instance.Checker.transform.localRotation = Quaternion.LookRotation(dir);

                _routeSequence.Enqueue(neighbor.nodeId);

                UIMsgCenter.Notify(Localization.GetString("event_battle_fail"), false);
            }
        }

        /// <summary>
        /// Turns the held control direction into at most one queued hop. An adjoin-map transfer
        /// takes precedence; otherwise the fuzzy search picks the neighbor closest to the direction
        /// within 90°. With no such neighbor, the direction is reset to Center so the same input is
        /// not retried on every step.
        /// </summary>
        void ManualDrive()
        {
            _routeSequence.Clear();

            if (_controlDirection != GameDefines.Dir.Center)
            {
                Vector3 refDir = GetReferencedDir(_controlDirection);
                if (!TransferToAdjoinMap(refDir))
                {
                    LinkNode neighbor = GetNeighborLinkNodeByRefDir(Current, refDir, true);
                    if (neighbor != null)
                        _routeSequence.Enqueue(neighbor.nodeId);
                    else
                        _controlDirection = GameDefines.Dir.Center;
                }
            }
        }

        /// <summary>
        /// Warps to the adjoining map when the current node is an adjoin node and the input points
        /// within 45° of the direction from its first neighbor to it. On success it suspends this
        /// state, so incoming events freeze until Continue.
        /// </summary>
        bool TransferToAdjoinMap(Vector3 refDir)
        {
            LinkNode current = Current;
            if ((current == null) || (!current.IsAdjoinNode()) || (current.neighborIds.Length == 0))
                return false;

            LinkNode neighbor = GetLinkNode(current.neighborIds[0]);
            if (neighbor == null)
                return false;

            Vector3 enterDir = current.gameObject.transform.position - neighbor.transform.position;
            // Example: if the first neighbor lies due west of the adjoin node, pushing east warps,
            // while pushing north does not.
            if (Vector3.Angle(enterDir.normalized, refDir) > 45)
                return false;

            uint mapId = WorldmapModule.Instance.GetAdjoinMapId((uint)current.adjoinMapIndex);
            uint nodeId = (uint)current.adjoinMapNodeId;

            WorldmapModule.Instance.ShowLoading = true;
            WorldmapModule.Instance.Warp(mapId, nodeId, 0u, 0u);
            Suspend();

            return true;
        }

        /// <summary>
        /// Converts a screen direction into a horizontal world vector using the main camera. Up
        /// maps to the camera's forward axis with y removed. Center gives a zero vector. The result
        /// is not normalized.
        /// </summary>
        static Vector3 GetReferencedDir(GameDefines.Dir dir)
        {
            Vector3 refDir;

            switch (dir)
            {
                case GameDefines.Dir.Right: refDir = Vector3.right; break;
                case GameDefines.Dir.Up: refDir = Vector3.forward; break;
                case GameDefines.Dir.Left: refDir = -Vector3.right; break;
                case GameDefines.Dir.Down: refDir = -Vector3.forward; break;
                default: refDir = Vector3.zero; break;
            }

            Vector3 camRefDir = Camera.main.transform.TransformDirection(refDir);
            camRefDir.y = 0;

            return camRefDir;
        }

        /// <summary>
        /// Returns a neighbor of linkNode lying toward refDir, skipping ids missing from _nodeDict.
        /// Fuzzy mode picks the smallest angle under 90°. Strict mode returns the first neighbor,
        /// in neighborIds order, within 45°. Returns null when nothing qualifies or linkNode is
        /// null.
        /// </summary>
        LinkNode GetNeighborLinkNodeByRefDir(LinkNode linkNode, Vector3 refDir, bool fuzzy)
        {
            LinkNode neighborLinkNode = null;

            if (linkNode != null)
            {
                List<LinkNode> neighborNodeList = new List<LinkNode>();
                foreach (int neighborId in linkNode.neighborIds)
                {
                    LinkNode node = GetLinkNode(neighborId);
                    if (node != null)
                        neighborNodeList.Add(node);
                }

                Vector3 linkPos = linkNode.gameObject.transform.position;

                if (fuzzy)
                {
                    float minAngle = 0;

                    /* 获得refDir最大误差方向夹角内且被最贴近refDir的邻节点 */
                    foreach (LinkNode neighborLinkNode2 in neighborNodeList)
                    {
                        Vector3 neighborLinkPos = neighborLinkNode2.gameObject.transform.position;

                        Vector3 dir = (neighborLinkPos - linkPos);
                        float angle = Vector3.Angle(dir.normalized, refDir);
                        if (angle < 90)
                        {
                            if (neighborLinkNode == null)
                            {
                                neighborLinkNode = neighborLinkNode2;
                                minAngle = angle;
                            }
                            else if (minAngle > angle)
                            {
                                neighborLinkNode = neighborLinkNode2;
                                minAngle = angle;
                            }
                        }
                    }
                }
                else
                {
                    /* 获得refDir最大误差方向夹角内的邻节点 */
                    foreach (LinkNode neighborLinkNode2 in neighborNodeList)
                    {
                        Vector3 dir = neighborLinkNode2.gameObject.transform.position - linkNode.gameObject.transform.position;
                        if (Vector3.Angle(dir.normalized, refDir) <= 45)
                        {
                            neighborLinkNode = neighborLinkNode2;
                            break;
                        }
                    }
                }
            }

            return neighborLinkNode;
        }

        /// <summary>
        /// Maps the horizontal offset between two nodes to one of four screen directions.
        /// Vector3.Angle against camera right gives 0 to 180. Offsets pointing against the camera's
        /// forward are reflected to 180 to 360, giving a full circle from right: 0 is Right, 90 Up,
        /// 180 Left, 270 Down, each owning a 90° sector. Coincident nodes give Center.
        /// </summary>
        GameDefines.Dir GetRefDirByNeighborLinkNode(LinkNode thisNode, LinkNode targetNode)
        {
            GameDefines.Dir dir = GameDefines.Dir.Center;

            Vector3 refDir = targetNode.transform.position - thisNode.transform.position;
            refDir.y = 0;

            if (refDir != Vector3.zero)
            {
                Vector3 camRight = Camera.main.transform.TransformDirection(Vector3.right);
                float angle = Vector3.Angle(camRight, refDir);

                Vector3 camFwd = Camera.main.transform.TransformDirection(Vector3.forward);
                // Example: an offset pointing straight back toward the camera is 90° from right
                // and has a negative dot with forward. It becomes 270 and maps to Down.
                if (Vector3.Dot(camFwd, refDir) < 0)
                    angle = 360 - angle;

                if ((angle <= 45) || (angle > (315)))
                    dir = GameDefines.Dir.Right;
                else if ((angle > 45) && (angle <= 135))
                    dir = GameDefines.Dir.Up;
                else if ((angle > 135) && (angle <= 225))
                    dir = GameDefines.Dir.Left;
                else if ((angle > 225) && (angle <= (315)))
                    dir = GameDefines.Dir.Down;
            }

            return dir;
        }

        /// <summary>
        /// Routing is allowed only while the state is active and not grounded, with no pending
        /// network reply and no event still being touched, activated or reserved.
        /// </summary>
        bool canRoute()
        {
            if (!_active || _grounded)
                return false;

            if (UIMsgCenter.IsWaitAnyNetMsg() || EventOperating)
                return false;

            return true;
        }

        #region message handler
        /// <summary>
        /// Applies updates first, so moved events are already on their new nodes. Listed events are
        /// then touched only when the message concerns the current node; touches for any other node
        /// are dropped.
        /// </summary>
        void OnEventTouch(ref byte[] data, int msgLen)
        {
            CProto.CMD_MAPEVENT_TOUCHSC msg = new CProto.CMD_MAPEVENT_TOUCHSC();
            msg.Decode(ref data, 0, msgLen);

            foreach (CProto.MapEventUpdate updatedEvent in msg.m_updatedEvents)
            {
                int updatedEventId = (int)updatedEvent.m_dwEventID;
                UpdateEvent(updatedEventId, updatedEvent);
            }

            if ((int)msg.m_dwNodeID == _current)
            {
                foreach (uint eventId in msg.m_touchedEvents)
                {
                    int touchedEventId = (int)eventId;
                    TouchEvent(touchedEventId, null);
                }
            }
        }

        /// <summary>
        /// PostActivate runs before Settle. Settle clears _handlingEvent, which lets ProcessEvents
        /// start the next activation.
        /// </summary>
        void OnEventResult(ref byte[] data, int msgLen)
        {
            CProto.CMD_MAPEVENT_RESULTSC msg = new CProto.CMD_MAPEVENT_RESULTSC();
            msg.Decode(ref data, 0, msgLen);

            int eventId = (int)msg.m_dwEventID;
            PostActivateEvent(eventId, msg);
            SettleEvent(eventId, msg);
        }

        /// <summary>
        /// Each added event goes through EmbodyEvent, which freezes it while the state is inactive.
        /// </summary>
        void OnEventAdd(ref byte[] data, int msgLen)
        {
            CProto.CMD_MAPEVENT_ADDSC msg = new CProto.CMD_MAPEVENT_ADDSC();
            msg.Decode(ref data, 0, msgLen);

            foreach (CProto.MapEvent addedEvent in msg.m_events)
            {
                EmbodyEvent(0, addedEvent);
            }
        }

        void OnEventRemove(ref byte[] data, int msgLen)
        {
            CProto.CMD_MAPEVENT_REMOVESC msg = new CProto.CMD_MAPEVENT_REMOVESC();
            msg.Decode(ref data, 0, msgLen);

            foreach (uint removedEvent in msg.m_events)
            {
                int removedEventId = (int)removedEvent;
                RemoveEvent(removedEventId, null);
            }
        }

        void OnEventUpdate(ref byte[] data, int msgLen)
        {
            CProto.CMD_MAPEVENT_UPDATESC msg = new CProto.CMD_MAPEVENT_UPDATESC();
            msg.Decode(ref data, 0, msgLen);

            foreach (CProto.MapEventUpdate updatedEvent in msg.m_updatedEvents)
            {
                int updatedEventId = (int)updatedEvent.m_dwEventID;
                UpdateEvent(updatedEventId, updatedEvent);
            }
        }

        /// <summary>
        /// Suspends the dungeon state and pushes the battle state.
        /// </summary>
        void OnEventForceBattle(ref byte[] data, int msgLen)
        {
            CProto.CMD_MAPEVENT_FORCE_BATTLESC msg = new CProto.CMD_MAPEVENT_FORCE_BATTLESC();
            msg.Decode(ref data, 0, msgLen);

            DungeonModule.Instance.State.Suspend();
            StateManager.Instance.PushState("BattleState");
        }

        /// <summary>
        /// Only Force moves are acted on. The destination node id is boxed into ForceMove's param.
        /// </summary>
        void OnWorldMapMove(ref byte[] data, int msgLen)
        {
            CProto.CMD_WORLDMAP_MOVESC msg = new CProto.CMD_WORLDMAP_MOVESC();
            msg.Decode(ref data, 0, msgLen);

            int destNodeId = (int)msg.m_dwNodeID;
            GameDefines.MoveType moveType = (GameDefines.MoveType)msg.m_bType;

            if (moveType == GameDefines.MoveType.Force)
                ForceMove(0, destNodeId);
        }
        #endregion

        #region worldmap message function
        void DoWarp(uint result, uint mapId)
        {
            // 只在WorldMapState处理地图渐变需求
        }

        void DoOpenMap(uint mapId)
        {
            // 目前阶段不做大地图
        }
        #endregion

        /// <summary>
        /// Replays a copy of the queue, because a handler may re-freeze itself and RemoveEvent may
        /// replace the list. Replay stops as soon as a call leaves the state inactive, for example
        /// through Suspend; the remaining entries stay queued in order.
        /// </summary>
        void ProcessFreezedEvents()
        {
            if (_eventsFreezed.Count > 0)
            {
                List<FreezedEvent> freezedEventList = new List<FreezedEvent>(_eventsFreezed);
                foreach (FreezedEvent freezedEvent in freezedEventList)
                {
                    if (_active)
                        UnfreezeEvent(freezedEvent);
                    else
                        break;
                }
            }
        }

        /// <summary>
        /// Advances at most one event to activation per call. Nothing starts while an event is
        /// being handled or the state is inactive. A pending level reward suspends the state before
        /// any event moves.
        /// </summary>
        void ProcessEvents()
        {
            if (_handlingEvent != null)
                _handlingEvent.CheckJammed();

            if (_active && (_handlingEvent == null))
            {
                if (LevelRewardModule.LevelRewardModule.Instance.CheckReward())
                {
                    Suspend();
                    return;
                }


                if (_eventsActivating.Count == 0)
                {
                    // Post-touches queued events in order until one needs immediate activation;
                    // the others move to touched or reserving.
                    while (_eventsTouching.Count != 0)
                    {
                        // touch another event automatically
                        int eventId = _eventsTouching[0].EventId;
                        PostTouchEvent(eventId, null);

                        if (_eventsActivating.Count != 0)
                            break;
                    }

                    // With nothing else to activate, the auto-drive target is moved from touched
                    // to activating once it has been touched.
                    if ((_eventsActivating.Count == 0) && (_targetEvent != null) && _eventsTouched.Contains(_targetEvent))
                    {
                        _eventsTouched.Remove(_targetEvent);
                        _eventsActivating.Add(_targetEvent);
                    }
                }

                if (_eventsActivating.Count != 0)
                {
                    CheckerController checker = DungeonModule.Instance.Checker;
                    // Activation waits until the checker stands still.
                    if (checker.Standstill())
                    {
                        int eventId = _eventsActivating[0].EventId;
                        ActivateEvent(eventId, null);
                    }
                }
            }
        }

        /// <summary>
        /// An empty route ends any auto drive and drops the target. In manual mode, the held
        /// direction may queue one hop. Then one node is dequeued, facing is updated from the
        /// camera-relative direction of the hop, and the checker hops there.
        /// </summary>
        void RouteNext()
        {
            if (canRoute())
            {
                if (_routeSequence.Count == 0)
                {
                    _driveType = GameDefines.MoveType.Manual;
                    _targetEvent = null;
                }

                if (_driveType == GameDefines.MoveType.Manual)
                    ManualDrive();

                if (_routeSequence.Count > 0)
                {
                    LinkNode neighborLinkNode = GetLinkNode(_routeSequence.Dequeue());

                    if (neighborLinkNode != null)
                    {
                        _faceDirection = GetRefDirByNeighborLinkNode(Current, neighborLinkNode);
                        DungeonModule.Instance.Checker.Hop(neighborLinkNode, true);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the existing event for a known id, ignoring type. Otherwise it builds a new
        /// event from the EventData row for type. A new type-10 event is created hidden once
        /// _playerEvents already holds _maxVisiblePlayers entries, as for the 31st under the
        /// default cap of 30.
        /// </summary>
        LinkEvent AddEvent(int eventId, int type)
        {
            LinkEvent ev = null;

            if (_eventDict.ContainsKey(eventId))
            {
                ev = _eventDict[eventId];
            }
            else
            {
                bool visible = true;
                if (type == 10)
                {
                    if (_playerEvents.Count >= _maxVisiblePlayers)
                        visible = false;
                }

                EventData data = _eventDataMgr.GetData((short)type) as EventData;

                ev = new LinkEvent(eventId, type, data, visible);
                _eventDict[eventId] = ev;

                if (type == 10)
                    _playerEvents.Add(ev);
            }

            return ev;
        }

        /// <summary>
        /// Forecasts each event id listed on the node that exists in _eventDict.
        /// </summary>
        void ForcastEventsByNode(LinkNode linkNode)
        {
            foreach (int eventId in linkNode.Events)
            {
                LinkEvent linkEvent = GetLinkEvent(eventId);
                if (linkEvent != null)
                    ForcastEvent(linkEvent);
            }
        }

        /// <summary>
        /// Forecast runs once per stay on a node, but the gizmo is set rolling on every call.
        /// </summary>
        void ForcastEvent(LinkEvent linkEvent)
        {
            if (!_eventsProcessing.Contains(linkEvent))
            {
                linkEvent.Forcast();
                _eventsProcessing.Add(linkEvent);
            }

            if (linkEvent.Gizmo != null)
                linkEvent.Gizmo.Rolling(true);
        }

        bool HasTouched(LinkEvent linkEvent)
        {
            return _eventsTouching.Contains(linkEvent) || _eventsTouched.Contains(linkEvent) ||
                _eventsActivating.Contains(linkEvent) || _eventsReserving.Contains(linkEvent);
        }

        /// <summary>
        /// Queues a server-touched event unless it is already in a touch list; random events are
        /// forecast at this point. While inactive, the call is frozen instead.
        /// </summary>
        void TouchEvent(int eventId, object param)
        {
            if (_active)
            {
                LinkEvent linkEvent = GetLinkEvent(eventId);
                if ((linkEvent != null) && !HasTouched(linkEvent))
                {
                    if (linkEvent.Random)
                        ForcastEvent(linkEvent);

                    _eventsTouching.Add(linkEvent);
                }
            }
            else
                FreezeEvent(eventId, TouchEvent, param);
        }

        /// <summary>
        /// Calls Touch and routes the event by its trait: ActiveImmedd goes to activating, ActiveA
        /// and ActiveB go to touched, and Arbitrary goes to reserving. An ActiveA event also stops
        /// being the auto-drive target.
        /// </summary>
        void PostTouchEvent(int eventId, object param)
        {
            if (_active)
            {
                LinkEvent linkEvent = GetLinkEvent(eventId);
                if ((linkEvent != null) && _eventsTouching.Contains(linkEvent))
                {
                    linkEvent.Touch();

                    if (linkEvent.EventTrait == LinkEvent.Trait.ActiveImmedd)
                    {
                        _eventsActivating.Add(linkEvent);
                        _eventsTouching.Remove(linkEvent);
                    }
                    else if (linkEvent.EventTrait == LinkEvent.Trait.ActiveA)
                    {
                        _eventsTouched.Add(linkEvent);
                        _eventsTouching.Remove(linkEvent);

                        if (_targetEvent == linkEvent)
                            _targetEvent = null;
                    }
                    else if (linkEvent.EventTrait == LinkEvent.Trait.ActiveB)
                    {
                        _eventsTouched.Add(linkEvent);
                        _eventsTouching.Remove(linkEvent);
                    }
                    else if (linkEvent.EventTrait == LinkEvent.Trait.Arbitrary)
                    {
                        _eventsReserving.Add(linkEvent);
                        _eventsTouching.Remove(linkEvent);
                    }
                }
            }
            else
                FreezeEvent(eventId, PostTouchEvent, param);
        }

        /// <summary>
        /// Marks the event as handled, moves it to touched and clears it as the target before
        /// calling Activate. ProcessEvents then waits until SettleEvent clears _handlingEvent.
        /// </summary>
        void ActivateEvent(int eventId, object param)
        {
            if (_active)
            {
                LinkEvent linkEvent = GetLinkEvent(eventId);
                if (linkEvent != null)
                {
                    _handlingEvent = linkEvent;

                    _eventsActivating.Remove(linkEvent);
                    _eventsTouched.Add(linkEvent);

                    if (_targetEvent == linkEvent)
                        _targetEvent = null;

                    linkEvent.Activate();
                }
            }
            else
                FreezeEvent(eventId, ActivateEvent, param);
        }

        /// <summary>
        /// Stores the result on the event even while inactive, then either runs PostActivate or
        /// freezes itself with the same message. A param that is not a result message does nothing.
        /// </summary>
        void PostActivateEvent(int eventId, object param)
        {
            CProto.CMD_MAPEVENT_RESULTSC msg = param as CProto.CMD_MAPEVENT_RESULTSC;
            if (msg != null)
            {
                LinkEvent linkEvent = GetLinkEvent(eventId);
                if (linkEvent != null)
                {
                    linkEvent.LastResult = msg;

                    if (_active)
                        linkEvent.PostActivate(msg);
                    else
                        FreezeEvent(eventId, PostActivateEvent, param);
                }
            }
        }

        void SettleEvent(int eventId, object param)
        {
            CProto.CMD_MAPEVENT_RESULTSC msg = param as CProto.CMD_MAPEVENT_RESULTSC;
            if (msg != null)
            {
                LinkEvent linkEvent = GetLinkEvent(eventId);
                if (linkEvent != null)
                {
                    if (_active)
                    {
                        // _handlingEvent is cleared only when it is this event, so settling some
                        // other event does not unblock the current activation.
                        if (_handlingEvent == linkEvent)
                            _handlingEvent = null;

                        linkEvent.Settle(msg);
                    }
                    else
                        FreezeEvent(eventId, SettleEvent, param);
                }
            }
        }

        /// <summary>
        /// eventId is ignored; the MapEvent in param carries the id. An event landing on the
        /// current node is forecast at once. Freezing uses target 0, so RemoveEvent's purge of
        /// frozen calls does not drop a pending add.
        /// </summary>
        void EmbodyEvent(int eventId, object param)
        {
            if (_active)
            {
                CProto.MapEvent mapEvent = param as CProto.MapEvent;
                if (mapEvent != null)
                {
                    LinkEvent linkEvent = AddEvent(mapEvent);
                    if (linkEvent != null)
                    {
                        linkEvent.MakeCarrier();

                        if (linkEvent.NodeId == _current)
                            ForcastEvent(linkEvent);
                    }
                }
            }
            else
                FreezeEvent(0, EmbodyEvent, param);
        }

        /// <summary>
        /// Detaches the event from its node, purges it and removes it from every list. It also
        /// discards frozen calls aimed at its id, then drops the event from both tables.
        /// </summary>
        public void RemoveEvent(int eventId, object param)
        {
            if (_active)
            {
                LinkEvent linkEvent = GetLinkEvent(eventId);
                if (linkEvent != null)
                {
                    LinkNode linkNode = GetLinkNode(linkEvent.NodeId);
                    if (linkNode != null)
                        linkNode.RemoveEvent(linkEvent.EventId);

                    linkEvent.Purge();

                    _eventsProcessing.Remove(linkEvent);
                    _eventsTouching.Remove(linkEvent);
                    _eventsTouched.Remove(linkEvent);
                    _eventsActivating.Remove(linkEvent);
                    _eventsReserving.Remove(linkEvent);

                    if (_handlingEvent == linkEvent)
                        _handlingEvent = null;

                    // The queue is rebuilt into a new list rather than edited in place, and it is
                    // swapped only when something was filtered out.
                    List<FreezedEvent> freezedEvents = new List<FreezedEvent>();
                    foreach (FreezedEvent freezedEvent in _eventsFreezed)
                    {
                        if (freezedEvent.target != linkEvent.EventId)
                            freezedEvents.Add(freezedEvent);
                    }
                    if (freezedEvents.Count != _eventsFreezed.Count)
                    {
                        _eventsFreezed = freezedEvents;
                    }

                    _eventDict.Remove(linkEvent.EventId);
                    _playerEvents.Remove(linkEvent);
                }
            }
            else
                FreezeEvent(eventId, RemoveEvent, param);
        }

        /// <summary>
        /// Applies an update according to the bits of m_cType: 0x01 moves the event to m_dwNodeID,
        /// 0x02 copies both params, 0x04 the bind id, and 0x08 the extra info. Refresh runs for
        /// every update whose event is known.
        /// </summary>
        void UpdateEvent(int eventId, object param)
        {
            if (_active)
            {
                LinkEvent linkEvent = GetLinkEvent(eventId);
                if (linkEvent != null)
                {
                    CProto.MapEventUpdate msg = param as CProto.MapEventUpdate;
                    if (msg != null)
                    {
                        byte type = msg.m_cType;
                        if ((type & 0x01) != 0)
                        {
                            int nodeId = (int)msg.m_dwNodeID;
                            if (linkEvent.NodeId != nodeId)
                            {
                                LinkNode linkNode = GetLinkNode(linkEvent.NodeId);
                                if (linkNode != null)
                                    linkNode.RemoveEvent((int)msg.m_dwEventID);

                                // When the event leaves the current node, it is taken out of every
                                // per-node list and its gizmo stops rolling.
                                if (linkEvent.NodeId == _current)
                                {
                                    _eventsProcessing.Remove(linkEvent);
                                    _eventsTouching.Remove(linkEvent);
                                    _eventsTouched.Remove(linkEvent);
                                    _eventsActivating.Remove(linkEvent);
                                    _eventsReserving.Remove(linkEvent);

                                    if (linkEvent.Gizmo != null)
                                        linkEvent.Gizmo.Rolling(false);
                                }

                                linkEvent.NodeId = nodeId;
                                linkNode = GetLinkNode(linkEvent.NodeId);
                                if (linkNode != null)
                                    linkNode.AddEvent(linkEvent.EventId);

                                if (nodeId == _current)
                                    ForcastEvent(linkEvent);

                                // The target is cleared first so ExecuteEvent's check that the
                                // event is not already the target passes and a route to the new
                                // node is planned.
                                if (_targetEvent == linkEvent)
                                {
                                    _targetEvent = null;
                                    ExecuteEvent(linkEvent);
                                }
                            }
                        }

                        if ((type & 0x02) != 0)
                        {
                            linkEvent.Param0 = msg.m_dwParam0;
                            linkEvent.Param1 = msg.m_dwParam1;
                        }

                        if ((type & 0x04) != 0)
                            linkEvent.BindId = (int)msg.m_dwBindID;

                        if ((type & 0x08) != 0)
                            linkEvent.ExtraInfo = (int)msg.m_dwExtra;

                        linkEvent.Refresh(msg);
                    }
                }
            }
            else
            {
                // While inactive, a move update has m_dwMoveType set to 3 before it is frozen.
                CProto.MapEventUpdate msg = param as CProto.MapEventUpdate;
                byte type = msg.m_cType;
                if ((type & 0x01) != 0)
                {
                    msg.m_dwMoveType = 3;
                }

                FreezeEvent(eventId, UpdateEvent, param);
            }
        }

        /// <summary>
        /// Jumps straight to the node in param. It stops any drive and sets the current node with a
        /// gizmo reset. _last is set to the same id, so Last and Current match afterwards. The
        /// checker is placed on the node, 0.1 units above it.
        /// </summary>
        void ForceMove(int eventId, object param)
        {
            if (_active)
            {
                StopDrive();

                int nodeId = (int)param;
                SetCurrentNode(nodeId, true);
                _last = nodeId;

                LinkNode current = Current;
                if (current != null)
                {
                    GameObject checkerGameObject = DungeonModule.Instance.Checker.gameObject;
                    current.Reside(checkerGameObject, true, new Vector3(0, 0.1f, 0));
                }
            }
            else
                FreezeEvent(eventId, ForceMove, param);
        }

        #region Simple FSM
        /// <summary>
        /// One deferred call, replayed as handler(target, param).
        /// </summary>
        class FreezedEvent
        {
            public int target;
            public LinkEventHandler handler;
            public object param;
        }

        void FreezeEvent(int target, LinkEventHandler handler, object param)
        {
            FreezedEvent freezedEvent = new FreezedEvent();
            freezedEvent.target = target;
            freezedEvent.handler = handler;
            freezedEvent.param = param;
            _eventsFreezed.Add(freezedEvent);
        }

        /// <summary>
        /// Runs the handler before removing the entry. If the handler freezes again, its new entry
        /// is appended and survives.
        /// </summary>
        void UnfreezeEvent(FreezedEvent freezedEvent)
        {
            freezedEvent.handler(freezedEvent.target, freezedEvent.param);
            _eventsFreezed.Remove(freezedEvent);
        }
        #endregion

        /// <summary>
        /// Walks the queued route from the current node and toggles each segment's path. It also
        /// toggles the segment from _last when the current node reports Approaching. Must run
        /// before _routeSequence changes in order to unhighlight the old route.
        /// </summary>
        void HighLightRoute(bool hi)
        {
            int lastNodeId = _current;

            foreach (int currentNodeId in _routeSequence)
            {
                LinkPath path = GetLinkPath(lastNodeId, currentNodeId);

                if (path != null)
                    path.Highlight(hi);

                lastNodeId = currentNodeId;
            }

            if (Current.Approaching)
            {
                LinkPath path = GetLinkPath(_last, _current);

                if (path != null)
                    path.Highlight(hi);
            }
        }

        /// <summary>
        /// Relies on GameDefines.Dir encoding each direction's opposite as its negated value.
        /// </summary>
        static GameDefines.Dir OppositeDirection(GameDefines.Dir dir)
        {
            return (GameDefines.Dir)(-((int)dir));
        }

        /// <summary>
        /// Right or Left (same magnitude) gives Up; any other direction gives Right.
        /// </summary>
        static GameDefines.Dir OrthoDirection(GameDefines.Dir dir)
        {
            int orthoDir = (Math.Abs((int)dir) == (int)GameDefines.Dir.Right) ? (int)GameDefines.Dir.Up : (int)GameDefines.Dir.Right;
            return (GameDefines.Dir)orthoDir;
        }

        #region AStarSearch
        /// <summary>
        /// distanceG is the cost from the start; distanceF is that cost plus the straight-line
        /// estimate to the goal.
        /// </summary>
        class AStarNode
        {
            public enum Status
            {
                InOpen,
                InClose
            }

            public float distanceF;
            public float distanceG;
            public Status status;
            public LinkNode linkNode;
            public AStarNode preAStarNode;
        }

        /// <summary>
        /// Keeps table sorted by ascending distanceF. A node goes after existing ones of equal
        /// cost, so ties leave in insertion order. Inserting F=5 into [3, 5, 8] gives [3, 5, 5
        /// (new), 8].
        /// </summary>
        void InsertByLessDistance(ref List<AStarNode> table, AStarNode node)
        {
            int index = 0;
            while (index < table.Count)
            {
                if (table[index].distanceF > node.distanceF)
                    break;

                index++;
            }
            table.Insert(index, node);
        }

        float Distance(LinkNode node0, LinkNode node1)
        {
            // A-Star: Cost Estimate H
            return Vector3.Distance(node0.transform.position, node1.transform.position);
        }

        /// <summary>
        /// A* over neighborIds, where both edge cost and heuristic are straight-line distances.
        /// Returns the path length, or float.MaxValue on failure. nodeList runs from the last
        /// examined node back to the start, so on success it begins with to and ends with from.
        /// </summary>
        float SearchPathByAStar(LinkNode from, LinkNode to, out List<LinkNode> nodeList)
        {
            // Used only for the timing figure in the log.
            float timestamp = Time.realtimeSinceStartup;

            // Order by a-star from shortest to longest
            List<AStarNode> openNodeList = new List<AStarNode>();
            // Order by a-star from first processed to last
            List<AStarNode> closeNodeList = new List<AStarNode>();
            // Visited node for quickly accessing
            Dictionary<LinkNode, AStarNode> aStarNodes = new Dictionary<LinkNode, AStarNode>();

            bool success = false;
            int numOfSearch = 0;
            AStarNode aStarNode = new AStarNode();

            // 1 push the Start to open
            aStarNode.linkNode = from;
            aStarNode.status = AStarNode.Status.InOpen;
            aStarNode.preAStarNode = null;
            aStarNode.distanceF = 0;
            aStarNode.distanceG = 0;   // cost S->Start
            InsertByLessDistance(ref openNodeList, aStarNode);
            aStarNodes.Add(from, aStarNode);

            // 2 until open empty
            while (openNodeList.Count > 0)
            {
                // (2.1) pop the minimum cost from open
                aStarNode = openNodeList[0];
                // Takes the lowest F first, since the open list is kept sorted.
                openNodeList.RemoveAt(0);

                // (2.2) check the node
                if (aStarNode.linkNode == to)
                {
                    success = true;
                    break;
                }

                // (2.3) process each neighbor of X
                foreach (int id in aStarNode.linkNode.neighborIds)
                {
                    LinkNode neighbor = GetLinkNode(id);

                    float hCost = Distance(neighbor, to);               // cost X
                    float gCost = aStarNode.distanceG
                                + Distance(aStarNode.linkNode, neighbor);   // cost S->X->neighbor
                    float rCost = gCost + hCost;                        // cost S->X->neighbor->Dest

                    // A node seen before is updated only when the new estimate is lower. Open
                    // nodes are re-sorted. Closed ones are reopened, unless the neighbor is the
                    // current node's predecessor.
                    if (aStarNodes.ContainsKey(neighbor))
                    {
                        AStarNode neighborAStarNode = aStarNodes[neighbor];
                        if (neighborAStarNode.status == AStarNode.Status.InOpen)
                        {
                            if (neighborAStarNode.distanceF > rCost)
                            {
                                openNodeList.Remove(neighborAStarNode);

                                neighborAStarNode.preAStarNode = aStarNode;
                                neighborAStarNode.distanceF = rCost;    // update saved minimum rCost
                                neighborAStarNode.distanceG = gCost;    // update saved minimum gCost

                                InsertByLessDistance(ref openNodeList, neighborAStarNode);
                            }
                        }
                        else
                        {
                            if ((neighbor != aStarNode.preAStarNode.linkNode) && (neighborAStarNode.distanceF > rCost))
                            {
                                closeNodeList.Remove(neighborAStarNode);
                                neighborAStarNode.status = AStarNode.Status.InOpen;

                                neighborAStarNode.preAStarNode = aStarNode;
                                neighborAStarNode.distanceF = rCost;    // update saved minimum rCost
                                neighborAStarNode.distanceG = gCost;    // update saved minimum gCost

                                InsertByLessDistance(ref openNodeList, neighborAStarNode);
                            }
                        }
                    }
                    else
                    {
                        AStarNode neighborAStarNode = new AStarNode();

                        neighborAStarNode.linkNode = neighbor;
                        neighborAStarNode.status = AStarNode.Status.InOpen;
                        neighborAStarNode.preAStarNode = aStarNode;
                        neighborAStarNode.distanceF = rCost;
                        neighborAStarNode.distanceG = gCost;

                        InsertByLessDistance(ref openNodeList, neighborAStarNode);
                        aStarNodes.Add(neighbor, neighborAStarNode);
                    }

                    numOfSearch++;
                }

                // (2.4) push X to closed
                aStarNode.status = AStarNode.Status.InClose;
                // The closed list is kept sorted as well, but it is only searched by Remove.
                InsertByLessDistance(ref closeNodeList, aStarNode);
            }

            // distanse
            float distance = (success) ? aStarNode.distanceG : float.MaxValue;

            // path list
            nodeList = new List<LinkNode>();
            // Follows predecessor links back to the start node, which has none and ends the loop.
            do
            {
                nodeList.Add(aStarNode.linkNode);
                aStarNode = aStarNode.preAStarNode;
            } while (aStarNode != null);

            Debug.Log(String.Format("A-Star search. time waste={0};search times={1};node count={2}",
                Time.realtimeSinceStartup - timestamp, numOfSearch, nodeList.Count));

            return distance;
        }
        #endregion
    }
}
