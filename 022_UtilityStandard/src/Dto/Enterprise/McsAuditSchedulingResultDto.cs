/*
 * Holds one audit scheduling result and converts it to and from an encrypted, "##"-separated
 * string. getString encrypts the values one at a time in a fixed order. setObject decrypts the
 * input with DtoEncryptDecrypt and assigns the pieces back by position in the same order, so both
 * methods must change together. Properties and get/set pairs share the same fields.
 */
using System;

using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// Each value except WorkStationId has both a property and a get/set method pair over one
    /// field.
    /// </summary>
    public class McsAuditSchedulingResultDto
    {
       
        private int criteriaId;

        private int detailId;

        private DateTime lastUpdTs;

        private string lastUpdUserid;

        private decimal unWgtPoint;

        private decimal wgtPoint;

        private string workStationId;

        public McsAuditSchedulingResultDto()
        {

        }

        /// <summary>
        /// Copies all seven fields from the source. Passing null throws NullReferenceException.
        /// </summary>
        public McsAuditSchedulingResultDto(McsAuditSchedulingResultDto mcsAuditSchedulingResult)
        {
            this.criteriaId = mcsAuditSchedulingResult.getCriteriaId();
            this.detailId = mcsAuditSchedulingResult.getDetailId();
            this.lastUpdTs = mcsAuditSchedulingResult.getLastUpdTs();
            this.lastUpdUserid = mcsAuditSchedulingResult.getLastUpdUserid();
            this.unWgtPoint = mcsAuditSchedulingResult.getUnWgtPoint();
            this.wgtPoint = mcsAuditSchedulingResult.getWgtPoint();
            this.workStationId = mcsAuditSchedulingResult.WorkStationId;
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
        /// Produces enc(value) + "##" for each field in a fixed order. For example, CriteriaId 3
        /// and DetailId 12 start the string as enc("3") + "##" + enc("12") + "##".
        /// </summary>
        public String getString()
        {
            String returnString = "";
            DtoEncryptDecrypt encrypt = new DtoEncryptDecrypt();
            try
            {
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(getCriteriaId())) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(getDetailId())) + "##";
                // A LastUpdTs of DateTime.MinValue, the default, is written as an empty field.
                // Other values use the current culture's DateTime.ToString() format.
                returnString = returnString + encrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString()) + "##";
                returnString = returnString + encrypt.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(getUnWgtPoint())) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(getWgtPoint())) + "##";
                // WorkStationId is not trimmed. When it is null, Convert.ToString passes null on
                // to stringEncryption.
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return returnString;
        }

        /// <summary>
        /// The order in which i is incremented must match the append order in getString. If a
        /// conversion throws, the fields assigned before it keep their new values.
        /// </summary>
        public void setObject(String tempString)
        {
            // size goes to stringDecryption with the input. The array it returns replaces this
            // one.
            int size = 10;
            String[] splitDtoStrings = new String[size];
            DtoEncryptDecrypt decrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                splitDtoStrings = decrypt.stringDecryption(tempString, size);
                setCriteriaId(Convert.ToInt32(splitDtoStrings[i++]));
                setDetailId(Convert.ToInt32(splitDtoStrings[i++]));
                setLastUpdTs(StringUtil.ConvertToDateTime(splitDtoStrings[i++]));
                setLastUpdUserid(splitDtoStrings[i++]);
                // Convert.ToDecimal uses the current culture. It throws FormatException on "" and
                // returns 0 on null.
                setUnWgtPoint(Convert.ToDecimal(splitDtoStrings[i++]));
                setWgtPoint(Convert.ToDecimal(splitDtoStrings[i++]));
                WorkStationId = splitDtoStrings[i++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
