namespace FaxDriverPlugIn.UccServiceReference {
    using System.ServiceModel;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UccSoftPhoneClient : System.ServiceModel.ClientBase<UccSoftPhone>, UccSoftPhone {
        
        public UccSoftPhoneClient() {
        }
        
        public UccSoftPhoneClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UccSoftPhoneClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccSoftPhoneClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccSoftPhoneClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void AcceptCall(string uciCallId) {
            base.Channel.AcceptCall(uciCallId);
        }
        
        public bool CanAcceptCalls() {
            return base.Channel.CanAcceptCalls();
        }
        
        public void AddVideo(string uciCallId, UccVideoQuality uccVideoQuality) {
            base.Channel.AddVideo(uciCallId, uccVideoQuality);
        }
        
        public void AcceptVideoRequest(string uciCallId, UccVideoQuality uccVideoQuality) {
            base.Channel.AcceptVideoRequest(uciCallId, uccVideoQuality);
        }
        
        public void RejectVideoRequest(string uciCallId) {
            base.Channel.RejectVideoRequest(uciCallId);
        }
        
        public void RemoveVideo(string uciCallId) {
            base.Channel.RemoveVideo(uciCallId);
        }
        
        public int ShowPreviewWindow(int captureDeviceId, ref int width, ref int height) {
            return base.Channel.ShowPreviewWindow(captureDeviceId, ref width, ref height);
        }
        
        public void ClosePreviewWindow(int captureDeviceId) {
            base.Channel.ClosePreviewWindow(captureDeviceId);
        }
        
        public void CloseAnyPreviewWindow() {
            base.Channel.CloseAnyPreviewWindow();
        }
        
        public void SendFaxShowDialog(string calledAddress, string faxId, string textFile, string pdfFile, bool deletePdfAfterSent) {
            base.Channel.SendFaxShowDialog(calledAddress, faxId, textFile, pdfFile, deletePdfAfterSent);
        }
        
        public UccRedirectSetting[] GetCachedRedirectSettings() {
            return base.Channel.GetCachedRedirectSettings();
        }
        
        public UccRedialInfo[] GetRedialList() {
            return base.Channel.GetRedialList();
        }
        
        public UccCallListEntry[] GetCachedCallList(UccCdrCallDirection direction, UccCdrCallResult result, string groupId, int days, int maxCount) {
            return base.Channel.GetCachedCallList(direction, result, groupId, days, maxCount);
        }
        
        public UccCallListEntry[] GetCachedCallListEx(UccCdrCallDirection direction, UccCdrCallResult result, string groupId, int days, int maxCount, bool noDuplicates) {
            return base.Channel.GetCachedCallListEx(direction, result, groupId, days, maxCount, noDuplicates);
        }
        
        public UccVoicemailListEntry[] GetCachedVoicemailList(UccVoicemailFolder voicemailFolder, string mailboxId, int days, int maxCount) {
            return base.Channel.GetCachedVoicemailList(voicemailFolder, mailboxId, days, maxCount);
        }
        
        public UccMonitorListEntry[] GetCachedMonitorList(int days, int maxCount) {
            return base.Channel.GetCachedMonitorList(days, maxCount);
        }
        
        public UccFaxListEntry[] GetCachedFaxList(UccFaxFolder faxFolder, string groupId, int days, int maxCount) {
            return base.Channel.GetCachedFaxList(faxFolder, groupId, days, maxCount);
        }
        
        public UccGroupSetting[] GetCachedGroupSettings() {
            return base.Channel.GetCachedGroupSettings();
        }
        
        public void ShowFax(string faxId) {
            base.Channel.ShowFax(faxId);
        }
        
        public UccCall[] GetActiveCalls() {
            return base.Channel.GetActiveCalls();
        }
        
        public string[] GetPhoneIds() {
            return base.Channel.GetPhoneIds();
        }
        
        public void PlayDtmfIntoActiveCall(string dtmfDigits) {
            base.Channel.PlayDtmfIntoActiveCall(dtmfDigits);
        }
        
        public string PlaceCallEx(string phoneNumber, UccPhoneNumberSource phoneNumberSource) {
            return base.Channel.PlaceCallEx(phoneNumber, phoneNumberSource);
        }
        
        public int GetLogLevel() {
            return base.Channel.GetLogLevel();
        }
        
        public int GetMaxCountArchiveFiles() {
            return base.Channel.GetMaxCountArchiveFiles();
        }
        
        public bool RequestSoftPhoneLicense() {
            return base.Channel.RequestSoftPhoneLicense();
        }
        
        public string GetPublicAccessPrefix() {
            return base.Channel.GetPublicAccessPrefix();
        }
        
        public string GetCountryCode() {
            return base.Channel.GetCountryCode();
        }
        
        public string GetAreaCode() {
            return base.Channel.GetAreaCode();
        }
        
        public int GetInternalNumberLength() {
            return base.Channel.GetInternalNumberLength();
        }
        
        public string GetUiCulture() {
            return base.Channel.GetUiCulture();
        }
    }
}
