/*
 * Renders a chapter's monsters through its camera into a render texture, with one EliteMonSite per
 * slot. MakeSnapshot hides every site and queues a loader that Update advances one step per frame.
 * The loader first finishes any site build already running, then destroys the sites whose model
 * path changed, and then builds each monster in list order. bindItem holds the page that shows
 * this stage's texture.
 */
using UnityEngine;
using System.Collections;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.Core.Helper;
using System.Collections.Generic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.DataModule;
using System;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.Core;

public class EliteMonStage : MonoBehaviour 
{
    protected List<EliteMonSite> _siteList = new List<EliteMonSite>();

    public List<EliteMonSite> SiteList
    {
        get { return _siteList; }
    }
    public EliteMonSite site1;
    public EliteMonSite site2;
    public EliteMonSite site3;
    public EliteMonSite site4;
    public EliteMonSite site5;

    public GameObject bindItem;

    // 投影相机
	public Camera cam;
	
	void Awake()
    {
	}
	
	void Start()
    {
        _siteList.Add(site1);
        _siteList.Add(site2);
        _siteList.Add(site3);
        _siteList.Add(site4);
        _siteList.Add(site5);
    }
	
	void Update () 
    {
        // Loading is stepped manually, one MoveNext per frame, instead of as a coroutine. A new
        // MakeSnapshot replaces any load still in progress once the site being loaded is finished.
        if(delayLoadFunction != null)
        {
            if(!delayLoadFunction.MoveNext())
            {
                delayLoadFunction = null;
            }
        }
	}

    /// <summary>
    /// On low-memory devices no models are built. Indices outside the site list are ignored.
    /// </summary>
    public IEnumerator SetAppearance(string strPath, int idx)
    {
        if (WelnoRio.LowMemDevice)
        {
            yield break;
        }

        if(idx >= 0 && idx < _siteList.Count)
        {
            IEnumerator itor = _siteList[idx].SetAppearance(strPath);
            while (itor.MoveNext())
            {
                yield return itor.Current;
            }
        }
    }

    public void ClearStage()
    {
        _siteList.ForEach(site => {
            site.ClearSite();
        });
    }

    public void DestroyStage()
    {
        _siteList.ForEach(site => {
            site.DestroySite();
        });
    }

    public RenderTexture RenderTarget
    {
        get { return cam.targetTexture; }
        set
        {
            cam.targetTexture = value;
            // The camera's aspect follows the target so the image is not stretched; 800 by 256
            // gives 3.125.
            cam.aspect = ((float)value.width / (float)value.height);
        }
    }

    private IEnumerator delayLoadFunction;

    /// <summary>
    /// Iterator of the site build under way, kept so that the next MakeSnapshot can drive it to its
    /// end before starting over.
    /// </summary>
    private IEnumerator currentSiteLoad;

    public void MakeSnapshot(List<SMonGrpIdAndMapId> mongrpList)
    {
        ClearStage();
        delayLoadFunction = FinishThenLoad(currentSiteLoad, DelayLoadShowData(mongrpList));
    }

    private IEnumerator FinishThenLoad(IEnumerator pending, IEnumerator next)
    {
        if (pending != null)
        {
            while (pending.MoveNext())
            {
                yield return pending.Current;
            }
            // The finished site's model ends up active, so the stage is hidden again before the
            // new list loads.
            ClearStage();
        }
        while (next.MoveNext())
        {
            yield return next.Current;
        }
    }

    private IEnumerator DelayLoadShowData(List<SMonGrpIdAndMapId> mongrpList)
    {
        int nIdx = 0;
        // First pass: sites whose built path differs from the new monster's path are destroyed, so
        // the second pass rebuilds them, while matching sites are only reactivated.
        foreach (SMonGrpIdAndMapId grpId in mongrpList)
        {
            MonsterGroupData monData = Module<MonsterGroupMgr>.Instance.GetMonsterGroupData(grpId.MonGrpId);
            int nSiteIdx = nIdx++;
            if (monData != null && _siteList[nSiteIdx].strLastPath != monData.resPath)
            {
                _siteList[nSiteIdx].DestroySite();
            }

        }

        if (WelnoRio.LowMemDevice)
        {
            // On low-memory devices, assets no longer referenced after those destroys are unloaded
            // before the second pass.
            Resources.UnloadUnusedAssets();
        }

        nIdx = 0;
        foreach (SMonGrpIdAndMapId grpId in mongrpList)
        {
            MonsterGroupData monData = Module<MonsterGroupMgr>.Instance.GetMonsterGroupData(grpId.MonGrpId);
            if (monData != null)
            {
                string strPath = monData.resPath;
                int nSiteIdx = nIdx++;

                IEnumerator itor = SetAppearance(strPath, nSiteIdx);
                currentSiteLoad = itor;
                while (itor.MoveNext())
                {
                    yield return itor.Current;
                }
            }

        }
    }
}
