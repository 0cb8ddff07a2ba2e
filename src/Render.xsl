<?xml version="1.0" encoding="utf-8"?>
<!-- Turns a saved report (Application with its Blocking, Errors, Warnings and Information
     sections and a Display element per display) into an HTML page. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" />

  <xsl:template match="/Application">
    <html>
      <head>
        <title><xsl:value-of select="@Name" /> (<xsl:value-of select="@Year" />, <xsl:value-of select="@BitDepth" />)</title>
        <style>body { font-family: sans-serif; } td { white-space: pre-line; vertical-align: top; }</style>
      </head>
      <body>
        <h1><xsl:value-of select="@Name" /> (<xsl:value-of select="@Year" />, <xsl:value-of select="@BitDepth" />)</h1>
        <xsl:apply-templates select="Blocking | Errors | Warnings | Information" />
        <h2>Displays</h2>
        <table border="1">
          <tr><th>Display</th><th>Meets required</th><th>Meets recommended</th></tr>
          <xsl:for-each select="Display">
            <tr>
              <td><xsl:value-of select="@Name" /></td>
              <td><xsl:value-of select="@MeetsRequired" /></td>
              <td><xsl:value-of select="@MeetsRecommended" /></td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="Blocking | Errors | Warnings | Information">
    <xsl:choose>
      <xsl:when test="Entry">
        <h2><xsl:value-of select="@Heading" /></h2>
        <table border="1">
          <xsl:for-each select="Entry">
            <tr>
              <td><xsl:value-of select="@Subsystem" /></td>
              <td><xsl:value-of select="@Value" /></td>
            </tr>
          </xsl:for-each>
        </table>
      </xsl:when>
      <xsl:otherwise>
        <h2><xsl:value-of select="@HeadingNone" /></h2>
      </xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
