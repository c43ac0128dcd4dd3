/*
 * Holds one audit selection calculation detail and converts it to and from an encrypted,
 * "##"-separated string. Each value lives in a single field that is reachable through both a
 * property and, except WorkStationId, a get/set pair. getString encrypts the values one by one in
 * a fixed order. setObject decrypts with DtoEncryptDecrypt.stringDecryption and reads the pieces
 * back by index in the same order. Because fields are matched only by position, adding, removing
 * or reordering a field must be done identically in both methods.
 */
using System;

using Utility.Standard.Util;
namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// The property and the get/set pair of each value read and write the same field.
    /// </summary>
    public class McsAuditSelectionCalcDtlsDto
    {
       
        private int analysisId;

        private string application;

        private int criteriaId;

        private int detailId;

        private DateTime lastUpdTs;

        private string lastUpdUserid;

        private int sampleId;

        private decimal unWgtPoint;

        private decimal wgtPoint;

        private string workStationId;

        public McsAuditSelectionCalcDtlsDto()
        {

        }

        /// <summary>
        /// Assigns the fields without "this.", but the names resolve to the same fields as in the
        /// other classes' copy constructors. Passing null throws NullReferenceException.
        /// </summary>
        public McsAuditSelectionCalcDtlsDto(McsAuditSelectionCalcDtlsDto mcsAuditSelectionCalcDtls)
        {
            analysisId = mcsAuditSelectionCalcDtls.getAnalysisId();
            application = mcsAuditSelectionCalcDtls.getApplication();
            criteriaId = mcsAuditSelectionCalcDtls.getCriteriaId();
            detailId = mcsAuditSelectionCalcDtls.getDetailId();
            lastUpdTs = mcsAuditSelectionCalcDtls.getLastUpdTs();
            lastUpdUserid = mcsAuditSelectionCalcDtls.getLastUpdUserid();
            sampleId = mcsAuditSelectionCalcDtls.getSampleId();
            unWgtPoint = mcsAuditSelectionCalcDtls.getUnWgtPoint();
            wgtPoint = mcsAuditSelectionCalcDtls.getWgtPoint();
            workStationId = mcsAuditSelectionCalcDtls.WorkStationId;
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

        public int DetailId
        {
            set { this.detailId = value; }
            get { return this.detailId; }
        }

        public int getDetailId()
        {
            return this.detailId;
        }

        public void setDetailId(int value)
        {
            this.detailId = value;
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

        public decimal UnWgtPoint
        {
            set { this.unWgtPoint = value; }
            get { return this.unWgtPoint; }
        }

        public decimal getUnWgtPoint()
        {
            return this.unWgtPoint;
        }

        public void setUnWgtPoint(decimal value)
        {
            this.unWgtPoint = value;
        }

        public decimal WgtPoint
        {
            set { this.wgtPoint = value; }
            get { return this.wgtPoint; }
        }

        public decimal getWgtPoint()
        {
            return this.wgtPoint;
        }

        public void setWgtPoint(decimal value)
        {
            this.wgtPoint = value;
        }

        public String WorkStationId
        {
            set { this.workStationId = value; }
            get { return this.workStationId; }
        }

        /// <summary>
        /// Builds enc(value) + "##" per field, with a separator after the last one too. Integers
        /// such as AnalysisId 5 become enc("5"), and zero becomes enc("0") rather than an empty
        /// field.
        /// </summary>
        public String getString()
        {
            String returnString = "";
            DtoEncryptDecrypt encrypt = new DtoEncryptDecrypt();
            try
            {
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(getAnalysisId())) + "##";
                // A null Application is written as "" and any other value is trimmed, so "X " is
                // stored as "X" after a round trip.
                returnString = returnString + encrypt.stringEncryption(getApplication() == null ? "" : getApplication().Trim()) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(getCriteriaId())) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(getDetailId())) + "##";
                // DateTime.MinValue means unset and is written empty. Other timestamps use the
                // current culture's format.
                returnString = returnString + encrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString()) + "##";
                returnString = returnString + encrypt.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(getSampleId())) + "##";
                // Both point values are formatted with the current culture's decimal separator.
                // setObject must run under a compatible culture to parse them back.
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(getUnWgtPoint())) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(getWgtPoint())) + "##";
                // WorkStationId is passed untrimmed. A null value stays null through
                // Convert.ToString.
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
            }
            catch (Exception ex)
            {
                // Any failure reaches the caller as the same exception object, and no partial
                // string is returned.
                throw ex;
            }
            return returnString;
        }

        /// <summary>
        /// Reads the decrypted pieces back by index, in getString's order. The assignments run one
        /// at a time, so an exception partway through leaves the earlier fields updated and the
        /// later ones unchanged.
        /// </summary>
        public void setObject(String tempString)
        {
            int size = 11;
            String[] splitDtoStrings = new String[size];
            DtoEncryptDecrypt decrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                splitDtoStrings = decrypt.stringDecryption(tempString, size);
                // Convert.ToInt32 returns 0 for null and throws FormatException for "" or
                // non-numeric text.
                setAnalysisId(Convert.ToInt32(splitDtoStrings[i++]));
                setApplication(splitDtoStrings[i++]);
                setCriteriaId(Convert.ToInt32(splitDtoStrings[i++]));
                setDetailId(Convert.ToInt32(splitDtoStrings[i++]));
                setLastUpdTs(StringUtil.ConvertToDateTime(splitDtoStrings[i++]));
                setLastUpdUserid(splitDtoStrings[i++]);
                setSampleId(Convert.ToInt32(splitDtoStrings[i++]));
                setUnWgtPoint(Convert.ToDecimal(splitDtoStrings[i++]));
                setWgtPoint(Convert.ToDecimal(splitDtoStrings[i++]));
                // The last slot is stored as returned, with no trimming or null handling.
                WorkStationId = splitDtoStrings[i++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
