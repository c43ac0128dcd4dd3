<?xml version="1.0" encoding="utf-8"?>
<!-- The expiration reminder mailed to a permit's contact (BatchProcesses.asmx executeExpirationReminderNoticeBatch) (020 BatchProcessServiceImpl.sendNotice, letter template "EXP_REMINDER_NOTICE"), in its plainest form: the title and body
     MailSender reads, from the EmailVo. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:ext="ext:EmailVo" exclude-result-prefixes="ext">
  <xsl:template match="/">
    <html>
      <head><title>Expiration reminder for permit <xsl:value-of select="ext:getPermitNumber()" /></title></head>
      <body><p><xsl:value-of select="ext:getLegalName()" /> <xsl:value-of select="ext:getAccountNbr()" /> <xsl:value-of select="ext:getPermitNumber()" /></p></body>
    </html>
  </xsl:template>
</xsl:stylesheet>
