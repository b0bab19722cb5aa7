/*
 * Tracks camera effects that register themselves, expires timed ones and switches effects on or
 * off by the video setting. CreateImageEffect adds an effect component by type name to a camera,
 * defaulting to the one tagged LastCamera. It sets keepTime, handler and selfDelete before the
 * effect's Start calls AddImageEffect. Update walks the list each frame, removing entries past
 * their end time and applying CheckCap to the rest.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Core;


public class IppManager : MonoBehaviour
{
    public static IppManager Instance;
    private Camera _lastCamera;

    private class IppEffectData
    {
        public BaseCameraEffect ippEffect;
        /// <summary>
        /// Absolute realtimeSinceStartup at which the effect expires, or 0 for no expiry.
        /// </summary>
        public float lifeTime;
    }
    private List<IppEffectData> _effectContainer = new List<IppEffectData>();

    void Awake()
    {
        Instance = this;
        GameObject cameraObj = GameObject.FindGameObjectWithTag("LastCamera");
        if (cameraObj != null)
        {
            _lastCamera = cameraObj.GetComponent<Camera>();
        }
    }

    void Update()
    {
        // i advances only when nothing was removed, so RemoveAt never skips the next entry.
        int i = 0;
        while ( i < _effectContainer.Count)
        {
            float sTime = Time.realtimeSinceStartup;
            var ied = _effectContainer[i];
            float  oTime = ied.lifeTime;
            if (oTime != 0f && oTime < sTime)
            {
                // Self-deleting effects are only dropped from the list. Others are destroyed here,
                // and their OnDestroy then finds no entry left to remove.
                if (ied.ippEffect.selfDelete == false)
                {
                    Destroy(ied.ippEffect);
                }
                 _effectContainer.RemoveAt(i);
            }
            else
            {
                CheckCap(ied.ippEffect);
                i++;
            }
        }
    }

    /// <summary>
    /// 增加CameraEffect
    /// </summary>
    /// <param name="effect">效果名称</param>
    /// <param name="keepTime">生命周期</param>
    /// <param name="handler">将要销毁的回调函数</param>
    /// <returns></returns>
    public BaseCameraEffect CreateImageEffect(Camera cam, string effect, float keepTime, IppEffectWillDestroy handler, bool bSelfDelete = false)
    {
        BaseCameraEffect image = null;

        if (cam == null)
        {
            cam = _lastCamera;
        }

        if (cam != null)
        {
            // The component is added by string name. One that is not a BaseCameraEffect is
            // destroyed again and null is returned.
            Component comp = cam.gameObject.AddComponent(effect);
            if (comp != null)
            {
                image = comp as BaseCameraEffect;
                if (image != null)
                {
                    image.keepTime = keepTime;
                    image.effectDestroyHandler = handler;
                    image.selfDelete = bSelfDelete;
                }
                else
                {
                    Destroy(comp);
                }

            }
        }
        return image;
    }


    /// <summary>
    /// 增加图像特效
    /// </summary>
    /// <param name="ie"></param>
    public void AddImageEffect(BaseCameraEffect ie)
    {
        IppEffectData ieData = new IppEffectData();
        ieData.ippEffect = ie;

        // For example, keepTime 2 added at time 10 expires once the time passes 12.
        ieData.lifeTime = ie.keepTime == 0 ? 0 : Time.realtimeSinceStartup + ie.keepTime;
        
        _effectContainer.Add(ieData);
    }

    /// <summary>
    /// 删除图像特效
    /// </summary>
    /// <param name="ie"></param>
    public void RemoveImageEffect(BaseCameraEffect ie)
    {
        for (int i = 0; i < _effectContainer.Count; i++)
        {
            var ied = _effectContainer[i];
            if (ied.ippEffect == ie)
            {
                _effectContainer.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Valid effects are enabled unless they are Depressible and VideoValue is 0; a missing
    /// settings module counts as 0. Invalid effects keep the enabled state Start gave them.
    /// </summary>
    private void CheckCap(BaseCameraEffect ce)
    {
        if (ce.Valid)
        {
            var settingMod = Module<Assets.GameLogic.GameModules.GameSettingModule.GameSettingModule>.Instance;
            int nVideoValue = settingMod != null ? settingMod.VideoValue : 0;
            bool bDisable = ce.Depressible && (nVideoValue == 0);
            ce.enabled = !bDisable;
        }
    }

}
