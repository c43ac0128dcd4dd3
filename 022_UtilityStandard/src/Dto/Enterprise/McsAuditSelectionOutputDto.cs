/*
 * Holds one audit selection record (analysis, detail and sample ids, file name, workstation id,
 * and last-update timestamp and user), with each field reachable through a property and, for all
 * but the workstation id, also through get/set methods backed by the same field. getString turns
 * the record into text by encrypting each field on its own and joining them with "##", and
 * setObject does the reverse by decrypting into an array and assigning fields in the same order.
 * Both methods depend on that shared field order, so adding or reordering a field means changing
 * both.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class McsAuditSelectionOutputDto
    {
        private int analysisId;
        private int detailId;
        private string fileName;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private int sampleId;
        private string workStationId;

        public McsAuditSelectionOutputDto()
        {

        }

        /// <summary>
        /// Copies all seven field values from the given instance; passing null throws a
        /// NullReferenceException on the first getter call.
        /// </summary>
        public McsAuditSelectionOutputDto(McsAuditSelectionOutputDto mcsAuditSelectionOutput)
        {
            analysisId = mcsAuditSelectionOutput.getAnalysisId();
            detailId = mcsAuditSelectionOutput.getDetailId();
            fileName = mcsAuditSelectionOutput.getFileName();
            lastUpdTs = mcsAuditSelectionOutput.getLastUpdTs();
            lastUpdUserid = mcsAuditSelectionOutput.getLastUpdUserid();
            sampleId = mcsAuditSelectionOutput.getSampleId();
            workStationId = mcsAuditSelectionOutput.WorkStationId;
        }

        public int AnalysisId { get => analysisId; set => analysisId = value; }

        public int getAnalysisId()
        {
            return analysisId;
        }

        public void setAnalysisId(int value)
        {
            analysisId = value;
        }

        public int DetailId { get => detailId; set => detailId = value; }

        public int getDetailId()
        {
            return detailId;
        }

        public void setDetailId(int value)
        {
            detailId = value;
        }

        public string FileName { get => fileName; set => fileName = value; }

        public string getFileName()
        {
            return fileName;
        }

        public void setFileName(string value)
        {
            fileName = value;
        }

        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }

        public string LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }

        public string getLastUpdUserid()
        {
            return lastUpdUserid;
        }

        public void setLastUpdUserid(string value)
        {
            lastUpdUserid = value;
        }

        public int SampleId { get => sampleId; set => sampleId = value; }

        public int getSampleId()
        {
            return sampleId;
        }

        public void setSampleId(int value)
        {
            sampleId = value;
        }

        public string WorkStationId { get => workStationId; set => workStationId = value; }

        /// <summary>
        /// Builds the text by encrypting each value separately and appending "##" after it, so the
        /// result also ends with "##".
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt refDtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                tempString = tempString + refDtoEncryptDecrypt.stringEncryption(Convert.ToString(getAnalysisId())) + "##";
                tempString = tempString + refDtoEncryptDecrypt.stringEncryption(Convert.ToString(getDetailId())) + "##";
                // A null file name becomes an empty string; otherwise surrounding whitespace is
                // trimmed before encryption, and the same applies to the user id below.
                tempString = tempString + refDtoEncryptDecrypt.stringEncryption((getFileName() != null) ? getFileName().Trim() : "") + "##";
                // DateTime.MinValue, the value of a timestamp that was never set, is written as an
                // empty string instead of its formatted date.
                tempString = tempString + refDtoEncryptDecrypt.stringEncryption((getLastUpdTs() == DateTime.MinValue) ? "" : getLastUpdTs().ToString()) + "##";
                tempString = tempString + refDtoEncryptDecrypt.stringEncryption((getLastUpdUserid() != null) ? getLastUpdUserid().Trim() : "") + "##";
                tempString = tempString + refDtoEncryptDecrypt.stringEncryption(Convert.ToString(getSampleId())) + "##";
                // Unlike the file name and user id, the workstation id is not trimmed.
                tempString = tempString + refDtoEncryptDecrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
            }
            catch (Exception exp)
            {
                throw exp;
            }
            return tempString;
        }

        public void setObject(string tempString)
        {
            // numParam is the piece count handed to stringDecryption; the array created on the
            // next line is replaced by the decryption result.
            int numParam = 8;
            string[] tempStrings = new string[numParam];
            DtoEncryptDecrypt refDtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // The index walks the decrypted pieces in the order getString wrote them:
                // analysis, detail, file name, timestamp, user, sample, workstation.
                int i = 0;
                tempStrings = refDtoEncryptDecrypt.stringDecryption(tempString, numParam);
                // A non-numeric piece makes Convert.ToInt32 throw a FormatException, which reaches
                // the caller through the catch block.
                setAnalysisId(Convert.ToInt32(tempStrings[i++]));
                setDetailId(Convert.ToInt32(tempStrings[i++]));
                setFileName((tempStrings[i++]));
                setLastUpdTs(StringUtil.ConvertToDateTime(tempStrings[i++]));
                setLastUpdUserid((tempStrings[i++]));
                setSampleId(Convert.ToInt32(tempStrings[i++]));
                // The field is assigned directly because the workstation id has no setter method.
                workStationId = tempStrings[i++];
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

    }
}
