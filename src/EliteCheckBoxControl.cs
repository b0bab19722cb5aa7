/*
 * Manages the row of elite chapter titles and highlights the cell whose ChapterId equals Selected.
 * When a draggable panel encloses the row, selecting a chapter springs the row so that cell sits
 * inside the visible clip area. A click on a cell goes through OnClickCell to the WorldMapView on
 * the object named WorldMap.
 */
using UnityEngine;

public class EliteCheckBoxControl : MonoBehaviour 
{
    private UISprite _checkBox1BG;
    private UISprite _checkBox2BG;
    private UISprite _checkBox3BG;

    /// <summary>
    /// ID of the highlighted chapter, 0 before any selection.
    /// </summary>
    public int Selected = 0;
    private string _normalBG = "autobattle_timenormal";
    private string _hlBG = "autobattle_timehl";
    public void SelectChapter(int chapter)
    {
        Selected = chapter;
        ResetBG();
        // If several cells share the ID, the row scrolls to the last one found.
        EliteCheckBoxCell tempCell = null;
        foreach (Transform child in gameObject.transform)
        {
            EliteCheckBoxCell cell = child.gameObject.GetComponent<EliteCheckBoxCell>();
            if (cell != null && cell.ChapterId == Selected)
            {
                tempCell = cell;
            }
        }
        if (tempCell != null)
        {
            UIDraggablePanel uiDraggablePanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
            if (uiDraggablePanel != null)
            {
                // clipRange.x is the center of the visible area, clipRange.z is its width, and 80
                // is the margin kept around the cell. With center 0 and width 400 the visible span
                // is -200 to 200, so a cell at -250 fails this test and the row moves right by
                // 130, leaving the cell at -120.
                if ((tempCell.transform.localPosition.x - 80f) < 
                    (uiDraggablePanel.panel.clipRange.x - uiDraggablePanel.panel.clipRange.z/2))
                {
                    SpringPanel.Begin(gameObject, new Vector3(gameObject.transform.localPosition.x + uiDraggablePanel.panel.clipRange.x - tempCell.transform.localPosition.x - uiDraggablePanel.panel.clipRange.z/2 + 80f,
                        gameObject.transform.localPosition.y, gameObject.transform.localPosition.z), 12f);
                }
                else if ((tempCell.transform.localPosition.x + 80f) >
                    (uiDraggablePanel.panel.clipRange.x + uiDraggablePanel.panel.clipRange.z / 2))
                {
                    // Same center 0 and width 400: a cell at 300 gives 380 > 200, so the row moves
                    // left by 300 + 80 - 200 = 180, leaving the cell at 120.
                    SpringPanel.Begin(gameObject, new Vector3(gameObject.transform.localPosition.x - (tempCell.transform.localPosition.x + 80f - uiDraggablePanel.panel.clipRange.z / 2),
                        gameObject.transform.localPosition.y, gameObject.transform.localPosition.z), 12f);
                }
            }
        }
    }

    public void OnClickCell()
    {
        ResetBG();
        // Finds the map view by the object name WorldMap. If the object or its component is
        // missing, only the highlight changes.
        GameObject tempGO = GameObject.Find("WorldMap");
        if (tempGO != null)
        {
            WorldMapView worldMap = tempGO.GetComponent<WorldMapView>();
            if (worldMap != null)
            {
                worldMap.OnClickEliteTitle((short)Selected);
            }
        }

    }

    public void ResetBG()
    {
        foreach (Transform child in gameObject.transform)
        {
            EliteCheckBoxCell cell = child.gameObject.GetComponent<EliteCheckBoxCell>();
            if (cell != null)
            {
                UISprite chapterUI = cell.GetComponentInChildren<UISprite>();
                // Children without an EliteCheckBoxCell are skipped. Each other child is
                // highlighted only when its ID equals Selected.
                if (cell.ChapterId == Selected)
                {
                    chapterUI.spriteName = _hlBG;
                }
                else
                {
                    chapterUI.spriteName = _normalBG;
                }
            }
        } 
    }

	void Start () 
    {
        ResetBG();
	}
}
