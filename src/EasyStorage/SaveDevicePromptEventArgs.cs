namespace EasyStorage
{
    /// <summary>
    /// Arguments used when invoking SaveDeviceBase.DeviceSelectorCanceled.
    /// </summary>
    public sealed class SaveDevicePromptEventArgs : System.EventArgs
    {
        #region Vars
        /// <summary>
        /// Indicates whether the save device selector is about to be shown.
        /// </summary>
        public bool ShowDeviceSelector { get; internal set; }
        #endregion
    }
}
