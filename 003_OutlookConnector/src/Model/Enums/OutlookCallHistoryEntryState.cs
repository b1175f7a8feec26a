namespace OutlookConnector.Model.Enums
{
    /// <summary>
    /// Outcome of a call as recorded in the call history, combining direction with whether the call
    /// was answered.
    /// </summary>
    public enum OutlookCallHistoryEntryState
    {
        /// <summary>
        /// Incoming and answered
        /// </summary>
        InboundOk,

        /// <summary>
        /// Incoming but not answered
        /// </summary>
        InboundMissed,

        /// <summary>
        /// Outgoing and answered
        /// </summary>
        OutboundOk,
		
		/// <summary>
		/// Outgoing and not answered
		/// </summary>
        OutboundMissed
	}
} 
