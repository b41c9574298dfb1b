<?xml version="1.0" encoding="UTF-8"?>
<!-- Shows a package's main data file as HTML: its data items, then the evaluation-method items inlined under 正文. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="UTF-8" />
  <xsl:template match="/">
    <html>
      <body>
        <h1><xsl:value-of select="name(/*)" /></h1>
        <table>
          <xsl:for-each select="/*/正文/数据项子目">
            <tr><td><xsl:value-of select="@数据项名称" /></td><td><xsl:value-of select="." /></td></tr>
          </xsl:for-each>
        </table>
        <h2>拟采用评标办法</h2>
        <table>
          <xsl:for-each select="/*/正文/拟采用评标办法/数据项子目">
            <tr><td><xsl:value-of select="@数据项名称" /></td><td><xsl:value-of select="." /></td></tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
