<?xml version="1.0" encoding="utf-8"?>
<!-- The mail to a work group that an application waits in its queue (ODWorkQueueServiceImpl.SendWorkQueueNotificationForNewPermitAssign,
     letter template "WorkflowIntUsrNewInQ.xslt"), in its plainest form: the title and body MailSender reads, from the EmailVo. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:ext="ext:EmailVo" exclude-result-prefixes="ext">
  <xsl:template match="/">
    <html>
      <head><title><xsl:value-of select="ext:getApplicationNbr()" /></title></head>
      <body><p><xsl:value-of select="ext:getAccountNbr()" /> <xsl:value-of select="ext:getApplicationNbr()" /></p></body>
    </html>
  </xsl:template>
</xsl:stylesheet>
