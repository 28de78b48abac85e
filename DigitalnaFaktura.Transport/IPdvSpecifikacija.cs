namespace DigitalnaFaktura.Transport
{
    /// <summary>
    /// Grupa elemenata u formi zaglavlja PDV specifikacije,
    /// koja prikazuje vrednosti za svaku različitu procenat PDV-a
    /// </summary>
    public interface IPdvSpecifikacija
    {
        /// <summary>
        /// Amounts are strings, so formatting and parsing are left to callers.
        /// </summary>
        string PdvOsnovicaUkupno { get; set; }
        string PdvUkupno { get; set; }
        string Ukupno { get; set; }
    }
}
