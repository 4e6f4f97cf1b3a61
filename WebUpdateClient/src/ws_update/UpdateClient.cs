namespace WebUpdateClient.ws_update {
    using WebUpdate;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UpdateClient : System.ServiceModel.ClientBase<IUpdate>, IUpdate {
        public UpdateClient() {
        }
        
        public UpdateClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UpdateClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UpdateClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UpdateClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string CheckLicense(string hardwareId) {
            return base.Channel.CheckLicense(hardwareId);
        }
        
        public string CheckOneLicense(string hardwareId, string licenceId) {
            return base.Channel.CheckOneLicense(hardwareId, licenceId);
        }
        
        public UpdateInfos[] GetAllUpdateInfosCompressed(string version) {
            return base.Channel.GetAllUpdateInfosCompressed(version);
        }
        
        public UpdateInfos GetFileCompressed(string version, string fpath) {
            return base.Channel.GetFileCompressed(version, fpath);
        }
    }
}
