/*
 * Builds a character model from serialized settings: a base prefab, skinned parts merged onto its
 * SkinnedMeshRenderer, weapons bound to named points, a shadow and extra effects.
 * GenerateAppearance is the entry point. It creates the base first and builds the rest only when
 * that succeeds, because every later step parents to or searches under _appearance.
 * SetAppearanceParent should be called beforehand to choose where the model goes. After
 * generation, RebindWeapon moves the existing weapon objects between battle and non-battle points
 * without rebuilding them.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Core;
using Assets.Core.Helper;
using Assets.Core.ResMgr;
using System;
using Object = UnityEngine.Object;

/// <summary>
/// 角色外观模板类
/// </summary>
[Serializable]
public class CharacterAppearance : MonoBehaviour
{
    /// <summary>
    /// 角色的应用部件
    /// </summary>
    [Serializable]
    public class CharacterElement
    {
        /// <summary>
        /// 模型路径
        /// </summary>
        public string MeshName;
        /// <summary>
        /// 材质路径
        /// </summary>
        public string MaterialName;

        public CharacterElement()
        {
            MeshName = string.Empty;
            MaterialName = string.Empty;
        }

        /// <summary>
        /// Copies both paths; CharacterWeapon's copy constructor uses this.
        /// </summary>
        public CharacterElement(CharacterElement element)
        {
            this.MeshName = element.MeshName;
            this.MaterialName = element.MaterialName;
        }
    }

    /// <summary>
    /// 角色需要附加的武器
    /// </summary>
    [Serializable]
    public class CharacterWeapon
    {
        /// <summary>
        /// 武器资源
        /// </summary>
        public CharacterElement WeaponElement;
        /// <summary>
        /// 战斗状态可装备节点名
        /// </summary>
        public string BattleWeaponPoint;
        /// <summary>
        /// 非战状态可装备节点名
        /// </summary>
        public string NonbattleWeaponPoint;

        public CharacterWeapon()
        {
            WeaponElement = new CharacterElement();
            BattleWeaponPoint = string.Empty;
            NonbattleWeaponPoint = string.Empty;
        }

        public CharacterWeapon(CharacterWeapon weapon)
        {
            // Makes a new element, so the copy does not share its WeaponElement with the source.
            WeaponElement = new CharacterElement(weapon.WeaponElement);
            BattleWeaponPoint = weapon.BattleWeaponPoint;
            NonbattleWeaponPoint = weapon.NonbattleWeaponPoint;
        }
    }

    /// <summary>
    /// 角色需要附加的特效
    /// </summary>
    [Serializable]
    public class CharacterEffect
    {
        /// <summary>
        /// 特效路径
        /// </summary>
        public GameObject Effect;
        /// <summary>
        /// 特效坐标偏移
        /// </summary>
        public Vector3 Pos;
        /// <summary>
        /// 特效缩放
        /// </summary>
        public Vector3 Scale;
        /// <summary>
        /// 特效父节点
        /// </summary>
        public string ParentObject;

        public CharacterEffect()
        {
            Effect = null;
            Pos = Vector3.zero;
            // Defaults to unit scale, so an effect with no configured scale keeps its prefab size.
            Scale = Vector3.one;
            ParentObject = string.Empty;
        }

        public CharacterEffect(CharacterEffect effect)
        {
            // The Effect prefab reference is shared with the source, while Pos and Scale are
            // structs and are copied by value.
            Effect = effect.Effect;
            Pos = effect.Pos;
            Scale = effect.Scale;
            ParentObject = effect.ParentObject;
        }
    }

    /// <summary>
    /// 角色的基础模板
    /// </summary>
    public string CharacterBase;

    /// <summary>
    /// 基础模板的可应用部件，包括face、head、hair、chest、pants、legs
    /// </summary>
    public CharacterElement[] CharacterElements;
    /// <summary>
    /// 基础模板需要使用的武器，如双手不需要武器的角色，可不填
    /// </summary>
    public CharacterWeapon[] CharacterWeapons;
    /// <summary>
    /// 是否处在战斗状态
    /// </summary>
    public bool Inbattle;
    /// <summary>
    /// 基础模板需要应用的特效
    /// </summary>
    public CharacterEffect[] CharacterEffects;

    /// <summary>
    /// 角色模型缩放
    /// </summary>
    public Vector3 ScaleFactor = Vector3.one;
    /// <summary>
    /// 角色的阴影，只有x,y轴有效
    /// </summary>
    public Vector2 ShadowScale = Vector2.one;

    // Variables -------------------------

    GameObject _appearance;
    /// <summary>
    /// Parent for the generated model; if it is never set, the model is placed at the scene root.
    /// </summary>
    Transform _parent;
    /// <summary>
    /// Holds weapon instances in the same order as CharacterWeapons, which RebindWeapon relies on
    /// when it indexes by position.
    /// </summary>
    GameObject[] _weapons;
    GameObject _shadow;

    public void SetAppearanceParent(Transform parent)
    {
        _parent = parent;
    }

    public GameObject Appearance
    {
        get
        {
            return _appearance;
        }
    }

    public bool GenerateAppearance()
    {
        // Returns false and builds nothing more when the base asset fails to load.
        bool result = GenerateBase();
        if (result)
        {
            GenerateParts();
            GenerateWeapon();

            GenerateShadow();

            GenerateEffects();
        }

        return result;
    }

    public void RebindWeapon(bool inBattle)
    {
        // i advances for every entry, including null entries and ones whose point is missing, so
        // it stays aligned with _weapons.
        int i = 0;
        foreach (CharacterWeapon weapon in CharacterWeapons)
        {
            Transform obj = null;
            if (weapon != null)
            {
                obj = WelnoRio.GetChildRecursively(_appearance, inBattle ? weapon.BattleWeaponPoint : weapon.NonbattleWeaponPoint);
            }

            // If the point name is not found, the weapon stays under its previous parent.
            if (obj)
            {
                GameObject parentItem = _weapons[i];
                // Local position, scale and rotation are reset so the weapon sits exactly on the
                // bind point.
                parentItem.transform.parent = obj;
                parentItem.transform.localPosition = Vector3.zero;
                parentItem.transform.localScale = Vector3.one;
                parentItem.transform.localRotation = Quaternion.Euler(Vector3.zero);
            }
            i++;
        }
    }
    #region 加载模型
    void GenerateWeapon()
    {
        // With no weapons configured, _weapons is left unassigned.
        if (CharacterWeapons.Length > 0)
        {
            _weapons = new GameObject[CharacterWeapons.Length];
            int i = 0;
            foreach (CharacterWeapon weapon in CharacterWeapons)
            {
                _weapons[i++] = GetElementObject(weapon.WeaponElement);
            }

            // The newly instantiated weapons have no parent until this call binds them to the
            // points for the current Inbattle state.
            RebindWeapon(Inbattle);
        }
    }

    void GenerateEffects()
    {
        if (CharacterEffects.Length > 0)
        {
            foreach (CharacterEffect effect in CharacterEffects)
            {
                if (effect.Effect != null)
                {
                    GameObject parentEffect = Instantiate(effect.Effect) as GameObject;
                    // Effects with an unknown or empty parent name fall back to the model root.
                    Transform parentObj = WelnoRio.GetChildRecursively(_appearance, effect.ParentObject);
                    if (parentObj == null)
                    {
                        parentObj = _appearance.transform;
                    }
                    parentEffect.transform.parent = parentObj;
                    parentEffect.transform.localPosition = effect.Pos;
                    parentEffect.transform.localScale = effect.Scale;
                }
            }

        }
    }



    public void GenerateShadow()
    {
        _shadow = Instantiate(ResourceMgr.Load("Prefabs/Template/ShadowPrefab")) as GameObject;
        _shadow.name = "Shadow";
        _shadow.transform.parent = _appearance.transform;
        // Raised slightly above the root. The 2D ShadowScale maps to x and z with y fixed at 1,
        // e.g. ShadowScale (2, 3) gives local scale (2, 1, 3).
        _shadow.transform.localPosition = new Vector3(0f, 0.015f, 0f);
        _shadow.transform.localScale = new Vector3(ShadowScale.x, 1f, ShadowScale.y);
        WidgetShadow _shadowComponent = _shadow.GetComponent<WidgetShadow>();
        // The shadow component receives the model root, not the shadow's own transform.
        _shadowComponent.appearance = _appearance.transform;
    }

    public void RemoveShadow()
    {
        Destroy(_shadow);
        _shadow = null;
    }
    #endregion

    #region 应用模型
    bool GenerateBase()
    {
        bool result = false;
        if (_appearance)
        {
            // Regeneration removes the old model immediately rather than at frame end, so its
            // hierarchy is gone before the new one is built and searched.
            DestroyImmediate(_appearance);
        }
        // If this load fails, the old model has already been destroyed and false is returned.
        Object modelBase = ResourceMgr.Load(CharacterBase);
        if (modelBase != null)
        {
            _appearance = Instantiate(modelBase) as GameObject;
            _appearance.name = "Appearance";
            _appearance.transform.parent = _parent;
            _appearance.transform.localPosition = Vector3.zero;
            _appearance.transform.localScale = ScaleFactor;
            _appearance.transform.localRotation = Quaternion.Euler(Vector3.zero);
            result = true;
        }

        return result;
    }

    void GenerateParts()
    {
        List<CombineInstance> combineInstances = new List<CombineInstance>();
        List<Material> materials = new List<Material>();
        List<Transform> bones = new List<Transform>();
        // Bone candidates are collected once from the base model's hierarchy; the part objects are
        // not under it.
        Transform[] sceletonList = _appearance.GetComponentsInChildren<Transform>();
        foreach (CharacterElement element in CharacterElements)
        {
            GameObject elementObject = GetElementObject(element);
            if (elementObject)
            {
                SkinnedMeshRenderer elementSkin = elementObject.renderer as SkinnedMeshRenderer;
                materials.AddRange(elementSkin.sharedMaterials);

                // One combine entry per submesh: a part with 2 submeshes followed by a part with 1
                // gives entries (A,0), (A,1), (B,0), in the same order as the materials appended
                // above.
                for (int i = 0; i < elementSkin.sharedMesh.subMeshCount; i++)
                {
                    CombineInstance combineInstance = new CombineInstance();
                    combineInstance.mesh = elementSkin.sharedMesh;
                    combineInstance.subMeshIndex = i;
                    combineInstances.Add(combineInstance);
                }

                string[] bonesname = GetBoneNames(element);
                foreach (string bonename in bonesname)
                {
                    // The first transform with the exact name wins; a name with no match adds no
                    // bone.
                    foreach (Transform bone in sceletonList)
                    {
                        if (bone.name != bonename)
                        {
                            continue;
                        }

                        bones.Add(bone);
                        break;
                    }
                }

                // The part's temporary instance only supplies mesh, materials and bone names, so
                // it is removed once they are collected.
                DestroyImmediate(elementSkin.gameObject);
            }
        }

        SkinnedMeshRenderer skin = _appearance.GetComponent<SkinnedMeshRenderer>();
        skin.sharedMesh = new Mesh();
        // mergeSubMeshes false keeps one submesh per entry so each lines up with a material;
        // useMatrices false uses each part's vertices as stored.
        skin.sharedMesh.CombineMeshes(combineInstances.ToArray(), false, false);
        skin.bones = bones.ToArray();
        skin.sharedMaterials = materials.ToArray();
    }

    public GameObject GetElementObject(CharacterElement element)
    {
        // The object is created without a parent; GenerateParts destroys it after reading it, and
        // GenerateWeapon keeps it and parents it via RebindWeapon.
        GameObject item = Instantiate(ResourceMgr.Load(element.MeshName)) as GameObject;
        item.renderer.sharedMaterial = ResourceMgr.Load(element.MaterialName) as Material;
        return item;
    }

    // Get a bone name list.
    public string[] GetBoneNames(CharacterElement element)
    {
        // The bone list sits beside the mesh asset, e.g. "Characters/Male/Hair01" gives
        // "Characters/Male/bonenames".
        string[] pathSplited = element.MeshName.Split('/');
        string bonepath = string.Empty;
        if (pathSplited.Length < 2)
        {
            // With fewer than two segments, bonepath stays empty and the load below is still
            // attempted.
            Debug.LogWarning("Invalide element name.");
        }
        else
        {
            for (int i = 0; i < pathSplited.Length - 1; i++)
            {
                bonepath = bonepath + pathSplited[i] + "/";
            }
            bonepath = bonepath + "bonenames";
        }
        StringHolder bonenames = Instantiate(ResourceMgr.Load(bonepath)) as StringHolder;
        return bonenames.content;
    }
    #endregion
}
