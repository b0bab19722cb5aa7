namespace Assets.GameLogic.GameModules.RelationshipModule
{
    /// <summary>
    /// Operation codes of CMD_RELATION_OPCS/SC (CONSTANT.RELATIONOP_*: an add is even and its
    /// delete the next odd number); UPDATE marks the mood reply that shares CMD_RELATION_OPSC.
    /// </summary>
    public enum RelationOp
    {
        RELATION_OP_ADD = 0,
        RELATION_OP_DEL = 1,
        RELATION_OP_ADD_BLACKLIST = 2,
        RELATION_OP_DEL_BLACKLIST = 3,
        RELATION_OP_ADD_ENEMY = 4,
        RELATION_OP_DEL_ENEMY = 5,
        RELATION_OP_UPDATE = 6,
    }

    /// <summary>Results of CMD_RELATION_OPSC (CONSTANT.RELATIONOPRESULT_*).</summary>
    public enum RelationOpError
    {
        RELATION_ERROR_SUCESS = 0,
        RELATION_ERROR_IN_BLACKLIST = 1,
        RELATION_ERROR_IN_ENEMY = 2,
        RELATION_ERROR_IN_FRIENDS = 3,
        RELATION_ERROR_NOT_EXIST = 4,
        RELATION_ERROR_LIST_FULL = 5,
    }

    /// <summary>m_cType of CMD_RELATION_UPDATEFRIENDSC (CONSTANT.RELATIONUPDATE_*).</summary>
    public enum FriendUpdateType
    {
        FriendListUpdateRemove = 1,
    }
}
