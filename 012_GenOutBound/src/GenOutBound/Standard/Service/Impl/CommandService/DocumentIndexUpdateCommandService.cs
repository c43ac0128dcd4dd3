/*
 * Sends a document index update to a SOAP service and turns the outcome into one error string.
 * generateUpdateDocumentIndex builds a fresh client, blocks on its async call and pulls the text
 * of an <ErrorString> element out of the reply. Any exception from the call or from that parsing
 * becomes an application message in a local AppErrors list, and the client is closed in finally.
 * The collected messages are then merged with the extracted text, so the result stays null unless
 * the reply carried an error or extractErrors reports something.
 */
using GenOutbound.Standard.Service.ICommand;
using DocumentIndexUpdateServices;
using System;
using System.ServiceModel;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenOutbound.Standard.Service.Impl.CommandService
{
    public class DocumentIndexUpdateCommandService : IDocumentIndexUpdateCommandService
    {
        /// <summary>
        /// Builds the client from its default configuration and replaces only the endpoint address
        /// with the configured one, so each call works on, and closes, its own client instance.
        /// </summary>
        private DocumentIndexUpdateClient getNewClient()
        {
            DocumentIndexUpdateClient client = new DocumentIndexUpdateClient();
            client.Endpoint.Address = new EndpointAddress(AppSettings.EndPointAEndpointAddress_DocumentIndexUpdate);
            return client;
        }

        /// <summary>
        /// Logger for the entry, exit and failure messages written by generateUpdateDocumentIndex.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(DocumentIndexUpdateCommandService));
        
        /// <param name="documentId">document id</param>
        /// <param name="jurisdiction">juris diction</param>
        /// <param name="fieldName">array of field names</param>
        /// <param name="fieldValue">array of field values</param>
        /// <param name="userId">user id</param>
        /// <param name="password">password</param>
        /// <param name="userLocation">user location</param>
        /// <param name="tokenId">token id</param>
        /// <param name="userPref">user preferences</param>
        /// <returns>error List</returns>
        public string generateUpdateDocumentIndex(long documentId, string jurisdiction, string[] fieldName, string[] fieldValue, string userId, string password, string userLocation, string tokenId, string userPref)
        {
            AppErrors errorsList = new AppErrors();
            logger.debug("Entering DocumentIndexUpdateServiceImpl.generateUpdateDocumentIndex()");
            // error stays null unless the reply or the catch below supplies text, and that null is
            // what callers get when nothing went wrong.
            string error = null;
            string s = null;
            DocumentIndexUpdateClient client = null;
            try
            {
                client = getNewClient();
                // The raw reply is a string that may embed an <ErrorString> element; a null reply
                // makes the Contains check below throw, and the catch records that failure.
                s = client.generateUpdateDocumentIndexAsync(documentId, jurisdiction, fieldName, fieldValue, userId, password, userLocation, tokenId, userPref).Result.generateUpdateDocumentIndexReturn;

                if (s.Contains("<ErrorString>"))
                {
                    // 13 is the length of "<ErrorString>", so start points at the first character
                    // of the message. For "<R><ErrorString>Bad id</ErrorString></R>" the tag sits
                    // at 3, start is 16, the next "</" is at 22 and error becomes "Bad id". If no
                    // "</" follows, end is -1, Substring throws and the catch records it.
                    int start = s.IndexOf("<ErrorString>") + 13;
                    int end = s.IndexOf("</", start);
                    error = s.Substring(start, end - start);
                }

            }

            catch (Exception exception)
            {
                logger.fatal("Exception in DocumentIndexUpdateServiceImpl.generateUpdateDocumentIndex():" + exception);
                // The exception text fills the GEN1314 message template, so the failure reaches
                // the caller as part of the returned string rather than as a thrown exception.
                errorsList.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1314, new string[] { exception.Message }));
            }
            finally
            {
                // Runs on success and failure alike; client is still null here if getNewClient
                // itself threw.
                AppUtil.closeWebServiceClient(client);
            }

            if (AppUtil.extractErrors(errorsList) != null)
            {
                // With no error from the reply, the collected messages stand alone; otherwise they
                // are added after a newline, so both sources reach the caller.
                if (StringUtil.isBlank(error))
                {
                    error = AppUtil.extractString(errorsList);
                }
                else
                {
                    error = error + '\n' + AppUtil.extractString(errorsList);
                }
            }
            logger.debug("Exiting DocumentIndexUpdateServiceImpl.generateUpdateDocumentIndex()");
            return error;
        }

    }
}
