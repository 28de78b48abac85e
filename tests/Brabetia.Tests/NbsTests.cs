/*
 * Looks up companies at NBS through the partner service, by PIB or by registration number, with
 * the test services touched first. An unknown PIB gives null, and so does a ten-digit number.
 */
using Xunit;

namespace Brabetia.Tests
{
    public class NbsTests
    {
        [Fact]
        public void CompanyIsFoundAtNbsByPibOrRegistrationNumber()
        {
            _ = TestSetup.Stubs;
            var partner = TestSetup.App.Partner;
            var byPib = partner.DohvatiKompanijuSaNbs("100123458", "");
            Assert.Equal(("SRPSKA TRGOVINA AKCIONARSKO DRUŠTVO BEOGRAD", "07012345", "11000"), (byPib.Naziv, byPib.MaticniBroj, byPib.Ptt));
            var byMatBroj = partner.DohvatiKompanijuSaNbs("", "21456789");
            Assert.Equal(("110987654", "Novi Sad", "Bulevar oslobođenja 102"), (byMatBroj.Pib, byMatBroj.Mesto, byMatBroj.Adresa1));
            Assert.Null(partner.DohvatiKompanijuSaNbs("109999999", ""));
            Assert.Null(partner.DohvatiKompanijuSaNbs("3100123458", "")); // 10 digits: asked with neither PIB nor matični broj
        }
    }
}
