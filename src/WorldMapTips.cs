/*
 * A clickable tips panel with name, description and level labels. Clicking it calls InitialTips on
 * its assigned world map view.
 */
using UnityEngine;

using Assets.Core;

using Assets.GameLogic.GameModules.Worldmap;

using CProto;

public class WorldMapTips : MonoBehaviour 
{
	public WorldMapView worldMapView;

	public UILabel nameLabel;
	public UILabel describeLabel;
	public UILabel levelLabel;
	public UIButton doAll;
	void Start () 
	{

	}

	void OnClick () 
	{
		worldMapView.InitialTips();
	}
}
