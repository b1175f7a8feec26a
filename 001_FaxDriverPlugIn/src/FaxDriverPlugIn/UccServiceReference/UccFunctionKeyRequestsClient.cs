namespace FaxDriverPlugIn.UccServiceReference {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UccFunctionKeyRequestsClient : System.ServiceModel.ClientBase<UccFunctionKeyRequests>, UccFunctionKeyRequests {
        
        public UccFunctionKeyRequestsClient() {
        }
        
        public UccFunctionKeyRequestsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UccFunctionKeyRequestsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccFunctionKeyRequestsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccFunctionKeyRequestsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public UccFunctionKey[] GetFunctionKeys() {
            return base.Channel.GetFunctionKeys();
        }
        
        public UccFunctionKeySearchResult SearchFunctionKeys(string searchTerm, string searchId) {
            return base.Channel.SearchFunctionKeys(searchTerm, searchId);
        }
        
        public UccFunctionKeySearchResult SearchFunctionKeysByJabberId(string searchTerm, string searchId) {
            return base.Channel.SearchFunctionKeysByJabberId(searchTerm, searchId);
        }
        
        public UccFunctionKeySearchResult SearchFunctionKeysByEmail(string searchTerm, string searchId) {
            return base.Channel.SearchFunctionKeysByEmail(searchTerm, searchId);
        }
        
        public void SearchFunctionKeysAsync(string searchTerm, string searchId) {
            base.Channel.SearchFunctionKeysAsync(searchTerm, searchId);
        }
        
        public void SearchFunctionKeysByJabberIdAsync(string searchTerm, string searchId) {
            base.Channel.SearchFunctionKeysByJabberIdAsync(searchTerm, searchId);
        }
        
        public void SearchFunctionKeysByEmailAsync(string searchTerm, string searchId) {
            base.Channel.SearchFunctionKeysByEmailAsync(searchTerm, searchId);
        }
        
        public void TerminateSearchRequest(string searchId) {
            base.Channel.TerminateSearchRequest(searchId);
        }
        
        public void PressKey(string functionKeyId, string param) {
            base.Channel.PressKey(functionKeyId, param);
        }
        
        public void GetRedirectionSettingsForKeyAsync(string functionKeyId) {
            base.Channel.GetRedirectionSettingsForKeyAsync(functionKeyId);
        }
        
        public UccRedirectSetting[] GetRedirectionSettingsForKey(string functionKeyId) {
            return base.Channel.GetRedirectionSettingsForKey(functionKeyId);
        }
        
        public void GetCallInfoForKeyAsync(string functionKeyId) {
            base.Channel.GetCallInfoForKeyAsync(functionKeyId);
        }
        
        public UccContactInfo GetContactInfoForKey(string functionKeyId) {
            return base.Channel.GetContactInfoForKey(functionKeyId);
        }
        
        public UccCallInfo[] GetCallInfoForKey(string functionKeyId) {
            return base.Channel.GetCallInfoForKey(functionKeyId);
        }
        
        public System.Drawing.Image GetImageForKey(string functionKeyId) {
            return base.Channel.GetImageForKey(functionKeyId);
        }
    }
}
