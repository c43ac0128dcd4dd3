/*
 * Builds one SMTP email per instance and sends it. Each constructor fills the same fields: the
 * server host and an optional port from settings, sender and recipient addresses, a default body
 * and subject, failure-only delivery notification, a timeout and credentials. When the MailKey
 * setting is set, it supplies the credential user name. The setters then change the body, subject,
 * notification options or attachments before the message goes out through send(),
 * sendMultipleMessage() or one of the template methods. The template methods run an XSLT
 * stylesheet with extension objects, take the title and body from its output and send through
 * send(). Outside "PROD", every send path sends only when the first recipient's domain is in the
 * configured allow list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Mail;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Collections;
using System.Text;
using GenUtil.Util.OO;

namespace GenUtil.Util
{
    public class MailSender
    {
        private AppLogger logger = new AppLogger(typeof(MailSender));
        private MailAddress mailAddressFrom;
        private MailAddress mailAddressTo;
        /// <summary>
        /// The single message that every setter and send method works on; each constructor creates
        /// it with exactly one To address.
        /// </summary>
        private MailMessage mailMessage;
        /// <summary>
        /// Shared by all sends from this instance; sendMultipleMessage sends each numbered copy
        /// through it.
        /// </summary>
        private SmtpClient smtpClient = new SmtpClient();

        /// <summary>
        /// Sends from the MailUserId account, with the configured body and the subject stored under
        /// message key "EMAIL01". Credentials are assigned only when the user name is not empty and
        /// the decrypted password is not null; otherwise this constructor sets none.
        /// </summary>
        public MailSender(string customerMailAddress, string customerMailAddressDisplayName)
        {
            smtpClient.Host = IrpSettings.MailServer;

            // The port is changed only when the setting has a value, so the client's default port
            // stays otherwise. A non-numeric value makes Convert.ToInt32 throw out of the
            // constructor.
            if (!StringUtil.isEmpty(IrpSettings.MailPort))
                smtpClient.Port = Convert.ToInt32(IrpSettings.MailPort);

            mailAddressFrom = new MailAddress(IrpSettings.MailUserId, IrpSettings.MailAddressFromDisplayName);
            mailAddressTo = new MailAddress(customerMailAddress, customerMailAddressDisplayName);
            mailMessage = new MailMessage(mailAddressFrom, mailAddressTo);
            mailMessage.Body = IrpSettings.IrpMessageBody;
            mailMessage.Subject = IrpSettings.ErrorMessages("EMAIL01", false);
            mailMessage.DeliveryNotificationOptions = System.Net.Mail.DeliveryNotificationOptions.OnFailure;
            // SmtpClient.Timeout is in milliseconds, so 1000000 allows 1000 seconds, about 16.7
            // minutes, per send.
            smtpClient.Timeout = 1000000;

            //added for O/O Closing Day Email, where the UserId Key isn't configured
            string userId = StringUtil.isBlank(IrpSettings.MailKey) ? IrpSettings.MailUserId : IrpSettings.MailKey;
            string password = AppUtil.getPasswordDecrypted(IrpSettings.MailPassword, new DateTime(2001, 1, 1), "");

            if (userId != "" && password != null)
            {
                smtpClient.Credentials = new NetworkCredential(userId, password);
            }
        }

        /// <summary>
        /// Same steps as the two-argument constructor, but the sender, credential fallback user and
        /// password come from the O/O settings, and the subject is the fixed text "MCS Document".
        /// </summary>
        public MailSender(string customerMailAddress, string customerMailAddressDisplayName, string applicationType)
        {
            smtpClient.Host = IrpSettings.MailServer;

            if (!StringUtil.isEmpty(IrpSettings.MailPort))
                smtpClient.Port = Convert.ToInt32(IrpSettings.MailPort);

            mailAddressFrom = new MailAddress(ODOWSettings.MailUserIdForOO, IrpSettings.MailAddressFromDisplayName);
            mailAddressTo = new MailAddress(customerMailAddress, customerMailAddressDisplayName);
            mailMessage = new MailMessage(mailAddressFrom, mailAddressTo);
            mailMessage.Body = IrpSettings.IrpMessageBody;
            mailMessage.Subject = "MCS Document";
            mailMessage.DeliveryNotificationOptions = System.Net.Mail.DeliveryNotificationOptions.OnFailure;
            smtpClient.Timeout = 1000000;

            //added for O/O Closing Day Email, where the UserId Key isn't configured
            string userId = StringUtil.isBlank(IrpSettings.MailKey) ? ODOWSettings.MailUserIdForOO : IrpSettings.MailKey;
            string password = AppUtil.getPasswordDecrypted(ODOWSettings.MailPasswordForOO, new DateTime(2001, 1, 1), "");

            if (userId != "" && password != null)
            {
                smtpClient.Credentials = new NetworkCredential(userId, password);
            }
        }

        /// <summary>
        /// Added for Supplier Reconciliation - Client Notification
        /// </summary>
        public MailSender(string customerMailAddress, string customerMailAddressDisplayName, string ccmailAddress, string applicationType)
        {
            smtpClient.Host = IrpSettings.MailServer;

            if (!StringUtil.isEmpty(IrpSettings.MailPort))
                smtpClient.Port = Convert.ToInt32(IrpSettings.MailPort);

            mailAddressFrom = new MailAddress(ODOWSettings.MailUserIdForOO, IrpSettings.MailAddressFromDisplayName);
            mailAddressTo = new MailAddress(customerMailAddress, customerMailAddressDisplayName);
            mailMessage = new MailMessage(mailAddressFrom, mailAddressTo);
            // CC is added only when the address is not blank; MailAddressCollection.Add parses the
            // string, so it may hold several comma-separated addresses.
            if (StringUtil.isNotBlank(ccmailAddress))
                mailMessage.CC.Add(ccmailAddress);
            mailMessage.Body = IrpSettings.IrpMessageBody;
            mailMessage.Subject = "MCS Document";
            mailMessage.DeliveryNotificationOptions = System.Net.Mail.DeliveryNotificationOptions.OnFailure;
            smtpClient.Timeout = 1000000;

            //added for O/O Closing Day Email, where the UserId Key isn't configured
            string userId = StringUtil.isBlank(IrpSettings.MailKey) ? ODOWSettings.MailUserIdForOO : IrpSettings.MailKey;
            string password = AppUtil.getPasswordDecrypted(ODOWSettings.MailPasswordForOO, new DateTime(2001, 1, 1), "");

            if (userId != "" && password != null)
            {
                smtpClient.Credentials = new NetworkCredential(userId, password);
            }
        }

        /// <summary>
        /// When isthrewTemplate is true, the body is the HTML that the stylesheet at templatePath
        /// produces from emailVo. Otherwise the configured body is used. The subject is always
        /// emailVo.Subject. The "No Subject" default is applied only in the template branch, so
        /// with a false flag a null Subject is used as it is. A null emailVo throws on either path.
        /// </summary>
        public MailSender(string customerMailAddress, string customerMailAddressDisplayName, string xslttemplatename, string templatePath, Boolean isthrewTemplate, EmailVo emailVo)
        {
            smtpClient.Host = IrpSettings.MailServer;

            if (!StringUtil.isEmpty(IrpSettings.MailPort))
                smtpClient.Port = Convert.ToInt32(IrpSettings.MailPort);

            mailAddressFrom = new MailAddress(IrpSettings.MailUserId, IrpSettings.MailAddressFromDisplayName);
            mailAddressTo = new MailAddress(customerMailAddress, customerMailAddressDisplayName);
            mailMessage = new MailMessage(mailAddressFrom, mailAddressTo);

            if (isthrewTemplate)
            {
                System.Xml.Xsl.XslCompiledTransform xslCompiledTransform = new System.Xml.Xsl.XslCompiledTransform();
                String strESignTemplateFolder = xslttemplatename.Split('_')[0] + "\\";
                xslCompiledTransform.Load(templatePath);

                // Each key becomes the namespace URI under which the stylesheet calls the object's
                // methods, so the template must declare the namespace "ext:EmailVo".
                Hashtable pIDictionary = new Hashtable();
                if (emailVo.Subject == null)
                    emailVo.Subject = "No Subject";
                pIDictionary["ext:EmailVo"] = emailVo;
                XsltArgumentList xslArgumentList = new XsltArgumentList();

                if (pIDictionary != null)
                {
                    foreach (DictionaryEntry pIExtensionObject in pIDictionary)
                    {
                        xslArgumentList.AddExtensionObject((string)pIExtensionObject.Key, pIExtensionObject.Value);
                    }
                }
                // The input document is only an empty DocumentRoot element, so all content has to
                // come from the extension object.
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                XmlElement root = doc.CreateElement("DocumentRoot");
                doc.AppendChild(root);

                System.Xml.XPath.XPathNavigator nav = doc.CreateNavigator();
                StringBuilder sb = new StringBuilder();
                XmlTextWriter writer = new XmlTextWriter(new StringWriter(sb));
                xslCompiledTransform.Transform((System.Xml.XPath.IXPathNavigable)nav, xslArgumentList, writer);

                System.Xml.XmlDocument docfinal = new System.Xml.XmlDocument();
                // The transform output must be well-formed XML with title and body elements. If
                // either is missing, SelectSingleNode returns null and reading its text throws out
                // of the constructor.
                docfinal.LoadXml(sb.ToString());
                String title = docfinal.SelectSingleNode("//title").InnerText;

                String body = docfinal.SelectSingleNode("//body").InnerXml;
                if (body.Length > 0)
                {
                    // InnerXml re-escapes a literal ampersand as &amp;, so it is turned back into
                    // a bare & for the HTML body.
                    body = body.Replace("&amp;", "&");
                }


                mailMessage.Body = body;
                mailMessage.IsBodyHtml = true;

            }
            else
            {
                mailMessage.Body = IrpSettings.IrpMessageBody;
            }
            mailMessage.Subject = emailVo.Subject;


            mailMessage.DeliveryNotificationOptions = System.Net.Mail.DeliveryNotificationOptions.OnFailure;
            smtpClient.Timeout = 1000000;

            //added for O/O Closing Day Email, where the UserId Key isn't configured
            string userId = StringUtil.isBlank(IrpSettings.MailKey) ? IrpSettings.MailUserId : IrpSettings.MailKey;
            string password = AppUtil.getPasswordDecrypted(IrpSettings.MailPassword, new DateTime(2001, 1, 1), "");

            if (userId != "" && password != null)
            {
                smtpClient.Credentials = new NetworkCredential(userId, password);
            }
        }


        /// <summary>
        /// The caller chooses the server and sender, and an empty server falls back to the setting.
        /// Unlike the other constructors, credentials are assigned every time, even when the user
        /// name is empty or the password is null.
        /// </summary>
        public MailSender(string mailServer, string mailAddress, string mailAddressFromDisplayName,
            string customerMailAddress, string customerMailAddressDisplayName)
        {
            if (!StringUtil.isEmpty(mailServer))
                smtpClient.Host = mailServer;
            else
                smtpClient.Host = IrpSettings.MailServer;

            if (!StringUtil.isEmpty(IrpSettings.MailPort))
                smtpClient.Port = Convert.ToInt32(IrpSettings.MailPort);

            mailAddressFrom = new MailAddress(mailAddress, mailAddressFromDisplayName);
            mailAddressTo = new MailAddress(customerMailAddress, customerMailAddressDisplayName);
            mailMessage = new MailMessage(mailAddressFrom, mailAddressTo);
            mailMessage.Body = IrpSettings.IrpMessageBody;
            mailMessage.Subject = IrpSettings.ErrorMessages("EMAIL01", false);
            mailMessage.DeliveryNotificationOptions = System.Net.Mail.DeliveryNotificationOptions.OnFailure;
            smtpClient.Timeout = 1000000;

            //added for O/O Closing Day Email, where the UserId Key isn't configured
            string userId = StringUtil.isBlank(IrpSettings.MailKey) ? IrpSettings.MailUserId : IrpSettings.MailKey;
            string password = AppUtil.getPasswordDecrypted(IrpSettings.MailPassword, new DateTime(2001, 1, 1), "");
            smtpClient.Credentials = new NetworkCredential(userId, password);
        }

        /// <summary>
        /// The O/O user and password are used only when StringUtil.equalsIgnoreCaseOr matches
        /// applicationType against an empty string or "O/O". For any other type, the credentials
        /// are built from two empty strings.
        /// </summary>
        public MailSender(string mailServer, string mailAddress, string mailAddressFromDisplayName,
           string customerMailAddress, string customerMailAddressDisplayName, string applicationType)
        {
            if (!StringUtil.isEmpty(mailServer))
                smtpClient.Host = mailServer;
            else
                smtpClient.Host = IrpSettings.MailServer;

            if (!StringUtil.isEmpty(IrpSettings.MailPort))
                smtpClient.Port = Convert.ToInt32(IrpSettings.MailPort);

            mailAddressFrom = new MailAddress(mailAddress, mailAddressFromDisplayName);
            mailAddressTo = new MailAddress(customerMailAddress, customerMailAddressDisplayName);
            mailMessage = new MailMessage(mailAddressFrom, mailAddressTo);
            mailMessage.Body = IrpSettings.IrpMessageBody;
            mailMessage.Subject = IrpSettings.ErrorMessages("EMAIL01", false);
            mailMessage.DeliveryNotificationOptions = System.Net.Mail.DeliveryNotificationOptions.OnFailure;
            smtpClient.Timeout = 1000000;

            //added for O/O Closing Day Email, where the UserId Key isn't configured
            string userId = String.Empty;
            string password = String.Empty;
            if (StringUtil.equalsIgnoreCaseOr(applicationType, String.Empty, "O/O"))
            {
                userId = StringUtil.isBlank(IrpSettings.MailKey) ? ODOWSettings.MailUserIdForOO : IrpSettings.MailKey;
                password = AppUtil.getPasswordDecrypted(ODOWSettings.MailPasswordForOO, new DateTime(2001, 1, 1), "");
            }
            smtpClient.Credentials = new NetworkCredential(userId, password);
        }

        /// <summary>
        /// When MailKey is set, it replaces the given userId; the password is always the one passed
        /// in. Calling this after construction replaces whatever credentials the constructor set.
        /// </summary>
        public void setCredentials(string userId, string password)
        {
            //added for O/O Closing Day Email, where the UserId Key isn't configured
            userId = StringUtil.isBlank(IrpSettings.MailKey) ? userId : IrpSettings.MailKey;
            smtpClient.Credentials = new NetworkCredential(userId, password);
        }

        /// <summary>
        /// The body is always marked as HTML, so plain text passed here is rendered as HTML by the
        /// mail client.
        /// </summary>
        public void setBody(string body)
        {
            try
            {
                mailMessage.Body = body;
                mailMessage.IsBodyHtml = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void setSubject(string subject)
        {
            try
            {
                mailMessage.Subject = subject;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void setDeliveryNotificationOptions(System.Net.Mail.DeliveryNotificationOptions deliveryNotificationOption)
        {
            try
            {
                mailMessage.DeliveryNotificationOptions = deliveryNotificationOption;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //to attach the file
        public void attachFile(string filePath)
        {
            try
            {
                mailMessage.Attachments.Add(new System.Net.Mail.Attachment(filePath));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns true only when the message reached smtpClient.Send without an exception. A
        /// disallowed domain returns false without sending. Any exception is logged as fatal and
        /// turned into false rather than rethrown. Only the first To address is checked and logged,
        /// and any CC recipients go out with it.
        /// </summary>
        public bool send()
        {
            Boolean responseval = true;
            logger.info("Start - MailSender.send() : email send to: " + mailMessage.To[0].ToString());
            try
            {

                if (UtilSettings.DeploymentEnvironmentVariable != "PROD")
                {
                    // The first recipient is re-parsed from its string form so that Host gives the
                    // domain after "@", which is compared case-insensitively with the allow list.
                    String emailaddress = new System.Net.Mail.MailAddress(mailMessage.To[0].ToString()).Host;
                    // Domains are split on commas and trimmed, so a space after a comma in the
                    // setting does not stop that domain from matching.
                    if (UtilSettings.EmailDomainForDeploymentEnv.Split(',').Select(d => d.Trim()).Contains(emailaddress, StringComparer.CurrentCultureIgnoreCase))
                    {
                        smtpClient.Send(mailMessage);
                        logger.info("MailSender.send() : email send to: " + mailMessage.To[0].ToString());
                    }
                    else
                    {
                        responseval = false;
                        logger.info("MailSender.send() : email address is not allowed : " + mailMessage.To[0].ToString());
                    }
                }
                else
                {
                    smtpClient.Send(mailMessage);
                    logger.info("End - MailSender.send() : email send to: " + mailMessage.To[0].ToString());
                }
            }
            catch (Exception ex)
            {
                responseval = false;
                logger.fatal("Exception in MailSender.send()  while sending email: " + ex.Message, ex);
            }
            return responseval;
        }
        /// <summary>
        /// Each file goes out in its own copy of mailMessage with one attachment and a numbered
        /// subject. The loop stops at the first failure, whether a disallowed domain or an
        /// exception, so later files are not sent while earlier ones already have been. An empty
        /// list sends nothing and returns true. Exceptions here are swallowed without logging.
        /// </summary>
        public Boolean sendMultipleMessage(List<string> files)
        {
            Boolean isMessageSend = true;
            for (int i = 0; i < files.Count && isMessageSend; i++)
            {
                MailMessage tmpMail = null;
                try
                {
                    tmpMail = copyMailMessage(mailMessage);
                    // With subject "Report" and three files, the copies are titled "Report [1 of
                    // 3]", "Report [2 of 3]" and "Report [3 of 3]".
                    tmpMail.Subject = mailMessage.Subject + " [" + (i + 1) + " of " + files.Count + "]";

                    tmpMail.Attachments.Add(new System.Net.Mail.Attachment(files[i]));
                    if (UtilSettings.DeploymentEnvironmentVariable != "PROD")
                    {
                        String emailaddress = new System.Net.Mail.MailAddress(mailMessage.To[0].ToString()).Host;
                        if (UtilSettings.EmailDomainForDeploymentEnv.Split(',').Select(d => d.Trim()).Contains(emailaddress, StringComparer.CurrentCultureIgnoreCase))
                        {
                            smtpClient.Send(tmpMail);
                        }
                        else
                        {
                            isMessageSend = false;
                            logger.info("MailSender.send() : email address is not allowed : " + mailMessage.To[0].ToString());
                        }
                    }
                    else
                    {
                        smtpClient.Send(tmpMail);
                        logger.info("MailSender.send() : email send to: " + mailMessage.To[0].ToString());
                    }                            
                }
                catch (Exception)
                {
                    isMessageSend = false;
                }
                finally
                {
                    // Disposing each copy releases its attachment's file handle; the original
                    // mailMessage keeps its own attachments unchanged.
                    if (tmpMail != null)
                        tmpMail.Dispose();
                }
            }
            return isMessageSend;
        }

        /// <summary>
        /// Copies only From, To, Body, Subject and delivery notification options. CC recipients,
        /// attachments and BodyEncoding are not carried over, and IsBodyHtml is forced to true
        /// whatever the original had.
        /// </summary>
        private MailMessage copyMailMessage(MailMessage mailMessage)
        {
            MailMessage tmpMail = new MailMessage();
            tmpMail.From = mailMessage.From;
            foreach (MailAddress to in mailMessage.To)
            {
                tmpMail.To.Add(to);
            }
            tmpMail.Body = mailMessage.Body;
            tmpMail.Subject = mailMessage.Subject;
            tmpMail.IsBodyHtml = true;
            tmpMail.DeliveryNotificationOptions = mailMessage.DeliveryNotificationOptions;

            return tmpMail;
        }


        //Added For OO & OPO Project for Transforming Email
        public Boolean SendEmailFromTemplate(String xslttemplatename, IDictionary objDictionary, String applicationName, String[] array)
        {
            // For "O/O", the template is loaded straight from the EmailTemplate folder. For any
            // other application, it comes from a subfolder named after the text before the first
            // underscore. For example, "ABC_Notice.xslt" loads EmailTemplate +
            // "ABC/ABC_Notice.xslt". A name with no underscore uses the whole name as its folder.
            String xslTemplateFolderName = UtilSettings.EmailTemplate;
            System.Xml.Xsl.XslCompiledTransform xslCompiledTransform = new System.Xml.Xsl.XslCompiledTransform();
            String strESignTemplateFolder = xslttemplatename.Split('_')[0] + "/";
            if (applicationName == "O/O")
                xslCompiledTransform.Load(xslTemplateFolderName + xslttemplatename);
            else
                xslCompiledTransform.Load(xslTemplateFolderName + strESignTemplateFolder + xslttemplatename);

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            XmlElement root = doc.CreateElement("DocumentRoot");
            doc.AppendChild(root);

            System.Xml.XPath.XPathNavigator nav = doc.CreateNavigator();

            XsltArgumentList xslArgumentList = new XsltArgumentList();

            // Each dictionary key must be a string; it becomes the extension object's namespace
            // URI, and a non-string key makes the cast throw.
            if (objDictionary != null)
            {
                foreach (DictionaryEntry pIExtensionObject in objDictionary)
                {
                    xslArgumentList.AddExtensionObject((string)pIExtensionObject.Key, pIExtensionObject.Value);
                }
            }
            StringBuilder sb = new StringBuilder();
            XmlTextWriter writer = new XmlTextWriter(new StringWriter(sb));

            xslCompiledTransform.Transform((System.Xml.XPath.IXPathNavigable)nav, xslArgumentList, writer);

            System.Xml.XmlDocument docfinal = new System.Xml.XmlDocument();

            // The stylesheet may emit bare ampersands that LoadXml would reject. Existing entity
            // references are hidden by swapping "&" for "~", the remaining bare "&" become
            // "&amp;", and then the references are restored. For example, "A & B &amp; C" becomes
            // "A & B ~amp; C", then "A &amp; B ~amp; C", then "A &amp; B &amp; C".
            string[] originalCodes = { "&amp;", "&quot;", "&apos;", "&gt;", "&lt;", "&#" };
            string[] newCodes = { "~amp;", "~quot;", "~apos;", "~gt;", "~lt;", "~#" };
            String xmlString = sb.ToString();

            for (int i = 0; i < originalCodes.Length; i++)
            {
                xmlString = xmlString.Replace(originalCodes[i], newCodes[i]);
            }

            xmlString = xmlString.Replace("&", "&amp;");

            for (int i = 0; i < originalCodes.Length; i++)
            {
                xmlString = xmlString.Replace(newCodes[i], originalCodes[i]);
            }

            docfinal.LoadXml(xmlString);
            String title = docfinal.SelectSingleNode("//title").InnerText;

            // After parsing, both the original and the newly escaped ampersands read as "&amp;" in
            // InnerXml, and all of them become a bare "&" in the HTML body.
            String body = docfinal.SelectSingleNode("//body").InnerXml;
            if (body.Length > 0)
            {
                body = body.Replace("&amp;", "&");
            }

            // The subject comes from the title element and overrides any earlier subject. Sending
            // through send() applies the domain check and turns SMTP failures into false. Errors
            // in loading, transforming or parsing, or a missing title or body, still throw to the
            // caller.
            mailMessage.Subject = title;
            mailMessage.BodyEncoding = System.Text.Encoding.GetEncoding(65001); //UTF-8
            mailMessage.Body = body;
            mailMessage.IsBodyHtml = true;
            return this.send();

        }

        /// <summary>
        /// The passed emailVo is changed in place when its Subject is null. It is then exposed to
        /// the stylesheet under the "ext:EmailVo" namespace.
        /// </summary>
        public Boolean SendEmailFromTemplate(String xslttemplatename, EmailVo emailVo, String projectName, String[] array)
        {
            Hashtable objDictionary = new Hashtable();
            if (emailVo.Subject == null)
                emailVo.Subject = "No Subject";
            objDictionary["ext:EmailVo"] = emailVo;
            return this.SendEmailFromTemplate(xslttemplatename, objDictionary, projectName, array);
        }
        /// <summary>
        /// Unlike SendEmailFromTemplate, the transform input is emailVo serialized to XML, so the
        /// stylesheet can match its elements, and emailVo is also available as an extension object.
        /// The template is always taken from the underscore-named subfolder joined with a
        /// backslash. There is no ampersand pass, so the output must already be well-formed, and
        /// BodyEncoding is left unset.
        /// </summary>
        public Boolean SendEmailFromTemplateBYXML(String xslttemplatename, EmailVo emailVo, String projectName, String[] array)
        {
            Hashtable objDictionary = new Hashtable();
            if (emailVo.Subject == null)
                emailVo.Subject = "No Subject";
            objDictionary["ext:EmailVo"] = emailVo;
            String xslTemplateFolderName = UtilSettings.EmailTemplate;
            System.Xml.Xsl.XslCompiledTransform xslCompiledTransform = new System.Xml.Xsl.XslCompiledTransform();
            String strESignTemplateFolder = xslttemplatename.Split('_')[0] + "\\"; 
            
                xslCompiledTransform.Load(xslTemplateFolderName + strESignTemplateFolder + xslttemplatename);

            XsltArgumentList xslArgumentList = new XsltArgumentList();

            if (objDictionary != null)
            {
                foreach (DictionaryEntry pIExtensionObject in objDictionary)
                {
                    xslArgumentList.AddExtensionObject((string)pIExtensionObject.Key, pIExtensionObject.Value);
                }
            }
            StringBuilder sb = new StringBuilder();
            XmlTextWriter writer = new XmlTextWriter(new StringWriter(sb));

            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();

            // AppUtil.SerializeObject supplies the XML that becomes the transform input; whatever
            // it returns must parse with LoadXml.
            String xmlString = AppUtil.SerializeObject<EmailVo>(emailVo);

            xmlDoc.LoadXml(xmlString);

            xslCompiledTransform.Transform((System.Xml.XPath.IXPathNavigable)xmlDoc, xslArgumentList, writer);

            System.Xml.XmlDocument docfinal = new System.Xml.XmlDocument();

            docfinal.LoadXml(sb.ToString());
            String title = docfinal.SelectSingleNode("//title").InnerText;

            String body = docfinal.SelectSingleNode("//body").InnerXml;
            if (body.Length > 0)
            {
                body = body.Replace("&amp;", "&");
            }

            mailMessage.Subject = title;
            mailMessage.Body = body;
            mailMessage.IsBodyHtml = true;
            return this.send();

        }

    }
}
