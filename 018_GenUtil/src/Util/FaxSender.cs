/*
 * Sends a fax by mailing the document as an attachment with an empty body through MailSender. The
 * mail server, sender and recipient come from IrpSettings, or from ODOWSettings on the O/O path.
 * Both sending methods return the result of MailSender.send, and any exception becomes false after
 * a fatal log entry.
 */
using GenUtil.Util.OO;
using System;

namespace GenUtil.Util
{
    public class FaxSender
    {
        private static AppLogger logger = new AppLogger(typeof(FaxSender));

        public static bool doFax(string faxNo, string faxFileNameWithPath)
        {
            FaxSender.logger.debug("Entering FaxSender.doFax()");
            bool doFax = false;
            try
            {
                string recipient = null;
                // With fax-to-fax on, the number becomes a mailbox at the fax domain: "5551234567"
                // gives "15551234567@" plus FaxDomain. Otherwise every fax goes to one fixed
                // address and faxNo is ignored.
                if (StringUtil.equalsIgnoreCase(IrpSettings.FaxToFax, "Y"))
                {
                    recipient = "1" + faxNo + "@" + IrpSettings.FaxDomain;
                }
                else
                {
                    recipient = IrpSettings.EmailForFax;
                }
                string sender = IrpSettings.FaxSenderEmailId;
                string senderDisplayName = IrpSettings.FaxSenderDisplayName;
                MailSender mailSender = new MailSender(IrpSettings.MailServer, sender, senderDisplayName, recipient, "");
                mailSender.attachFile(faxFileNameWithPath);
                mailSender.setBody("");
                doFax = mailSender.send();
            }
            catch (Exception e)
            {
                doFax = false;
                FaxSender.logger.fatal("Exception in FaxSender.doFax():" + e.Message, e);
            }
            FaxSender.logger.debug("Entering FaxSender.doFax()");
            return doFax;
        }
        public static bool doFaxForApplicationWise(string faxNo, string faxFileNameWithPath, string applicationType)
        {
            FaxSender.logger.debug("Entering FaxSender.doFax()");
            bool doFax = false;
            string sender=null;
            string senderDisplayName=null;
            try
            {
                string recipient = null;
                // When StringUtil.equalsIgnoreCaseOr does not accept the type, sender, display
                // name and recipient all stay null and are still passed to MailSender.
                if (StringUtil.equalsIgnoreCaseOr(applicationType, string.Empty, "O/O"))
                {
                    
                    if (StringUtil.equalsIgnoreCase(ODOWSettings.FaxToFaxForOO, Constants.YES))
                    {
                        recipient = "1" + faxNo + "@" + ODOWSettings.FaxDomainForOO;
                    }
                    else
                    {
                        recipient = ODOWSettings.EmailForFaxForOO;
                    }
                    sender = ODOWSettings.FaxSenderEmailIdForOO;
                    string password = ODOWSettings.FaxSenderPasswordForOO;
                    senderDisplayName = ODOWSettings.FaxSenderDisplayNameForOO;

                }
               
                // Unlike doFax, only the mail server comes from IrpSettings while the addresses
                // come from ODOWSettings, and an extra "O/O" argument is passed to MailSender.
                MailSender mailSender = new MailSender(IrpSettings.MailServer, sender, senderDisplayName, recipient, "", "O/O");
                mailSender.attachFile(faxFileNameWithPath);
                mailSender.setBody("");
                doFax = mailSender.send();
            }
            catch (Exception e)
            {
                doFax = false;
                FaxSender.logger.fatal("Exception in FaxSender.doFax():" + e.Message, e);
            }
            FaxSender.logger.debug("Entering FaxSender.doFax()");
            return doFax;
        }

        #region Automated Faxing using FTP/XML
        public static bool sendPdfAndXmlToFtp(string mergeFileWithPath, string faxNo, string toName, string toCompany, string faxSubject)
        {
            return true;
        }

        public static bool transferFaxFile(string originFileNameWithCompletePath, string destinationFileNameWithCompletePath)
        {
            return true;
        }

        public static bool generateFaxXmlFile(string faxXmlFileNameWithCompletePath, string faxAttachmentPdfFileNameWithCompleteFtpPath, string faxNo, string faxSubject, string toName, string toCompany)
        {
            return true;
        }
        #endregion
    }
}
