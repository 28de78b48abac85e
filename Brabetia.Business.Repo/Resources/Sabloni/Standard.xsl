<?xml version="1.0" encoding="utf-8"?>
<!-- Šablon "Standard": račun/predračun iz root XML-a (Racun) u HTML za PDF -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="no"/>
  <xsl:decimal-format name="rs" decimal-separator="," grouping-separator="."/>

  <xsl:template name="iznos">
    <xsl:param name="broj"/>
    <xsl:value-of select="format-number($broj, '#.##0,00', 'rs')"/>
  </xsl:template>

  <xsl:template name="datum">
    <xsl:param name="d"/>
    <xsl:value-of select="concat(substring($d, 9, 2), '.', substring($d, 6, 2), '.', substring($d, 1, 4), '.')"/>
  </xsl:template>

  <xsl:template name="naslov">
    <xsl:param name="velika"/>
    <xsl:param name="zamena"/>
    <xsl:choose>
      <xsl:when test="normalize-space(DokTipTitle) and $velika"><xsl:value-of select="translate(DokTipTitle, 'abcčćdđefghijklmnopqrsštuvwxyzž', 'ABCČĆDĐEFGHIJKLMNOPQRSŠTUVWXYZŽ')"/></xsl:when>
      <xsl:when test="normalize-space(DokTipTitle)"><xsl:value-of select="translate(DokTipTitle, 'ABCČĆDĐEFGHIJKLMNOPQRSŠTUVWXYZŽ', 'abcčćdđefghijklmnopqrsštuvwxyzž')"/></xsl:when>
      <xsl:otherwise><xsl:value-of select="$zamena"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <xsl:template match="IzdavalacRacuna | Kupac">
    <b><xsl:value-of select="Naziv"/></b><br/>
    <xsl:value-of select="Adresa/AdresnaLinija1"/><br/>
    <xsl:value-of select="concat(Adresa/Ptt, ' ', Adresa/Mesto)"/><br/>
    PIB: <xsl:value-of select="Pib"/>, MB: <xsl:value-of select="MaticniBroj"/><br/>
    <xsl:if test="normalize-space(TekuciRacun)">Tekući račun: <xsl:value-of select="TekuciRacun"/><br/></xsl:if>
    <xsl:value-of select="KontaktEmail"/>&#160;<xsl:value-of select="KontaktTelefon"/>
  </xsl:template>

  <xsl:template match="/root">
    <xsl:variable name="pdv" select="sum(PdvSpecifikacija/PdvSpecifikacijaStavke/PdvNaOsnovicu)"/>
    <xsl:variable name="avansi" select="UkupnoAvansaOsnovica + UkupnoAvansaPDV"/>
    <html>
      <head>
        <style type="text/css"></style>
      </head>
      <body>
        <table class="table zaglavlje">
          <tr>
            <td><div class="logo">logo-wrapper</div></td>
            <td class="text-right"><h1><xsl:call-template name="naslov"><xsl:with-param name="velika" select="true()"/><xsl:with-param name="zamena">[/naslovVeliko/]</xsl:with-param></xsl:call-template><xsl:text> </xsl:text><xsl:value-of select="BrojRacuna"/></h1></td>
          </tr>
          <tr>
            <td class="strana">Izdavalac:<br/><xsl:apply-templates select="IzdavalacRacuna"/></td>
            <td class="strana">Kupac:<br/><xsl:apply-templates select="Kupac"/></td>
          </tr>
        </table>
        <table class="table">
          <tr>
            <td>Datum izdavanja: <xsl:call-template name="datum"><xsl:with-param name="d" select="DatumIzdavanja"/></xsl:call-template></td>
            <td>Datum prometa: <xsl:call-template name="datum"><xsl:with-param name="d" select="DatumPrometa"/></xsl:call-template></td>
            <td>Valuta: <xsl:call-template name="datum"><xsl:with-param name="d" select="Valuta"/></xsl:call-template></td>
            <td>Mesto izdavanja: <xsl:value-of select="MestoIzdavanja"/></td>
          </tr>
        </table>
        <table class="table table-bordered stavke">
          <tr>
            <th>R.br.</th><th>Opis</th><th>JM</th><th>Količina</th><th>Cena</th><th>Rabat %</th>
            <th>Osnovica</th><th>PDV %</th><th>PDV</th><th>Ukupno</th>
          </tr>
          <xsl:for-each select="Stavka">
            <tr>
              <td><xsl:value-of select="position()"/></td>
              <td><xsl:value-of select="Opis"/></td>
              <td>
                <xsl:choose>
                  <xsl:when test="normalize-space(JedinicaMereTitle)"><xsl:value-of select="JedinicaMereTitle"/></xsl:when>
                  <xsl:otherwise><xsl:value-of select="JedinicaMere"/></xsl:otherwise>
                </xsl:choose>
              </td>
              <td class="text-right"><xsl:value-of select="format-number(Kolicina, '#.##0,00##', 'rs')"/></td>
              <td class="text-right"><xsl:call-template name="iznos"><xsl:with-param name="broj" select="JedinicnaCena"/></xsl:call-template></td>
              <td class="text-right"><xsl:value-of select="RabatProcenat"/></td>
              <td class="text-right"><xsl:call-template name="iznos"><xsl:with-param name="broj" select="PoreskaOsnovica"/></xsl:call-template></td>
              <td class="text-right"><xsl:value-of select="PoreskaStopa"/></td>
              <td class="text-right"><xsl:call-template name="iznos"><xsl:with-param name="broj" select="IznosPdv"/></xsl:call-template></td>
              <td class="text-right"><xsl:call-template name="iznos"><xsl:with-param name="broj" select="Ukupno"/></xsl:call-template></td>
            </tr>
          </xsl:for-each>
        </table>
        <table class="table">
          <tr>
            <td>
              <table class="table table-bordered">
                <tr><th>Stopa PDV</th><th>Osnovica</th><th>PDV</th></tr>
                <xsl:for-each select="PdvSpecifikacija/PdvSpecifikacijaStavke">
                  <tr>
                    <td class="text-right"><xsl:value-of select="PoreskaStopa"/> %</td>
                    <td class="text-right"><xsl:call-template name="iznos"><xsl:with-param name="broj" select="PoreskaOsnovica"/></xsl:call-template></td>
                    <td class="text-right"><xsl:call-template name="iznos"><xsl:with-param name="broj" select="PdvNaOsnovicu"/></xsl:call-template></td>
                  </tr>
                </xsl:for-each>
              </table>
              <xsl:for-each select="PdvKategorije">
                <p>Osnov za oslobođenje (<xsl:value-of select="TaxCategory"/>): <xsl:value-of select="SifraOsnova"/>&#160;<xsl:value-of select="IzuzeceText"/>&#160;<xsl:value-of select="BrojOdluke"/></p>
              </xsl:for-each>
            </td>
            <td>
              <table class="table table-bordered ukupno">
                <tr><td>Ukupno bez PDV</td><td class="text-right"><xsl:call-template name="iznos"><xsl:with-param name="broj" select="UkupnoBezPdv"/></xsl:call-template></td></tr>
                <tr><td>Ukupan PDV</td><td class="text-right"><xsl:call-template name="iznos"><xsl:with-param name="broj" select="$pdv"/></xsl:call-template></td></tr>
                <xsl:if test="AvansniRacun">
                  <tr><td>Ukupno sa PDV</td><td class="text-right"><xsl:call-template name="iznos"><xsl:with-param name="broj" select="UkupnoBezPdv + $pdv"/></xsl:call-template></td></tr>
                  <tr><td>Umanjenje za avanse bez PDV</td><td class="text-right"><xsl:call-template name="iznos"><xsl:with-param name="broj" select="UkupnoAvansaOsnovica"/></xsl:call-template></td></tr>
                  <tr><td>Umanjenje PDV za avanse</td><td class="text-right"><xsl:call-template name="iznos"><xsl:with-param name="broj" select="UkupnoAvansaPDV"/></xsl:call-template></td></tr>
                </xsl:if>
                <tr><th>Ukupno za uplatu (<xsl:value-of select="CurrencyId"/>)</th><th class="text-right"><xsl:call-template name="iznos"><xsl:with-param name="broj" select="UkupnoBezPdv + $pdv - $avansi"/></xsl:call-template></th></tr>
              </table>
            </td>
          </tr>
        </table>
        <xsl:if test="AvansniRacun">
          <table class="table table-bordered">
            <tr><th>Avansni račun</th><th>Datum</th><th>Osnovica 20 %</th><th>PDV 20 %</th><th>Osnovica 10 %</th><th>PDV 10 %</th><th>Bez PDV</th><th>Ukupno</th></tr>
            <xsl:for-each select="AvansniRacun">
              <xsl:variable name="bezPdv" select="AEIznos + OIznos + EIznos + RIznos + ZIznos + SSIznos + OEIznos + NIznos"/>
              <tr>
                <td><xsl:value-of select="BrojRacuna"/></td>
                <td><xsl:call-template name="datum"><xsl:with-param name="d" select="Datum"/></xsl:call-template></td>
                <td class="text-right"><xsl:call-template name="iznos"><xsl:with-param name="broj" select="S20"/></xsl:call-template></td>
                <td class="text-right"><xsl:call-template name="iznos"><xsl:with-param name="broj" select="PdvS20Iznos"/></xsl:call-template></td>
                <td class="text-right"><xsl:call-template name="iznos"><xsl:with-param name="broj" select="S10"/></xsl:call-template></td>
                <td class="text-right"><xsl:call-template name="iznos"><xsl:with-param name="broj" select="PdvS10Iznos"/></xsl:call-template></td>
                <td class="text-right"><xsl:call-template name="iznos"><xsl:with-param name="broj" select="$bezPdv"/></xsl:call-template></td>
                <td class="text-right"><xsl:call-template name="iznos"><xsl:with-param name="broj" select="S20 + PdvS20Iznos + S10 + PdvS10Iznos + $bezPdv"/></xsl:call-template></td>
              </tr>
            </xsl:for-each>
          </table>
        </xsl:if>
        <p>Slovima: <xsl:value-of select="StringToNumber"/></p>
        <p><xsl:value-of select="UsloviPlacanja"/></p>
        <p><xsl:value-of select="Napomena"/></p>
        <p><xsl:value-of select="PartnerNapomena"/></p>
        <p class="potpis">Fakturisao: <xsl:value-of select="OdgovornoLice"/></p>
        <p class="napomena">Ovaj <xsl:call-template name="naslov"><xsl:with-param name="zamena">[/naslovMalo/]</xsl:with-param></xsl:call-template> je punovažan bez pečata i potpisa.</p>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
