using System;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Brabetia.Business.Repo.NbsCoreService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://communicationoffice.nbs.rs", ConfigurationName="NbsCoreService.CoreServiceSoap")]
    public interface CoreServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetServiceVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetServiceVersionResponse GetServiceVersion(GetServiceVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetServiceVersion", ReplyAction="*")]
        System.Threading.Tasks.Task<GetServiceVersionResponse> GetServiceVersionAsync(GetServiceVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetActivityCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetActivityCountResponse GetActivityCount(GetActivityCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetActivityCount", ReplyAction="*")]
        System.Threading.Tasks.Task<GetActivityCountResponse> GetActivityCountAsync(GetActivityCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetActivity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetActivityResponse GetActivity(GetActivityRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetActivity", ReplyAction="*")]
        System.Threading.Tasks.Task<GetActivityResponse> GetActivityAsync(GetActivityRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetBank", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetBankResponse GetBank(GetBankRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetBank", ReplyAction="*")]
        System.Threading.Tasks.Task<GetBankResponse> GetBankAsync(GetBankRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetBankStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetBankStatusResponse GetBankStatus(GetBankStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetBankStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<GetBankStatusResponse> GetBankStatusAsync(GetBankStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetBankType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetBankTypeResponse GetBankType(GetBankTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetBankType", ReplyAction="*")]
        System.Threading.Tasks.Task<GetBankTypeResponse> GetBankTypeAsync(GetBankTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCompanyCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCompanyCountResponse GetCompanyCount(GetCompanyCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCompanyCount", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCompanyCountResponse> GetCompanyCountAsync(GetCompanyCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCompany", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCompanyResponse GetCompany(GetCompanyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCompany", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCompanyResponse> GetCompanyAsync(GetCompanyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCompanyStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCompanyStatusResponse GetCompanyStatus(GetCompanyStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCompanyStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCompanyStatusResponse> GetCompanyStatusAsync(GetCompanyStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCompanyType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCompanyTypeResponse GetCompanyType(GetCompanyTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCompanyType", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCompanyTypeResponse> GetCompanyTypeAsync(GetCompanyTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCountry", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCountryResponse GetCountry(GetCountryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCountry", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCountryResponse> GetCountryAsync(GetCountryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCountryByCurrency", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCountryByCurrencyResponse GetCountryByCurrency(GetCountryByCurrencyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCountryByCurrency", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCountryByCurrencyResponse> GetCountryByCurrencyAsync(GetCountryByCurrencyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCurrencyConvertible", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCurrencyConvertibleResponse GetCurrencyConvertible(GetCurrencyConvertibleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCurrencyConvertible", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCurrencyConvertibleResponse> GetCurrencyConvertibleAsync(GetCurrencyConvertibleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCurrencyGroup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCurrencyGroupResponse GetCurrencyGroup(GetCurrencyGroupRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCurrencyGroup", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCurrencyGroupResponse> GetCurrencyGroupAsync(GetCurrencyGroupRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCurrencyDenomination", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCurrencyDenominationResponse GetCurrencyDenomination(GetCurrencyDenominationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCurrencyDenomination", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCurrencyDenominationResponse> GetCurrencyDenominationAsync(GetCurrencyDenominationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCurrencyDenominationStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCurrencyDenominationStatusResponse GetCurrencyDenominationStatus(GetCurrencyDenominationStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCurrencyDenominationStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCurrencyDenominationStatusResponse> GetCurrencyDenominationStatusAsync(GetCurrencyDenominationStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCurrencyDenominationType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCurrencyDenominationTypeResponse GetCurrencyDenominationType(GetCurrencyDenominationTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCurrencyDenominationType", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCurrencyDenominationTypeResponse> GetCurrencyDenominationTypeAsync(GetCurrencyDenominationTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCurrency", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCurrencyResponse GetCurrency(GetCurrencyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCurrency", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCurrencyResponse> GetCurrencyAsync(GetCurrencyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCurrencyByCountry", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCurrencyByCountryResponse GetCurrencyByCountry(GetCurrencyByCountryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetCurrencyByCountry", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCurrencyByCountryResponse> GetCurrencyByCountryAsync(GetCurrencyByCountryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetRegion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetRegionResponse GetRegion(GetRegionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetRegion", ReplyAction="*")]
        System.Threading.Tasks.Task<GetRegionResponse> GetRegionAsync(GetRegionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetMunicipality", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetMunicipalityResponse GetMunicipality(GetMunicipalityRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetMunicipality", ReplyAction="*")]
        System.Threading.Tasks.Task<GetMunicipalityResponse> GetMunicipalityAsync(GetMunicipalityRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetSettlementCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetSettlementCountResponse GetSettlementCount(GetSettlementCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetSettlementCount", ReplyAction="*")]
        System.Threading.Tasks.Task<GetSettlementCountResponse> GetSettlementCountAsync(GetSettlementCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetSettlement", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetSettlementResponse GetSettlement(GetSettlementRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://communicationoffice.nbs.rs/GetSettlement", ReplyAction="*")]
        System.Threading.Tasks.Task<GetSettlementResponse> GetSettlementAsync(GetSettlementRequest request);
    }
}
