<?xml version="1.0" encoding="utf-8"?>
<!-- The release summary as an HTML page; each changed assembly links to its own page. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/ReleaseDifference">
    <html>
      <head>
        <title>API changes in <xsl:value-of select="@Name"/></title>
        <style type="text/css"><xsl:text> </xsl:text></style>
      </head>
      <body>
        <header>
          <hgroup>
            <h1>API changes in <xsl:value-of select="@Name"/></h1>
            <h2>From <xsl:value-of select="@From"/> to <xsl:value-of select="@To"/></h2>
          </hgroup>
        </header>
        <section>
          <p>Churn: <xsl:value-of select="PercentChurn"/>%</p>
          <xsl:apply-templates select="ChangedAssemblies|AddedAssemblies|RemovedAssemblies"/>
        </section>
        <footer>
          <p>Created by <a href="{@ProductLink}"><xsl:value-of select="@ProductName"/></a><xsl:text> </xsl:text><xsl:value-of select="@ProductVersion"/></p>
        </footer>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="ChangedAssemblies|AddedAssemblies|RemovedAssemblies">
    <article>
      <h2><xsl:value-of select="local-name()"/></h2>
      <table>
        <xsl:for-each select="Assembly">
          <tr>
            <td>
              <xsl:choose>
                <xsl:when test="local-name(..) = 'ChangedAssemblies'"><a href="{@Name}.html"><xsl:value-of select="@Name"/></a></xsl:when>
                <xsl:otherwise><xsl:value-of select="@Name"/></xsl:otherwise>
              </xsl:choose>
            </td>
          </tr>
        </xsl:for-each>
      </table>
    </article>
  </xsl:template>
</xsl:stylesheet>
