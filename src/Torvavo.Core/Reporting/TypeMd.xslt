<?xml version="1.0" encoding="utf-8"?>
<!-- One type's changes as Markdown, a list under each heading that the type difference uses. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/TypeDifference">
    <xsl:text># Type </xsl:text><xsl:value-of select="@NamespaceName"/>.<xsl:value-of select="@Name"/>
    <xsl:text>&#10;&#10;From </xsl:text><xsl:value-of select="@From"/><xsl:text> to </xsl:text><xsl:value-of select="@To"/>
    <xsl:text> in [</xsl:text><xsl:value-of select="@AssemblyName"/>](<xsl:value-of select="@AssemblyName"/><xsl:text>.md)</xsl:text>
    <xsl:text>&#10;&#10;</xsl:text><xsl:apply-templates select="SourceDefinition"/><xsl:text>&#10;</xsl:text>
    <xsl:for-each select="*[UnaryTypeChange or BinaryTypeChange]">
      <xsl:text>&#10;## </xsl:text><xsl:value-of select="local-name()"/><xsl:text>&#10;&#10;</xsl:text>
      <xsl:for-each select="UnaryTypeChange">
        <xsl:text>* </xsl:text><xsl:apply-templates select="Code"/>
        <xsl:if test="Message != ''">: <xsl:value-of select="Message"/></xsl:if>
        <xsl:text>&#10;</xsl:text>
      </xsl:for-each>
      <xsl:for-each select="BinaryTypeChange">
        <xsl:text>* </xsl:text><xsl:apply-templates select="Was"/><xsl:text> is now </xsl:text><xsl:apply-templates select="IsNow"/>
        <xsl:if test="Message != ''">: <xsl:value-of select="Message"/></xsl:if>
        <xsl:text>&#10;</xsl:text>
      </xsl:for-each>
    </xsl:for-each>
  </xsl:template>

  <!-- Code is shown inline, its tags separated by spaces. -->
  <xsl:template match="SourceDefinition|Code|Was|IsNow">
    <xsl:text>`</xsl:text>
    <xsl:for-each select="*">
      <xsl:value-of select="."/>
      <xsl:if test="position() != last()"><xsl:text> </xsl:text></xsl:if>
    </xsl:for-each>
    <xsl:text>`</xsl:text>
  </xsl:template>
</xsl:stylesheet>
