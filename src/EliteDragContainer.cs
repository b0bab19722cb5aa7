/*
 * Builds the swipeable chapter pages inside a draggable panel and gives each page a rendered
 * snapshot of its monsters. Two stages, each with its own render texture, take turns: ShowAtPos
 * takes the stage not used last time, starts its snapshot, and places a new page bound to it at
 * the left, middle or right of the visible area. It then springs the container so the page slides
 * into view. When the spring stops, Update destroys the page bound to the other stage.
 * OnDragFinished turns a long enough drag into a DragLeft or DragRight message to the parent.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Core.Helper;
using Assets.Core;
using Assets.GameLogic.GameModules.Worldmap;

public class EliteDragContainer : MonoBehaviour
{
    public GameObject itemProfab;
    public Transform itemList;

    public EliteMonStage stage1;
    public EliteMonStage stage2;

    protected List<EliteMonStage> stageList = new List<EliteMonStage>();
    protected RenderTexture tex1;

    protected RenderTexture tex2;

    /// <summary>
    /// Index into stageList of the stage that the next ShowAtPos will use. It flips between 0 and
    /// 1.
    /// </summary>
    protected int _backStageIdx;

    protected UIDraggablePanel _dragPanel;

    private GameObject _currentGO;
    private SpringPanel _springPanel;
    /// <summary>
    /// The last enabled state seen on the SpringPanel, which lets Update notice when a spring
    /// animation ends.
    /// </summary>
    private bool _draging;

    public enum ItemPos
    {
        IP_Left = 0,
        IP_Mid = 1,
        IP_Right = 2,
    }

    void Awake()
    {

    }

    public void Clear()
    {
        ClearStage();

        _currentGO = null;
        List<GameObject> childGOs = new List<GameObject>();
        // The template also sits under itemList, so it is skipped. Pages are only hidden here, not
        // destroyed.
        foreach (Transform child in itemList)
        {
            if (child.gameObject == itemProfab)
            {
                continue;
            }
            childGOs.Add(child.gameObject);
        }
        childGOs.ForEach(go => 
        {
            go.SetActiveRecursively(false);
        });
    }
    void Start()
    {
        // The stages and render textures exist only after this runs, so ShowAtPos and
        // DestroyContainer need Start to have happened.
        InitStage();
        _dragPanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
        if (_dragPanel != null)
        {
            _dragPanel.onDragFinished = OnDragFinished;
        }
    }

    public void ClearStage()
    {
        stage1.ClearStage();
        stage2.ClearStage();
    }

    public void DestroyContainer()
    {
        stage1.DestroyStage();
        stage2.DestroyStage();
        tex1.Release();
        tex2.Release();
    }

    private void InitStage()
    {
        // Makes two 800 by 256 targets with a 32-bit depth buffer. Assigning them to the stages
        // also sets each camera's aspect to 800 / 256 = 3.125.
        tex1 = new RenderTexture(800, 256, 32);
        tex1.name = "eliteTex1";
        tex2 = new RenderTexture(800, 256, 32);
        tex2.name = "eliteTex2";
        tex1.Create();
        tex2.Create();

        stage1.RenderTarget = tex1;
        stage2.RenderTarget = tex2;

        stageList.Add(stage1);
        stageList.Add(stage2);

        itemProfab.SetActiveRecursively(false);
        _backStageIdx = 0;
    }

    private void InitPrefab(GameObject go, EliteMonStage stage)
    {
        Transform tran = go.transform;
        tran.parent = itemList;
        tran.localScale = itemProfab.transform.localScale;
        tran.localPosition = itemProfab.transform.localPosition;
        EliteChapterView view = go.GetComponent<EliteChapterView>();
        view.SetTex(stage.RenderTarget);
        stage.bindItem = go;
    }

    protected EliteMonStage GetBackStage()
    {
        int nBackIdx = _backStageIdx;
        // Returns the current index and advances it. Starting at 0, it returns stage 0 and leaves
        // 1, so consecutive pages alternate between the two stages.
        _backStageIdx = (_backStageIdx + 1) % 2;
        return stageList[nBackIdx];
    }

    void Update()
    {
        if (itemProfab.active)
        {
            itemProfab.SetActiveRecursively(false);
        }
        if (_springPanel == null)
        {
            // Until a SpringPanel exists on the drag panel's object, the rest of Update is
            // skipped.
            _springPanel = _dragPanel.GetComponent(typeof(SpringPanel)) as SpringPanel;
            if (_springPanel == null)
            {
                return;
            }
        }

        if(_draging != _springPanel.enabled)
        {
            _draging = _springPanel.enabled;
            if (!_draging)
            {
                // GetBackStage has already advanced, so this index names the stage the latest page
                // did not use, and its page is the one that slid out. Trace: the first page uses
                // stage 0 and leaves 1; the second uses stage 1 and leaves 0; when its spring
                // stops, stage 0's page is destroyed.
                EliteMonStage stage = stageList[_backStageIdx];
                if(stage.bindItem != null)
                {
                    Destroy(stage.bindItem);
                    stage.bindItem = null;
                }
            }
        }
    }
    
    public void ShowAtPos(List<SMonGrpIdAndMapId> idList, ItemPos nPos)
    {
        EliteMonStage backStage = GetBackStage();
        backStage.MakeSnapshot(idList);

        AddItem(nPos, backStage, idList);
    }

    public void AddItem(ItemPos epos, EliteMonStage stage, List<SMonGrpIdAndMapId> mondata)
    {
        GameObject go = Instantiate(itemProfab) as GameObject;
        Transform tran = go.transform;
        tran.parent = itemList;
        tran.localScale = itemProfab.transform.localScale;
        tran.localPosition = itemProfab.transform.localPosition;

        // clipRange.x is the center of the visible area and z is its width. For IP_Left with x = 0
        // and z = 800, the page goes to -800 and the container springs 800 to the right, which
        // centers it. IP_Mid places the page at the center and springs in place.
        float nOffset = _dragPanel.panel.clipRange.x;
        float nEndOffset = 0f;
        if(epos == ItemPos.IP_Left)
        {
            nOffset = _dragPanel.panel.clipRange.x - _dragPanel.panel.clipRange.z;
            nEndOffset = _dragPanel.panel.clipRange.z;
        }
        else if (epos == ItemPos.IP_Right)
        {
            nOffset = _dragPanel.panel.clipRange.x + _dragPanel.panel.clipRange.z;
            nEndOffset = -_dragPanel.panel.clipRange.z;
        }
        
        tran.localPosition = new Vector3(nOffset, tran.localPosition.y, 0);

        // The page is activated before GetComponent and SetMonData so that the clone's Awake runs
        // first. The template it was copied from is inactive, and EliteChapterView fills its slot
        // lists in Awake.
        go.SetActiveRecursively(true);

        EliteChapterView view = go.GetComponent<EliteChapterView>();
        go.name = stage.RenderTarget.name;
        view.SetTex(stage.RenderTarget);
        view.SetMonData(mondata);

        stage.bindItem = go;
        _currentGO = go;

        SpringPanel.Begin(gameObject, new Vector3(gameObject.transform.localPosition.x + nEndOffset, gameObject.transform.localPosition.y, 0), 12);
    }

    private void OnDragFinished()
    {
        if(_currentGO != null)
        {
            // A page more than 200 units left of the visible center counts as a swipe to the left,
            // and more than 200 units right counts as a swipe to the right.
            if(_currentGO.transform.localPosition.x - _dragPanel.panel.clipRange.x < -200)
            {
                transform.parent.gameObject.SendMessage("DragLeft", transform.parent.gameObject, SendMessageOptions.DontRequireReceiver);
            }
            else if (_currentGO.transform.localPosition.x - _dragPanel.panel.clipRange.x > 200)
            {
                transform.parent.gameObject.SendMessage("DragRight", transform.parent.gameObject, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
