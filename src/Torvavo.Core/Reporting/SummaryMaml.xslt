<?xml version="1.0" encoding="utf-8"?>
<!-- The release summary as a MAML topic whose id is the summary's identifier; each changed assembly
     links to its own topic. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/ReleaseDifference">
    <topic id="{@ID}" revisionNumber="1">
      <developerConceptualDocument xmlns="http://ddue.schemas.microsoft.com/authoring/2003/5" xmlns:xlink="http://www.w3.org/1999/xlink">
        <introduction>
          <para>API changes in <xsl:value-of select="@Name"/> from <xsl:value-of select="@From"/> to <xsl:value-of select="@To"/>. Churn: <xsl:value-of select="PercentChurn"/>%</para>
        </introduction>
        <xsl:for-each select="ChangedAssemblies|AddedAssemblies|RemovedAssemblies">
          <section>
            <title><xsl:value-of select="local-name()"/></title>
            <content>
              <list class="bullet">
                <xsl:for-each select="Assembly">
                  <listItem>
                    <para>
                      <xsl:choose>
                        <xsl:when test="local-name(..) = 'ChangedAssemblies'"><link xlink:href="{@ID}"><xsl:value-of select="@Name"/></link></xsl:when>
                        <xsl:otherwise><xsl:value-of select="@Name"/></xsl:otherwise>
                      </xsl:choose>
                    </para>
                  </listItem>
                </xsl:for-each>
              </list>
            </content>
          </section>
        </xsl:for-each>
      </developerConceptualDocument>
    </topic>
  </xsl:template>
</xsl:stylesheet>
