/*
 * Lays out the ten nodes of one star map from a tactic level and can continue a chained upgrade
 * toward GoalLevel.
 */
using UnityEngine;
using Assets.Core;
public class StarMap : MonoBehaviour
{
    public StarNode[] Nodes = new StarNode[10];

    public StarNode GoalNode;

    public int PreLevel;

    public int GoalLevel;

    public bool OneKey;

    void Start()
    {
    }

    /// <summary>
    /// Splits level into tier and opened nodes, so level 23 gives PreLevel 2 and three opened
    /// nodes.
    /// </summary>
    public void ResetMap(int level)//level 即 current level
    {
        PreLevel = level / 10;
        int openedNodes = level % 10;

        RefreshNodes(openedNodes);

        // While OneKey is set and level has not passed GoalLevel, the current node is opened;
        // OneKey is cleared first, so each ResetMap call opens at most one node.
        if (OneKey && level <= GoalLevel)
        {
            OneKey = false;
            TacticsView.Instance.StarManager.CurrentStarNode.OpenNode();
        }
    }

    /// <summary>
    /// Node states passed to StarNode.Reset are 1 for opened nodes, 2 for the single next node
    /// (which becomes CurrentStarNode), and 3 for the rest. With 0 opened, node 0 is next and nodes
    /// 1 to 9 are state 3; with 9 opened, nodes 0 to 8 are state 1 and node 9 is next.
    /// </summary>
    void RefreshNodes(int openedNodes)
    {
        if (openedNodes == 0)
        {
            StarNode firstNode = Nodes[0];
            firstNode.Reset(2, openedNodes);
            TacticsView.Instance.StarManager.CurrentStarNode = firstNode;
            for (int i = 1; i < 10; i++)
            {
                StarNode otherNode = Nodes[i];
                otherNode.Reset(3, i);
            }
            return;
        }
        for (int i = 0; i < openedNodes; i++)
        {
            Nodes[i].Reset(1, i);
        }
        if (openedNodes == 9)
        {
            Nodes[openedNodes].Reset(2, openedNodes);
            TacticsView.Instance.StarManager.CurrentStarNode = Nodes[openedNodes];
            return;
        }
        if (openedNodes < 9)
        {
            Nodes[openedNodes].Reset(2, openedNodes);
            TacticsView.Instance.StarManager.CurrentStarNode = Nodes[openedNodes];
        }
        for (int i = openedNodes + 1; i <= 9; i++)
        {
            Nodes[i].Reset(3, i);
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
