namespace WebUpdateClient.ws_update {
    using System;
    using WebUpdate;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ws_update.IUpdate")]
    public interface IUpdate {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdate/CheckLicense", ReplyAction="http://tempuri.org/IUpdate/CheckLicenseResponse")]
        string CheckLicense(string hardwareId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdate/CheckOneLicense", ReplyAction="http://tempuri.org/IUpdate/CheckOneLicenseResponse")]
        string CheckOneLicense(string hardwareId, string licenceId);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdate/GetAllUpdateInfosCompressed", ReplyAction="http://tempuri.org/IUpdate/GetAllUpdateInfosCompressedResponse")]
        UpdateInfos[] GetAllUpdateInfosCompressed(string version);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdate/GetFileCompressed", ReplyAction="http://tempuri.org/IUpdate/GetFileCompressedResponse")]
        UpdateInfos GetFileCompressed(string version, string fpath);
    }
}
