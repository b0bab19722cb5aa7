/*
 * A tooltip that shows a text block, with optional mosaic-item rows taken from an equipment
 * object, an action button, a PvP state icon and a close button. ShowText first destroys the
 * previous rows. It then measures the label, adds the sprite borders, appends the height of the
 * rows and the button, applies the size to the background and shows the tip through the base
 * class. Update gathers the child widgets again every frame before the base Update, so rows added
 * later are also faded. The action button hides the tip and sends the stored function name to the
 * receiver.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.GameLogic.GameModules.PackModule;

public class UITextTip : UITooltip
{
    public static UITextTip Instance;

    public UILabel Text;
    public UISlicedSprite Background;
    public GameObject Button;
    public UILabel ButtonText;
    public UISprite PVPState;
    public GameObject CloseTips;
    public GameObject InlayObjt;
    public GameObject InlayItem;

    private GameObject _reciever;
    private string _functionName;

    /// <summary>
    /// Refilled on each ShowText with the equipment's non-empty mosaic entries, in the same order
    /// as the row children.
    /// </summary>
    public List<CProto.MosaicItemObj> MosaicItems = new List<CProto.MosaicItemObj>();


    private void Awake()
    {
        Instance = this;
    }

    private void OnDestroy()
    {
        Instance = null;
    }

	// Use this for initialization
	void Start () 
    {
        base.Start();
    }
	
	// Update is called once per frame
	void Update () 
    {
        // Widgets are gathered every frame because ShowText adds and destroys row children.
        _widgets = GetComponentsInChildren<UIWidget>();

        base.Update();
	}

    public void ShowText(string tooltipText, string btnText = null, GameObject eventReciever = null,
        string functionName = null, EquipObj equip = null, bool stateShow = false, bool clostShow = false, bool changeColor = false)
    {
        MosaicItems.Clear();
        // Immediate destruction is needed for childCount to fall and end this loop.
        while (0 < InlayObjt.transform.childCount)
        {
            GameObject go = InlayObjt.transform.GetChild(InlayObjt.transform.childCount - 1).gameObject;
            DestroyImmediate(go);
        }
        // A null label or empty text hides the tooltip instead.
        if (Text != null && !string.IsNullOrEmpty(tooltipText))
        {
            if (Text != null)
            {
                Text.text = tooltipText;
            }

            if (Background != null)
            {
                Transform bgTrans = Background.transform;
                Transform textTrans = Text.transform;

                Vector3 textPos = textTrans.localPosition;
                Vector3 textScale = textTrans.localScale;

                _size = Text.relativeSize;
                _size.x *= textScale.x;
                _size.y *= textScale.y;

                // Width is text width plus the left and right borders plus twice the gap between
                // the text's x and the left border; text 100 wide at x 12 with borders of 8 gives
                // 100 + 16 + 8 = 124. Height works the same way with -y, since the text sits below
                // the origin.
                _size.x = _size.x + (Background.border.x + Background.border.z + (textPos.x - Background.border.x) * 2);
                _size.y = _size.y + (Background.border.y + Background.border.w + (-textPos.y - Background.border.y) * 2);
                _size.z = 1;
                if(clostShow)
                {
                    Vector3 tempPos=CloseTips.transform.localPosition;
                    // The close button sits 22 units in from the right edge.
                    tempPos.x = _size.x - 22;
                    CloseTips.transform.localPosition = tempPos;
                }
                Color tempColor=Color.white;
                if(changeColor)
                {
                    tempColor =new Color (224 / 255.0f, 162 / 255.0f, 162 / 255.0f);
                }

                int inlayNum=0;
                if(equip!=null&&equip.m_stMosaicItems.Length>0)
                {
                    for(int i=0;i<equip.m_stMosaicItems.Length;i++)
                    {
                        // Entries that are null or have an object ID of 0 are skipped.
                        if(equip.m_stMosaicItems[i]!=null&&equip.m_stMosaicItems[i].m_dwObjID>0)
                        {
                            MosaicItems.Add(equip.m_stMosaicItems[i]);
                            inlayNum++;
                        }
                    }
                    while(InlayObjt.transform.childCount<inlayNum)
                    {
                        GameObject panel = NGUITools.AddChild(InlayObjt.gameObject, InlayItem);
                        // Rows are spaced 35 apart going down: the first at y 0, the second at
                        // -35.
                        panel.transform.localPosition = new Vector3(0, -35 * (InlayObjt.transform.childCount-1), -50);
                    }
                    for(int j=0;j<MosaicItems.Count;j++)
                    {
                        TipsDiamondItem tipDiamond=InlayObjt.transform.GetChild(j).GetComponent<TipsDiamondItem>();
                        tipDiamond.ResetDiamond(MosaicItems[j]);
                    }
                    // Two rows add 90 to the height; the row group is then lifted to 70 minus the
                    // new height, so it ends just above the bottom area.
                    _size.y+= 35 * inlayNum+20;
                    Vector3 inlayPos=InlayObjt.transform.localPosition;
                    inlayPos.x=Text.transform.localPosition.x+5;
                    inlayPos.y= 35 * inlayNum - _size.y;
                    InlayObjt.transform.localPosition = inlayPos;
                }

                bool test = !string.IsNullOrEmpty(btnText);
                if (test)
                {
                    // A button adds 50 to the height, and the tip is widened to at least the
                    // button background's width.
                    _size.y += 50;
                    Button.SetActiveRecursively(true);
                    _reciever = eventReciever;
                    _functionName = functionName;
                    UISlicedSprite[] Btns=Button.GetComponentsInChildren<UISlicedSprite>(true);
                    Vector3 BtnScale=Btns[0].transform.localScale;
                    _size.x = BtnScale.x > _size.x ? BtnScale.x : _size.x; 

                    Vector3 pos = Button.transform.localPosition;
                    pos.x = _size.x / 2;
                    // The button is centered horizontally and placed 30 above the current bottom,
                    // matching the stacking used in the relationship menu.
                    pos.y = 30 - _size.y;
                    Button.transform.localPosition = pos;
                    ButtonText.text = btnText;
                }

                bgTrans.localScale = _size;
                ShowTip(true);

                Background.color = tempColor;

                PVPState.enabled = stateShow;

                CloseTips.SetActiveRecursively(clostShow);

                if(!test)
                {
                    // With no button text, the button is deactivated after the tip is shown.
                    Button.SetActiveRecursively(false);
                }
            }
        }
        else
        {
            ShowTip(false);
        }
    }

    private void OnBtnClick()
    { 
        ShowTip(false);
        if (_reciever)
        {
            _reciever.SendMessage(_functionName);
        }
    }

    private void CloseShowTips()
    { 
        // Closes the tip without notifying the receiver.
        ShowTip(false);
    }
}
