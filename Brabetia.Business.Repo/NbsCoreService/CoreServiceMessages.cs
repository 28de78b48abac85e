namespace Brabetia.Business.Repo.NbsCoreService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationoffice.nbs.rs")]
    public partial class AuthenticationHeader {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string UserName { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Password { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.Guid LicenceID { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServiceVersion", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetServiceVersionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://communicationoffice.nbs.rs")]
        public Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServiceVersionResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetServiceVersionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public string GetServiceVersionResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActivityCountResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetActivityCountResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public long GetActivityCountResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActivityResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetActivityResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public System.Data.DataSet GetActivityResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBankResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetBankResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public System.Data.DataSet GetBankResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBankStatusResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetBankStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public System.Data.DataSet GetBankStatusResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBankTypeResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetBankTypeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public System.Data.DataSet GetBankTypeResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCompanyCountResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetCompanyCountResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public long GetCompanyCountResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCompanyResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetCompanyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public System.Data.DataSet GetCompanyResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCompanyStatusResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetCompanyStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public System.Data.DataSet GetCompanyStatusResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCompanyTypeResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetCompanyTypeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public System.Data.DataSet GetCompanyTypeResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCountryResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetCountryResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public System.Data.DataSet GetCountryResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCountryByCurrencyResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetCountryByCurrencyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public System.Data.DataSet GetCountryByCurrencyResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCurrencyConvertibleResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetCurrencyConvertibleResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public System.Data.DataSet GetCurrencyConvertibleResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCurrencyGroupResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetCurrencyGroupResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public System.Data.DataSet GetCurrencyGroupResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCurrencyDenominationResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetCurrencyDenominationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public System.Data.DataSet GetCurrencyDenominationResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCurrencyDenominationStatusResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetCurrencyDenominationStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public System.Data.DataSet GetCurrencyDenominationStatusResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCurrencyDenominationTypeResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetCurrencyDenominationTypeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public System.Data.DataSet GetCurrencyDenominationTypeResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCurrencyResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetCurrencyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public System.Data.DataSet GetCurrencyResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCurrencyByCountryResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetCurrencyByCountryResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public System.Data.DataSet GetCurrencyByCountryResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRegionResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetRegionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public System.Data.DataSet GetRegionResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMunicipalityResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetMunicipalityResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public System.Data.DataSet GetMunicipalityResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSettlementCountResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetSettlementCountResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public long GetSettlementCountResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSettlementResponse", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetSettlementResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        public System.Data.DataSet GetSettlementResult;
    }

}
