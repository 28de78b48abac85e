/*
 * Settable firm data with no logic. LicenseManager.LicenseRequest serializes an instance with
 * Json.NET as its request body, so property names become the JSON keys, and renaming one changes
 * what the server receives.
 */
namespace Brabetia.Business.Core.ViewModel
{
    public class FirmViewModel
    {
        public string Name { get; set; }
        public string PIB { get; set; }
        public string MatNumber { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Zip { get; set; }
        public string Place { get; set; }
        public string State { get; set; }
        public string EMail { get; set; }
        public string Phone { get; set; }

        public string TekRacun { get; set; }

        public string LogoBase64 { get; set; }
        public string AutorName { get; set; }
        public string AutorLastname { get; set; }

        public string TekRacun_1 { get; set; }

        public string TekRacun_2 { get; set; }

        public string TekRacun_3 { get; set; }

        public string SelectedTekRacun { get; set; }
    }
}
