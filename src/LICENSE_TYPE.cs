namespace EasyReplayWindows
{
    /// <summary>
    /// POSSIBLE LICENSE LEVEL
    /// </summary>
    public enum LICENSE_TYPE
    {
        /// <summary>
        /// LICENSE_TYPE = TRIAL
        /// </summary>
        TRIAL,

        /// <summary>
        /// LICENSE_TYPE = SUBSCRIPTION
        /// </summary>
        SUBSCRIPTION
    }
}
