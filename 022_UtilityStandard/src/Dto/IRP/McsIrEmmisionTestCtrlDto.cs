/*
 * Holds twelve values of a control record and converts them to a single encoded string and back.
 * getString encrypts each value separately through DtoEncryptDecrypt and appends "##" after every
 * one, including the last. setObject passes such a string to the same helper's decryption and
 * assigns the results by position. The two methods only round-trip while their field orders match,
 * so adding, removing or reordering a property means changing getString, setObject and totElement
 * together.
 */
using System;
using Utility.Standard.Util;
namespace Utility.Standard.Dto.IRP
{
    public class McsIrEmmisionTestCtrlDto
    {
        public McsIrEmmisionTestCtrlDto() { }

        /// <summary>
        /// Copies every field through the source's getters, so a null argument throws
        /// NullReferenceException on the first assignment. The copied strings are shared
        /// references, but since strings are immutable neither object can change the other's
        /// values.
        /// </summary>
        public McsIrEmmisionTestCtrlDto(McsIrEmmisionTestCtrlDto mcsIrEmmisionTestCtrl)
        {
            this.controlUid = mcsIrEmmisionTestCtrl.ControlUid;
            this.fileRecordCount = mcsIrEmmisionTestCtrl.FileRecordCount;
            this.fileSeqNbr = mcsIrEmmisionTestCtrl.FileSeqNbr;
            this.jobCtrlFileName = mcsIrEmmisionTestCtrl.JobCtrlFileName;
            this.processEndDt = mcsIrEmmisionTestCtrl.ProcessEndDt;
            this.processEndTs = mcsIrEmmisionTestCtrl.ProcessEndTs;
            this.processMsg = mcsIrEmmisionTestCtrl.ProcessMsg;
            this.processStatus = mcsIrEmmisionTestCtrl.ProcessStatus;
            this.recordId = mcsIrEmmisionTestCtrl.RecordId;
            this.runNbr = mcsIrEmmisionTestCtrl.RunNbr;
            this.supportUserId = mcsIrEmmisionTestCtrl.SupportUserId;
            this.workStationId = mcsIrEmmisionTestCtrl.WorkStationId;
        }

        /// <summary>
        /// The only non-string field: getString turns it into text with Convert.ToString, and
        /// setObject parses it back with Convert.ToInt32.
        /// </summary>
        private int controlUid;
        private string fileRecordCount;
        private string fileSeqNbr;
        private string jobCtrlFileName;
        private string processEndDt;
        private string processEndTs;
        private string processMsg;
        private string processStatus;
        private string recordId;
        private string runNbr;
        private string supportUserId;
        private string workStationId;

        public int ControlUid
        {
            get { return controlUid; }
            set { controlUid = value; }
        }
        public String FileRecordCount
        {
            get { return fileRecordCount; }
            set { fileRecordCount = value; }
        }
        public String FileSeqNbr
        {
            get { return fileSeqNbr; }
            set { fileSeqNbr = value; }
        }
        public String JobCtrlFileName
        {
            get { return jobCtrlFileName; }
            set { jobCtrlFileName = value; }
        }
        public String ProcessEndDt
        {
            get { return processEndDt; }
            set { processEndDt = value; }
        }
        public String ProcessEndTs
        {
            get { return processEndTs; }
            set { processEndTs = value; }
        }
        public String ProcessMsg
        {
            get { return processMsg; }
            set { processMsg = value; }
        }
        public String ProcessStatus
        {
            get { return processStatus; }
            set { processStatus = value; }
        }
        public String RecordId
        {
            get { return recordId; }
            set { recordId = value; }
        }
        public String RunNbr
        {
            get { return runNbr; }
            set { runNbr = value; }
        }
        public String SupportUserId
        {
            get { return supportUserId; }
            set { supportUserId = value; }
        }
        public String WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        public string getString()
        {
            // For example, with ControlUid 7 the result starts with the encrypted form of "7"
            // followed by "##", and it ends with twelve such pieces.
            String rt = "";
            DtoEncryptDecrypt DtoEncode = new DtoEncryptDecrypt();
            try
            {
                rt += DtoEncode.stringEncryption(Convert.ToString(this.ControlUid)) + "##";
                // A null value is encrypted as an empty string, and other values are trimmed
                // first, so " A1 " comes back from setObject as "A1". The next eight lines follow
                // the same rule.
                rt += DtoEncode.stringEncryption((this.FileRecordCount == null) ? "" : (this.FileRecordCount).Trim()) + "##";
                rt += DtoEncode.stringEncryption((this.FileSeqNbr == null) ? "" : (this.FileSeqNbr).Trim()) + "##";
                rt += DtoEncode.stringEncryption((this.JobCtrlFileName == null) ? "" : (this.JobCtrlFileName).Trim()) + "##";
                rt += DtoEncode.stringEncryption((this.ProcessEndDt == null) ? "" : (this.ProcessEndDt).Trim()) + "##";
                rt += DtoEncode.stringEncryption((this.ProcessEndTs == null) ? "" : (this.ProcessEndTs).Trim()) + "##";
                rt += DtoEncode.stringEncryption((this.ProcessMsg == null) ? "" : (this.ProcessMsg).Trim()) + "##";
                rt += DtoEncode.stringEncryption((this.ProcessStatus == null) ? "" : (this.ProcessStatus).Trim()) + "##";
                rt += DtoEncode.stringEncryption((this.RecordId == null) ? "" : (this.RecordId).Trim()) + "##";
                rt += DtoEncode.stringEncryption((this.RunNbr == null) ? "" : (this.RunNbr).Trim()) + "##";
                // These last two go through Convert.ToString instead of the null check and Trim,
                // so any surrounding spaces survive the round trip.
                rt += DtoEncode.stringEncryption(Convert.ToString(this.SupportUserId)) + "##";
                rt += DtoEncode.stringEncryption(Convert.ToString(this.WorkStationId)) + "##";
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return rt;
        }

        public void setObject(String tempString)
        {
            // Must equal the number of values getString writes. It is passed to stringDecryption
            // as the count of values to return.
            int totElement = 12;
            // This array is replaced by the one stringDecryption returns, so its own contents are
            // never read.
            String[] tempAr = new String[totElement];
            DtoEncryptDecrypt DtoDecode = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                tempAr = DtoDecode.stringDecryption(tempString, totElement);
                // Convert.ToInt32 throws FormatException for text that is not an integer, such as
                // an empty string, and the catch below rethrows it.
                this.ControlUid = Convert.ToInt32(tempAr[i++]);
                this.FileRecordCount = tempAr[i++];
                this.FileSeqNbr = tempAr[i++];
                this.JobCtrlFileName = tempAr[i++];
                this.ProcessEndDt = tempAr[i++];
                this.ProcessEndTs = tempAr[i++];
                this.ProcessMsg = tempAr[i++];
                this.ProcessStatus = tempAr[i++];
                this.RecordId = tempAr[i++];
                this.RunNbr = tempAr[i++];
                this.SupportUserId = tempAr[i++];
                // Indexes run from 0 to 11 in the same order getString wrote them. If the
                // decrypted array has fewer than twelve entries, IndexOutOfRangeException is
                // thrown, and any fields already assigned keep their new values.
                this.WorkStationId = tempAr[i++];
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
    }
}
