namespace EasyStorage
{
    /// <summary>
    /// Internal state tracking. Since the users's choice of storage device
    /// is affected by asynchronous platform events (OptionsRequired), we
    /// need to record their response and continue with the process after
    /// the next call to Update().
    /// </summary>
    internal enum SaveDevicePromptState
    {
        /// <summary>
        /// The prompt flow steps through these states one Update call at a time.
        /// </summary>
        None,
        ShowSelector,

        // RetryCanceled
        PromptForCanceled,
        ForceCanceledReselection,

        // RetryDisconnected,
        PromptForDisconnected,
        ForceDisconnectedReselection,
    }
}
