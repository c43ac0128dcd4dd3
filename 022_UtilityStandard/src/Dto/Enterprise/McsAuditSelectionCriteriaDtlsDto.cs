/*
 * Holds one audit selection criteria detail and converts it to and from an encrypted,
 * "##"-separated string. getString encrypts the values in a fixed order. setObject decrypts
 * through DtoEncryptDecrypt.stringDecryption and assigns the pieces by position, so both methods
 * must list the fields in the same order. Each value except WorkStationId has a property and a
 * get/set pair that share one field.
 */
using System;

using Utility.Standard.Util;
namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// The property and the get/set pair of a value are interchangeable because both use the same
    /// private field.
    /// </summary>
    public class McsAuditSelectionCriteriaDtlsDto
    {
        

        private int analysisId;

        private string application;

        private int criteriaId;

        private DateTime lastUpdTs;

        private string lastUpdUserid;

        private int sampleId;

        private decimal wgt;

        private string workStationId;

        public McsAuditSelectionCriteriaDtlsDto()
        {

        }

        /// <summary>
        /// Copies all eight fields from the source object. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public McsAuditSelectionCriteriaDtlsDto(McsAuditSelectionCriteriaDtlsDto mcsAuditSelectionCriteriaDtls)
        {
            this.analysisId = mcsAuditSelectionCriteriaDtls.getAnalysisId();
            this.application = mcsAuditSelectionCriteriaDtls.getApplication();
            this.criteriaId = mcsAuditSelectionCriteriaDtls.getCriteriaId();
            this.lastUpdTs = mcsAuditSelectionCriteriaDtls.getLastUpdTs();
            this.lastUpdUserid = mcsAuditSelectionCriteriaDtls.getLastUpdUserid();
            this.sampleId = mcsAuditSelectionCriteriaDtls.getSampleId();
            this.wgt = mcsAuditSelectionCriteriaDtls.getWgt();
            this.workStationId = mcsAuditSelectionCriteriaDtls.WorkStationId;
        }

        public int AnalysisId
        {
            set { this.analysisId = value; }
            get { return this.analysisId; }
        }

        public int getAnalysisId()
        {
            return this.analysisId;
        }

        public void setAnalysisId(int value)
        {
            this.analysisId = value;
        }

        public String Application
        {
            set { this.application = value; }
            get { return this.application; }
        }

        public String getApplication()
        {
            return this.application;
        }

        public void setApplication(string value)
        {
            this.application = value;
        }

        public int CriteriaId
        {
            set { this.criteriaId = value; }
            get { return this.criteriaId; }
        }

        public int getCriteriaId()
        {
            return this.criteriaId;
        }

        public void setCriteriaId(int value)
        {
            this.criteriaId = value;
        }

        public DateTime LastUpdTs
        {
            set { this.lastUpdTs = value; }
            get { return this.lastUpdTs; }
        }

        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        public String LastUpdUserid
        {
            set { this.lastUpdUserid = value; }
            get { return this.lastUpdUserid; }
        }

        public String getLastUpdUserid()
        {
            return this.lastUpdUserid;
        }

        public void setLastUpdUserid(string value)
        {
            this.lastUpdUserid = value;
        }

        public int SampleId
        {
            set { this.sampleId = value; }
            get { return this.sampleId; }
        }

        public int getSampleId()
        {
            return this.sampleId;
        }

        public void setSampleId(int value)
        {
            this.sampleId = value;
        }

        public decimal Wgt
        {
            set { this.wgt = value; }
            get { return this.wgt; }
        }

        public decimal getWgt()
        {
            return this.wgt;
        }

        public void setWgt(decimal value)
        {
            this.wgt = value;
        }

        public String WorkStationId
        {
            set { this.workStationId = value; }
            get { return this.workStationId; }
        }

        /// <summary>
        /// Emits enc(value) + "##" for each field, including the last. For example, AnalysisId 2
        /// followed by Application "A" begins enc("2") + "##" + enc("A") + "##".
        /// </summary>
        public String getString()
        {
            String returnString = "";
            DtoEncryptDecrypt encrypt = new DtoEncryptDecrypt();
            try
            {
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(getAnalysisId())) + "##";
                // Unlike the Application handling in the other classes, the value is passed as is.
                // It is not trimmed, and null is not replaced with "", so "A " keeps its trailing
                // space.
                returnString = returnString + encrypt.stringEncryption(getApplication()) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(getCriteriaId())) + "##";
                // DateTime.MinValue is written as an empty field. Any other value uses the current
                // culture's default format.
                returnString = returnString + encrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString()) + "##";
                returnString = returnString + encrypt.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(getSampleId())) + "##";
                // Wgt is formatted with the current culture. For example, 0.25 can appear as
                // "0,25", and setObject needs a matching culture to read it back.
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(getWgt())) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return returnString;
        }

        /// <summary>
        /// Reverses getString by index. If a conversion throws partway through, the fields assigned
        /// before it keep their new values.
        /// </summary>
        public void setObject(String tempString)
        {
            int size = 9;
            String[] splitDtoStrings = new String[size];
            DtoEncryptDecrypt decrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                splitDtoStrings = decrypt.stringDecryption(tempString, size);
                // Convert.ToInt32 returns 0 for a null piece and throws FormatException for an
                // empty or non-numeric one.
                setAnalysisId(Convert.ToInt32(splitDtoStrings[i++]));
                setApplication(splitDtoStrings[i++]);
                setCriteriaId(Convert.ToInt32(splitDtoStrings[i++]));
                setLastUpdTs(StringUtil.ConvertToDateTime(splitDtoStrings[i++]));
                setLastUpdUserid(splitDtoStrings[i++]);
                setSampleId(Convert.ToInt32(splitDtoStrings[i++]));
                // Convert.ToDecimal parses with the current culture, matching the
                // culture-formatted value that getString writes.
                setWgt(Convert.ToDecimal(splitDtoStrings[i++]));
                WorkStationId = splitDtoStrings[i++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
