<?xml version="1.0" encoding="utf-8"?>
<!-- One type's changes as a MAML topic, a table under each heading that the type difference uses. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/TypeDifference">
    <topic id="{@ID}" revisionNumber="1">
      <developerConceptualDocument xmlns="http://ddue.schemas.microsoft.com/authoring/2003/5" xmlns:xlink="http://www.w3.org/1999/xlink">
        <introduction>
          <para>Type <xsl:value-of select="@NamespaceName"/>.<xsl:value-of select="@Name"/> in <xsl:value-of select="@AssemblyName"/> from <xsl:value-of select="@From"/> to <xsl:value-of select="@To"/></para>
          <code language="c#"><xsl:apply-templates select="SourceDefinition"/></code>
        </introduction>
        <xsl:for-each select="*[UnaryTypeChange or BinaryTypeChange]">
          <section>
            <title><xsl:value-of select="local-name()"/></title>
            <content>
              <table>
                <xsl:for-each select="UnaryTypeChange">
                  <row>
                    <entry><para><command><xsl:apply-templates select="Code"/></command></para></entry>
                    <entry><para><xsl:value-of select="Message"/></para></entry>
                  </row>
                </xsl:for-each>
                <xsl:for-each select="BinaryTypeChange">
                  <row>
                    <entry><para><command><xsl:apply-templates select="Was"/></command></para></entry>
                    <entry><para><command><xsl:apply-templates select="IsNow"/></command></para></entry>
                    <entry><para><xsl:value-of select="Message"/></para></entry>
                  </row>
                </xsl:for-each>
              </table>
            </content>
          </section>
        </xsl:for-each>
      </developerConceptualDocument>
    </topic>
  </xsl:template>

  <!-- Code is written as text, its tags separated by spaces. -->
  <xsl:template match="SourceDefinition|Code|Was|IsNow">
    <xsl:for-each select="*">
      <xsl:value-of select="."/>
      <xsl:if test="position() != last()"><xsl:text> </xsl:text></xsl:if>
    </xsl:for-each>
  </xsl:template>
</xsl:stylesheet>
