namespace Brabetia.Business.Repo.NbsCoreService {
    using System;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActivityCount", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetActivityCountRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://communicationoffice.nbs.rs")]
        public Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> activityID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> activityCode;
        
        public GetActivityCountRequest() {
        }
        
        public GetActivityCountRequest(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> activityID, System.Nullable<int> activityCode) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.activityID = activityID;
            this.activityCode = activityCode;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActivity", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetActivityRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://communicationoffice.nbs.rs")]
        public Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> activityID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> activityCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> startItemNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> endItemNumber;
        
        public GetActivityRequest() {
        }
        
        public GetActivityRequest(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> activityID, System.Nullable<int> activityCode, System.Nullable<long> startItemNumber, System.Nullable<long> endItemNumber) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.activityID = activityID;
            this.activityCode = activityCode;
            this.startItemNumber = startItemNumber;
            this.endItemNumber = endItemNumber;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBank", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetBankRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://communicationoffice.nbs.rs")]
        public Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> bankID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> bankCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> nationalIdentificationNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=3)]
        public string taxIdentificationNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=4)]
        public string date;
        
        public GetBankRequest() {
        }
        
        public GetBankRequest(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> bankID, System.Nullable<int> bankCode, System.Nullable<int> nationalIdentificationNumber, string taxIdentificationNumber, string date) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.bankID = bankID;
            this.bankCode = bankCode;
            this.nationalIdentificationNumber = nationalIdentificationNumber;
            this.taxIdentificationNumber = taxIdentificationNumber;
            this.date = date;
        }
    }
}
