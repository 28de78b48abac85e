namespace DigitalnaFaktura.Transport
{
    public interface IPdvSpecifikacijaStavka
    {
        string PoreskaStopa { get; set; }
        string PoreskaOsnovica { get; set; }
        string PdvNaOsnovicu { get; set; }
        string StavkaUkupno { get; set; }
    }
}
