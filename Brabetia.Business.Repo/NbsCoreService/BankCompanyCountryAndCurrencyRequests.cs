namespace Brabetia.Business.Repo.NbsCoreService
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Serialization;

    /// <summary>
    /// Request for the GetBankStatus operation.
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "GetBankStatus", WrapperNamespace = "http://communicationoffice.nbs.rs", IsWrapped = true)]
    public class GetBankStatusRequest
    {
        [MessageHeader(Namespace = "http://communicationoffice.nbs.rs")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 0)]
        [XmlElement(IsNullable = true)]
        public int? bankStatusID;

        public GetBankStatusRequest()
        {
        }

        public GetBankStatusRequest(AuthenticationHeader AuthenticationHeader, int? bankStatusID)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.bankStatusID = bankStatusID;
        }
    }

    /// <summary>
    /// Request for the GetBankType operation.
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "GetBankType", WrapperNamespace = "http://communicationoffice.nbs.rs", IsWrapped = true)]
    public class GetBankTypeRequest
    {
        [MessageHeader(Namespace = "http://communicationoffice.nbs.rs")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 0)]
        [XmlElement(IsNullable = true)]
        public int? bankTypeID;

        public GetBankTypeRequest()
        {
        }

        public GetBankTypeRequest(AuthenticationHeader AuthenticationHeader, int? bankTypeID)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.bankTypeID = bankTypeID;
        }
    }

    /// <summary>
    /// Request for the GetCompanyCount operation.
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "GetCompanyCount", WrapperNamespace = "http://communicationoffice.nbs.rs", IsWrapped = true)]
    public class GetCompanyCountRequest
    {
        [MessageHeader(Namespace = "http://communicationoffice.nbs.rs")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 0)]
        [XmlElement(IsNullable = true)]
        public Guid? companyID;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 1)]
        [XmlElement(IsNullable = true)]
        public int? companyCode;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 2)]
        public string name;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 3)]
        public string city;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 4)]
        [XmlElement(IsNullable = true)]
        public int? nationalIdentificationNumber;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 5)]
        [XmlElement(IsNullable = true)]
        public int? taxIdentificationNumber;

        public GetCompanyCountRequest()
        {
        }

        public GetCompanyCountRequest(
            AuthenticationHeader AuthenticationHeader,
            Guid? companyID,
            int? companyCode,
            string name,
            string city,
            int? nationalIdentificationNumber,
            int? taxIdentificationNumber)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.companyID = companyID;
            this.companyCode = companyCode;
            this.name = name;
            this.city = city;
            this.nationalIdentificationNumber = nationalIdentificationNumber;
            this.taxIdentificationNumber = taxIdentificationNumber;
        }
    }

    /// <summary>
    /// Request for the GetCompany operation.
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "GetCompany", WrapperNamespace = "http://communicationoffice.nbs.rs", IsWrapped = true)]
    public class GetCompanyRequest
    {
        [MessageHeader(Namespace = "http://communicationoffice.nbs.rs")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 0)]
        [XmlElement(IsNullable = true)]
        public Guid? companyID;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 1)]
        [XmlElement(IsNullable = true)]
        public int? companyCode;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 2)]
        public string name;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 3)]
        public string city;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 4)]
        [XmlElement(IsNullable = true)]
        public int? nationalIdentificationNumber;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 5)]
        [XmlElement(IsNullable = true)]
        public int? taxIdentificationNumber;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 6)]
        [XmlElement(IsNullable = true)]
        public long? startItemNumber;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 7)]
        [XmlElement(IsNullable = true)]
        public long? endItemNumber;

        public GetCompanyRequest()
        {
        }

        public GetCompanyRequest(
            AuthenticationHeader AuthenticationHeader,
            Guid? companyID,
            int? companyCode,
            string name,
            string city,
            int? nationalIdentificationNumber,
            int? taxIdentificationNumber,
            long? startItemNumber,
            long? endItemNumber)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.companyID = companyID;
            this.companyCode = companyCode;
            this.name = name;
            this.city = city;
            this.nationalIdentificationNumber = nationalIdentificationNumber;
            this.taxIdentificationNumber = taxIdentificationNumber;
            this.startItemNumber = startItemNumber;
            this.endItemNumber = endItemNumber;
        }
    }

    /// <summary>
    /// Request for the GetCompanyStatus operation.
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "GetCompanyStatus", WrapperNamespace = "http://communicationoffice.nbs.rs", IsWrapped = true)]
    public class GetCompanyStatusRequest
    {
        [MessageHeader(Namespace = "http://communicationoffice.nbs.rs")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 0)]
        [XmlElement(IsNullable = true)]
        public int? companyStatusID;

        public GetCompanyStatusRequest()
        {
        }

        public GetCompanyStatusRequest(AuthenticationHeader AuthenticationHeader, int? companyStatusID)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.companyStatusID = companyStatusID;
        }
    }

    /// <summary>
    /// Request for the GetCompanyType operation.
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "GetCompanyType", WrapperNamespace = "http://communicationoffice.nbs.rs", IsWrapped = true)]
    public class GetCompanyTypeRequest
    {
        [MessageHeader(Namespace = "http://communicationoffice.nbs.rs")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 0)]
        [XmlElement(IsNullable = true)]
        public int? companyTypeID;

        public GetCompanyTypeRequest()
        {
        }

        public GetCompanyTypeRequest(AuthenticationHeader AuthenticationHeader, int? companyTypeID)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.companyTypeID = companyTypeID;
        }
    }

    /// <summary>
    /// Request for the GetCountry operation.
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "GetCountry", WrapperNamespace = "http://communicationoffice.nbs.rs", IsWrapped = true)]
    public class GetCountryRequest
    {
        [MessageHeader(Namespace = "http://communicationoffice.nbs.rs")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 0)]
        [XmlElement(IsNullable = true)]
        public Guid? countryID;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 1)]
        [XmlElement(IsNullable = true)]
        public int? countryCode;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 2)]
        public string countryCodeNumChar;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 3)]
        public string countryCodeAlfaChar3;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 4)]
        public string countryCodeAlfaChar2;

        public GetCountryRequest()
        {
        }

        public GetCountryRequest(
            AuthenticationHeader AuthenticationHeader,
            Guid? countryID,
            int? countryCode,
            string countryCodeNumChar,
            string countryCodeAlfaChar3,
            string countryCodeAlfaChar2)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.countryID = countryID;
            this.countryCode = countryCode;
            this.countryCodeNumChar = countryCodeNumChar;
            this.countryCodeAlfaChar3 = countryCodeAlfaChar3;
            this.countryCodeAlfaChar2 = countryCodeAlfaChar2;
        }
    }

    /// <summary>
    /// Request for the GetCountryByCurrency operation.
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "GetCountryByCurrency", WrapperNamespace = "http://communicationoffice.nbs.rs", IsWrapped = true)]
    public class GetCountryByCurrencyRequest
    {
        [MessageHeader(Namespace = "http://communicationoffice.nbs.rs")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 0)]
        [XmlElement(IsNullable = true)]
        public Guid? currencyID;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 1)]
        [XmlElement(IsNullable = true)]
        public int? currencyCode;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 2)]
        public string currencyCodeNumChar;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 3)]
        public string currencyCodeAlfaChar;

        public GetCountryByCurrencyRequest()
        {
        }

        public GetCountryByCurrencyRequest(
            AuthenticationHeader AuthenticationHeader,
            Guid? currencyID,
            int? currencyCode,
            string currencyCodeNumChar,
            string currencyCodeAlfaChar)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.currencyID = currencyID;
            this.currencyCode = currencyCode;
            this.currencyCodeNumChar = currencyCodeNumChar;
            this.currencyCodeAlfaChar = currencyCodeAlfaChar;
        }
    }

    /// <summary>
    /// Request for the GetCurrencyConvertible operation.
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "GetCurrencyConvertible", WrapperNamespace = "http://communicationoffice.nbs.rs", IsWrapped = true)]
    public class GetCurrencyConvertibleRequest
    {
        [MessageHeader(Namespace = "http://communicationoffice.nbs.rs")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 0)]
        [XmlElement(IsNullable = true)]
        public int? currencyCode;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 1)]
        [XmlElement(IsNullable = true)]
        public short? currencyGroupID;

        public GetCurrencyConvertibleRequest()
        {
        }

        public GetCurrencyConvertibleRequest(AuthenticationHeader AuthenticationHeader, int? currencyCode, short? currencyGroupID)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.currencyCode = currencyCode;
            this.currencyGroupID = currencyGroupID;
        }
    }

    /// <summary>
    /// Request for the GetCurrencyGroup operation.
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "GetCurrencyGroup", WrapperNamespace = "http://communicationoffice.nbs.rs", IsWrapped = true)]
    public class GetCurrencyGroupRequest
    {
        [MessageHeader(Namespace = "http://communicationoffice.nbs.rs")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 0)]
        [XmlElement(IsNullable = true)]
        public short? currencyGroupID;

        public GetCurrencyGroupRequest()
        {
        }

        public GetCurrencyGroupRequest(AuthenticationHeader AuthenticationHeader, short? currencyGroupID)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.currencyGroupID = currencyGroupID;
        }
    }

    /// <summary>
    /// Request for the GetCurrencyDenomination operation.
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "GetCurrencyDenomination", WrapperNamespace = "http://communicationoffice.nbs.rs", IsWrapped = true)]
    public class GetCurrencyDenominationRequest
    {
        [MessageHeader(Namespace = "http://communicationoffice.nbs.rs")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 0)]
        [XmlElement(IsNullable = true)]
        public Guid? currencyDenominationID;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 1)]
        [XmlElement(IsNullable = true)]
        public int? currencyDenominationCode;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 2)]
        [XmlElement(IsNullable = true)]
        public Guid? currencyID;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 3)]
        [XmlElement(IsNullable = true)]
        public int? currencyDenominationStatusID;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 4)]
        [XmlElement(IsNullable = true)]
        public int? currencyDenominationTypeID;

        public GetCurrencyDenominationRequest()
        {
        }

        public GetCurrencyDenominationRequest(
            AuthenticationHeader AuthenticationHeader,
            Guid? currencyDenominationID,
            int? currencyDenominationCode,
            Guid? currencyID,
            int? currencyDenominationStatusID,
            int? currencyDenominationTypeID)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.currencyDenominationID = currencyDenominationID;
            this.currencyDenominationCode = currencyDenominationCode;
            this.currencyID = currencyID;
            this.currencyDenominationStatusID = currencyDenominationStatusID;
            this.currencyDenominationTypeID = currencyDenominationTypeID;
        }
    }

    /// <summary>
    /// Request for the GetCurrencyDenominationStatus operation.
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "GetCurrencyDenominationStatus", WrapperNamespace = "http://communicationoffice.nbs.rs", IsWrapped = true)]
    public class GetCurrencyDenominationStatusRequest
    {
        [MessageHeader(Namespace = "http://communicationoffice.nbs.rs")]
        public AuthenticationHeader AuthenticationHeader;

        [MessageBodyMember(Namespace = "http://communicationoffice.nbs.rs", Order = 0)]
        [XmlElement(IsNullable = true)]
        public int? currencyDenominationStatusID;

        public GetCurrencyDenominationStatusRequest()
        {
        }

        public GetCurrencyDenominationStatusRequest(AuthenticationHeader AuthenticationHeader, int? currencyDenominationStatusID)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.currencyDenominationStatusID = currencyDenominationStatusID;
        }
    }
}
