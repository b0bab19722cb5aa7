namespace Assets.GameLogic.GameModules.OperaModule
{
    /// <summary>
    /// What an instruction tells the drama to do next after it runs.
    /// </summary>
    public enum ExeState
    {
        _autoContinue, //自动执行
        _wait,//正在等待执行，
        _end,//取消执行
        _wait1Secondes,
        _wait2Secondes,
        _wait3Secondes,
        _wait5Secondes,
        _waitInput,
        _waitUpdate,
        /// <summary>
        /// Once OperaManager holds this state it refuses every later change.
        /// </summary>
        _waitWarp,
        _updated,//UI Block 执行过
    };

    public class InstructParam//指令
    {

        public enCmd cmd;

        public paramType type;

        public bool left;

        public int param;

        public byte waitClick; //是否需要等待
    }

    /// <summary>
    /// The second word of a script line, after the command word.
    /// </summary>
    public enum paramType    //显示指令的第一行关键字 d:_ui  d:_npc  d:_master  d:_Text
    {
        _UI,
        _npc,
        _master,
        _Text,
        _dungeon,
        _city,
        _sprite,
    }

    public enum enCmd
    {
        _Show,
        _remove,
        _add,
        _move,
        _warp,
    }

    #region 剧本指令分析

    //检测该指令行是否拥有以下格式；
    //    drama 1
    //      add UI 1 1 \r
    //      show UI 1 \r
    //        show master 1 \r
    //        add npc 1001 
    //      add master 1 
    //      show text right 1 \r
    //      show text npc 1001 1 \r\n
    //end drama

    #endregion
}
