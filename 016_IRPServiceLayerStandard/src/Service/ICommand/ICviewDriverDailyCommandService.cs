using System;
using System.Text;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Daily counterpart of the baseline driver service: initialize, generate XML, validate, then
    /// send.
    /// </summary>
    public interface ICviewDriverDailyCommandService
    {
        /// <summary>
        /// fromDate and toDate must match the values later passed to generateXML for the same run.
        /// </summary>
        bool InitializeDataforCviewDaily(DateTime fromDate, DateTime toDate, StringBuilder logString, StringBuilder logFileString, OnlineBatchProcessDto onlineBatchProcessDto, bool isOffline);


        /// <summary>
        /// This method will generate the XML for the given transaction type  
        /// and write it to the local path.  
        /// Will do the following for signed/unsigned
        /// 1. Validate XML based on the current Trans
        /// 2. If failed: move XMl to a error folder
        /// 3. If successful:
        /// -  create the file
        /// -  move the xml to the appropriate folder
        /// 4. Update the Log for success or failure
        /// 5. Update the RecordsSent for Successs or RecordsRejected for Failure
        /// </summary>
        bool generateXML(DateTime fromDate, DateTime toDate, string transType, StringBuilder logString,
                               StringBuilder logFileString,
                               OnlineBatchProcessDto onlineBatchProcessDto, string fleetType, string currentTransaction, bool isForIDR, StringBuilder badLogString);


        /// <summary>
        /// This method will validate each of the XMLs generated
        /// It will take update the Status of the Online Batch File Upload table
        /// </summary>
        void ValidateXMLCview(Utility.Standard.Dto.Enterprise.OnlineBatchProcessDto onlineBatchProcessDto,
                                      string path, string Filename, string transaction, StringBuilder logFileString, bool isForIDR, StringBuilder badLogString, bool isT0028ForCview = false);

        /// <summary>
        /// This method is used to call HIGHWAY API or SFTP folder to save the generated .zip file 
        /// based on the config
        /// </summary>
        bool sendZipFilesToAPI(OnlineBatchProcessDto onlineBatchProcessDto, StringBuilder logString, StringBuilder logFileString, SessionContext context, string fleetType);


        /// <summary>
        /// This method is used to send the zip file to the Mainframe
        /// </summary>
        bool sendZipFilesToMainframe(OnlineBatchProcessDto onlineBatchProcessDto, StringBuilder logString, StringBuilder logFileString, SessionContext context, string fleetType);
    }
}
