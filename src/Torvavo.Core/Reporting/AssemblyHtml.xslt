<?xml version="1.0" encoding="utf-8"?>
<!-- One assembly's differences as an HTML page; each changed type links to its own page. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/AssemblyDifference">
    <html>
      <head>
        <title>Assembly <xsl:value-of select="@Name"/></title>
        <style type="text/css"><xsl:text> </xsl:text></style>
      </head>
      <body>
        <header>
          <hgroup>
            <h1>Assembly <xsl:value-of select="@Name"/></h1>
            <h2>From <xsl:value-of select="@From"/> to <xsl:value-of select="@To"/></h2>
          </hgroup>
        </header>
        <nav><a href="{@SummaryName}.html"><xsl:value-of select="@SummaryName"/></a></nav>
        <section>
          <p>Churn: <xsl:value-of select="PercentChurn"/>%</p>
          <xsl:apply-templates select="ChangedTypes|AddedTypes|ObsoleteTypes|RemovedTypes"/>
        </section>
        <footer>
          <p>API changes in <xsl:value-of select="@SummaryName"/></p>
        </footer>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="ChangedTypes|AddedTypes|ObsoleteTypes|RemovedTypes">
    <article>
      <h2><xsl:value-of select="local-name()"/></h2>
      <table>
        <xsl:for-each select="Type">
          <tr>
            <td>
              <xsl:choose>
                <xsl:when test="@SafeName"><a href="{@SafeName}.html"><xsl:value-of select="@FullName"/></a></xsl:when>
                <xsl:otherwise><xsl:value-of select="@FullName"/></xsl:otherwise>
              </xsl:choose>
            </td>
            <xsl:if test="@Message"><td><xsl:value-of select="@Message"/></td></xsl:if>
          </tr>
        </xsl:for-each>
      </table>
    </article>
  </xsl:template>
</xsl:stylesheet>
