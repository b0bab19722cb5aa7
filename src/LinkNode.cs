/*
 * Component for one node of a dungeon link map. It holds its neighbour ids, an optional node on an
 * adjoining map, the four direction path transforms with their Arrow children, and the ids of
 * events placed on it. LinkEvent.MakeCarrier registers events through AddEvent and places their
 * widgets with Reside. Movement runs through OnLanding, which sets the current node and sends the
 * move request, and OnLanded, which clears the approaching flag and unhighlights the path just
 * travelled. Highlight shows arrows toward neighbours that the dungeon state resolves per
 * direction and tweens this node and its neighbours to a larger scale.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Assets.Core;
using static Assets.GameLogic.GameDefines;
using Assets.GameLogic.GameModules.DungeonModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using CProto;

public class LinkNode : MonoBehaviour {
	
	public enum MarkedEvent
	{
		Normal = 0,
		Monster,					// PVE 随机战斗
		Treasure,					// 宝箱
		AirShip,					// 飞艇
		Resource,					// 资源
		PvpAirShip,                 // 占领飞艇
		PvpCastle,                  // 占领敌方的主城
		PvpFortress,                // 占领中立要塞
		PvpProvision,               // 占领敌方的物资
		PvpLumber,                  // 占领敌方的木材
		PvpTrebuchet,               // 占领敌方有投石车的城市
		Warp,   					// 传送节点
		End
	}

	public int			nodeId;								// 节点ID
	public int[]		neighborIds;						// 邻居节点ID
	public int			adjoinMapIndex;						// 邻居节点所在的地图，0表示本地图
	public int			adjoinMapNodeId;					// 0表示没有邻居节点，非0表示为邻接地图的节点
	public TweenScale	nodeTween;							// 物体 Tween 动画
	public Transform	left;								// 左路径
	public Transform    right;								// 右路径
	public Transform    up;									// 上路径
	public Transform    down;								// 下路径

	public bool         noHilit;							// 不参与高亮
	              
	[HideInInspector] [SerializeField] MarkedEvent _markedNodeEvent = MarkedEvent.Normal;			// PVE节点marked事件type
	[HideInInspector] [SerializeField] MarkedEvent _markedPvPEvent = MarkedEvent.Normal;			// PVP节点marked事件type
	
	[HideInInspector] [SerializeField] string _battleScene;			// 节点的战斗地图
                                                                   
	/// <summary>
	/// Set by OnLanding and cleared by OnLanded.
	/// </summary>
	private bool _approaching = false;			// 是否是正在到达的目的节点
	
	/// <summary>
	/// AddEvent keeps ids unique.
	/// </summary>
	private List<int> _events = new List<int>();

    /// <summary>
    /// All four path transforms must be assigned, since each is dereferenced here; Highlight later
    /// toggles only their Arrow children.
    /// </summary>
    private void Awake()
    {
        left.gameObject.SetActive(true);
        right.gameObject.SetActive(true);
        up.gameObject.SetActive(true);
        down.gameObject.SetActive(true);
    }
	public MarkedEvent MarkedPvEEvent
	{
		get { return _markedNodeEvent; }
		set { _markedNodeEvent = value; }
	}
	public MarkedEvent MarkedPvPEvent
	{
		get { return _markedPvPEvent; }
		set { _markedPvPEvent = value; }
	}
	public string BattleScene
	{
		get { return _battleScene; }
		set { _battleScene = value; }
	}

	/// <summary>
	/// Returns a copy, so changing the array leaves the node's list unchanged.
	/// </summary>
	public int[] Events
	{
		get { return _events.ToArray(); }
	}
	
	public bool Approaching
	{
		get { return _approaching; }
	}
	
	public void AddEvent(int eventId)
	{
		if (!_events.Contains(eventId))
		{
			_events.Add(eventId);
		}
	}
	
	public void RemoveEvent(int eventId)
	{
		// Removing an id that is not present does nothing.
		_events.Remove(eventId);
	}

	/// <summary>
	/// Both values must be nonzero; for example map index 2 with node id 0 is not adjoining.
	/// </summary>
	public bool IsAdjoinNode()
	{
	    return adjoinMapIndex != 0 && adjoinMapNodeId != 0;
	}
	
	/// <summary>
	///  显示事件的物理载体
	/// </summary>
	/// <param name="lookAgainst">若为True，则物体将面向某一邻居节点</param>
	/// <param name="posOffset">物体位置偏移量</param>
	public void Reside(GameObject widget, bool lookAgainst, Vector3 posOffset)
	{
		// A null widget is ignored.
		if( widget != null )
		{
	    	Transform tran = widget.transform;
	    	tran.position = transform.position;

	    	// Without neighbours the widget keeps its current rotation; otherwise it faces the sum
	    	// of unit directions, so neighbours due east and due north give (1,0,1), facing
	    	// north-east.
	    	if (lookAgainst && neighborIds.Length != 0)
	    	{
	    		LinkState linkState = Module<DungeonModule>.Instance.State;
	    		Vector3 sumVec = Vector3.zero;
	    		foreach (int nodeId in neighborIds)
	    		{
	    			LinkNode neighborNode = linkState.GetLinkNode(nodeId);
	    			if (neighborNode != null)
	    			{
	    				Vector3 vec = neighborNode.transform.position - transform.position;
	    				// Height is dropped so that neighbours at other heights do not tilt the
	    				// widget.
	    				vec.y = 0.0f;
	    				vec.Normalize();
	    				
	    				sumVec += vec;
	    			}
	    		}
	    		
	    		tran.localRotation = Quaternion.LookRotation(sumVec);
	    	}

            // The offset is added in world space after rotating.
            tran.position += posOffset;
		}
	}
	
	/// <summary> 便门节点到达事件响应 </summary>
	public void OnLanding()
	{
        // Any pending wait for the move reply is cancelled before a new request, then a fresh wait
        // starts after sending.
        UIMsgCenter.CancelWaitForNetMsg((ushort)GameCmd.CMD_WORLDMAP_MOVESC);

		LinkState state = Module<DungeonModule>.Instance.State;
		// The current node is set locally before the server answers.
		state.SetCurrentNode(nodeId, /* broadcast = */false );
		_approaching = true;
		
		CMD_WORLDMAP_MOVECS req = new CMD_WORLDMAP_MOVECS();
		req.Cmd = (ushort)GameCmd.CMD_WORLDMAP_MOVECS;
		req.m_dwNodeID = (uint)nodeId;	
		req.m_bType    = (byte)state.DriveType;   			
		GameOnlineManager.MainConnection.SendMsg(req);

        UIMsgCenter.WaitForNetMsg((ushort)GameCmd.CMD_WORLDMAP_MOVESC, 2.0f, 60);
	}
	
	/// <summary> 便门节点到达响应 </summary>
	public void OnLanded()
	{
		_approaching = false;

        if (Module<DungeonModule>.Instance != null)
        {
            LinkState state = Module<DungeonModule>.Instance.State;
            LinkNode last = state.Last;
            LinkNode curr = state.Current;
            // Both the previous and the current node must be known to find the path between them.
            if (last != null && curr != null)
            {
                LinkPath path = state.GetLinkPath(last.nodeId, curr.nodeId);
                if (path != null)
                {
                    path.Highlight(false);
                }
            }
        }
	}
	
	/// <summary>
	/// Writes fixed render queues to shared materials, so every object using them changes; LinkPath
	/// uses 3100 and 3101, putting node and arrow after the path and its highlight.
	/// </summary>
	public void ResetRenderMatters()
	{
	    nodeTween.renderer.sharedMaterial.renderQueue = 3102;
		
	    if (!noHilit)
	    {
	        Transform arrow = GetArrowIndicator(Dir.Left);
	        arrow.renderer.sharedMaterial.renderQueue = 3106;
	    }
	}
	
	/// <summary> 节点物理高亮，并将当前节点的邻居节点也一起高亮 </summary>
	public void Highlight(bool hilit)
	{
	    // Nodes marked noHilit skip everything, including scaling their neighbours.
	    if (!noHilit)
	    {       
	        LinkState state = Module<DungeonModule>.Instance.State;
	        
	        Vector3 scaleUp = Vector3.one;
	        Vector3 scaleDn = Vector3.one;
	        // Highlighting scales this node to 2.5 and its neighbours to 2.0 on x and z;
	        // unhighlighting tweens back to one.
	        if (hilit)
	        {
	            scaleUp.Set(2.5f, 1.0f, 2.5f);
	            scaleDn.Set(2.0f, 1.0f, 2.0f);
	
	            // 添加路径高亮指示
	            LinkNode neighbor = state.GetNeighborLinkNode(this, Dir.Left);
	            if (neighbor != null)
	            {
	                Transform arrow = GetArrowIndicator(Dir.Left);
	                arrow.gameObject.SetActive(true);
	                arrow.localScale = Vector3.one;
	                
	                // The neighbour's position in this node's local space picks the side: a
	                // positive z moves the left path to z 0.1, a negative one to -0.1.
	                Vector3 p = transform.InverseTransformPoint(neighbor.transform.position);
					Vector3 x = this.left.transform.localPosition;
					x.z = p.z > 0 ? 0.1f : -0.1f;
					this.left.transform.localPosition = x;
	            }
	            neighbor = state.GetNeighborLinkNode(this, Dir.Right);
	            if (neighbor != null)
	            {
	                Transform arrow = GetArrowIndicator(Dir.Right);
	                arrow.gameObject.SetActive(true);
	                arrow.localScale = Vector3.one;
	                
	                Vector3 p = transform.InverseTransformPoint(neighbor.transform.position);
	                Vector3 x = this.right.transform.localPosition;
					x.z = p.z > 0 ? 0.1f : -0.1f;
	                this.right.transform.localPosition = x;
	            }
	            neighbor = state.GetNeighborLinkNode(this, Dir.Up);
	            if (neighbor != null)
	            {
	                Transform arrow = GetArrowIndicator(Dir.Up);
	                arrow.gameObject.SetActive(true);
	                arrow.localScale = Vector3.one;
	                
	                Vector3 p = transform.InverseTransformPoint(neighbor.transform.position);
	                Vector3 x = this.up.transform.localPosition;
					// Up and down paths shift along x instead of z.
					x.x = p.x > 0 ? 0.1f : -0.1f;
	                this.up.transform.localPosition = x;
	            }
	            neighbor = state.GetNeighborLinkNode(this, Dir.Down);
	            if (neighbor != null)
	            {
	                Transform arrow = GetArrowIndicator(Dir.Down);
	                arrow.gameObject.SetActive(true);
	                arrow.localScale = Vector3.one;
	                
	                Vector3 p = transform.InverseTransformPoint(neighbor.transform.position);
	                Vector3 x = this.down.transform.localPosition;
					x.x = p .x > 0 ? 0.1f : -0.1f; 
	                this.down.transform.localPosition = x;
	            }
	        }
	        else
	        {
		        // 删除路径高亮指示
		        Transform arrowIndicator = GetArrowIndicator(Dir.Left);
		        arrowIndicator.gameObject.SetActive(false);
		        
		        arrowIndicator = GetArrowIndicator(Dir.Right);
		        arrowIndicator.gameObject.SetActive(false);
		
		        arrowIndicator = GetArrowIndicator(Dir.Up);
		        arrowIndicator.gameObject.SetActive(false);
		        
		        arrowIndicator = GetArrowIndicator(Dir.Down);
		        arrowIndicator.gameObject.SetActive(false);
	        }
	        
	        // 高亮节点
	        List<LinkNode> neighborNodes = new List<LinkNode>();
	        // Neighbour ids the state cannot resolve are skipped.
	        foreach (int nodeId in neighborIds)
	        {
	        	LinkNode neighborNode = state.GetLinkNode(nodeId);
	        	if (neighborNode != null)
	        	{
	        		neighborNodes.Add(neighborNode);
	        	}
	        }
	        foreach (LinkNode a in neighborNodes)      
	        {
	            // Each tween is re-enabled, given its start and target scale, and reset so it
	            // plays again from the start.
	            a.nodeTween.enabled = true;
				
				a.nodeTween.from = Vector3.one;
				a.nodeTween.to = scaleDn;
				
				a.nodeTween.Reset();
	        }
	         
			nodeTween.enabled = true;
	
			nodeTween.from = Vector3.one;
			nodeTween.to = scaleUp;
	
			nodeTween.Reset();
	    }
	}
	
	/// <summary>
	/// Finds the child named Arrow under the matching path; callers use the result without a null
	/// check, so each path needs that child.
	/// </summary>
	private Transform GetArrowIndicator(Dir dir)
	{
	    switch (dir)
	    {
	        case Dir.Left:
	            return left.Find("Arrow");
	        case Dir.Right:
	            return right.Find("Arrow");
	        case Dir.Up:
	            return up.Find("Arrow");
	        case Dir.Down:
	            return down.Find("Arrow");        
	    }
	    
	    return null;
	}
}
