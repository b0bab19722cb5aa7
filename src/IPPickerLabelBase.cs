/*
 * Builds a row of widgets for each slot the cycler creates: two text labels, a small icon sprite,
 * a background highlight, an icon frame, a quality backdrop and a quality-number label.
 * MakeWidgetComponents asks the cycler for seven parallel arrays of widgets and records their
 * count. InitWidgets then walks those arrays with one shared index and gives each slot its font or
 * atlas, sprite name, colour, pivot, placeholder text, position, scale and draw depth.
 * GetCenterWidget returns the title label of whichever slot the cycler marks as centre.
 */
using UnityEngine;

public abstract class IPPickerLabelBase : IPPickerBase
{
    protected IPPickerLabelBase()
    {
        return;
    }

    public override UIWidget GetCenterWidget()
    {
        // The cycler's centre index goes straight into uiLabels, so it must lie within the label
        // array, which holds one label per cycler slot.
        return this.uiLabels[this.cycler.CenterWidgetIndex];
    }

    protected override void InitWidgets()
    {
        var i = 0;
        // One index i serves all seven arrays, so every array must have at least uiLabels.Length
        // entries or the loop throws part way through.
        while (i < this.uiLabels.Length)
        {
            this.uiLabels[i].font = this.font;
            // MakePixelPerfect runs before the explicit localScale below, so the fixed 35 by 35
            // scale replaces any scale it applies.
            this.uiLabels[i].MakePixelPerfect();
            this.uiLabels[i].color = this.widgetsColor;
            this.uiLabels[i].pivot = this.widgetsPivot;
            this.uiLabels[i].text = "Title";
            this.uiLabels[i].cachedTransform.localScale = new Vector3(35f, 35f, -1f);
            this.uiLabels[i].cachedTransform.localPosition = this.widgetOffsetInPicker;
            this.uiLabels1[i].font = this.font;
            this.uiLabels1[i].MakePixelPerfect();
            this.uiLabels1[i].color = this.widgetsColor;
            this.uiLabels1[i].pivot = this.widgetsPivot;
            this.uiLabels1[i].text = "Description";
            this.uiLabels1[i].cachedTransform.localPosition = new Vector3(-46f, -13f, 0f);
            this.uiSprites[i].atlas = this.atlasIcon;
            this.uiSprites[i].spriteName = "diamond";
            this.uiSprites[i].color = this.widgetsColor;
            this.uiSprites[i].pivot = this.widgetsPivot;
            this.uiSprites[i].cachedTransform.localPosition = new Vector3(-130f, 0f, -3f);
            // Depths set the draw order within a slot: the background at 100 is lowest, the
            // quality backdrop at 101 sits above it, and the two icon sprites at 102 draw on top.
            this.uiSprites[i].depth = 102;
            ((Component)this.uiSprites[i]).transform.localScale = new Vector3(50f, 50f, 0f);
            this.uiBGSprites[i].atlas = this.atlas;
            this.uiBGSprites[i].spriteName = "tactics_itemHL";
            this.uiBGSprites[i].color = this.widgetsColor;
            this.uiBGSprites[i].pivot = this.widgetsPivot;
            this.uiBGSprites[i].cachedTransform.localPosition = new Vector3(-140f, 0f, 0f);
            this.uiBGSprites[i].depth = 100;
            ((Component)this.uiBGSprites[i]).transform.localScale = new Vector3(280f, 85f, 0f);
            this.uiIconSprites[i].atlas = this.atlas;
            this.uiIconSprites[i].spriteName = "icon_frame1";
            this.uiIconSprites[i].color = this.widgetsColor;
            this.uiIconSprites[i].pivot = this.widgetsPivot;
            this.uiIconSprites[i].cachedTransform.localPosition = new Vector3(-140f, -0.5f, 0f);
            this.uiIconSprites[i].depth = 102;
            ((Component)this.uiIconSprites[i]).transform.localScale = new Vector3(85f, 85f, 0f);
            this.uiIconQuality[i].atlas = this.atlas;
            this.uiIconQuality[i].spriteName = "icon_bg";
            this.uiIconQuality[i].color = this.widgetsColor;
            this.uiIconQuality[i].pivot = this.widgetsPivot;
            this.uiIconQuality[i].cachedTransform.localPosition = new Vector3(-140f, 0f, 0f);
            this.uiIconQuality[i].depth = 101;
            ((Component)this.uiIconQuality[i]).transform.localScale = new Vector3(75f, 75f, 0f);
            // Only the text of the quality-number label is set here; its font, colour, pivot and
            // position stay as the cycler created them.
            this.uiIconQualityID[i].text = "1";
            i++;
        }
        return;
    }

    protected override void MakeWidgetComponents()
    {
        this.uiLabels = this.cycler.MakeWidgets<UILabel>();
        this.uiLabels1 = this.cycler.MakeWidgets<UILabel>();
        this.uiSprites = this.cycler.MakeWidgets<UISprite>();
        this.uiBGSprites = this.cycler.MakeWidgets<UISprite>();
        this.uiIconSprites = this.cycler.MakeWidgets<UISprite>();
        this.uiIconQuality = this.cycler.MakeWidgets<UISprite>();
        this.uiIconQualityID = this.cycler.MakeWidgets<UILabel>();
        // The widget count comes from the title labels alone; InitWidgets and GetCenterWidget
        // assume the other six arrays match it.
        this._nbOfWidgets = this.uiLabels.Length;
        return;
    }

    public UIFont font;

    public UIAtlas atlas;

    public UIAtlas atlasIcon;

    [SerializeField]
    protected UILabel[] uiLabels;

    [SerializeField]
    protected UILabel[] uiLabels1;

    [SerializeField]
    protected UISprite[] uiSprites;

    [SerializeField]
    protected UISprite[] uiBGSprites;

    [SerializeField]
    protected UISprite[] uiIconSprites;

    [SerializeField]
    protected UISprite[] uiIconQuality;

    [SerializeField]
    protected UILabel[] uiIconQualityID;
}
