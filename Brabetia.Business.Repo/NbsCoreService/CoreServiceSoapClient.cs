#pragma warning disable 1591

namespace Brabetia.Business.Repo.NbsCoreService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CoreServiceSoapClient : System.ServiceModel.ClientBase<Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap>, Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap {
        
        public CoreServiceSoapClient() {
        }
        
        public CoreServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetServiceVersionResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetServiceVersion(Brabetia.Business.Repo.NbsCoreService.GetServiceVersionRequest request) {
            return base.Channel.GetServiceVersion(request);
        }
        
        public string GetServiceVersion(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader) {
            Brabetia.Business.Repo.NbsCoreService.GetServiceVersionRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetServiceVersionRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            Brabetia.Business.Repo.NbsCoreService.GetServiceVersionResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetServiceVersion(inValue);
            return retVal.GetServiceVersionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetServiceVersionResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetServiceVersionAsync(Brabetia.Business.Repo.NbsCoreService.GetServiceVersionRequest request) {
            return base.Channel.GetServiceVersionAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetServiceVersionResponse> GetServiceVersionAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader) {
            Brabetia.Business.Repo.NbsCoreService.GetServiceVersionRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetServiceVersionRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetServiceVersionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetActivityCountResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetActivityCount(Brabetia.Business.Repo.NbsCoreService.GetActivityCountRequest request) {
            return base.Channel.GetActivityCount(request);
        }
        
        public long GetActivityCount(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> activityID, System.Nullable<int> activityCode) {
            Brabetia.Business.Repo.NbsCoreService.GetActivityCountRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetActivityCountRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.activityID = activityID;
            inValue.activityCode = activityCode;
            Brabetia.Business.Repo.NbsCoreService.GetActivityCountResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetActivityCount(inValue);
            return retVal.GetActivityCountResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetActivityCountResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetActivityCountAsync(Brabetia.Business.Repo.NbsCoreService.GetActivityCountRequest request) {
            return base.Channel.GetActivityCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetActivityCountResponse> GetActivityCountAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> activityID, System.Nullable<int> activityCode) {
            Brabetia.Business.Repo.NbsCoreService.GetActivityCountRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetActivityCountRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.activityID = activityID;
            inValue.activityCode = activityCode;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetActivityCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetActivityResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetActivity(Brabetia.Business.Repo.NbsCoreService.GetActivityRequest request) {
            return base.Channel.GetActivity(request);
        }
        
        public System.Data.DataSet GetActivity(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> activityID, System.Nullable<int> activityCode, System.Nullable<long> startItemNumber, System.Nullable<long> endItemNumber) {
            Brabetia.Business.Repo.NbsCoreService.GetActivityRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetActivityRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.activityID = activityID;
            inValue.activityCode = activityCode;
            inValue.startItemNumber = startItemNumber;
            inValue.endItemNumber = endItemNumber;
            Brabetia.Business.Repo.NbsCoreService.GetActivityResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetActivity(inValue);
            return retVal.GetActivityResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetActivityResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetActivityAsync(Brabetia.Business.Repo.NbsCoreService.GetActivityRequest request) {
            return base.Channel.GetActivityAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetActivityResponse> GetActivityAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> activityID, System.Nullable<int> activityCode, System.Nullable<long> startItemNumber, System.Nullable<long> endItemNumber) {
            Brabetia.Business.Repo.NbsCoreService.GetActivityRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetActivityRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.activityID = activityID;
            inValue.activityCode = activityCode;
            inValue.startItemNumber = startItemNumber;
            inValue.endItemNumber = endItemNumber;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetActivityAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetBankResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetBank(Brabetia.Business.Repo.NbsCoreService.GetBankRequest request) {
            return base.Channel.GetBank(request);
        }
        
        public System.Data.DataSet GetBank(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> bankID, System.Nullable<int> bankCode, System.Nullable<int> nationalIdentificationNumber, string taxIdentificationNumber, string date) {
            Brabetia.Business.Repo.NbsCoreService.GetBankRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetBankRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.bankID = bankID;
            inValue.bankCode = bankCode;
            inValue.nationalIdentificationNumber = nationalIdentificationNumber;
            inValue.taxIdentificationNumber = taxIdentificationNumber;
            inValue.date = date;
            Brabetia.Business.Repo.NbsCoreService.GetBankResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetBank(inValue);
            return retVal.GetBankResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetBankResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetBankAsync(Brabetia.Business.Repo.NbsCoreService.GetBankRequest request) {
            return base.Channel.GetBankAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetBankResponse> GetBankAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> bankID, System.Nullable<int> bankCode, System.Nullable<int> nationalIdentificationNumber, string taxIdentificationNumber, string date) {
            Brabetia.Business.Repo.NbsCoreService.GetBankRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetBankRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.bankID = bankID;
            inValue.bankCode = bankCode;
            inValue.nationalIdentificationNumber = nationalIdentificationNumber;
            inValue.taxIdentificationNumber = taxIdentificationNumber;
            inValue.date = date;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetBankAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetBankStatusResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetBankStatus(Brabetia.Business.Repo.NbsCoreService.GetBankStatusRequest request) {
            return base.Channel.GetBankStatus(request);
        }
        
        public System.Data.DataSet GetBankStatus(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<int> bankStatusID) {
            Brabetia.Business.Repo.NbsCoreService.GetBankStatusRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetBankStatusRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.bankStatusID = bankStatusID;
            Brabetia.Business.Repo.NbsCoreService.GetBankStatusResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetBankStatus(inValue);
            return retVal.GetBankStatusResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetBankStatusResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetBankStatusAsync(Brabetia.Business.Repo.NbsCoreService.GetBankStatusRequest request) {
            return base.Channel.GetBankStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetBankStatusResponse> GetBankStatusAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<int> bankStatusID) {
            Brabetia.Business.Repo.NbsCoreService.GetBankStatusRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetBankStatusRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.bankStatusID = bankStatusID;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetBankStatusAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetBankTypeResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetBankType(Brabetia.Business.Repo.NbsCoreService.GetBankTypeRequest request) {
            return base.Channel.GetBankType(request);
        }
        
        public System.Data.DataSet GetBankType(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<int> bankTypeID) {
            Brabetia.Business.Repo.NbsCoreService.GetBankTypeRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetBankTypeRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.bankTypeID = bankTypeID;
            Brabetia.Business.Repo.NbsCoreService.GetBankTypeResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetBankType(inValue);
            return retVal.GetBankTypeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetBankTypeResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetBankTypeAsync(Brabetia.Business.Repo.NbsCoreService.GetBankTypeRequest request) {
            return base.Channel.GetBankTypeAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetBankTypeResponse> GetBankTypeAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<int> bankTypeID) {
            Brabetia.Business.Repo.NbsCoreService.GetBankTypeRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetBankTypeRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.bankTypeID = bankTypeID;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetBankTypeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetCompanyCountResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCompanyCount(Brabetia.Business.Repo.NbsCoreService.GetCompanyCountRequest request) {
            return base.Channel.GetCompanyCount(request);
        }
        
        public long GetCompanyCount(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> companyID, System.Nullable<int> companyCode, string name, string city, System.Nullable<int> nationalIdentificationNumber, System.Nullable<int> taxIdentificationNumber) {
            Brabetia.Business.Repo.NbsCoreService.GetCompanyCountRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCompanyCountRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.companyID = companyID;
            inValue.companyCode = companyCode;
            inValue.name = name;
            inValue.city = city;
            inValue.nationalIdentificationNumber = nationalIdentificationNumber;
            inValue.taxIdentificationNumber = taxIdentificationNumber;
            Brabetia.Business.Repo.NbsCoreService.GetCompanyCountResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCompanyCount(inValue);
            return retVal.GetCompanyCountResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCompanyCountResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCompanyCountAsync(Brabetia.Business.Repo.NbsCoreService.GetCompanyCountRequest request) {
            return base.Channel.GetCompanyCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCompanyCountResponse> GetCompanyCountAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> companyID, System.Nullable<int> companyCode, string name, string city, System.Nullable<int> nationalIdentificationNumber, System.Nullable<int> taxIdentificationNumber) {
            Brabetia.Business.Repo.NbsCoreService.GetCompanyCountRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCompanyCountRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.companyID = companyID;
            inValue.companyCode = companyCode;
            inValue.name = name;
            inValue.city = city;
            inValue.nationalIdentificationNumber = nationalIdentificationNumber;
            inValue.taxIdentificationNumber = taxIdentificationNumber;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCompanyCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetCompanyResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCompany(Brabetia.Business.Repo.NbsCoreService.GetCompanyRequest request) {
            return base.Channel.GetCompany(request);
        }
        
        public System.Data.DataSet GetCompany(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> companyID, System.Nullable<int> companyCode, string name, string city, System.Nullable<int> nationalIdentificationNumber, System.Nullable<int> taxIdentificationNumber, System.Nullable<long> startItemNumber, System.Nullable<long> endItemNumber) {
            Brabetia.Business.Repo.NbsCoreService.GetCompanyRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCompanyRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.companyID = companyID;
            inValue.companyCode = companyCode;
            inValue.name = name;
            inValue.city = city;
            inValue.nationalIdentificationNumber = nationalIdentificationNumber;
            inValue.taxIdentificationNumber = taxIdentificationNumber;
            inValue.startItemNumber = startItemNumber;
            inValue.endItemNumber = endItemNumber;
            Brabetia.Business.Repo.NbsCoreService.GetCompanyResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCompany(inValue);
            return retVal.GetCompanyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCompanyResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCompanyAsync(Brabetia.Business.Repo.NbsCoreService.GetCompanyRequest request) {
            return base.Channel.GetCompanyAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCompanyResponse> GetCompanyAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> companyID, System.Nullable<int> companyCode, string name, string city, System.Nullable<int> nationalIdentificationNumber, System.Nullable<int> taxIdentificationNumber, System.Nullable<long> startItemNumber, System.Nullable<long> endItemNumber) {
            Brabetia.Business.Repo.NbsCoreService.GetCompanyRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCompanyRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.companyID = companyID;
            inValue.companyCode = companyCode;
            inValue.name = name;
            inValue.city = city;
            inValue.nationalIdentificationNumber = nationalIdentificationNumber;
            inValue.taxIdentificationNumber = taxIdentificationNumber;
            inValue.startItemNumber = startItemNumber;
            inValue.endItemNumber = endItemNumber;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCompanyAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetCompanyStatusResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCompanyStatus(Brabetia.Business.Repo.NbsCoreService.GetCompanyStatusRequest request) {
            return base.Channel.GetCompanyStatus(request);
        }
        
        public System.Data.DataSet GetCompanyStatus(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<int> companyStatusID) {
            Brabetia.Business.Repo.NbsCoreService.GetCompanyStatusRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCompanyStatusRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.companyStatusID = companyStatusID;
            Brabetia.Business.Repo.NbsCoreService.GetCompanyStatusResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCompanyStatus(inValue);
            return retVal.GetCompanyStatusResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCompanyStatusResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCompanyStatusAsync(Brabetia.Business.Repo.NbsCoreService.GetCompanyStatusRequest request) {
            return base.Channel.GetCompanyStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCompanyStatusResponse> GetCompanyStatusAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<int> companyStatusID) {
            Brabetia.Business.Repo.NbsCoreService.GetCompanyStatusRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCompanyStatusRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.companyStatusID = companyStatusID;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCompanyStatusAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetCompanyTypeResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCompanyType(Brabetia.Business.Repo.NbsCoreService.GetCompanyTypeRequest request) {
            return base.Channel.GetCompanyType(request);
        }
        
        public System.Data.DataSet GetCompanyType(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<int> companyTypeID) {
            Brabetia.Business.Repo.NbsCoreService.GetCompanyTypeRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCompanyTypeRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.companyTypeID = companyTypeID;
            Brabetia.Business.Repo.NbsCoreService.GetCompanyTypeResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCompanyType(inValue);
            return retVal.GetCompanyTypeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCompanyTypeResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCompanyTypeAsync(Brabetia.Business.Repo.NbsCoreService.GetCompanyTypeRequest request) {
            return base.Channel.GetCompanyTypeAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCompanyTypeResponse> GetCompanyTypeAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<int> companyTypeID) {
            Brabetia.Business.Repo.NbsCoreService.GetCompanyTypeRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCompanyTypeRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.companyTypeID = companyTypeID;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCompanyTypeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetCountryResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCountry(Brabetia.Business.Repo.NbsCoreService.GetCountryRequest request) {
            return base.Channel.GetCountry(request);
        }
        
        public System.Data.DataSet GetCountry(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> countryID, System.Nullable<int> countryCode, string countryCodeNumChar, string countryCodeAlfaChar3, string countryCodeAlfaChar2) {
            Brabetia.Business.Repo.NbsCoreService.GetCountryRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCountryRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.countryID = countryID;
            inValue.countryCode = countryCode;
            inValue.countryCodeNumChar = countryCodeNumChar;
            inValue.countryCodeAlfaChar3 = countryCodeAlfaChar3;
            inValue.countryCodeAlfaChar2 = countryCodeAlfaChar2;
            Brabetia.Business.Repo.NbsCoreService.GetCountryResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCountry(inValue);
            return retVal.GetCountryResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCountryResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCountryAsync(Brabetia.Business.Repo.NbsCoreService.GetCountryRequest request) {
            return base.Channel.GetCountryAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCountryResponse> GetCountryAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> countryID, System.Nullable<int> countryCode, string countryCodeNumChar, string countryCodeAlfaChar3, string countryCodeAlfaChar2) {
            Brabetia.Business.Repo.NbsCoreService.GetCountryRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCountryRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.countryID = countryID;
            inValue.countryCode = countryCode;
            inValue.countryCodeNumChar = countryCodeNumChar;
            inValue.countryCodeAlfaChar3 = countryCodeAlfaChar3;
            inValue.countryCodeAlfaChar2 = countryCodeAlfaChar2;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCountryAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetCountryByCurrencyResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCountryByCurrency(Brabetia.Business.Repo.NbsCoreService.GetCountryByCurrencyRequest request) {
            return base.Channel.GetCountryByCurrency(request);
        }
        
        public System.Data.DataSet GetCountryByCurrency(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> currencyID, System.Nullable<int> currencyCode, string currencyCodeNumChar, string currencyCodeAlfaChar) {
            Brabetia.Business.Repo.NbsCoreService.GetCountryByCurrencyRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCountryByCurrencyRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.currencyID = currencyID;
            inValue.currencyCode = currencyCode;
            inValue.currencyCodeNumChar = currencyCodeNumChar;
            inValue.currencyCodeAlfaChar = currencyCodeAlfaChar;
            Brabetia.Business.Repo.NbsCoreService.GetCountryByCurrencyResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCountryByCurrency(inValue);
            return retVal.GetCountryByCurrencyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCountryByCurrencyResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCountryByCurrencyAsync(Brabetia.Business.Repo.NbsCoreService.GetCountryByCurrencyRequest request) {
            return base.Channel.GetCountryByCurrencyAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCountryByCurrencyResponse> GetCountryByCurrencyAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> currencyID, System.Nullable<int> currencyCode, string currencyCodeNumChar, string currencyCodeAlfaChar) {
            Brabetia.Business.Repo.NbsCoreService.GetCountryByCurrencyRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCountryByCurrencyRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.currencyID = currencyID;
            inValue.currencyCode = currencyCode;
            inValue.currencyCodeNumChar = currencyCodeNumChar;
            inValue.currencyCodeAlfaChar = currencyCodeAlfaChar;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCountryByCurrencyAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetCurrencyConvertibleResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCurrencyConvertible(Brabetia.Business.Repo.NbsCoreService.GetCurrencyConvertibleRequest request) {
            return base.Channel.GetCurrencyConvertible(request);
        }
        
        public System.Data.DataSet GetCurrencyConvertible(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<int> currencyCode, System.Nullable<short> currencyGroupID) {
            Brabetia.Business.Repo.NbsCoreService.GetCurrencyConvertibleRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCurrencyConvertibleRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.currencyCode = currencyCode;
            inValue.currencyGroupID = currencyGroupID;
            Brabetia.Business.Repo.NbsCoreService.GetCurrencyConvertibleResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCurrencyConvertible(inValue);
            return retVal.GetCurrencyConvertibleResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCurrencyConvertibleResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCurrencyConvertibleAsync(Brabetia.Business.Repo.NbsCoreService.GetCurrencyConvertibleRequest request) {
            return base.Channel.GetCurrencyConvertibleAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCurrencyConvertibleResponse> GetCurrencyConvertibleAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<int> currencyCode, System.Nullable<short> currencyGroupID) {
            Brabetia.Business.Repo.NbsCoreService.GetCurrencyConvertibleRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCurrencyConvertibleRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.currencyCode = currencyCode;
            inValue.currencyGroupID = currencyGroupID;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCurrencyConvertibleAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetCurrencyGroupResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCurrencyGroup(Brabetia.Business.Repo.NbsCoreService.GetCurrencyGroupRequest request) {
            return base.Channel.GetCurrencyGroup(request);
        }
        
        public System.Data.DataSet GetCurrencyGroup(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<short> currencyGroupID) {
            Brabetia.Business.Repo.NbsCoreService.GetCurrencyGroupRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCurrencyGroupRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.currencyGroupID = currencyGroupID;
            Brabetia.Business.Repo.NbsCoreService.GetCurrencyGroupResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCurrencyGroup(inValue);
            return retVal.GetCurrencyGroupResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCurrencyGroupResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCurrencyGroupAsync(Brabetia.Business.Repo.NbsCoreService.GetCurrencyGroupRequest request) {
            return base.Channel.GetCurrencyGroupAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCurrencyGroupResponse> GetCurrencyGroupAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<short> currencyGroupID) {
            Brabetia.Business.Repo.NbsCoreService.GetCurrencyGroupRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCurrencyGroupRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.currencyGroupID = currencyGroupID;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCurrencyGroupAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCurrencyDenomination(Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationRequest request) {
            return base.Channel.GetCurrencyDenomination(request);
        }
        
        public System.Data.DataSet GetCurrencyDenomination(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> currencyDenominationID, System.Nullable<int> currencyDenominationCode, System.Nullable<System.Guid> currencyID, System.Nullable<int> currencyDenominationStatusID, System.Nullable<int> currencyDenominationTypeID) {
            Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.currencyDenominationID = currencyDenominationID;
            inValue.currencyDenominationCode = currencyDenominationCode;
            inValue.currencyID = currencyID;
            inValue.currencyDenominationStatusID = currencyDenominationStatusID;
            inValue.currencyDenominationTypeID = currencyDenominationTypeID;
            Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCurrencyDenomination(inValue);
            return retVal.GetCurrencyDenominationResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCurrencyDenominationAsync(Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationRequest request) {
            return base.Channel.GetCurrencyDenominationAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationResponse> GetCurrencyDenominationAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> currencyDenominationID, System.Nullable<int> currencyDenominationCode, System.Nullable<System.Guid> currencyID, System.Nullable<int> currencyDenominationStatusID, System.Nullable<int> currencyDenominationTypeID) {
            Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.currencyDenominationID = currencyDenominationID;
            inValue.currencyDenominationCode = currencyDenominationCode;
            inValue.currencyID = currencyID;
            inValue.currencyDenominationStatusID = currencyDenominationStatusID;
            inValue.currencyDenominationTypeID = currencyDenominationTypeID;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCurrencyDenominationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationStatusResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCurrencyDenominationStatus(Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationStatusRequest request) {
            return base.Channel.GetCurrencyDenominationStatus(request);
        }
        
        public System.Data.DataSet GetCurrencyDenominationStatus(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<int> currencyDenominationStatusID) {
            Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationStatusRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationStatusRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.currencyDenominationStatusID = currencyDenominationStatusID;
            Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationStatusResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCurrencyDenominationStatus(inValue);
            return retVal.GetCurrencyDenominationStatusResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationStatusResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCurrencyDenominationStatusAsync(Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationStatusRequest request) {
            return base.Channel.GetCurrencyDenominationStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationStatusResponse> GetCurrencyDenominationStatusAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<int> currencyDenominationStatusID) {
            Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationStatusRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationStatusRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.currencyDenominationStatusID = currencyDenominationStatusID;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCurrencyDenominationStatusAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationTypeResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCurrencyDenominationType(Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationTypeRequest request) {
            return base.Channel.GetCurrencyDenominationType(request);
        }
        
        public System.Data.DataSet GetCurrencyDenominationType(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<int> currencyDenominationTypeID) {
            Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationTypeRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationTypeRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.currencyDenominationTypeID = currencyDenominationTypeID;
            Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationTypeResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCurrencyDenominationType(inValue);
            return retVal.GetCurrencyDenominationTypeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationTypeResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCurrencyDenominationTypeAsync(Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationTypeRequest request) {
            return base.Channel.GetCurrencyDenominationTypeAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationTypeResponse> GetCurrencyDenominationTypeAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<int> currencyDenominationTypeID) {
            Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationTypeRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCurrencyDenominationTypeRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.currencyDenominationTypeID = currencyDenominationTypeID;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCurrencyDenominationTypeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetCurrencyResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCurrency(Brabetia.Business.Repo.NbsCoreService.GetCurrencyRequest request) {
            return base.Channel.GetCurrency(request);
        }
        
        public System.Data.DataSet GetCurrency(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> currencyID, System.Nullable<int> currencyCode, string currencyCodeNumChar, string currencyCodeAlfaChar) {
            Brabetia.Business.Repo.NbsCoreService.GetCurrencyRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCurrencyRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.currencyID = currencyID;
            inValue.currencyCode = currencyCode;
            inValue.currencyCodeNumChar = currencyCodeNumChar;
            inValue.currencyCodeAlfaChar = currencyCodeAlfaChar;
            Brabetia.Business.Repo.NbsCoreService.GetCurrencyResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCurrency(inValue);
            return retVal.GetCurrencyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCurrencyResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCurrencyAsync(Brabetia.Business.Repo.NbsCoreService.GetCurrencyRequest request) {
            return base.Channel.GetCurrencyAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCurrencyResponse> GetCurrencyAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> currencyID, System.Nullable<int> currencyCode, string currencyCodeNumChar, string currencyCodeAlfaChar) {
            Brabetia.Business.Repo.NbsCoreService.GetCurrencyRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCurrencyRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.currencyID = currencyID;
            inValue.currencyCode = currencyCode;
            inValue.currencyCodeNumChar = currencyCodeNumChar;
            inValue.currencyCodeAlfaChar = currencyCodeAlfaChar;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCurrencyAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetCurrencyByCountryResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCurrencyByCountry(Brabetia.Business.Repo.NbsCoreService.GetCurrencyByCountryRequest request) {
            return base.Channel.GetCurrencyByCountry(request);
        }
        
        public System.Data.DataSet GetCurrencyByCountry(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> countryID, System.Nullable<int> countryCode, string countryCodeNumChar, string countryCodeAlfaChar3, string countryCodeAlfaChar2) {
            Brabetia.Business.Repo.NbsCoreService.GetCurrencyByCountryRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCurrencyByCountryRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.countryID = countryID;
            inValue.countryCode = countryCode;
            inValue.countryCodeNumChar = countryCodeNumChar;
            inValue.countryCodeAlfaChar3 = countryCodeAlfaChar3;
            inValue.countryCodeAlfaChar2 = countryCodeAlfaChar2;
            Brabetia.Business.Repo.NbsCoreService.GetCurrencyByCountryResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCurrencyByCountry(inValue);
            return retVal.GetCurrencyByCountryResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCurrencyByCountryResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetCurrencyByCountryAsync(Brabetia.Business.Repo.NbsCoreService.GetCurrencyByCountryRequest request) {
            return base.Channel.GetCurrencyByCountryAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetCurrencyByCountryResponse> GetCurrencyByCountryAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> countryID, System.Nullable<int> countryCode, string countryCodeNumChar, string countryCodeAlfaChar3, string countryCodeAlfaChar2) {
            Brabetia.Business.Repo.NbsCoreService.GetCurrencyByCountryRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetCurrencyByCountryRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.countryID = countryID;
            inValue.countryCode = countryCode;
            inValue.countryCodeNumChar = countryCodeNumChar;
            inValue.countryCodeAlfaChar3 = countryCodeAlfaChar3;
            inValue.countryCodeAlfaChar2 = countryCodeAlfaChar2;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetCurrencyByCountryAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetRegionResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetRegion(Brabetia.Business.Repo.NbsCoreService.GetRegionRequest request) {
            return base.Channel.GetRegion(request);
        }
        
        public System.Data.DataSet GetRegion(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> regionID, System.Nullable<int> regionCode) {
            Brabetia.Business.Repo.NbsCoreService.GetRegionRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetRegionRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.regionID = regionID;
            inValue.regionCode = regionCode;
            Brabetia.Business.Repo.NbsCoreService.GetRegionResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetRegion(inValue);
            return retVal.GetRegionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetRegionResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetRegionAsync(Brabetia.Business.Repo.NbsCoreService.GetRegionRequest request) {
            return base.Channel.GetRegionAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetRegionResponse> GetRegionAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> regionID, System.Nullable<int> regionCode) {
            Brabetia.Business.Repo.NbsCoreService.GetRegionRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetRegionRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.regionID = regionID;
            inValue.regionCode = regionCode;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetRegionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetMunicipalityResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetMunicipality(Brabetia.Business.Repo.NbsCoreService.GetMunicipalityRequest request) {
            return base.Channel.GetMunicipality(request);
        }
        
        public System.Data.DataSet GetMunicipality(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> municipalityID, System.Nullable<int> municipalityCode) {
            Brabetia.Business.Repo.NbsCoreService.GetMunicipalityRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetMunicipalityRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.municipalityID = municipalityID;
            inValue.municipalityCode = municipalityCode;
            Brabetia.Business.Repo.NbsCoreService.GetMunicipalityResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetMunicipality(inValue);
            return retVal.GetMunicipalityResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetMunicipalityResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetMunicipalityAsync(Brabetia.Business.Repo.NbsCoreService.GetMunicipalityRequest request) {
            return base.Channel.GetMunicipalityAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetMunicipalityResponse> GetMunicipalityAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> municipalityID, System.Nullable<int> municipalityCode) {
            Brabetia.Business.Repo.NbsCoreService.GetMunicipalityRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetMunicipalityRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.municipalityID = municipalityID;
            inValue.municipalityCode = municipalityCode;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetMunicipalityAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetSettlementCountResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetSettlementCount(Brabetia.Business.Repo.NbsCoreService.GetSettlementCountRequest request) {
            return base.Channel.GetSettlementCount(request);
        }
        
        public long GetSettlementCount(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> settlementID, System.Nullable<int> settlementCode) {
            Brabetia.Business.Repo.NbsCoreService.GetSettlementCountRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetSettlementCountRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.settlementID = settlementID;
            inValue.settlementCode = settlementCode;
            Brabetia.Business.Repo.NbsCoreService.GetSettlementCountResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetSettlementCount(inValue);
            return retVal.GetSettlementCountResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetSettlementCountResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetSettlementCountAsync(Brabetia.Business.Repo.NbsCoreService.GetSettlementCountRequest request) {
            return base.Channel.GetSettlementCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetSettlementCountResponse> GetSettlementCountAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> settlementID, System.Nullable<int> settlementCode) {
            Brabetia.Business.Repo.NbsCoreService.GetSettlementCountRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetSettlementCountRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.settlementID = settlementID;
            inValue.settlementCode = settlementCode;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetSettlementCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Brabetia.Business.Repo.NbsCoreService.GetSettlementResponse Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetSettlement(Brabetia.Business.Repo.NbsCoreService.GetSettlementRequest request) {
            return base.Channel.GetSettlement(request);
        }
        
        public System.Data.DataSet GetSettlement(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> settlementID, System.Nullable<int> settlementCode, System.Nullable<long> startItemNumber, System.Nullable<long> endItemNumber) {
            Brabetia.Business.Repo.NbsCoreService.GetSettlementRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetSettlementRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.settlementID = settlementID;
            inValue.settlementCode = settlementCode;
            inValue.startItemNumber = startItemNumber;
            inValue.endItemNumber = endItemNumber;
            Brabetia.Business.Repo.NbsCoreService.GetSettlementResponse retVal = ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetSettlement(inValue);
            return retVal.GetSettlementResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetSettlementResponse> Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap.GetSettlementAsync(Brabetia.Business.Repo.NbsCoreService.GetSettlementRequest request) {
            return base.Channel.GetSettlementAsync(request);
        }
        
        public System.Threading.Tasks.Task<Brabetia.Business.Repo.NbsCoreService.GetSettlementResponse> GetSettlementAsync(Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, System.Nullable<System.Guid> settlementID, System.Nullable<int> settlementCode, System.Nullable<long> startItemNumber, System.Nullable<long> endItemNumber) {
            Brabetia.Business.Repo.NbsCoreService.GetSettlementRequest inValue = new Brabetia.Business.Repo.NbsCoreService.GetSettlementRequest();
            inValue.AuthenticationHeader = AuthenticationHeader;
            inValue.settlementID = settlementID;
            inValue.settlementCode = settlementCode;
            inValue.startItemNumber = startItemNumber;
            inValue.endItemNumber = endItemNumber;
            return ((Brabetia.Business.Repo.NbsCoreService.CoreServiceSoap)(this)).GetSettlementAsync(inValue);
        }
    }
}
#pragma warning restore 1591
