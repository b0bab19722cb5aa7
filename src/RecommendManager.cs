using UnityEngine;

using Assets.Core;
using Assets.Core.DataManager;

using Assets.GameLogic.GameModules.CharacterModule;

using Assets.GameLogic.Data;
/// <summary>
/// Loads RecomData and returns advice text for the master player's row.
/// </summary>
public class RecommendManager : MonoBehaviour {
	
	public static RecommendManager Instance;
	
	public enum RecommendType{
		Practice,//修行
		Forge,//锻造
		Tattoo,//纹身
		Formation,//阵型
		Star,//星格
		Boss,//BOSS推荐属性
	}
	
	private DataManager<RecomData> _RecomDataMgr = new DataManager<RecomData>();
	
	public DataManager<RecomData> RecomDataMgr{
		get{return this._RecomDataMgr;}
	}
	
	void Awake(){
		Instance = this;
		this._RecomDataMgr.Load("Data/RecomData");
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	//根据类型获取推荐信息
	public string  GetRecomData(RecommendType type){
		
		Player player = Module<CharacterManager>.Instance.MasterPlayer();
		
		// The level is used as the table key, truncated to short on lookup.
		int level = (int)player.GetAttribute(CProto.CONSTANT.LIFEATT_LEVEL);
		
		string recommand = string.Empty;
		
		RecomData date = _RecomDataMgr.GetData((short)level) as RecomData;
		
		// An empty string means no row for this key or a Boss request, which has no column here.
		if(date==null)return recommand;
		
		switch(type){
		case RecommendType.Tattoo:
			recommand = date.tattoo;
			break;
		case RecommendType.Star:
			recommand = date.star;
			break;
		case RecommendType.Formation:
			recommand = date.formation;
			break;
		case RecommendType.Boss:
			
			break;
		case RecommendType.Practice:
			recommand = date.practice;
			break;
		case RecommendType.Forge:
			recommand = date.forge;
			break;
		default:
			break;
		}
		
		return recommand;
	}
}
