namespace DigitalnaFaktura.Transport
{
    public interface IStavka
    {
        string StavkaId { get; set; }
        string SifraArtikla { get; set; } // id artikla
        string Opis { get; set; } // naziv artikla
        string JedinicaMere { get; set; } // Unit
        string Kolicina { get; set; }
        string JedinicnaCena { get; set; } // Unit Price
        string BrutoCena { get; set; } // Unit Price * Quantity
        string RabatProcenat { get; set; }
        string RabatIznos { get; set; }
        string PoreskaOsnovica { get; set; }
        string PoreskaStopa { get; set; }
        string IznosPdv { get; set; }
        string Ukupno { get; set; }
        string InternaSifraArtikla { get; set; }
    }
}
