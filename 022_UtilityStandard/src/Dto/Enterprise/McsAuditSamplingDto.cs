/*
 * Holds one audit sampling record and converts it to and from a single delimited string. The same
 * private fields back both the properties and the get/set method pairs, so either style reads and
 * writes the same state. getString encrypts each value with DtoEncryptDecrypt and joins the
 * results with "##" in a fixed order. setObject passes an encrypted string to
 * DtoEncryptDecrypt.stringDecryption and assigns the returned pieces back by position in that same
 * order. The two methods agree only while their field orders match, so a field that is added,
 * removed or moved must change in both.
 */
using System;

using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// Most values can be reached both through a property and through a get/set method pair over
    /// one backing field, so a write through either is seen by both. The last seven values, from
    /// WorkStationId onward, have properties only.
    /// </summary>
    public class McsAuditSamplingDto
    {
        /// <summary>
        /// Set to zero explicitly, which is also the decimal default. In the serialized string
        /// these two follow the ToCcyy slot.
        /// </summary>
        private decimal totalMilprVeh = 0;

        private decimal maxMilprVeh = 0;

        private string application;

        private short auditCcyy;

        private string auditorName;

        private string cntyCd;

        /// <summary>
        /// The copy constructor copies cnty, but getString never writes it and setObject never
        /// reads it. After a round trip through the string form it stays null.
        /// </summary>
        private string cnty;

        /// <summary>
        /// The DateTime fields start at DateTime.MinValue. getString treats that value as "not set"
        /// and writes an empty field in its place.
        /// </summary>
        private DateTime createTs;

        private string createUserid;

        private short fromCcyy;

        private int highThres;

        private DateTime lastUpdTs;

        private string lastUpdUserid;

        private int lowThres;

        private int sampleId;

        private string sampleName;

        private DateTime sampleStatDt;

        private string sampleStatInd;

        private string sampleType;

        private short stratificationPerc;

        private short toCcyy;

        private string workStationId;

        private short fromReturnQtr;

        private short toReturnQtr;

        private string fuelType;

        private decimal highMpg;

        private decimal lowMpg;

        public McsAuditSamplingDto()
        {

        }

        /// <summary>
        /// Copies every field except through the parameter's getters and properties. A null
        /// argument throws NullReferenceException on the first line. Strings are immutable, so the
        /// two objects sharing string instances cannot affect each other.
        /// </summary>
        public McsAuditSamplingDto(McsAuditSamplingDto mcsAuditSampling)
        {
            this.application = mcsAuditSampling.getApplication();
            this.auditCcyy = mcsAuditSampling.getAuditCcyy();
            this.auditorName = mcsAuditSampling.getAuditorName();
            this.cntyCd = mcsAuditSampling.getCntyCd();
            this.cnty = mcsAuditSampling.getCnty();
            this.createTs = mcsAuditSampling.getCreateTs();
            this.createUserid = mcsAuditSampling.getCreateUserid();
            this.fromCcyy = mcsAuditSampling.getFromCcyy();
            this.highThres = mcsAuditSampling.getHighThres();
            this.lastUpdTs = mcsAuditSampling.getLastUpdTs();
            this.lastUpdUserid = mcsAuditSampling.getLastUpdUserid();
            this.lowThres = mcsAuditSampling.getLowThres();
            this.sampleId = mcsAuditSampling.getSampleId();
            this.sampleName = mcsAuditSampling.getSampleName();
            this.sampleStatDt = mcsAuditSampling.getSampleStatDt();
            this.sampleStatInd = mcsAuditSampling.getSampleStatInd();
            this.sampleType = mcsAuditSampling.getSampleType();
            this.stratificationPerc = mcsAuditSampling.getStratificationPerc();
            this.toCcyy = mcsAuditSampling.getToCcyy();
            // These seven values are read through properties because they have no get methods. The
            // properties return the same fields, so the result is the same.
            this.totalMilprVeh = mcsAuditSampling.TotalMilprVeh;
            this.maxMilprVeh = mcsAuditSampling.MaxMilprVeh;
            this.workStationId = mcsAuditSampling.WorkStationId;
            this.fromReturnQtr = mcsAuditSampling.FromReturnQtr;
            this.toReturnQtr = mcsAuditSampling.ToReturnQtr;
            this.fuelType = mcsAuditSampling.FuelType;
            this.highMpg = mcsAuditSampling.HighMpg;
            this.lowMpg = mcsAuditSampling.LowMpg;
        }

        public decimal TotalMilprVeh
        {
            get { return this.totalMilprVeh; }
            set { this.totalMilprVeh = value; }
        }

        public decimal MaxMilprVeh
        {
            get { return this.maxMilprVeh; }
            set { this.maxMilprVeh = value; }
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

        public short AuditCcyy
        {
            set { this.auditCcyy = value; }
            get { return this.auditCcyy; }
        }

        public short getAuditCcyy()
        {
            return this.auditCcyy;
        }

        public void setAuditCcyy(short value)
        {
            this.auditCcyy = value;
        }

        public String AuditorName
        {
            set { this.auditorName = value; }
            get { return this.auditorName; }
        }

        public String getAuditorName()
        {
            return this.auditorName;
        }

        public void setAuditorName(string value)
        {
            this.auditorName = value;
        }

        public String CntyCd
        {
            set { this.cntyCd = value; }
            get { return this.cntyCd; }
        }

        public String getCntyCd()
        {
            return this.cntyCd;
        }

        public void setCntyCd(string value)
        {
            this.cntyCd = value;
        }

        public String Cnty
        {
            set { this.cnty = value; }
            get { return this.cnty; }
        }

        public String getCnty()
        {
            return this.cnty;
        }

        public void setCnty(string value)
        {
            this.cnty = value;
        }

        public DateTime CreateTs
        {
            set { this.createTs = value; }
            get { return this.createTs; }
        }

        public DateTime getCreateTs()
        {
            return this.createTs;
        }

        public void setCreateTs(DateTime value)
        {
            this.createTs = value;
        }

        public String CreateUserid
        {
            set { this.createUserid = value; }
            get { return this.createUserid; }
        }

        public String getCreateUserid()
        {
            return this.createUserid;
        }

        public void setCreateUserid(string value)
        {
            this.createUserid = value;
        }

        public short FromCcyy
        {
            set { this.fromCcyy = value; }
            get { return this.fromCcyy; }
        }

        public short getFromCcyy()
        {
            return this.fromCcyy;
        }

        public void setFromCcyy(short value)
        {
            this.fromCcyy = value;
        }

        public int HighThres
        {
            set { this.highThres = value; }
            get { return this.highThres; }
        }

        public int getHighThres()
        {
            return this.highThres;
        }

        public void setHighThres(int value)
        {
            this.highThres = value;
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

        public int LowThres
        {
            set { this.lowThres = value; }
            get { return this.lowThres; }
        }

        public int getLowThres()
        {
            return this.lowThres;
        }

        public void setLowThres(int value)
        {
            this.lowThres = value;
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

        public String SampleName
        {
            set { this.sampleName = value; }
            get { return this.sampleName; }
        }

        public String getSampleName()
        {
            return this.sampleName;
        }

        public void setSampleName(string value)
        {
            this.sampleName = value;
        }

        public DateTime SampleStatDt
        {
            set { this.sampleStatDt = value; }
            get { return this.sampleStatDt; }
        }

        public DateTime getSampleStatDt()
        {
            return this.sampleStatDt;
        }

        public void setSampleStatDt(DateTime value)
        {
            this.sampleStatDt = value;
        }

        public String SampleStatInd
        {
            set { this.sampleStatInd = value; }
            get { return this.sampleStatInd; }
        }

        public String getSampleStatInd()
        {
            return this.sampleStatInd;
        }

        public void setSampleStatInd(string value)
        {
            this.sampleStatInd = value;
        }

        public String SampleType
        {
            set { this.sampleType = value; }
            get { return this.sampleType; }
        }

        public String getSampleType()
        {
            return this.sampleType;
        }

        public void setSampleType(string value)
        {
            this.sampleType = value;
        }

        public short StratificationPerc
        {
            set { this.stratificationPerc = value; }
            get { return this.stratificationPerc; }
        }

        public short getStratificationPerc()
        {
            return this.stratificationPerc;
        }

        public void setStratificationPerc(short value)
        {
            this.stratificationPerc = value;
        }

        public short ToCcyy
        {
            set { this.toCcyy = value; }
            get { return this.toCcyy; }
        }

        public short getToCcyy()
        {
            return this.toCcyy;
        }

        public void setToCcyy(short value)
        {
            this.toCcyy = value;
        }
        /// <summary>
        /// From here on the values have properties only. setObject fills them through these
        /// properties or by writing the fields directly.
        /// </summary>
        public String WorkStationId
        {
            set { this.workStationId = value; }
            get { return this.workStationId; }
        }

        public short FromReturnQtr
        {
            set { this.fromReturnQtr = value; }
            get { return this.fromReturnQtr; }
        }

        public short ToReturnQtr
        {
            set { this.toReturnQtr = value; }
            get { return this.toReturnQtr; }
        }

        public String FuelType
        {
            set { this.fuelType = value; }
            get { return this.fuelType; }
        }

        public decimal HighMpg
        {
            set        { this.highMpg = value;      }
            get        { return this.highMpg;        }
        }

        public decimal LowMpg
        {
            set { this.lowMpg = value; }
            get { return this.lowMpg; }
        }

        /// <summary>
        /// Builds the record's encrypted, "##"-separated form. Each value is encrypted on its own,
        /// and the separator is appended after every segment, including the last. For example, with
        /// Application "AB " and AuditCcyy 7, the string starts with enc("AB") + "##" + enc("7") +
        /// "##".
        /// </summary>
        public String getString()
        {
            String returnString = "";
            DtoEncryptDecrypt encrypt = new DtoEncryptDecrypt();
            try
            {
                // A null string becomes "" before encryption so that .Trim() is never called on
                // null. Non-null text is trimmed, so surrounding spaces do not survive a round
                // trip.
                returnString = returnString + encrypt.stringEncryption(getApplication() == null ? "" : getApplication().Trim()) + "##";
                // Numeric fields go through Convert.ToString, which formats with the current
                // culture. Zero is written as "0", not as an empty field.
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(getAuditCcyy())) + "##";
                returnString = returnString + encrypt.stringEncryption(getAuditorName() == null ? "" : getAuditorName().Trim()) + "##";
                returnString = returnString + encrypt.stringEncryption(getCntyCd() == null ? "" : getCntyCd().Trim()) + "##";
                // MinValue is written as an empty field. Any other value uses DateTime.ToString(),
                // whose format follows the current culture, so setObject must parse it under a
                // compatible culture.
                returnString = returnString + encrypt.stringEncryption(getCreateTs() == DateTime.MinValue ? "" : getCreateTs().ToString()) + "##";
                returnString = returnString + encrypt.stringEncryption(getCreateUserid() == null ? "" : getCreateUserid().Trim()) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(getFromCcyy())) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(getHighThres())) + "##";
                returnString = returnString + encrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString()) + "##";
                returnString = returnString + encrypt.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(getLowThres())) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(getSampleId())) + "##";
                returnString = returnString + encrypt.stringEncryption(getSampleName() == null ? "" : getSampleName().Trim()) + "##";
                returnString = returnString + encrypt.stringEncryption(getSampleStatDt() == DateTime.MinValue ? "" : getSampleStatDt().ToString()) + "##";
                returnString = returnString + encrypt.stringEncryption(getSampleStatInd() == null ? "" : getSampleStatInd().Trim()) + "##";
                returnString = returnString + encrypt.stringEncryption(getSampleType() == null ? "" : getSampleType().Trim()) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(getStratificationPerc())) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(getToCcyy())) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(this.totalMilprVeh)) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(this.maxMilprVeh)) + "##";
                // Unlike the earlier string fields, WorkStationId and fuelType are neither trimmed
                // nor replaced with "" when null. Convert.ToString on a string returns the
                // argument itself, so a null value reaches stringEncryption as null.
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(this.WorkStationId)) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(this.fromReturnQtr)) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(this.toReturnQtr)) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(this.fuelType)) + "##";
                // Decimals are formatted with the current culture. For example, 1.5 becomes "1,5"
                // under a culture that uses a comma as the decimal separator.
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(this.highMpg)) + "##";
                returnString = returnString + encrypt.stringEncryption(Convert.ToString(this.lowMpg)) + "##";
            }
            catch (Exception ex)
            {
                // Any exception from encryption or formatting reaches the caller with its type
                // unchanged, and no partial string is returned.
                throw ex;
            }
            return returnString;
        }

        /// <summary>
        /// Reverses getString: it decrypts and splits the input, then assigns each piece to its
        /// field by position. Fields are set one at a time, so if a conversion throws partway
        /// through, the fields before it already hold new values and the fields after it keep their
        /// old ones.
        /// </summary>
        public void setObject(String tempString)
        {
            // size is passed to stringDecryption with the input. The array allocated on the next
            // line is replaced by the one stringDecryption returns.
            int size = 25;
            String[] splitDtoStrings = new String[size];
            DtoEncryptDecrypt decrypt = new DtoEncryptDecrypt();
            try
            {
                // i advances by one per field, so the order of the assignments below must stay
                // identical to the order of the appends in getString.
                int i = 0;
                splitDtoStrings = decrypt.stringDecryption(tempString, size);
                setApplication(splitDtoStrings[i++]);
                // Convert.ToInt16 turns null into 0. It throws FormatException for "" or
                // non-numeric text, and OverflowException for values outside -32768..32767.
                setAuditCcyy(Convert.ToInt16(splitDtoStrings[i++]));
                setAuditorName(splitDtoStrings[i++]);
                setCntyCd(splitDtoStrings[i++]);
                // The date text, which is empty when getString saw MinValue, is converted by
                // StringUtil.ConvertToDateTime.
                setCreateTs(StringUtil.ConvertToDateTime(splitDtoStrings[i++]));
                setCreateUserid(splitDtoStrings[i++]);
                setFromCcyy(Convert.ToInt16(splitDtoStrings[i++]));
                setHighThres(Convert.ToInt32(splitDtoStrings[i++]));
                setLastUpdTs(StringUtil.ConvertToDateTime(splitDtoStrings[i++]));
                setLastUpdUserid(splitDtoStrings[i++]);
                setLowThres(Convert.ToInt32(splitDtoStrings[i++]));
                setSampleId(Convert.ToInt32(splitDtoStrings[i++]));
                setSampleName(splitDtoStrings[i++]);
                setSampleStatDt(StringUtil.ConvertToDateTime(splitDtoStrings[i++]));
                setSampleStatInd(splitDtoStrings[i++]);
                setSampleType(splitDtoStrings[i++]);
                setStratificationPerc(Convert.ToInt16(splitDtoStrings[i++]));
                setToCcyy(Convert.ToInt16(splitDtoStrings[i++]));
                // Assigning the field directly here is the same as going through the property,
                // because the property has no extra logic.
                this.totalMilprVeh = Convert.ToDecimal(splitDtoStrings[i++]);
                this.maxMilprVeh = Convert.ToDecimal(splitDtoStrings[i++]);
                // String slots are stored exactly as stringDecryption returns them, with no
                // trimming and no null handling here.
                WorkStationId = splitDtoStrings[i++];
                this.FromReturnQtr = Convert.ToInt16(splitDtoStrings[i++]);
                this.ToReturnQtr = Convert.ToInt16(splitDtoStrings[i++]);
                this.FuelType = splitDtoStrings[i++];
                // Convert.ToDecimal parses with the current culture. A value written under one
                // culture, such as "1,5", can fail or be misread under another.
                this.HighMpg = Convert.ToDecimal(splitDtoStrings[i++]);
                this.LowMpg = Convert.ToDecimal(splitDtoStrings[i++]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
