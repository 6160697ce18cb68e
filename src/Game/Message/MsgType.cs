namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The server message codes the handlers register by name. Each value is the code MessageType
    /// gives the same name; the two steal results carry the codes of the classes their handlers
    /// read (SCWheelSteal 611, SCSteal 613).
    /// </summary>
    public enum MsgType
    {
        SCGameExceptionMsg = MessageType.SCGameExceptionMsg,

        SCStartWheelFailed = MessageType.SCStartWheelFailed,
        SCWheelResultBonus = MessageType.SCWheelResultBonus,
        SCWheelResultAttack = MessageType.SCWheelResultAttack,
        SCWheelResultSteal = MessageType.SCWheelSteal,
        SCAttackResult = MessageType.SCAttackResult,
        SCStealResult = MessageType.SCSteal,
        SCWheelInfo = MessageType.SCWheelInfo,
        SCCharInfo = MessageType.SCCharInfo,
        SCWheelFriendList = MessageType.SCWheelFriendList,

        SCRankStar = MessageType.SCRankStar,
        SCRankEnemy = MessageType.SCRankEnemy,
        SCLaunchWanted = MessageType.SCLaunchWanted,
        SCFriendRankChanged = MessageType.SCFriendRankChanged,
        SCIsCanLaunchWanted = MessageType.SCIsCanLaunchWanted,

        SCPetSimpleInfo = MessageType.SCPetSimpleInfo,
        SCAllPetInfo = MessageType.SCAllPetInfo,
        SCHatchPet = MessageType.SCHatchPet,
        SCUseLove = MessageType.SCUseLove,
        SCUseFood = MessageType.SCUseFood,
        SCLevelUp = MessageType.SCLevelUp,
        SCChangePet = MessageType.SCChangePet,

        SCRedTips = MessageType.SCRedTips,
        SCUpdateRedTips = MessageType.SCUpdateRedTips,

        SCOfflineBonus = MessageType.SCOfflineBonus,
        SCReceiveOfflineBonus = MessageType.SCReceiveOfflineBonus,

        SCDailyTask = MessageType.SCDailyTask,
        SCReceiveTaskBonus = MessageType.SCReceiveTaskBonus,
    }
}
