namespace Assets.Scripts.Game.Moudles.Notice
{
    /// <summary>
    /// Notice states (MNoticeInfo.state) that carry a tag in the notice list.
    /// </summary>
    public enum NoticeType
    {
        /// <summary>An activity notice.</summary>
        ACTIVE = 1,
        /// <summary>A fire king (ranking) notice.</summary>
        KING = 2
    }
}
