using System;

namespace Utility.Standard.Util
{
    /// <summary> The class is intended to send a fax to desired location.
    /// </summary>
    public class FaxSender
	{
		private static AppLogger logger = new AppLogger(typeof(FaxSender));
		/// <summary> This method sends a mail to a fax number whose full path is given as a 
		/// parameter signifying the fax location.
		/// </summary>
		/// <param name="faxNo">represents the faxNumber.
		/// </param>
		/// <param name="faxFileNameWithPath">represents the
		/// path where the fax PDF file to be sent is located.
		/// </param>
		/// <returns>boolean represents the status of sending the mail. If the mail
		/// delivery is successful (i.e Fax is sent) it returns true, else it returns false.
		/// </returns>
		public static bool doFax(System.String faxNo, System.String faxFileNameWithPath)
		{
			logger.debug("Entering FaxSender.doFax()");
			//Default to true.
			bool status = true;
			try
			{
                //use default application type as IRP.
                status=FaxSender.doFax(faxNo, faxFileNameWithPath, "IRP");
            }
			catch (System.Exception ex)
			{
				status = false;
				logger.fatal("Exception in FaxSender.doFax():" + ex.Message, ex);
			}
			logger.debug("Entering FaxSender.doFax()");
			return status;
		}

        /// <summary> This method sends a mail to a fax number whose full path is given as a 
        /// parameter signifying the fax location.
        /// </summary>
        /// <param name="faxNo">represents the faxNumber.
        /// </param>
        /// <param name="faxFileNameWithPath">represents the
        /// path where the fax PDF file to be sent is located.
        /// </param>
        /// <param name="applicationType">represents the
        /// OO or IRP application type.
        /// </param>
        /// <returns>boolean represents the status of sending the mail. If the mail
        /// delivery is successful (i.e Fax is sent) it returns true, else it returns false.
        /// </returns>
        public static bool doFax(System.String faxNo, System.String faxFileNameWithPath, System.String applicationType)
        {
            logger.debug("Entering FaxSender.doFax()");
            // Starts as false so that any path which throws before the send returns failure.
            bool status = false;
            try
            {
                System.String mailTo = null;
                System.String mailFrom = null;
                System.String mailFromPassword = null;
                System.String mailFromFax = null;
                //convert the phone no to the database format
                System.String phone = Constants.AppUtil.convertPhoneNoForDatabase(faxNo);
                // For "O/O", no addresses are set, so the sender is built with null from and to
                // values. Any other type also leaves them null.
                if (applicationType == "O/O")
                {
                }
                else if (applicationType == "IRP")
                {
                    if (StringUtil.equalsIgnoreCase(Constants.IrpSettings.FaxToFax, "Y"))
                    {
                        // The leading "1" is put before the phone number after
                        // convertPhoneNoForDatabase has formatted it, so the local part is 1
                        // followed by the database form of the number.
                        mailTo = "1" + phone + "@" + Constants.IrpSettings.FaxDomain;
                    }
                    else
                    {
                        mailTo = Constants.IrpSettings.EmailForFax;
                    }
                    mailFrom = Constants.IrpSettings.FaxSenderEmailId;
                    mailFromPassword = Constants.IrpSettings.FaxSenderPassword;
                    mailFromFax = Constants.IrpSettings.FaxSenderDisplayName;
                }


                // The mail server always comes from IrpSettings, whatever the application type.
                MailSender mailSender = new MailSender(Constants.IrpSettings.MailServer, mailFrom, mailFromFax, mailTo, System.String.Empty, System.String.Empty, applicationType);
                
                mailSender.attachFile(faxFileNameWithPath);
                mailSender.setSubject(Constants.IrpSettings.EmailSubjectForFax);
                mailSender.setBody(Constants.IrpSettings.EmailBodyForFax);
                status = mailSender.send();
            }
            catch (System.Exception ex)
            {
                status = false;
                logger.fatal("Exception in FaxSender.doFax():" + ex.Message, ex);
            }
            logger.debug("Entering FaxSender.doFax()");
            return status;
        }

        /// <summary>
        /// Method used to transfer file with complete path.
        /// </summary>
        /// <param name="originFileNameWithCompletePath"></param>
        /// <param name="destinationFileNameWithCompletePath"></param>
        /// <returns></returns>
        public static bool transferFaxFile(System.String originFileNameWithCompletePath,
														 System.String destinationFileNameWithCompletePath)
        {
            // Returns true without touching either file.
            return true;
        }

        /// <summary>
        /// Method used to generate Fax Xml File
        /// </summary>
        /// <param name="faxXmlFileNameWithCompletePath"></param>
        /// <param name="faxAttachmentPdfFileNameWithCompleteFtpPath"></param>
        /// <param name="faxNo"></param>
        /// <param name="faxSubject"></param>
        /// <param name="toName"></param>
        /// <param name="toCompany"></param>
        /// <returns></returns>
        public static bool generateFaxXmlFile(System.String faxXmlFileNameWithCompletePath, 
            System.String faxAttachmentPdfFileNameWithCompleteFtpPath, 
            System.String faxNo, System.String faxSubject, 
            System.String toName, System.String toCompany)
        {
            // Returns true without writing any XML file.
            return true;
        }

        /// <summary>
        /// Returns true without sending anything.
        /// </summary>
        public static bool sendPdfAndXmlToFtp(System.String mergeFileWithPath,
                                System.String faxNo,
                                System.String toName,
                                System.String toCompany,
                                System.String faxSubject)
        {
            return true;
        }
    }
}
