/*
 * Plain data objects passed by SendMessage to the stage UI block: Actor for showAppearance,
 * Dialogue for showText and PromptTarget for showPrompt.
 */
using UnityEngine;

namespace Assets.GameLogic.GameModules.OperaModule
{
    public class Actor
    {
        public string	figure; // 头像名
        public string name; // 名字
        public bool left; // true的话头像贴在左侧，false则是右侧
        public float orthographicSize;
        public string anim;
        public short wingId;
    }

    public class Dialogue // 对话箱中角色对话的数据结构
    {
        public short messageID;
        public bool left; // true的话对话箱出现在左侧，false则右侧
    }
    public class PromptTarget // Miracle指示的数据结构
    {
        public string spriteName;
        public IconFlyin.FlyTarget flyinTarget;
    }
}
