/*
 * Shows a row of page dots under a "Grid" child, with the current page's dot using ActiveSprit and
 * every other dot using DeactiveSprite. Awake finds the grid and its template "Dot" child. Setting
 * PageCount clones or destroys dots to match the count, repositions and centers the grid, then
 * reapplies CurrentPage. Setting CurrentPage swaps the sprites of the old and new dot. PageCount
 * has no effect until Awake has run, because its setter returns while _grid is null.
 */
using UnityEngine;

public class PageBar : MonoBehaviour {

    private int _currentPage;
    private GameObject _grid;
    private GameObject _pageDot;

    /// <summary>
    /// Starts at 1, so assigning 1 before any other value does nothing.
    /// </summary>
    private int _pageCount = 1 ;

    public string ActiveSprit = "Highlight";
    public string DeactiveSprite = "Dark" ;

	// Use this for initialization
	void Awake () {
        _grid = transform.FindChild("Grid").gameObject;
        _pageDot = _grid.transform.FindChild("Dot").gameObject ;
	}
	
    public int PageCount
    {
        get { return _pageCount; }
        set
        {
            if (_pageCount == value) return;
            if (_grid == null) return;

            _pageCount = value;
            // Zero or negative counts become 1, so the grid always keeps at least one dot.
            if (_pageCount <= 0)
            {
                _pageCount = 1;
            }

            // Resets dot 0 to the dark sprite before dots change; CurrentPage at the end
            // highlights the right one again.
            DeactivePage(0);

            // DestroyImmediate is required here because Destroy is deferred to the end of the
            // frame, so childCount would never drop and this loop would not end.
            while (_pageCount < _grid.transform.childCount)
            {
                GameObject lastChild = _grid.transform.GetChild(_grid.transform.childCount-1).gameObject;
                DestroyImmediate(lastChild);
            }

            while (_grid.transform.childCount < _pageCount)
            {
                GameObject clone = NGUITools.AddChild(_grid, _pageDot);
                clone.transform.localScale = _pageDot.transform.localScale ;
            }

            UIGrid gridCom = _grid.GetComponent(typeof(UIGrid)) as UIGrid;

            gridCom.Reposition();

            if (gridCom.arrangement == UIGrid.Arrangement.Horizontal)
            {
                var localPos = gridCom.transform.localPosition;
                // Shifts the grid by half its total size so the dots are centered on the parent,
                // e.g. cellWidth 20 and 5 pages give x = -50.
                localPos.x = -1f * gridCom.cellWidth * _pageCount / 2f;
                gridCom.transform.localPosition = localPos;
            }
            else
            {
                var localPos = gridCom.transform.localPosition;
                localPos.y =  1f * gridCom.cellHeight * _pageCount / 2f;
                gridCom.transform.localPosition = localPos;
            }

            // Clamps the current page into the new range, e.g. page 4 with a new count of 3
            // becomes page 2.
            if (_currentPage > _pageCount-1)
            {
                _currentPage = _pageCount - 1;
            }
            CurrentPage = _currentPage ;
        }
    }

    /// <summary>
    /// Each grid child must carry a UISprite and index must be below the child count, otherwise
    /// GetChild or the sprite access fails.
    /// </summary>
    private void DeactivePage(int index)
    {
        GameObject go = _grid.transform.GetChild(index).gameObject;
        UISprite sprite = go.GetComponent(typeof(UISprite)) as UISprite ;
        sprite.spriteName = DeactiveSprite;
    }
    private void ActivePage(int index)
    {
        GameObject go = _grid.transform.GetChild(index).gameObject;
        UISprite sprite = go.GetComponent(typeof(UISprite)) as UISprite;
        sprite.spriteName = ActiveSprit;
    }


    public int CurrentPage
    {
        get { return _currentPage; }
        set
        {
            // No range check: value must be a valid dot index, 0 to PageCount - 1.
            DeactivePage(_currentPage);
            _currentPage = value;
            ActivePage(_currentPage);
        }
    }

}
