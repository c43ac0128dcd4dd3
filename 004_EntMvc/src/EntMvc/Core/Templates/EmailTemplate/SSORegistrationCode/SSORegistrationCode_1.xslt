<?xml version="1.0" encoding="utf-8"?>
<!-- A user's registration code mail (004 UserManagementController GenerateAndSendRegistrationCode, CREATE/UPDATE USER's
     register button; RegistrationCodeController; letter template SSORegistrationCode), in its plainest form: the code and
     the minutes it stays valid, from the EmailVo the controller fills. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:ext="ext:EmailVo" exclude-result-prefixes="ext">
  <xsl:template match="/">
    <html>
      <head><title>Registration code</title></head>
      <body><p><xsl:value-of select="ext:getSSORegistrationCode()" /></p><p><xsl:value-of select="ext:getRegCodeTimeOutMinutes()" /></p></body>
    </html>
  </xsl:template>
</xsl:stylesheet>
