/*
 * Rebuilds a vertical list of prompt items from LostInfo entries, each a radio checkbox carrying a
 * Prompt with its type, name, sprite and explanation. Checking an item runs that item's Prompt.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.BattleModule;

using Assets.Core;

public class PromptList: MonoBehaviour {
	
	//UI
	public GameObject failPromptPrefab;
	public GameObject rankEffectPrefab;
	public GameObject host;
	
	void Start () {
	}
	
	void Update()
	{
	}
	
	public void clear() {
		int childcount = gameObject.transform.GetChildCount();
		// Children are destroyed by index over the starting count; Destroy takes effect at end of
		// frame, so the indices stay valid through the loop.
		for(int i=0;i<childcount;i++)
		{
			Transform objt = gameObject.transform.GetChild(i);
			Object.Destroy(objt.gameObject);
		}
	}
	
	public void refreshList(LostInfo[] _lostInfo,int count) {
		clear();
		// The first count entries are used, so count must not exceed the array length; items step
		// down 110 units each, keeping the prefab's local transform across reparenting.
		for(int i=0;i<count;i++) {
			GameObject gameObj = Object.Instantiate(failPromptPrefab) as GameObject;
			if ( gameObj != null ) {
				Transform trans = gameObj.transform;
				Vector3 lpos = trans.localPosition + new Vector3(0,-i*110,0);
				Vector3 lscale = trans.localScale;
				Quaternion lrotation = trans.localRotation;

				trans.parent = transform;
				trans.localPosition = lpos;
				trans.localScale = lscale;
				trans.localRotation = lrotation;

				UICheckbox checkbox = gameObj.GetComponentInChildren<UICheckbox>();
				if(checkbox != null) {
					checkbox.radioButtonRoot = transform;
					checkbox.eventReceiver = gameObject;
					checkbox.functionName = "onCheckPrompt";
				}
				Prompt prompt = gameObj.GetComponent<Prompt>();
				prompt.prompt = _lostInfo[i].promptType;
				
				Transform find = gameObj.transform.FindChild("Name");
				if(find != null) {
					UILabel label = (find.gameObject).GetComponent<UILabel>();
					label.text = _lostInfo[i].Name;
				}
				
				find = gameObj.transform.FindChild("Sprite");
				if(find != null) {
					// Rank prompts get an extra effect under the Sprite child, on the GUI layer
					// with an identity local transform.
					if (_lostInfo[i].promptType == PromptType._rank){
						GameObject go = Object.Instantiate(rankEffectPrefab) as GameObject;
						go.layer = LayerMask.NameToLayer("GUI");
						go.transform.parent = find;
						go.transform.localPosition = Vector3.zero;
						go.transform.localRotation = Quaternion.identity;
						go.transform.localScale = Vector3.one;
					}
					
					UISprite sprite = (find.gameObject).GetComponent<UISprite>();
					sprite.spriteName = _lostInfo[i].spriteName;
					
					//change sprite's scale and position
					if(_lostInfo[i].scale != 0) {
						// Reached only for a non-zero scale; 0 keeps the prefab's sprite scale.
						find.localScale = new Vector3(_lostInfo[i].scale,_lostInfo[i].scale);
						Vector3 pos = find.localPosition;
						find.localPosition = pos;
					}
				}
			
				find = gameObj.transform.FindChild("Label");
				if(find != null) {
					UILabel label = (find.gameObject).GetComponent<UILabel>();
					label.text = _lostInfo[i].explanation;
				}
			}
		}
	}
	
	protected void onCheckPrompt(bool isChecked) {
		if (!isChecked) return;
		
		// Only a checked item acts; its own Prompt component is started.
		GameObject checkObj = UICheckbox.current.gameObject;
		if ( checkObj != null ) {
			Prompt promptObj = checkObj.GetComponent<Prompt>();
			promptObj.startPrompt();
		}
	}
}
