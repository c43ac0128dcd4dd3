<?xml version="1.0" encoding="utf-8"?>
<!-- The upcoming restriction notice mailed to a permit's contact (BatchProcesses.asmx executeURENotificationBatch) (020 BatchProcessServiceImpl.sendNotice, letter template "UpcRestrictionExp.xslt"), in its plainest form: the title and body
     MailSender reads, from the EmailVo. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:ext="ext:EmailVo" exclude-result-prefixes="ext">
  <xsl:template match="/">
    <html>
      <head><title>Upcoming restriction for permit <xsl:value-of select="ext:getPermitNumber()" /></title></head>
      <body><p><xsl:value-of select="ext:getLegalName()" /> <xsl:value-of select="ext:getAccountNbr()" /> <xsl:value-of select="ext:getPermitNumber()" /></p></body>
    </html>
  </xsl:template>
</xsl:stylesheet>
