<?xml version="1.0" encoding="utf-8"?>
<!-- One type's changes as an HTML page, a table under each heading that the type difference uses. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/TypeDifference">
    <html>
      <head>
        <title>Type <xsl:value-of select="@NamespaceName"/>.<xsl:value-of select="@Name"/></title>
        <style type="text/css"><xsl:text> </xsl:text></style>
      </head>
      <body>
        <header>
          <hgroup>
            <h1>Type <xsl:value-of select="@NamespaceName"/>.<xsl:value-of select="@Name"/></h1>
            <h2>From <xsl:value-of select="@From"/> to <xsl:value-of select="@To"/></h2>
          </hgroup>
        </header>
        <nav><a href="{@AssemblyName}.html"><xsl:value-of select="@AssemblyName"/></a></nav>
        <section>
          <p><code><xsl:apply-templates select="SourceDefinition/*"/></code></p>
          <xsl:for-each select="*[UnaryTypeChange or BinaryTypeChange]">
            <article>
              <h2><xsl:value-of select="local-name()"/></h2>
              <table>
                <xsl:for-each select="UnaryTypeChange">
                  <tr>
                    <td><code><xsl:apply-templates select="Code/*"/></code></td>
                    <td><xsl:value-of select="Message"/></td>
                  </tr>
                </xsl:for-each>
                <xsl:for-each select="BinaryTypeChange">
                  <tr>
                    <td><xsl:if test="Was/*"><code><xsl:apply-templates select="Was/*"/></code></xsl:if></td>
                    <td><xsl:if test="IsNow/*"><code><xsl:apply-templates select="IsNow/*"/></code></xsl:if></td>
                    <td><xsl:value-of select="Message"/></td>
                  </tr>
                </xsl:for-each>
              </table>
            </article>
          </xsl:for-each>
        </section>
        <footer>
          <p>Created by <a href="{@ProductLink}"><xsl:value-of select="@ProductName"/></a><xsl:text> </xsl:text><xsl:value-of select="@ProductVersion"/></p>
        </footer>
      </body>
    </html>
  </xsl:template>

  <!-- Keywords, type names, punctuation and identifiers take the styles' kw, tn, punc and ident classes. -->
  <xsl:template match="kw|tn|punc|ident">
    <span class="{local-name()}"><xsl:value-of select="."/></span>
  </xsl:template>
</xsl:stylesheet>
