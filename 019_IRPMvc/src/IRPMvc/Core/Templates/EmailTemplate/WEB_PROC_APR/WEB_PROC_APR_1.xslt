<?xml version="1.0" encoding="utf-8"?>
<!-- The mail to a carrier that the agency approved his web submission (WebProcessingController.sendWebProcessingEmail,
     letter template WEB_PROC_APR), in its plainest form: the title and body MailSender reads, from the EmailVo the sender fills. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:ext="ext:EmailVo" exclude-result-prefixes="ext">
  <xsl:template match="/">
    <html>
      <head><title><xsl:value-of select="ext:getSubject()" /></title></head>
      <body><p><xsl:value-of select="ext:getAccountNbr()" /> <xsl:value-of select="ext:getFleetNo()" /> <xsl:value-of select="ext:getFleetExpyr()" />/<xsl:value-of select="ext:getFleetExpMonth()" /> <xsl:value-of select="ext:getSuppNo()" /> APPROVED</p><p><xsl:value-of select="ext:getFeedbackComment()" /></p></body>
    </html>
  </xsl:template>
</xsl:stylesheet>
