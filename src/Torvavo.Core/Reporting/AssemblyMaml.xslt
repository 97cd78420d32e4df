<?xml version="1.0" encoding="utf-8"?>
<!-- One assembly's differences as a MAML topic; each changed type links to its own topic. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/AssemblyDifference">
    <topic id="{@ID}" revisionNumber="1">
      <developerConceptualDocument xmlns="http://ddue.schemas.microsoft.com/authoring/2003/5" xmlns:xlink="http://www.w3.org/1999/xlink">
        <introduction>
          <para>Assembly <xsl:value-of select="@Name"/> from <xsl:value-of select="@From"/> to <xsl:value-of select="@To"/>, in <link xlink:href="{@SummaryID}"><xsl:value-of select="@SummaryName"/></link>. Churn: <xsl:value-of select="PercentChurn"/>%</para>
        </introduction>
        <xsl:for-each select="ChangedTypes|AddedTypes|ObsoleteTypes|RemovedTypes">
          <section>
            <title><xsl:value-of select="local-name()"/></title>
            <content>
              <list class="bullet">
                <xsl:for-each select="Type">
                  <listItem>
                    <para>
                      <xsl:choose>
                        <xsl:when test="@ID"><link xlink:href="{@ID}"><xsl:value-of select="@FullName"/></link></xsl:when>
                        <xsl:otherwise><xsl:value-of select="@FullName"/></xsl:otherwise>
                      </xsl:choose>
                      <xsl:if test="@Message != ''">: <xsl:value-of select="@Message"/></xsl:if>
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
