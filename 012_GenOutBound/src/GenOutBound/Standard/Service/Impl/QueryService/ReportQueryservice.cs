/*
 * Calls a remote report service over REST for report generation, file download, PDF merging,
 * barcode creation, printing, table-id lookup and view reports. Each public method takes a fresh
 * RestManager from RestManagerFactory and points it at a URL that pepareApiUrl builds from the
 * configured report base URL. It then adds query parameters and issues one POST or GET. Request
 * objects travel as the POST body and simple values as parameters. Any exception is rethrown as a
 * new Exception whose message names the method and whose inner exception is the original.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Utility.Standard.Util.Invocation;
using Utility.Standard.Vo.Report;
using Utility.Standard.Interface;
using GenOutbound.Standard.service;

namespace GenOutbound.Standard.service.impl.QueryService
{
    public class ReportQueryservice : BaseInvocation, ReportService
    {
        /**
         * StartUp library configuration variables
         */
        private readonly IUtilSettings _UtilSettings;


        public ReportQueryservice(IUtilSettings utilSettings)
        {
            _UtilSettings = utilSettings;
        }

        /// <summary>
        /// string.Format joins the configured base and /API/Report as they are, so a base of X
        /// gives X/API/Report.
        /// </summary>
        private string DEFAULT_API_URL
        {
            get { return string.Format("{0}{1}", _UtilSettings.ReportApplicationInternalUrl, "/API/Report"); }

        }

        public ReportResponse generateReport(ReportRequest reportRequest)
        {
            // Starts as "test" and is replaced with the full endpoint before the call. Only the
            // exception message uses it, so a failure inside CreateRestManager reports the initial
            // value.
            string relativeUrl = "test";
            ReportResponse response = null;
           
            try
            {

                RestManager restManager = RestManagerFactory.CreateRestManager();
                relativeUrl = pepareApiUrl("/generateReport");
                restManager.setUrl(pepareApiUrl("/generateReport"));
                // POSTs reportRequest as the body and returns the reply, deserialized as a
                // ReportResponse, as received.
                response = restManager.postForObject<ReportResponse>(reportRequest);
            }
            
            catch (Exception e)
            {
                
                // The endpoint and the inner message are appended straight after the method name,
                // so the text reads name, URL, original message.
                throw new Exception("Exception in ReportQueryservice.generateReport():" + relativeUrl + e.Message, e);
            }

            return response;
        }


        /// <summary>
        /// Sends the path and the content as parameters of a GET to /downloadFile and returns the
        /// service's string reply, not the path passed in.
        /// </summary>
        public string downloadFile(string fullFilePathWithName, string fileContent)
        {
            try
            {
                    
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/downloadFile"));
                restManager.addParameter("fullFilePathWithName", fullFilePathWithName);
                restManager.addParameter("fileContent", fileContent);
                // The parameter variable is reused to hold the reply, which becomes the return
                // value.
                fullFilePathWithName= restManager.getForObject<string>("");
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in ReportQueryservice.downloadFile():" + ex.Message, ex);
            }

            return fullFilePathWithName;
        }

        /// <summary>
        /// POSTs the merge request to /mergePdfFiles and returns the MergeReportResponse as
        /// received.
        /// </summary>
        public MergeReportResponse mergePdfFiles(MergeReportRequest mergeReportRequest)
        {
            MergeReportResponse response = null;

            try { 
            RestManager restManager = RestManagerFactory.CreateRestManager();
            restManager.setUrl(pepareApiUrl("/mergePdfFiles"));
            response= restManager.postForObject<MergeReportResponse>(mergeReportRequest);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in ReportQueryservice.mergePdfFiles():" + ex.Message, ex);
            }
            return response;
        }

        /// <summary>
        /// Passes the barcode data, the target path and the four integer settings as parameters of
        /// a GET to /generateBarcode.
        /// </summary>
        public string generateBarcode(string barcodeDataString, string barcodeImagePath, int imageResolution, int ninetyDegrees, int pdfColumns, int pdfRows)
        {
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/generateBarcode"));
                restManager.addParameter("barcodeDataString", barcodeDataString);
                restManager.addParameter("barcodeImagePath", barcodeImagePath);
                restManager.addParameter("imageResolution", imageResolution);
                restManager.addParameter("ninetyDegrees", ninetyDegrees);
                restManager.addParameter("pdfColumns", pdfColumns);
                restManager.addParameter("pdfRows", pdfRows);
               
                // The reply is discarded and the method returns barcodeImagePath exactly as passed
                // in, so the caller learns of a failed call only through the wrapped exception.
                restManager.getForObject<string>("");
            }
            catch (Exception ex)
            {

                throw new Exception("Exception in ReportQueryservice.generateBarcode():" + ex.Message, ex);
            }

            return barcodeImagePath;
        }

        /// <summary>
        /// Unlike generateBarcode, this returns the service's string reply, held in imageProperty.
        /// </summary>
        public string generateAddressBarcode(string jurisdiction, string zipCode, string barcodePath, string barcodeName)
        {
            string imageProperty = string.Empty;
            try {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/generateAddressBarcode"));
                restManager.addParameter("jurisdiction", jurisdiction);
                restManager.addParameter("zipCode", zipCode);
                restManager.addParameter("barcodePath", barcodePath);
                restManager.addParameter("barcodeName", barcodeName);                
                imageProperty = restManager.getForObject<string>("");
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in ReportQueryservice.generateAddressBarcode():" + ex.Message, ex);
            }
            return imageProperty;
        }

        /// <summary>
        /// printerName goes as a parameter and reportRequest as the POST body. The reply is read as
        /// a Boolean and returned as the success flag; a false reply returns false, while a failed
        /// call throws instead.
        /// </summary>
        public bool printReport(string printerName, ReportRequest reportRequest)
        {
            bool isSuccess = false;
            try {                
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/printReport"));
                restManager.addParameter("printerName", printerName);
                isSuccess=restManager.postForObject<Boolean>(reportRequest);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in ReportQueryservice.printReport():" + ex.Message, ex);
            }
            return isSuccess;
        }

        /// <summary>
        /// The new empty dictionary is sent as the POST body, with the category and file name as
        /// parameters, and the deserialized reply replaces it as the result.
        /// </summary>
        public Dictionary<int, List<string>> getTableIdsForCorrespondence(string TemplateCategory, string fileName)
        {
            Dictionary<int, List<string>> Tableids = new Dictionary<int, List<string>>();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getTableIdsForCorrespondence"));
                restManager.addParameter("TemplateCategory", TemplateCategory);
                restManager.addParameter("fileName", fileName);
                Tableids = restManager.postForObject<Dictionary<int, List<string>>>(Tableids);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in ReportQueryservice.getTableIdsForCorrespondence():" + ex.Message, ex);
            }
            return Tableids;
        }

        /// <summary>
        /// Posts the whole list of DataSets as the body, with both paths as parameters, and returns
        /// the string reply.
        /// </summary>
        public string GenerateViewReports(List<DataSet> dataSets, string tempPath, string pdfPath)
        {
            string returnValue = string.Empty;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/GenerateViewReports"));
                restManager.addParameter("tempPath", tempPath);
                restManager.addParameter("pdfPath", pdfPath);
                returnValue = restManager.postForObject<string>(dataSets);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in ReportQueryservice.GenerateViewReports():" + ex.Message, ex);
            }
            return returnValue;
        }

        /// <summary>
        /// Overrides the BaseInvocation hook. For apiMethod "/printReport" and a base of X it
        /// yields X/API/Report/printReport, so each caller passes a name with a leading slash.
        /// </summary>
        protected override string pepareApiUrl(string apiMethod)
        {
            return string.Format("{0}{1}", DEFAULT_API_URL, apiMethod);
        }
    }

}
