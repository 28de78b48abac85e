/*
 * Name of a responsible person, with a computed full name.
 */
namespace DigitalnaFaktura.Transport
{
    public class OdgovornoLice
    {
        public string Ime { get; set; }
        public string Prezime { get; set; }
        /// <summary>
        /// Concatenating a null part yields an empty piece; Ime "A" with Prezime null gives "A ".
        /// </summary>
        public string PunoIme => this.Ime + " " + this.Prezime;
    }
}
