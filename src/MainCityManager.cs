/*
 * Keeps the arena statue in the main city. It requests statue data from StatueModule on wake,
 * again after 60 s, and every 1800 s after that. CreateArenaStatue rebuilds the statue only when
 * given a different role: it clears every child under ArenaPlayerRoot, spawns the role through
 * CharacterManager, and restyles it with statue shaders, a light effect and a fixed pose.
 */
using UnityEngine;
using Assets.Core.Helper;
using Core = Assets.Core;
using GameModules = Assets.GameLogic.GameModules;

public class MainCityManager : MonoBehaviour
{
    public Transform ArenaPlayerRoot;
    private CProto.SimpleRoleBase _currentArenaRole;
    public CProto.SimpleRoleBase CurrentArenaRole { get { return _currentArenaRole; } }

    private CProto.SimpleRoleBase _currentAGRole;
    private Animation _playerAnimation;
    
    public static MainCityManager Instance;
	void Awake () {
        Instance = this;
        RefreshStatue();
	}
	
	void Start () {
        InvokeRepeating("RefreshStatue", 60, 1800);
    }

    void RefreshStatue()
    {
        Core.Module<GameModules.StatueModule.StatueModule>.Instance.RequestStatue();
    }
	
    public void CreateArenaStatue(CProto.SimpleRoleBase roleInfo)
    {
        Transform slotParent = ArenaPlayerRoot;
        if (slotParent == null)
        {
            return;
        }
        if (_currentArenaRole == null)
        {
            _currentArenaRole = roleInfo;
        }
        else
        {
            // Roles are compared by reference, so a new role object with the same data still
            // triggers a rebuild.
            if (_currentArenaRole == roleInfo)
            {
                return;
            }
            _currentArenaRole = roleInfo;
        }
        // Children are destroyed immediately, last first, so childCount drops on each pass and the
        // loop ends.
        while (slotParent.childCount > 0)
        {
            GameObject root = slotParent.GetChild(slotParent.childCount - 1).gameObject;
            GameObject.DestroyImmediate(root);
        }

        GameObject agGo = Core.Module<GameModules.CharacterModule.CharacterManager>.Instance.CreatePlayer(roleInfo, false, true);
        if (agGo != null)
        {
            agGo.transform.parent = slotParent;
            WelnoRio.SetLayer(agGo, slotParent.gameObject.layer);
            // Placement is fixed: lowered 1.2 units, turned 80 degrees about Y, and scaled to
            // double size.
            agGo.transform.localPosition = new Vector3(0, -1.2f, 0);
            agGo.transform.localRotation = Quaternion.Euler(0, 80, 0);
            agGo.transform.localScale = Vector3.one * 2f;

            Transform app = agGo.transform.Find("Appearance");
            if (app != null)
            {
                Transform shadow = app.Find("Shadow");
                NGUITools.AddChild(app.gameObject, ResourceMgr.Load("Prefabs/Effect/UI/diaoxiang_light") as GameObject);
                if (shadow != null)
                {
                    Destroy(shadow.gameObject);
                }
            }

            // The animation is looked up under the whole root, and the male-zs clip plays only if
            // the model has it.
            _playerAnimation = slotParent.gameObject.GetComponentInChildren<Animation>();
            if (_playerAnimation != null)
            {
                AnimationClip clip = _playerAnimation.GetClip("male-zs");
                if (clip != null)
                {
                    _playerAnimation.Play("male-zs");
                }
            }
            WelnoRio.SetMaterialShader(agGo, "DRAVEVAN/StatueEffect", 2000);


            // remove winginstance effects to save draw calls.
            Transform shanBang = Core.Helper.WelnoRio.GetChildRecursively(agGo, "v_chibang");
            // When the v_chibang child exists, its particles are stopped, its shader is replaced,
            // and one Animation component under it is removed.
            if(shanBang != null)
            {
                Core.Helper.WelnoRio.EnableParticle(shanBang.gameObject, false);
                Core.Helper.WelnoRio.SetMaterialShader(shanBang.gameObject, "DRAVEVAN/StatueWingEffect", 3107);
                var anim = shanBang.GetComponentInChildren<Animation>();
                Destroy(anim);
            }
        }
    }
	void LateUpdate () {
	}
}
