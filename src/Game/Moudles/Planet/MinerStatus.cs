namespace Assets.Scripts.Game.Moudles.Planet
{
    //矿工状态枚举
    internal enum MinerStatus
    {
        /// <summary>
        /// Explicit 0 to 2. Already_Employed is the default.
        /// </summary>
        Already_Employed = 0,//已雇佣
        ToBe_Employed= 1,//可雇佣
        CanNot_Employed= 2//不可雇佣
    }
}
