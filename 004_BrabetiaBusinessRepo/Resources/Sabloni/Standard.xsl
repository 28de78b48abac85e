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
    <html>
      <head>
        <style type="text/css"></style>
      </head>
      <body>
        <table class="table zaglavlje">
          <tr>
            <td><div class="logo" style="background-image: url(logo-wrapper)"></div></td>
            <td class="text-right"><h1>[/naslovVeliko/] <xsl:value-of select="BrojRacuna"/></h1></td>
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
              <td class="text-right"><xsl:value-of select="Kolicina"/></td>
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
            </td>
            <td>
              <table class="table table-bordered ukupno">
                <tr><td>Ukupno bez PDV</td><td class="text-right"><xsl:call-template name="iznos"><xsl:with-param name="broj" select="UkupnoBezPdv"/></xsl:call-template></td></tr>
                <tr><td>Ukupan PDV</td><td class="text-right"><xsl:call-template name="iznos"><xsl:with-param name="broj" select="$pdv"/></xsl:call-template></td></tr>
                <tr><th>Ukupno za uplatu (<xsl:value-of select="CurrencyId"/>)</th><th class="text-right"><xsl:call-template name="iznos"><xsl:with-param name="broj" select="UkupnoBezPdv + $pdv"/></xsl:call-template></th></tr>
              </table>
            </td>
          </tr>
        </table>
        <p>Slovima: <xsl:value-of select="StringToNumber"/></p>
        <p><xsl:value-of select="UsloviPlacanja"/></p>
        <p><xsl:value-of select="Napomena"/></p>
        <p><xsl:value-of select="PartnerNapomena"/></p>
        <p class="potpis">Fakturisao: <xsl:value-of select="OdgovornoLice"/></p>
        <p class="napomena">Ovaj [/naslovMalo/] je punovažan bez pečata i potpisa.</p>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
