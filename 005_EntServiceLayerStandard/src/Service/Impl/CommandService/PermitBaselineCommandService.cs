/*
 * Runs the permit CVIEW baseline by operation code, passing the caller's log builders and batch
 * record to the injected baseline driver service and turning its boolean result into a return
 * code. The same file holds two XML helpers used by that service: XmlUtility opens a file-backed
 * XmlWriter, creating the folder first, and XmlMessageNew writes the XML declaration and opens a
 * root element on that writer. The root element is left open for the caller to close before
 * closing the writer.
 */
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using System;
using System.Text;
using System.Xml;
using static Utility.Standard.Util.Constants;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class PermitBaselineCommandService : IPermitBaselineCommandService
    {
        private static AppLogger logger = new AppLogger(typeof(PermitBaselineCommandService));

        private readonly IPermitDriverBaselineCommandService _permitDriverBaselineCommandService;
      

        public PermitBaselineCommandService(IPermitDriverBaselineCommandService permitDriverBaselineCommandService)
        {
            _permitDriverBaselineCommandService = permitDriverBaselineCommandService;
            
        }

        /// <summary>
        /// Code "1" loads the baseline data, "2" generates the XML files and "3" does both in that
        /// order. Exceptions thrown by the driver service are not caught here and reach the caller.
        /// </summary>
        public int executePermitCVIEWBaseLine(string CviewOperationCode, StringBuilder logString, StringBuilder logFileString, OnlineBatchProcessDto onlineBatchProcessDto, SessionContext context, string fleetType)
        {
            bool isValidTransaction = true;
            int returnCode = 0;
            // A code other than "1", "2" or "3" matches no case, so isValidTransaction stays true
            // and NoError is returned without any work.
            switch (CviewOperationCode)
            {
                case "1":

                    isValidTransaction = _permitDriverBaselineCommandService.InitializeDataforPermitCviewBaseline(logString, logFileString, onlineBatchProcessDto);

                    break;

                case "2":

                    isValidTransaction = _permitDriverBaselineCommandService.generateXML("PERMIT", logString, logFileString, onlineBatchProcessDto);

                    break;

                case "3":

                    isValidTransaction = _permitDriverBaselineCommandService.InitializeDataforPermitCviewBaseline(logString, logFileString, onlineBatchProcessDto);

                    // Appends a blank line and a separator to the log between the load and
                    // generation stages of code "3".
                    logString.AppendLine("");
                    logString.AppendLine("-------------------------------------------------------------------------------------");



                    // XML generation runs only when the load reported success, so a failed load
                    // leaves no files written for this run.
                    if (isValidTransaction)

                        isValidTransaction = _permitDriverBaselineCommandService.generateXML("PERMIT", logString, logFileString, onlineBatchProcessDto); 

                    break;
            }


            if (!isValidTransaction)
            {
                returnCode = Constants.ReturnCode.Error;
            }
            else
            {
                returnCode = Constants.ReturnCode.NoError;
            }

            return returnCode;
        }

    }
       
   
    
    /// <summary>
    /// Writes the XML declaration and then opens the root element on the given writer. The
    /// declaration must be the first thing written. runDate is not used.
    /// </summary>
    public class XmlMessageNew {
        public XmlMessageNew(string messageName, System.DateTime runDate, System.Xml.XmlWriter xw)
        {

            // When SAFERSCHEMA is "Y", the root gets a namespace built from a fixed prefix, the
            // message name and the suffix V1; for "PERMIT" the namespace ends in "PERMITV1".
            // Otherwise the root has an empty namespace.
            if (UtilSettings.SAFERSCHEMA != "Y")
            {
                xw.WriteProcessingInstruction("xml", "version='1.0'");
                xw.WriteStartElement(messageName, "");
            }
            else
            {
                xw.WriteProcessingInstruction("xml", "version='1.0'");
                string N = "http://www.safersys.org/namespaces/" + messageName + "V1";
                xw.WriteStartElement(messageName, N);
            }
        }
    }



    public class XmlUtility
    {
        /// <summary>
        /// Because CloseOutput is true, closing the returned writer also closes the file. The path
        /// is built by plain concatenation, so folderName must end with a separator. An existing
        /// file with the same name is overwritten.
        /// </summary>
        public static XmlWriter getXmlWriter(string folderName, string fileName)
        {
            XmlWriterSettings N = new XmlWriterSettings();
            N.ConformanceLevel = System.Xml.ConformanceLevel.Auto;
            // CheckCharacters makes the writer throw on characters that are not valid in XML,
            // rather than writing them out.
            N.CheckCharacters = true;
            N.CloseOutput = true;
            N.Indent = true;
            N.IndentChars = "\t";
            N.NewLineChars = "\r\n";

            if (!System.IO.Directory.Exists(folderName))
            {
                System.IO.Directory.CreateDirectory(folderName);
            }
            XmlWriter xw = System.Xml.XmlWriter.Create(folderName + fileName, N);
            return xw;
        }
    }
}
