/*
 * Links a draggable page panel to a PageBar and to listeners, treating the panel's SpringPanel
 * being enabled as "moving". Update acts only when that state changes, then raises DragStartEvent.
 * When motion stops, it finds the centered page, enables only that page's collider, moves the
 * PageBar highlight, raises PageChangeEvent and sets Root's z to -200. When motion starts, it
 * enables every page collider and sets Root's z to -100. ResetPageCount resizes the bar and
 * recenters the pages.
 */
using UnityEngine;

public class ScrollPageController : MonoBehaviour {

    public UIDraggablePanel DragablePanel;
    public UICenterOnChild PageContainer;
    public PageBar PageBar;
    public Transform Root;

    public delegate void DragStart(bool draging) ;
    public event DragStart DragStartEvent;

    public delegate void PageChange(int pageIndex) ;
    public event PageChange PageChangeEvent;

    private SpringPanel _springPanel;
    private bool _draging = false;

    /// <summary>
    /// Does nothing when the count is unchanged; otherwise the dots are rebuilt and Recenter snaps
    /// the panel onto a page.
    /// </summary>
    public void ResetPageCount(int pageCount)
    {
        if (PageBar.PageCount != pageCount)
        {
            PageBar.PageCount = pageCount;

            PageContainer.Recenter();
        }
    }

	// Update is called once per frame
	void Update ()
    {
        if (_springPanel == null)
        {
            // Until a SpringPanel component exists on the panel, Update does nothing; the lookup
            // is retried each frame.
            _springPanel = DragablePanel.GetComponent(typeof (SpringPanel)) as SpringPanel;
            if (_springPanel == null)
            {
                return;
            }
        }

        // Reacting only to transitions makes each start and each stop of motion raise events once.
        if (_draging != _springPanel.enabled )
        {
            _draging = _springPanel.enabled ;

            if (DragStartEvent != null)
            {
                DragStartEvent(_draging) ;
            }
            if (!_draging)
            {   
                // If no page is centered, the stop is ignored: colliders, page index and Root stay
                // as they are.
                if (PageContainer.centeredObject != null)
                {
                    var centerObj = PageContainer.centeredObject.transform;

                    ColliderController colliderController;

                    for (var i = 0; i < PageContainer.transform.childCount; i++)
                    {
                        var pageChild = PageContainer.transform.GetChild(i);
                        colliderController = pageChild.GetComponent(typeof (ColliderController)) as ColliderController;
                        // The child index i is passed to PageBar.CurrentPage, so page children and
                        // dots must be in the same order and count.
                        if (centerObj == pageChild)
                        { 
                            if(colliderController)
                            {
                                colliderController.EnableCollider(true)  ;
                            }  
                            PageBar.CurrentPage = i ;
                            if (PageChangeEvent != null)
                            {
                                PageChangeEvent(i);
                            }
                        }
                        else
                        {
                            if(colliderController)
                            {
                                colliderController.EnableCollider(false) ;
                            }
                        }
                    }

                    if(Root)
                    {
                        var localPos = Root.localPosition ;
                        localPos.z = -200 ;
                        Root.localPosition = localPos ;
                    }
                }
            }
            else
            {
                // While moving, every page takes input again.
                ColliderController colliderController;
                for (var i = 0; i < PageContainer.transform.childCount; i++)
                {
                    var pageChild = PageContainer.transform.GetChild(i);
                    colliderController = pageChild.GetComponent(typeof(ColliderController)) as ColliderController;
                    if (colliderController)
                    {
                        colliderController.EnableCollider(true);
                    }
                }


                if (Root)
                {
                    var localPos = Root.localPosition ;
                    localPos.z = -100 ;
                    Root.localPosition = localPos ;
                }
            }
        }
	}
}
