<?xml version="1.0" encoding="utf-8"?>
<!-- The mail to the carrier whose web submission is denied (021 WebProcessingSubmit.email, letter template WEBPROC), in its
     plainest form: the subject, the carrier, the application, the denial's comments (a list the page builds) and the
     number to call, from the EmailVo the page fills. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:ext="ext:EmailVo" exclude-result-prefixes="ext">
  <xsl:template match="/">
    <html>
      <head><title><xsl:value-of select="ext:getSubject()" /></title></head>
      <body><p><xsl:value-of select="ext:getLegalName()" /></p><p><xsl:value-of select="ext:getApplicationNbr()" /></p><xsl:value-of select="ext:getFeedbackComment()" disable-output-escaping="yes" /><p><xsl:value-of select="ext:getJALROTORContactNo()" /></p></body>
    </html>
  </xsl:template>
</xsl:stylesheet>
