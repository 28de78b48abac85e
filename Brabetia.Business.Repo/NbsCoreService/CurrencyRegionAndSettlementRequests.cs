using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace Brabetia.Business.Repo.NbsCoreService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCurrencyDenominationType", WrapperNamespace="http://communicationoffice.nbs.rs", IsWrapped=true)]
    public class GetCurrencyDenominationTypeRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://communicationoffice.nbs.rs")]
        public Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> currencyDenominationTypeID;
        
        public GetCurrencyDenominationTypeRequest() {
        }

        public GetCurrencyDenominationTypeRequest(
                    Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, 
                    System.Nullable<int> currencyDenominationTypeID) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.currencyDenominationTypeID = currencyDenominationTypeID;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetCurrency", WrapperNamespace = "http://communicationoffice.nbs.rs", IsWrapped = true)]
    public class GetCurrencyRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://communicationoffice.nbs.rs")]
        public Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> currencyID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> currencyCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=2)]
        public string currencyCodeNumChar;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=3)]
        public string currencyCodeAlfaChar;

        public GetCurrencyRequest() {
        }

        public GetCurrencyRequest(
                    Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, 
                    System.Nullable<System.Guid> currencyID, 
                    System.Nullable<int> currencyCode, 
                    string currencyCodeNumChar, 
                    string currencyCodeAlfaChar) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.currencyID = currencyID;
            this.currencyCode = currencyCode;
            this.currencyCodeNumChar = currencyCodeNumChar;
            this.currencyCodeAlfaChar = currencyCodeAlfaChar;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetCurrencyByCountry", WrapperNamespace = "http://communicationoffice.nbs.rs", IsWrapped = true)]
    public class GetCurrencyByCountryRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://communicationoffice.nbs.rs")]
        public Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> countryID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> countryCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=2)]
        public string countryCodeNumChar;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=3)]
        public string countryCodeAlfaChar3;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=4)]
        public string countryCodeAlfaChar2;

        public GetCurrencyByCountryRequest() {
        }

        public GetCurrencyByCountryRequest(
                    Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, 
                    System.Nullable<System.Guid> countryID, 
                    System.Nullable<int> countryCode, 
                    string countryCodeNumChar, 
                    string countryCodeAlfaChar3, 
                    string countryCodeAlfaChar2) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.countryID = countryID;
            this.countryCode = countryCode;
            this.countryCodeNumChar = countryCodeNumChar;
            this.countryCodeAlfaChar3 = countryCodeAlfaChar3;
            this.countryCodeAlfaChar2 = countryCodeAlfaChar2;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetRegion", WrapperNamespace = "http://communicationoffice.nbs.rs", IsWrapped = true)]
    public class GetRegionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://communicationoffice.nbs.rs")]
        public Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> regionID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> regionCode;

        public GetRegionRequest() {
        }

        public GetRegionRequest(
                    Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, 
                    System.Nullable<System.Guid> regionID, 
                    System.Nullable<int> regionCode) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.regionID = regionID;
            this.regionCode = regionCode;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetMunicipality", WrapperNamespace = "http://communicationoffice.nbs.rs", IsWrapped = true)]
    public class GetMunicipalityRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://communicationoffice.nbs.rs")]
        public Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> municipalityID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> municipalityCode;

        public GetMunicipalityRequest() {
        }

        public GetMunicipalityRequest(
                    Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, 
                    System.Nullable<System.Guid> municipalityID, 
                    System.Nullable<int> municipalityCode) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.municipalityID = municipalityID;
            this.municipalityCode = municipalityCode;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetSettlementCount", WrapperNamespace = "http://communicationoffice.nbs.rs", IsWrapped = true)]
    public class GetSettlementCountRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://communicationoffice.nbs.rs")]
        public Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> settlementID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> settlementCode;

        public GetSettlementCountRequest() {
        }

        public GetSettlementCountRequest(
                    Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, 
                    System.Nullable<System.Guid> settlementID, 
                    System.Nullable<int> settlementCode) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.settlementID = settlementID;
            this.settlementCode = settlementCode;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetSettlement", WrapperNamespace = "http://communicationoffice.nbs.rs", IsWrapped = true)]
    public class GetSettlementRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://communicationoffice.nbs.rs")]
        public Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> settlementID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> settlementCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> startItemNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://communicationoffice.nbs.rs", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> endItemNumber;

        public GetSettlementRequest() {
        }

        public GetSettlementRequest(
                    Brabetia.Business.Repo.NbsCoreService.AuthenticationHeader AuthenticationHeader, 
                    System.Nullable<System.Guid> settlementID, 
                    System.Nullable<int> settlementCode, 
                    System.Nullable<long> startItemNumber, 
                    System.Nullable<long> endItemNumber) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.settlementID = settlementID;
            this.settlementCode = settlementCode;
            this.startItemNumber = startItemNumber;
            this.endItemNumber = endItemNumber;
        }
    }
}
