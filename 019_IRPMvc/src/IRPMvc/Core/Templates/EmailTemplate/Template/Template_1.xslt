<?xml version="1.0" encoding="utf-8"?>
<!-- The mail a report of 019's report search goes out with when e-mail is its delivery (AdminController's certified cheque
     report, 014 sendEmailForAllApp, letter template Template, the report attached), in its plainest form: the report's name
     the EmailVo carries as its subject, and where to sign in. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:ext="ext:EmailVo" exclude-result-prefixes="ext">
  <xsl:template match="/">
    <html>
      <head><title><xsl:value-of select="ext:getSubject()" /></title></head>
      <body><p><xsl:value-of select="ext:getSubject()" /></p><p><xsl:value-of select="ext:getMtUrl()" /></p></body>
    </html>
  </xsl:template>
</xsl:stylesheet>
