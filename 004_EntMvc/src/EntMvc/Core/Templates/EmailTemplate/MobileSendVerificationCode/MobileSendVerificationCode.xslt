<?xml version="1.0" encoding="utf-8"?>
<!-- The registration form's verification code mail (005 MRegistrationCommandService, step USREML; letter template
     MobileSendVerificationCode), in its plainest form: the title and body MailSender reads, the code the EmailVo carries. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:ext="ext:EmailVo" exclude-result-prefixes="ext">
  <xsl:template match="/">
    <html>
      <head><title><xsl:value-of select="ext:getSubject()" /></title></head>
      <body><p><xsl:value-of select="ext:getStatus()" /></p></body>
    </html>
  </xsl:template>
</xsl:stylesheet>
