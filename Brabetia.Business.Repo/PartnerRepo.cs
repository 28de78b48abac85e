/*
 * Gives business-layer access to partners by wrapping the data layer's partner calls with entity
 * and view model conversion. New partners are given a Guid id, and company data is looked up from
 * a remote SOAP service whose address comes from the NbsHost app setting. Lookups by id or pib
 * convert whatever the data layer returns. List methods copy the entities into new view model
 * lists in their original order.
 */
using Brabetia.Business.Contracts;
using Brabetia.Business.Core;
using Brabetia.Business.Core.Extension;
using Brabetia.Business.Repo.Extensions;
using Brabetia.Business.ViewModel;
using Brabetia.Data.Entity;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.ServiceModel;

namespace Brabetia.Business.Repo

{
    public class PartnerRepo : GenericRepo, IPartner
    {
        public bool CheckPibExist(string pib)
        {
            return DataApp.Partner.CheckPibExist(pib);
        }

        public void AddToPartnerTable(PartnerViewModel _partner)
        {
            // Any id already on the view model is overwritten with a new Guid string before the
            // insert. The caller's object is changed as well, so it holds the new id afterwards.
            _partner.Id = GetPartnerId().ToString();
            DataApp.Partner.AddToPartnerTable(_partner.ToPartnerEntity());
        }

        public List<PartnerViewModel> GetPartnerList()
        {
            List<PartnerViewModel> list = new List<PartnerViewModel>();
            foreach (Partner item in DataApp.Partner.GetPartnerList())
            {
                list.Add(item.ToPartnerViewModel());
            }
            return list;
        }

        /// <summary>
        /// Returns the first row of the service's Company table as NbsCompanyInfo. It returns null
        /// when no row matches or when any step throws, and failures are logged, so a null result
        /// alone does not tell a missing company from an error.
        /// </summary>
        public NbsCompanyInfo DohvatiKompanijuSaNbs(string pib, string matBroj)
        {
            try
            {
                NbsCoreService.AuthenticationHeader authenticationHeader = new NbsCoreService.AuthenticationHeader()
                { UserName = "USERNAME", Password = "PASSWORD", LicenceID = new Guid("00000000-0000-0000-0000-000000000000")};
                var nbsHost = ConfigurationManager.AppSettings["NbsHost"];
                // A host starting with https uses transport security, and any other scheme sends
                // plain HTTP. A missing NbsHost value makes StartsWith throw, which the catch
                // turns into a null result.
                NbsCoreService.CoreServiceSoapClient soapApi = new NbsCoreService.CoreServiceSoapClient(new BasicHttpBinding(nbsHost.StartsWith("https") ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None), new EndpointAddress(nbsHost));
                var nbsPib = pib.ToNullableInt();
                var nbsMatBroj = matBroj.ToNullableInt();
                // Blocks on the async call through Result, and reads only the Company table of the
                // returned DataSet.
                var tabelaKompanije = soapApi.GetCompanyAsync(authenticationHeader, null, null, null, null, nbsMatBroj, nbsPib, null, null).Result.GetCompanyResult.Tables["Company"];
                if (tabelaKompanije.Rows.Count > 0)
                {
                    // Every row is mapped but only the first is returned. Each column is read with
                    // ToString, so every field arrives as a string.
                    return tabelaKompanije.AsEnumerable()
                    .Select(row => new NbsCompanyInfo
                    {
                        CompanyID = row["CompanyID"].ToString(),
                        MaticniBroj = row["NationalIdentificationNumber"].ToString(),
                        Pib = row["TaxIdentificationNumber"].ToString(),
                        Naziv = row["Name"].ToString(),
                        KratkiNaziv = row["ShortName"].ToString(),
                        Adresa1 = row["Address"].ToString(),
                        Mesto = row["City"].ToString(),
                        Opstina = row["Municipality"].ToString(),
                        Region = row["Region"].ToString(),
                        Ptt = row["PostalCode"].ToString(),
                        OpisDelatnosti = row["ActivityName"].ToString(),
                        DatumRegistracije = row["RegistrationDate"].ToString(),
                        DatumOsnivanja = row["FoundingDate"].ToString(),
                        CompanyTypeId = row["CompanyTypeID"].ToString(),
                        CompanyStatusId = row["CompanyStatusID"].ToString(),
                        NbsDate = row["NBSDate"].ToString(),
                        Resource = row["Resource"].ToString()
                    })
                    .ToList()[0];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
            }
            // Reached only after an exception has been logged.
            return null;
        }

        public void UpdatePartner(PartnerViewModel _partner)
        {
            DataApp.Partner.UpdatePartner(_partner.ToPartnerEntity());
        }

        public PartnerViewModel GetPartnerById(string id)
        {
            return DataApp.Partner.GetPartnerById(id).ToPartnerViewModel();
        }

        public PartnerViewModel GetPartnerByPib(string pib)
        {
            return DataApp.Partner.GetPartnerByPib(pib).ToPartnerViewModel();
        }

        public bool CheckPartnerNumberExist(string number)
        {
            return DataApp.Partner.CheckPartnerNumberExist(number);
        }

        public List<PartnerViewModel> GetSuppliers()
        {
            List<PartnerViewModel> list = new List<PartnerViewModel>();
            // Uses the same copying as GetPartnerList, applied to the partners the data layer
            // returns from GetSuppliers.
            foreach(Partner partner in DataApp.Partner.GetSuppliers())
            {
                list.Add(partner.ToPartnerViewModel());
            }
            return list;
        }

        #region Private Methods

        /// <summary>
		/// Metoda za pravljenje IDa
		/// </summary>
        private Guid GetPartnerId() => Guid.NewGuid();

        #endregion
    }
}
