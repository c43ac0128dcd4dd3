/*
 * Builds one MIME email per instance and sends it through MailKit. The subject and HTML body are
 * either set directly or produced by an XSLT template. Every constructor first calls
 * setFromAndToAddress, which creates mailMessage with its From and To lists, and the other members
 * then write into that message or into the shared bodyBuilder. The template members transform
 * either an empty DocumentRoot document or the serialized email VO, take the subject from the
 * output's title element and the HTML body from its body element, and then call send. send goes
 * through sendMail, which hands the shared smtpClient and mailServer to the subclass's
 * initSMTPClientObjet, sends the message and disconnects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Xsl;
using MailKit;
using MailKit.Net.Smtp;
using MimeKit;
using System.Xml.XPath;

namespace Utility.Standard.Util
{
    #region MailSender
    public abstract class BaseMailSender
    {
        #region Private Variables Declaration

        private AppLogger logger = new AppLogger(typeof(BaseMailSender));

        /// <summary>
        /// One client per sender; send passes it to sendMail, and sendMail disconnects it after
        /// every attempt, so each send connects again through initSMTPClientObjet.
        /// </summary>
        protected MailKit.Net.Smtp.SmtpClient smtpClient = new MailKit.Net.Smtp.SmtpClient();
        protected MailboxAddress mailAddressFrom;
        /// <summary>
        /// Rebuilt on every setFromAndToAddress call, and then copied into mailMessage.To.
        /// </summary>
        protected List<MailboxAddress> mailAddressTos = new List<MailboxAddress> { };
        /// <summary>
        /// Stays null until a constructor runs setFromAndToAddress, and every public setter and
        /// send dereferences it.
        /// </summary>
        protected MimeMessage mailMessage = null;
        /// <summary>
        /// Collects the HTML body, attachments and linked resources across calls; the message only
        /// sees them when ToMessageBody is called again.
        /// </summary>
        protected BodyBuilder bodyBuilder = new BodyBuilder();
        /// <summary>
        /// Passed unchanged to initSMTPClientObjet; the first constructor leaves it empty.
        /// </summary>
        protected string mailServer = System.String.Empty;
        protected IEmailVo emailVo;

        #endregion Private Variables Declaration

        #region Constructors

        /// <summary>
        /// Delegates with an empty server and an empty Cc address, so no Cc is added and
        /// initSMTPClientObjet later receives an empty server string.
        /// </summary>
        public BaseMailSender(string customerMailAddress, string customerMailAddressDisplayName, MailboxAddress mailAddressFrom) :
            this(System.String.Empty, System.String.Empty, System.String.Empty, customerMailAddress, customerMailAddressDisplayName, System.String.Empty, mailAddressFrom)
        {
           
        }

        public BaseMailSender(string mailServer, string mailAddress, string mailAddressFromDisplayName
            , string customerMailAddress, string customerMailAddressDisplayName, string ccmailAddress, 
            MailboxAddress mailAddressFrom)
        {
            logger.info("Entering into BaseMailSender.Second()");
            this.mailServer = mailServer;
  
            // Must run before the Cc step below, because it is what creates mailMessage.
            setFromAndToAddress(customerMailAddress, customerMailAddressDisplayName, mailAddressFrom);

            // Only a single Cc address is supported here, with no display name, and it is skipped
            // when blank.
            if (!StringUtil.isBlank(ccmailAddress))
            {
                mailMessage.Cc.Add(new MailboxAddress(System.Text.Encoding.UTF8, "", ccmailAddress));
            }

            logger.info("Exiting from BaseMailSender.Second()");
        }

        /// <summary>
        /// Renders the subject and body at construction from the stylesheet file at templatePath.
        /// Any load, transform or parse failure propagates out of the constructor.
        /// </summary>
        public BaseMailSender(string mailServer, string customerMailAddress, string customerMailAddressDisplayName, string xslttemplatename, string templatePath, Boolean isthrewTemplate, IEmailVo emailVo, MailboxAddress mailAddressFrom)
        {
            logger.info("Entering into BaseMailSender.Third()");

            this.mailServer = mailServer;


            setFromAndToAddress(customerMailAddress, customerMailAddressDisplayName, mailAddressFrom);

            XslCompiledTransform style = new XslCompiledTransform();
            style.Load(templatePath);

            XsltArgumentList argsList = new XsltArgumentList();

            Hashtable objDictionary = new Hashtable();
            // Writes the default back into the caller's VO, so the template also sees "No
            // Subject".
            if (emailVo.Subject == null)
                emailVo.Subject = "No Subject";
            objDictionary["ext:EmailVo"] = emailVo;

            if (objDictionary != null)
            {
                foreach (DictionaryEntry entry in objDictionary)
                {
                    // Each key becomes the namespace URI of an extension object, so the stylesheet
                    // must declare a namespace "ext:EmailVo" to call the VO's members.
                    argsList.AddExtensionObject(entry.Key.ToString(), entry.Value);
                }
            }

            XmlDocument document = new XmlDocument();
            // The input tree holds just an empty root element, so the rendered text comes from the
            // stylesheet and from the ext:EmailVo object.
            document.AppendChild(document.CreateElement("DocumentRoot"));

            XPathNavigator nav = document.CreateNavigator();


            StringBuilder sb = new StringBuilder();
            XmlTextWriter xmlWriter =
            new XmlTextWriter(new StringWriter(sb));
            style.Transform(nav, argsList, xmlWriter);
            XmlDocument document1 = new XmlDocument();
            // The transform output must be well-formed XML, or LoadXml throws XmlException.
            document1.LoadXml(sb.ToString());

            // The first title element anywhere in the output becomes the subject; if there is
            // none, node is null and the next line throws NullReferenceException.
            var node = document1.SelectSingleNode("//title");
            String subject = node.InnerText;


            // InnerXml keeps the child markup of the first body element, so the HTML inside it
            // survives as the mail body.
            var body = document1.SelectSingleNode("//body");
            var bodyText = body.InnerXml;

            if (bodyText.Length > 0)
            {
                // InnerXml escapes every ampersand again, so this turns "&amp;nbsp;" back into
                // "&nbsp;". It also unescapes a literal "&amp;" that was meant to stay as one.
                bodyText = bodyText.Replace("&amp;", "&");
            }

            mailMessage.Subject = subject;
            bodyBuilder.HtmlBody = bodyText;
            // ToMessageBody builds the body from the builder's current state, which includes only
            // the attachments added before this point.
            mailMessage.Body = bodyBuilder.ToMessageBody();



            logger.info("Exiting from BaseMailSender.Third()");
        }
        #endregion Constructors

        #region Abstract Methods
        /// <summary>
        /// sendMail calls this right before Send, so an implementation must leave the client
        /// connected to the server and ready to send.
        /// </summary>
        protected abstract void initSMTPClientObjet(MailKit.Net.Smtp.SmtpClient smtpClient, string mailServer);
        /// <summary>
        /// Root folder for template lookup. The template methods append a sub-folder and the file
        /// name to it directly, so it needs a trailing separator.
        /// </summary>
        protected abstract string getEmailTemplateBaseDirectory();
        #endregion Abstract Methods


        #region Private Methods
        /// <summary>
        /// Comma-separated addresses are paired by position with comma-separated names. For
        /// example, "a@x,b@y" with "A,B" gives A &lt;a@x&gt; and B &lt;b@y&gt;. A blank name list
        /// gives empty names, and unequal counts throw. Without a comma, the single address keeps
        /// the name exactly as passed.
        /// </summary>
        private void setFromAndToAddress(string customerMailAddress, string customerMailAddressDisplayName,
            MailboxAddress mailAddressFrom)
        {
            logger.info("Entering into BaseMailSender.setFromAndToAddress()");
            mailAddressTos.Clear();
            if (customerMailAddress.Contains(','))
            {
                string[] customerMailAddressArrary = customerMailAddress.Split(',');
                if (customerMailAddressDisplayName != null && customerMailAddressDisplayName.Trim() != "")
                {
                    string[] customerMailAddressDisplayArrary = customerMailAddressDisplayName.Split(',');
                    if (customerMailAddressArrary.Length != customerMailAddressDisplayArrary.Length)
                    {
                        throw new Exception("Count of Email Ids does not match with Display Names");
                    }
                    for (int i = 0; i < customerMailAddressArrary.Length; i++)
                    {
                        MailboxAddress mailboxAddress = new MailboxAddress
                        (System.Text.Encoding.UTF8, customerMailAddressDisplayArrary[i], customerMailAddressArrary[i]);

                        mailAddressTos.Add(mailboxAddress);
                    }
                }
                else
                {
                    for (int i = 0; i < customerMailAddressArrary.Length; i++)
                    {
                        MailboxAddress mailboxAddress = new MailboxAddress
                        (System.Text.Encoding.UTF8, "", customerMailAddressArrary[i]);

                        mailAddressTos.Add(mailboxAddress);
                    }
                }
            }
            else
            {
                MailboxAddress mailboxAddress = new MailboxAddress
                        (System.Text.Encoding.UTF8, customerMailAddressDisplayName, customerMailAddress);
                mailAddressTos.Add(mailboxAddress);
            }

            // Replaces any earlier message, so the subject, body and Cc have to be set after this
            // call.
            mailMessage = new MimeMessage();
            mailMessage.From.Add(mailAddressFrom);
            foreach (MailboxAddress mailboxAddress in mailAddressTos)
            {
                mailMessage.To.Add(mailboxAddress);
            }
            logger.info("Exiting from BaseMailSender.setFromAndToAddress()");
        }
        #endregion Private Methods


        #region Public Methods

        public void setCredentials(string userId, string password)
        {
            // Authenticates the shared client immediately, which MailKit only accepts on a
            // connected client.
            this.smtpClient.Authenticate(userId, password);
        }

        /// <summary>
        /// Replaces the HTML body and rebuilds the message body, which also brings in any
        /// attachments and linked resources added so far.
        /// </summary>
        public void setBody(string body)
        {
            try
            {
                bodyBuilder.HtmlBody = body;
                mailMessage.Body = bodyBuilder.ToMessageBody();
            }
            catch (Exception exceptionObj)
            {
                throw exceptionObj;
            }
        }

        public void setSubject(string subject)
        {
            try
            {
                mailMessage.Subject = subject;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// The file lands in the builder only; it reaches the message the next time the body is
        /// rebuilt by setBody or a template method. A failure, for example a missing file, is
        /// logged as fatal and rethrown.
        /// </summary>
        public void attachFile(string filePath)
        {
            try
            {
                bodyBuilder.Attachments.Add(filePath);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception when attaching file in MailSender.attachFile(). File Name: " + filePath + ". Exception: " + exception?.ToString(), exception);
                throw exception;
            }
        }

        /// <summary>
        /// Content IDs count only the non-blank paths. For ["a.png", "", "b.png"], the images get
        /// Linked1 and Linked2, which the HTML refers to as cid:Linked1 and cid:Linked2. A null or
        /// empty list does nothing.
        /// </summary>
        public void attachLinkedResourceFile(List<string> filePaths)
        {
            try
            {
                if (filePaths != null && filePaths.Count > 0)
                {
                    int imageNumber = 1;
                    foreach (var item in filePaths)
                    {
                        if (StringUtil.isNotBlank(item))
                        {
                            var image = bodyBuilder.LinkedResources.Add(item);
                            image.ContentId = "Linked" + imageNumber;
                            imageNumber++;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception when attaching file in MailSender.attachLinkedResourceFile(). File Name: " + filePaths + ". Exception: " + exception?.ToString(), exception);
                throw exception;
            }
        }

        /// <summary>
        /// Returns true only after a successful Send; failures are logged and rethrown. The finally
        /// block disconnects with a QUIT whether or not the send worked.
        /// </summary>
        protected virtual bool sendMail(MailKit.Net.Smtp.SmtpClient smtpClient)
        {
            logger.info("Entering into BaseMailSender.sendMail()");
            try
            {
                initSMTPClientObjet(smtpClient, mailServer);
                smtpClient.Send(mailMessage);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in BaseMailSender.sendMail(). Exception: " + exp?.ToString(), exp);
                throw;
            }
            finally
            {
                if (smtpClient.IsConnected)
                {
                    smtpClient.Disconnect(true);
                }
            }
            logger.info("Exiting from BaseMailSender.sendMail()");
            return true;
        }

        /// <summary>
        /// Never throws from sending: any exception from logging or sendMail is logged and turned
        /// into a false return.
        /// </summary>
        public Boolean send()
        {
            Boolean status = true;

            string logmessage = "";
            try
            {
                logger.info("MailSender.send() : Purpose of sending mail :" + (mailMessage.Subject == null ? string.Empty : mailMessage.Subject.ToUpper()));

                if (bodyBuilder.Attachments.Count > 0)
                {
                    // Lists the attachment file names comma-joined; this log line is only written
                    // when sendMail returns.
                    logmessage = logmessage + "Attachments sent: " + StringUtil.join(bodyBuilder.Attachments.Select(op => op.ContentDisposition.FileName.ToString()).ToArray(), ',');
                }
                status = sendMail(smtpClient);

                logger.info(logmessage);
            }
            catch (Exception exp)
            {
                status = false;
                logger.fatal("Exception in MailSender.send()  while sending email: " + exp.Message, exp);
            }
            finally
            {
            }
            return status;
        }
        /// <summary>
        /// Wraps the VO as the ext:EmailVo extension object and defers to the dictionary overload,
        /// which also decides the input tree from IsUseXmlDocumentToTransfor.
        /// </summary>
        public bool SendEmailFromTemplate(string xslttemplatename, IEmailVo emailVo, string projectName, string[] array)
        {
            bool status = false;
            Hashtable objDictionary = new Hashtable();
            if (emailVo.Subject == null)
                emailVo.Subject = "No Subject";

            objDictionary["ext:EmailVo"] = emailVo;
            status = SendEmailFromTemplate(xslttemplatename, objDictionary, projectName, array, emailVo);
            return status;
        }

        /// <summary>
        /// Always transforms the serialized VO rather than an empty root. The stylesheet path is
        /// the base directory, then the text before the first underscore plus a backslash, then the
        /// template name: "Email_Welcome.xslt" loads from base + "Email\\Email_Welcome.xslt".
        /// </summary>
        public bool SendEmailFromTemplateBYXML(string xslttemplatename, IEmailVo emailVo, string projectName, string[] array)
        {
            bool status = false;
            try
            {
                Hashtable objDictionary = new Hashtable();
                if (emailVo.Subject == null)
                    emailVo.Subject = "No Subject";

                objDictionary["ext:EmailVo"] = emailVo;

                string xsltPath = this.getEmailTemplateBaseDirectory();

                XslCompiledTransform style = new XslCompiledTransform();

                string channel = xslttemplatename.Split('_')[0] + "\\";
                //load the transformation stylesheet
                style.Load(xsltPath + channel + xslttemplatename);

                XsltArgumentList argsList = new XsltArgumentList();

                if (objDictionary != null)
                {
                    foreach (DictionaryEntry entry in objDictionary)
                    {
                        argsList.AddExtensionObject(entry.Key.ToString(), entry.Value);
                    }
                }

                StringBuilder sb = new StringBuilder();
                XmlTextWriter xmlWriter =
                new XmlTextWriter(new StringWriter(sb));
                //transform the xml document to html form
                XmlDocument document = new XmlDocument();
                string xmlInput = SerializationUtil.SerializeObject(emailVo);
                document.LoadXml(xmlInput);
                // The stylesheet can match the VO's serialized elements and can also call the
                // ext:EmailVo extension object.
                style.Transform(document, argsList, xmlWriter);
                XmlDocument document1 = new XmlDocument();
                document1.LoadXml(sb.ToString());

                var node = document1.SelectSingleNode("//title");
                String subject = node.InnerText;


                var body = document1.SelectSingleNode("//body");
                var bodyText = body.InnerXml;

                if (bodyText.Length > 0)
                {
                    // Same ampersand unescaping as in the template constructor.
                    bodyText = bodyText.Replace("&amp;", "&");
                }

                bodyBuilder.HtmlBody = bodyText;
                mailMessage.Subject = subject;
                mailMessage.Body = bodyBuilder.ToMessageBody();
            }
            catch (Exception exp)
            {
                // Only the building steps are wrapped; send below runs outside the try and reports
                // failure by returning false.
                throw new Exception("Exception in MailSender.SendEmailFromTemplateBYXML():" + exp.Message, exp);


            }
            status = send();
            return status;
        }

        /// <summary>
        /// The sub-folder is built from the template name and joined with "/". The dictionary may
        /// be null, which adds no extension objects. Building errors are wrapped in a new
        /// Exception, while sending errors come back as false from send.
        /// </summary>
        public bool SendEmailFromTemplate(string xslttemplatename, IDictionary objDictionary, string applicationName, string[] array, IEmailVo emailVoObject)
        {
            bool status = false;

            try
            {
                //Get the application path
                string xmlBaseDirectory = this.getEmailTemplateBaseDirectory();
                //load the Xslt Transformation file
                XslCompiledTransform style = new XslCompiledTransform();

                // The folder is every underscore-separated part except the last, joined with
                // underscores. "A_B_C.xslt" gives "A_B/" and a name with no underscore gives
                // "A.xslt/".
                string channel = string.Empty;
                string[] channelList = xslttemplatename.Split('_');
                for (int i = 0; i < channelList.Length; i++)
                {
                    // Trace for "A_B_C.xslt": i=0 appends "A" and then "_" because 0 < 1, i=1
                    // appends "B" with no underscore because 1 is not < 1, and i=2, the last part,
                    // is skipped.
                    if ((channelList.Length == 1) || (!(i == channelList.Length - 1)))
                    {
                        channel = channel + channelList[i];
                        if (i < channelList.Length - 2)
                        {
                            channel = channel + "_";
                        }
                    }
                }
                channel = channel + "/";
                style.Load(xmlBaseDirectory + channel + xslttemplatename);
                //create object of type XSLarguments, pass hash table to it
                XsltArgumentList argsList = new XsltArgumentList();
                if (objDictionary != null)
                {
                    foreach (DictionaryEntry entry in objDictionary)
                    {
                        argsList.AddExtensionObject(entry.Key.ToString(), entry.Value);
                    }
                }
                //To store XMl transforms to HTML
                StringBuilder sb = new StringBuilder();
                XmlTextWriter xmlWriter = new XmlTextWriter(new StringWriter(sb));

                // The flag on the VO chooses the input tree: the serialized VO, or an empty
                // DocumentRoot as in the template constructor.
                if (emailVoObject.IsUseXmlDocumentToTransfor)
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    string xmlInput = SerializationUtil.SerializeObject(emailVoObject);
                    xmlDocument.LoadXml(xmlInput);
                    style.Transform(xmlDocument, argsList, xmlWriter);
                }
                else
                {
                    XmlDocument document = new XmlDocument();
                    document.AppendChild(document.CreateElement("DocumentRoot"));

                    XPathNavigator nav = document.CreateNavigator();

                    style.Transform(nav, argsList, xmlWriter);
                }
                XmlDocument xmlDocumentSubject = new XmlDocument();
                xmlDocumentSubject.LoadXml(sb.ToString());

                var node = xmlDocumentSubject.SelectSingleNode("//title");
                String subject = node.InnerText;


                var body = xmlDocumentSubject.SelectSingleNode("//body");
                var bodyText = body.InnerXml;

                if (bodyText.Length > 0)
                {
                    // Same ampersand unescaping as in the template constructor.
                    bodyText = bodyText.Replace("&amp;", "&");
                }

                mailMessage.Subject = subject;
                this.emailVo = emailVoObject;
                bodyBuilder.HtmlBody = bodyText;
                mailMessage.Body = bodyBuilder.ToMessageBody();
            }
            catch (Exception exp)
            {
                throw new Exception("Exception in MailSender.SendEmailFromTemplate():" + exp.Message, exp);

            }
            status = send();
            return status;
        }

        /// <summary>
        /// Serializes with an empty namespace map, so no xsi and xsd declarations are added to the
        /// root. The XML goes to a UTF-8 memory stream, which is rewound and read back.
        /// </summary>
        public static string getSerializedXml(Type type, object value)
        {
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            namespaces.Add("", "");
            XmlSerializer xmlserializer = new XmlSerializer(type);
            Stream myMemStream = new MemoryStream();
            XmlTextWriter myXmlTextWrite = new XmlTextWriter(myMemStream, System.Text.Encoding.UTF8);

            xmlserializer.Serialize(myXmlTextWrite, value, namespaces);

            myXmlTextWrite.Flush();
            myMemStream.Seek(0, SeekOrigin.Begin);
            StreamReader myStreamReader = new StreamReader(myMemStream, System.Text.Encoding.UTF8);

            string serializedXml = myStreamReader.ReadToEnd();

            // Drops everything up to the first '>', which removes the XML declaration that the
            // serializer writes first, and returns only the element markup.
            serializedXml = serializedXml.Substring(serializedXml.IndexOf(">") + 1);
            return serializedXml;
        }
        #endregion Public Methods
    }
    #endregion
}
