<?xml version="1.0" encoding="utf-8"?>
<!-- One assembly's differences as Markdown; each changed type links to its own page. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/AssemblyDifference">
    <xsl:text># Assembly </xsl:text><xsl:value-of select="@Name"/>
    <xsl:text>&#10;&#10;From </xsl:text><xsl:value-of select="@From"/><xsl:text> to </xsl:text><xsl:value-of select="@To"/>
    <xsl:text> in [</xsl:text><xsl:value-of select="@SummaryName"/>](<xsl:value-of select="@SummaryName"/><xsl:text>.md)</xsl:text>
    <xsl:text>&#10;&#10;Churn: </xsl:text><xsl:value-of select="PercentChurn"/><xsl:text>%&#10;</xsl:text>
    <xsl:for-each select="ChangedTypes|AddedTypes|ObsoleteTypes|RemovedTypes">
      <xsl:text>&#10;## </xsl:text><xsl:value-of select="local-name()"/><xsl:text>&#10;&#10;</xsl:text>
      <xsl:for-each select="Type">
        <xsl:choose>
          <xsl:when test="@SafeName">* [<xsl:value-of select="@FullName"/>](<xsl:value-of select="@SafeName"/>.md)</xsl:when>
          <xsl:otherwise>* <xsl:value-of select="@FullName"/></xsl:otherwise>
        </xsl:choose>
        <xsl:if test="@Message != ''">: <xsl:value-of select="@Message"/></xsl:if>
        <xsl:text>&#10;</xsl:text>
      </xsl:for-each>
    </xsl:for-each>
  </xsl:template>
</xsl:stylesheet>
