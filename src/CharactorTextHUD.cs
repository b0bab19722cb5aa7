/*
 * Gives a character an on-screen BattleHUD: Start adds the BattleHUD prefab under the shared
 * BattleHUDRoot, and ResetPos places it over the character's v_hud child by projecting through the
 * main camera into the UICamera's space. OnDestroy removes the HUD, since it lives under another
 * root and would outlive the character.
 */
using UnityEngine;
using Assets.Core.Helper;

public class CharactorTextHUD : MonoBehaviour {
    public BattleHUD Hud;

	// Use this for initialization
	void Start () {
        // Without a HUD root no HUD is made and Hud stays null.
        if (null == BattleHUDRoot.go)
        {
            return;
        }

        GameObject hudGO = NGUITools.AddChild(BattleHUDRoot.go, ResourceMgr.Load("Prefabs/BattleHUD") as GameObject);
        this.Hud = hudGO.GetComponent<BattleHUD>();

        this.ResetPos();
	}

    public void ResetPos()
    {
        GameObject UIGO = GameObject.Find("UICamera");
        Transform target = WelnoRio.GetChildRecursively(gameObject, "v_hud");

        if (UIGO == null || target == null)
        {
            Debug.LogError(string.Empty);
            return;
        }

        Camera NGUICamera = UIGO.GetComponent(typeof(Camera)) as Camera;
       
        // World to viewport with the gameplay camera, then viewport back to world with the UI
        // camera, maps the 3D point onto the UI plane.
        Vector3 vector = Camera.main.WorldToViewportPoint(target.position);
        Hud.transform.position = NGUICamera.ViewportToWorldPoint(vector);
        vector = Hud.transform.localPosition;

        //优化:对位置取整，防止位置抖动
        vector.x = Mathf.RoundToInt(vector.x);
        vector.y = Mathf.RoundToInt(vector.y);
        vector.z = -10;
        Hud.transform.localPosition = vector;
    }

    void OnDestroy()
    {
        if (Hud)
        {
            GameObject.Destroy(Hud.gameObject);
            Hud = null; ;
        }
    }
}
