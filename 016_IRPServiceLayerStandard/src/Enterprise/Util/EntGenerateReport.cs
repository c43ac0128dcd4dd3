using System;
using System.Collections.Generic;
using System.Text;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;

namespace IRPServiceLayer.Standard.Enterprise.Util
{
    public class EntGenerateReport
    {
        /// <summary>
        /// Shared by every instance; the class keeps no other state.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(EntGenerateReport));

        /// <summary>
        /// Implement getBarCodeString
        /// </summary>
        /// <param name="data"> List of Strings</param>
        /// <returns></returns>
        private static string getBarCodeString(List<string> data)
        {
            string BARCODE_DELIMITER = "*";

            StringBuilder text = new StringBuilder();
            for (int i = 0; i < data.Count; i++)
            {
                // Only the last element is appended without the delimiter.
                if (i == data.Count - 1)
                    text.Append(data[i]);
                else
                    text.Append(data[i] + BARCODE_DELIMITER);
            }

            return text.ToString();
        }

        /// <summary>
        /// Implement getBarcodeInfoForCoversheet
        /// </summary>
        /// <param name="irpSessionContext"> SessionContext</param> 
        /// <param name="docType"> String</param>
        /// <param name="packageName"> String</param>
        /// <param name="date"> String</param>
        /// <returns></returns>
        public List<string> getBarcodeInfoForCoversheet(SessionContext irpSessionContext, string docType, string packageName, DateTime date)
        {
            List<String> barcodeInfo = new List<string>();

            barcodeInfo.Add(packageName); //PACKAGE_ID
            barcodeInfo.Add(docType);  //DOC_ID
            // DateTime.MinValue stands for "no date" and is replaced by the current local date.
            // Either way the format is MM-dd-yyyy, e.g. 07-03 for month 7, day 3.
            barcodeInfo.Add(date == DateTime.MinValue ? DateTime.Now.ToString("MM-dd-yyyy") : date.ToString("MM-dd-yyyy"));
            // The blank keeps the BATCH_NO slot so that later fields stay at their positions.
            barcodeInfo.Add("");  //BATCH_NO(Not available for this document)
            barcodeInfo.Add(irpSessionContext.getAccountNumber().ToString());   //ACCOUNT_NO  
            // A null registrant name becomes "" so the slot still exists.
            barcodeInfo.Add(irpSessionContext.getRegistrantName() == null ? "" : irpSessionContext.getRegistrantName()); //REGISTRANT_ID
            barcodeInfo.Add("");  //DOT_NO(Not available for this document)
            barcodeInfo.Add(""); //TLP_NO(Not available for this document)
            barcodeInfo.Add("");//RIN_NO( Not available for this document)
            barcodeInfo.Add("");//VIN_NO( Not available for this document)
            // docType fills both the DOC_ID and DOCUMENT_TYPE slots.
            barcodeInfo.Add(docType); //DOCUMENT_TYPE

            return barcodeInfo;
        }

        /// <summary>
        /// Implement generateIndividualPermitReport
        /// </summary>
        /// <param name="permitNbr"> String</param>
        /// <param name="permitType"> String</param>
        /// <param name="permitCcyy"> int</param>
        /// <param name="can"> int</param>
        /// <param name="suppNbr"> int</param>
        /// <returns></returns>
        public string generateIndividualPermitReport(string permitNbr, string permitType, int permitCcyy, int can, int suppNbr)
        {
            throw new Exception("Not Implemented");
        }

        /// <summary>
        /// Implement generateHunterPermitReport
        /// </summary>
        /// <param name="permitNbr"> String</param>
        /// <param name="permitType"> String</param>
        /// <param name="permitCcyy"> int</param>
        /// <param name="can"> int</param>
        /// <param name="suppNbr"> int</param>
        /// <returns></returns>
        public string generateHunterPermitReport(string permitNbr, string permitType, int permitCcyy, int can, int suppNbr)
        {
            throw new Exception("Not Implemented");
        }



        /// <summary>
        /// Implement generatePermittingServiceReport
        /// </summary>
        /// <param name="permitCcyy"> int</param>
        /// <param name="can"> int</param>
        /// <param name="suppNbr"> int</param>
        /// <returns></returns>
        public string generatePermittingServiceReport(int permitCcyy, int can, int suppNbr)
        {
            throw new Exception("Not Implemented");
        }

        /// <summary>
        /// Implement generatePermitCredentialCountReport
        /// </summary>
        /// <param name="permitCode"> String</param>
        /// <param name="startFYear"> int</param>
        /// <param name="endFYear"> int</param>
        /// <returns></returns>
        public string generatePermitCredentialCountReport(string permitCode, int startFYear, int endFYear)
        {
            throw new Exception("Not Implemented");
        }
    }
}
