/*
 * Opens and closes named UI blocks through MainUI and sets each block's KeepInStack flag along the
 * way.
 */
using UnityEngine;

/// <summary>
/// 这是把UI塞到TopRightUIContainer里的类
/// </summary>
public class TopRightUIManager
{
    /// <summary>
    /// 显示此UI
    /// </summary>
    /// <param name="ui">UI名</param>
    public static void Show(string ui)
    {
        if (string.IsNullOrEmpty(ui))
            return;
        UIBlock block = MainUI.Instance.GetUIBlock(ui);
        if (block != null)
        {
            // An already open block is first hidden with KeepInStack false and then shown again
            // with KeepInStack true.
            if (block.Opened)
            {
                block.KeepInStack = false;
                MainUI.Instance.ShowUIBlock(block, false);
            }
            block.KeepInStack = true;
            MainUI.Instance.ShowUIBlock(block, true);
        }
        else
        {
            // For a name with no block yet, the name overload of ShowUIBlock is used, and
            // KeepInStack is not set.
            MainUI.Instance.ShowUIBlock(ui, true);
        }
    }

    /// <summary>
    /// 隐藏此UI
    /// </summary>
    /// <param name="ui">UI名</param>
    /// <param name="forceDestroy">是否强制回收</param>
    public static void Hide(string ui, bool forceDestroy = false)
    {
        if (string.IsNullOrEmpty(ui))
            return;
        UIBlock block = MainUI.Instance.GetUIBlock(ui);
        if (block != null)
        {
            // Hiding a name with no block does nothing. A hidden block always has KeepInStack
            // cleared.
            block.KeepInStack = false;
            MainUI.Instance.ShowUIBlock(block, false);
            if (forceDestroy)
            {
                block.gameObject.active = true;//回收时若失活直接回收就出错了
                // DontRequireReceiver lets objects without a PurgeStaticInfo handler pass silently
                // before the object is destroyed.
                block.gameObject.SendMessage("PurgeStaticInfo", SendMessageOptions.DontRequireReceiver);
                GameObject.Destroy(block.gameObject);
            }
        }
    }
}
