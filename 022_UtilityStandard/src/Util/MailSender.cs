/*
 * Sends mail through a MailKit SMTP client as a subclass of BaseMailSender, taking settings from
 * Constants where callers pass blanks. Each constructor resolves the sender mailbox through
 * getMailAddressFrom and, where it takes a server, resolves that through getMailServer before
 * handing both to the base class. At send time, sendMail may first filter recipients by domain. It
 * then calls initSMTPClientObjet to connect and authenticate, sends the message, and disconnects
 * in a finally block if a connection is open.
 */
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using System;
using System.Linq;
using Utility.Standard;

namespace Utility.Standard.Util
{
    public class MailSender : BaseMailSender
    {
        private AppLogger logger = new AppLogger(typeof(BaseMailSender));

        /// <summary>
        /// Static; getMailAddressFrom resolves the application type into a local variable and does
        /// not write this field.
        /// </summary>
        private static string applicationType = "";

        /// <summary>
        /// The customer address and customerMailAddressDisplayName are passed to the address and
        /// display-name positions of the base constructor.
        /// </summary>
        public MailSender(string customerMailAddress, string customerMailAddressDisplayName, string appType = "") : base(customerMailAddress, customerMailAddressDisplayName, getMailAddressFrom(appType, ""))
        {

        }

        /// <summary>
        /// Explicit-server form: a blank mailServer falls back to the configured server.
        /// mailAddress only steers which configured sender getMailAddressFrom picks; it is never
        /// used as the sender address itself.
        /// </summary>
        public MailSender(string mailServer, string mailAddress, string mailAddressFromDisplayName, string customerMailAddress, string customerMailAddressDisplayName, string ccmailAddress = "", string appType = "")
            : base(getMailServer(mailServer), mailAddress, mailAddressFromDisplayName, customerMailAddress, customerMailAddressDisplayName, ccmailAddress, getMailAddressFrom(appType, mailAddress))
        {

        }

        /// <summary>
        /// Template form: passes an empty mailAddress to getMailAddressFrom, so the sender always
        /// comes from the blank-address branch for the application type.
        /// </summary>
        public MailSender(string mailServer, string customerMailAddress, string customerMailAddressDisplayName,
                    string xslttemplatename, string templatePath, bool isthrewTemplate,
            IEmailVo emailVo, string appType = "")
            : base(getMailServer(mailServer), customerMailAddress, customerMailAddressDisplayName, xslttemplatename, templatePath, isthrewTemplate, emailVo, getMailAddressFrom(appType, ""))
        {

        }

        /// <summary>
        /// A blank or null appType means "IRP"; any other value passes through unchanged and is
        /// compared case-sensitively by getMailAddressFrom.
        /// </summary>
        private static string getApplicationType(string appType)
        {
            return StringUtil.isBlank(appType) ? "IRP" : appType;
        }

        private static string getMailServer(string mailServer)
        {
            string mailserver = StringUtil.isNotBlank(mailServer) ? mailServer : Constants.IrpSettings.MailServer;
            mailServer = mailserver;
            return mailserver;
        }

        /// <summary>
        /// Builds the From mailbox, whose display name always comes from IrpSettings. For "IRP"
        /// both branches give IrpSettings.MailUserId, so mailAddress has no effect. For "O/O",
        /// ("O/O","x@y") gives MailUserIdForOO while ("O/O","") gives MailUserId. Any other appType
        /// returns null to the base constructor.
        /// </summary>
        private static MailboxAddress getMailAddressFrom(string appType, string mailAddress)
        {
            MailboxAddress mailBoxAddress = null;
            string applicationType = getApplicationType(appType);
            if (applicationType == "IRP") // IRP
            {
                if (StringUtil.isBlank(mailAddress))
                {
                    mailBoxAddress = new MailboxAddress(System.Text.Encoding.UTF8, Constants.IrpSettings.MailAddressFromDisplayName, Constants.IrpSettings.MailUserId);
                }
                else
                {
                    mailBoxAddress = new MailboxAddress(System.Text.Encoding.UTF8, Constants.IrpSettings.MailAddressFromDisplayName, Constants.IrpSettings.MailUserId);
                }
            }
            else if (applicationType == "O/O") // Oversize-Overweight Permitting
            {
                if (StringUtil.isBlank(mailAddress))
                {
                    mailBoxAddress = new MailboxAddress(System.Text.Encoding.UTF8, Constants.IrpSettings.MailAddressFromDisplayName, Constants.IrpSettings.MailUserId);
                }
                else
                {
                    mailBoxAddress = new MailboxAddress(System.Text.Encoding.UTF8, Constants.IrpSettings.MailAddressFromDisplayName, Constants.UtilSettings.OO.MailUserIdForOO);
                }
            }
            return mailBoxAddress;
        }

        /// <summary>
        /// Called by sendMail before each send to open and authenticate the connection, so it must
        /// run before smtpClient.Send. The host is the given server or the configured one, and the
        /// port comes from config. The login is MailKey, or MailUserId when MailKey is blank.
        /// </summary>
        protected override void initSMTPClientObjet(SmtpClient smtpClient, string mailServer)
        {
            logger.info("Entering into MailSender.initSMTPClientObjet()");
            string mailKey = null;
            string mailPwd = null;
            string mailUrl = string.Empty;
            int mailPort = -1;

            mailUrl = StringUtil.isNotBlank(mailServer) ? mailServer : Constants.IrpSettings.MailServer;
            mailPort = StringUtil.ConvertToInt(Constants.IrpSettings.MailPort);
            mailKey = StringUtil.isBlank(Constants.UtilSettings.MailKey) ? Constants.IrpSettings.MailUserId : Constants.UtilSettings.MailKey;

            // A non-blank stored password is decrypted through AppUtil; a blank one is used as is.
            string encMailPwd = Constants.IrpSettings.MailPassword;
            if (StringUtil.isNotBlank(encMailPwd))
                mailPwd = Constants.AppUtil.getPasswordDecrypted(encMailPwd, new DateTime(2001, 1, 1), "");
            else
                mailPwd = encMailPwd;

            // Implicit SSL connects with TLS 1.2 from the start. Otherwise
            // SecureSocketOptions.None opens the connection without TLS and does not attempt
            // STARTTLS.
            if (Constants.IrpSettings.IsImplicitSSLMail)
            {
                smtpClient.SslProtocols = System.Security.Authentication.SslProtocols.Tls12;
                smtpClient.Connect(mailUrl, mailPort, SecureSocketOptions.SslOnConnect);
            }
            else
            {
                smtpClient.SslProtocols = System.Security.Authentication.SslProtocols.None;
                smtpClient.Connect(mailUrl, mailPort, SecureSocketOptions.None);
            }

            // Removing XOAUTH2 stops MailKit from choosing that mechanism for the user-name and
            // password login below.
            smtpClient.AuthenticationMechanisms.Remove("XOAUTH2");

            // Authentication is skipped when the login is empty or the password is null, and the
            // session continues unauthenticated.
            if (mailKey != "" && mailPwd != null)
            {
                smtpClient.Authenticate(mailKey, mailPwd);
            }
            logger.info("Exiting from MailSender.initSMTPClientObjet()");
        }

        protected override string getEmailTemplateBaseDirectory()
        {
            return Constants.UtilSettings.EmailTemplate;
        }

        /// <summary>
        /// Returns false only when the non-PROD domain check rejects the message, and that happens
        /// before any connection is opened; it returns true after a send. Any exception is logged
        /// as fatal and rethrown, including a FormatException from parsing a recipient.
        /// </summary>
        protected override bool sendMail(SmtpClient smtpClient)
        {
            logger.info("Entering into MailSender.sendMail()");
            bool flag = true;
            try
            {

                // Outside PROD, every To address's host must match one of the comma-separated
                // allowed domains, ignoring case and surrounding spaces.
                if (Constants.IrpSettings.DeploymentEnvironmentVariable != "PROD")
                {
                    string[] mailDomains = Constants.IrpSettings.EmailDomainForDeploymentEnv.Split(',');
                    // Each recipient's text is parsed with System.Net.Mail.MailAddress to get its
                    // host, so a single recipient outside the list blocks the whole message.
                    if (mailMessage.To.All(to => Array.Exists(mailDomains, element => element.Trim().Equals(new System.Net.Mail.MailAddress(to.ToString()).Host, StringComparison.CurrentCultureIgnoreCase))))
                    {
                        initSMTPClientObjet(smtpClient, mailServer);
                        smtpClient.Send(mailMessage);
                        logger.info("MailSender.send() : email send to: " + mailMessage.To[0].ToString());
                    }
                    else
                    {
                        flag = false;
                        logger.info("MailSender.send() : email address is not allowed : " + mailMessage.To[0].ToString());
                    }
                }
                else
                {
                    initSMTPClientObjet(smtpClient, mailServer);
                    smtpClient.Send(mailMessage);
                    logger.info("MailSender.send() : email send to : " + mailMessage.To[0].ToString());
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MailSender.sendMail(). Exception: " + ex.ToString(), ex);
                throw;
            }
            finally
            {
                // Runs on success, rejection and exception alike. Disconnect(true) sends QUIT
                // before closing.
                if (smtpClient.IsConnected)
                {
                    smtpClient.Disconnect(true);
                }
            }
            logger.info("Exiting from MailSender.sendMail()");
            return flag;
        }
    }
}
