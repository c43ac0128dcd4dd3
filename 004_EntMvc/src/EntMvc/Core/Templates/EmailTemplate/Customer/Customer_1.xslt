<?xml version="1.0" encoding="utf-8"?>
<!-- The forgotten password's mail (004 UserManagementController ForgotPassword_Proceed, the user id and e-mail given: a new
     password; 014 sendEmailForAllApp, letter template Customer), in its plainest form: the user id, the password, where
     to sign in, from the EmailVo the sender fills. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:ext="ext:EmailVo" exclude-result-prefixes="ext">
  <xsl:template match="/">
    <html>
      <head><title><xsl:value-of select="ext:getSubject()" /></title></head>
      <body><p><xsl:value-of select="ext:getUserId()" /></p><p><xsl:value-of select="ext:getPassword()" /></p><p><xsl:value-of select="ext:getMtUrl()" /></p></body>
    </html>
  </xsl:template>
</xsl:stylesheet>
