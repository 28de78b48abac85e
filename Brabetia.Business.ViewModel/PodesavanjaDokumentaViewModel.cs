/*
 * Holds document settings as plain strings, Brojac included, so nothing here parses numbers or
 * applies PrefiksBroja and SufiksBroja.
 */
namespace Brabetia.Business.ViewModel
{
    public class PodesavanjaDokumentaViewModel
    {
        public string Brojac { get; set; }
        public string PrefiksBroja { get; set; }
        public string SufiksBroja { get; set; }
        public string Valuta { get; set; }
        public string UsloviPlacanja { get; set; }
        public string MarketinskiTekst { get; set; }
        public string BrojRacunaNacin { get; set; }
    }
}
