<?xml version="1.0" encoding="utf-8"?>
<!-- The mobile user's invitation mail (004 UserManagementController SendInvitationMail; letter template MobileInvitation),
     in its plainest form: the title and body MailSender reads, from the EmailVo the sender fills: the user's name, his
     user id, the account's business, where to register, each its own line. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:ext="ext:EmailVo" exclude-result-prefixes="ext">
  <xsl:template match="/">
    <html>
      <head><title><xsl:value-of select="ext:getSubject()" /></title></head>
      <body><p><xsl:value-of select="ext:getUser()" /></p><p><xsl:value-of select="ext:getUserId()" /></p><p><xsl:value-of select="ext:getExtIntUserName()" /></p><p><xsl:value-of select="ext:getApplUrl()" /></p></body>
    </html>
  </xsl:template>
</xsl:stylesheet>
