<?xml version="1.0" encoding="utf-8"?>
<!-- The release summary as Markdown; each changed assembly links to its own page. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/ReleaseDifference">
    <xsl:text># API changes in </xsl:text><xsl:value-of select="@Name"/>
    <xsl:text>&#10;&#10;From </xsl:text><xsl:value-of select="@From"/><xsl:text> to </xsl:text><xsl:value-of select="@To"/>
    <xsl:text>&#10;&#10;Churn: </xsl:text><xsl:value-of select="PercentChurn"/><xsl:text>%&#10;</xsl:text>
    <xsl:for-each select="ChangedAssemblies|AddedAssemblies|RemovedAssemblies">
      <xsl:text>&#10;## </xsl:text><xsl:value-of select="local-name()"/><xsl:text>&#10;&#10;</xsl:text>
      <xsl:for-each select="Assembly">
        <xsl:choose>
          <xsl:when test="local-name(..) = 'ChangedAssemblies'">* [<xsl:value-of select="@Name"/>](<xsl:value-of select="@Name"/>.md)</xsl:when>
          <xsl:otherwise>* <xsl:value-of select="@Name"/></xsl:otherwise>
        </xsl:choose>
        <xsl:text>&#10;</xsl:text>
      </xsl:for-each>
    </xsl:for-each>
    <xsl:text>&#10;Created by </xsl:text><xsl:value-of select="@ProductName"/><xsl:text> </xsl:text><xsl:value-of select="@ProductVersion"/><xsl:text>&#10;</xsl:text>
  </xsl:template>
</xsl:stylesheet>
