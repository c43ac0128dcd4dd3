/*
 * Holds a supplement fee record and encodes fourteen of its values as separately encrypted pieces
 * joined by "##". setObject decrypts the pieces and reads them back by index 0 to 13. Unlike the
 * other encoders here, it turns empty string pieces back into null, so null strings survive a
 * round trip. Jur, Fee_Description, Waiveflag and IdenticalPermits are reached only through their
 * accessors.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class ODSuppFeeDto
    {
        private string jur;
        private int accountNbr;
        private string permitcode;
        private Int16 permityear;
        private int permitseqnbr;
        private Int16 suppNbr;
        private string adm_FeeType;
        /// <summary>
        /// Both amounts are decimal, so their scale is kept through Convert.ToString: 12.50 is
        /// written as "12.50" and parsed back as 12.50.
        /// </summary>
        private decimal ori_FeeAmount;
        private decimal adm_FeeAmount;
        private string waiverF;
        private string glCode;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string fee_Description;
        /// <summary>
        /// waiveflag is a bool kept apart from the string waiverF; only waiverF is part of the
        /// encoded string.
        /// </summary>
        private bool waiveflag;
        private string officeId;
        private int identicalPermits;
        private Int16 permitMm;

        private AppLogger logger = new AppLogger(typeof(ODSupplementDto));

        public ODSuppFeeDto()
        {
        }

        public string Jur
        {
            get { return jur; }
            set { jur = value; }
        }

        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }
        public int getAccountNbr() { return accountNbr; }
        public void setAccountNbr(int value) { accountNbr = value; }

        public string PermitCode
        {
            get { return permitcode; }
            set { permitcode = value; }
        }
        public string getPermitCode() { return permitcode; }
        public void setPermitCode(string value) { permitcode = value; }

        public Int16 PermitYear
        {
            get { return permityear; }
            set { permityear = value; }
        }
        public Int16 getPermitYear() { return permityear; }
        public void setPermitYear(Int16 value) { permityear = value; }

        public int PermitSeqNbr
        {
            get { return permitseqnbr; }
            set { permitseqnbr = value; }
        }
        public int getPermitSeqNbr() { return permitseqnbr; }
        public void setPermitSeqNbr(int value) { permitseqnbr = value; }

        public Int16 SuppNbr
        {
            get { return suppNbr; }
            set { suppNbr = value; }
        }
        public Int16 getSuppNbr() { return suppNbr; }
        public void setSuppNbr(Int16 value) { suppNbr = value; }

        public string Adm_FeeType
        {
            get { return adm_FeeType; }
            set { adm_FeeType = value; }
        }
        public string getAdm_FeeType() { return adm_FeeType; }
        public void setAdm_FeeType(string value) { adm_FeeType = value; }

        public decimal Ori_FeeAmount
        {
            get { return ori_FeeAmount; }
            set { ori_FeeAmount = value; }
        }
        public decimal getOri_FeeAmount() { return ori_FeeAmount; }
        public void setOri_FeeAmount(decimal value) { ori_FeeAmount = value; }

        public decimal Adm_FeeAmount
        {
            get { return adm_FeeAmount; }
            set { adm_FeeAmount = value; }
        }
        public decimal getAdm_FeeAmount() { return adm_FeeAmount; }
        public void setAdm_FeeAmount(decimal value) { adm_FeeAmount = value; }

        public string WaiverF
        {
            get { return waiverF; }
            set { waiverF = value; }
        }

        public string getWaiverF() { return waiverF; }
        public void setWaiverF(string value) { waiverF = value; }

        public string GlCode
        {
            get { return glCode; }
            set { glCode = value; }
        }
        /// <summary>
        /// getGlCode and setGlCode go through the GlCode property rather than the field, with the
        /// same effect.
        /// </summary>
        public string getGlCode() { return GlCode; }
        public void setGlCode(string value) { GlCode = value; }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        public DateTime getLastUpdTs() { return lastUpdTs; }
        public void setLastUpdTs(DateTime value) { lastUpdTs = value; }

        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }
        public string getLastUpdUserId() { return lastUpdUserId; }
        public void setLastUpdUserId(string value) { lastUpdUserId = value; }

        public string Fee_Description
        {
            get { return fee_Description; }
            set { fee_Description = value; }
        }

        /// <summary>
        /// The Fee_Description methods are named setFeeDescription and getFeeDescriptiopn; both
        /// reach fee_Description.
        /// </summary>
        public void setFeeDescription(string value) { fee_Description = value; }
        public string getFeeDescriptiopn() { return fee_Description; }
        public bool Waiveflag
        {
            get { return waiveflag; }
            set { waiveflag = value; }
        }
        public bool getWaiveFlag() { return waiveflag; }
        public void setWaiveFlag(bool Value) { waiveflag = Value; }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public int IdenticalPermits
        {
            get { return identicalPermits; }
            set { identicalPermits = value; }
        }

        public Int16 PermitMm
        {
            get { return permitMm; }
            set { permitMm = value; }
        }

        /// <summary>
        /// The order is AccountNbr, PermitCode, PermitYear, PermitSeqNbr, SuppNbr, Adm_FeeAmount,
        /// Ori_FeeAmount, Adm_FeeType, WaiverF, GlCode, LastUpdTs, LastUpdUserId, OfficeId,
        /// PermitMm. The administrative amount comes before the original one, unlike in the field
        /// declarations, and setObject reads them the same way.
        /// </summary>
        public string getString()
        {
            string returnValue = "";
            DtoEncryptDecrypt DtoEnDe = new DtoEncryptDecrypt();

            try
            {
                returnValue = DtoEnDe.stringEncryption(Convert.ToString(getAccountNbr())) + "##";
                returnValue += DtoEnDe.stringEncryption(getPermitCode()==null ? "" : getPermitCode().Trim()) + "##";
                returnValue += DtoEnDe.stringEncryption(Convert.ToString(getPermitYear())) + "##";
                returnValue += DtoEnDe.stringEncryption(Convert.ToString(getPermitSeqNbr())) + "##";
                returnValue += DtoEnDe.stringEncryption(Convert.ToString(getSuppNbr())) + "##";
                // Decimal text comes from Convert.ToString under the current culture, and
                // setObject parses it with Decimal.Parse under the current culture, so writer and
                // reader need the same decimal separator.
                returnValue += DtoEnDe.stringEncryption(Convert.ToString(getAdm_FeeAmount())) + "##";
                returnValue += DtoEnDe.stringEncryption(Convert.ToString(getOri_FeeAmount())) + "##";
                returnValue += DtoEnDe.stringEncryption(getAdm_FeeType() == null ? "" : getAdm_FeeType().Trim()) + "##";
                returnValue += DtoEnDe.stringEncryption(getWaiverF() == null ? "" : getWaiverF().Trim()) + "##";
                returnValue += DtoEnDe.stringEncryption(getGlCode() == null ? "" : getGlCode().Trim()) + "##";           
                // An unset LastUpdTs (DateTime.MinValue) is written as an empty piece and read
                // back as MinValue.
                returnValue += DtoEnDe.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                // LastUpdUserId and OfficeId are null-checked but not trimmed, unlike the other
                // strings.
                returnValue += DtoEnDe.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId()) + "##";
                returnValue += DtoEnDe.stringEncryption(OfficeId == null ? "" : OfficeId) + "##";
                returnValue += DtoEnDe.stringEncryption(Convert.ToString(PermitMm)) + "##";
                        }
            catch (Exception e)
            {
                // The exception is rethrown as is; nothing is logged here.
                throw e;
            }
            return returnValue;

        }

        /// <summary>
        /// numColumns must stay 14 to match the pieces written. Values are read by index and parsed
        /// with Int32.Parse, Int16.Parse and Decimal.Parse, which throw on an empty piece and leave
        /// fields set before it already changed.
        /// </summary>
        public void setObject(string accString)
        {
            int numColumns = 14;
            string[] values = new string[numColumns];
            DtoEncryptDecrypt DtoEnDe = new DtoEncryptDecrypt();

            try
            {
                values = DtoEnDe.stringDecryption(accString, numColumns);
                setAccountNbr(Int32.Parse(values[0]));
                // An empty piece becomes null, so a PermitCode that was null or all spaces when
                // written comes back as null.
                setPermitCode(values[1].Equals("") ? null : values[1]);
                setPermitYear(Int16.Parse(values[2]));
                setPermitSeqNbr(Int32.Parse(values[3]));
                setSuppNbr(Int16.Parse(values[4]));
                setAdm_FeeAmount(Decimal.Parse(values[5]));
                setOri_FeeAmount(Decimal.Parse(values[6]));
                setAdm_FeeType(values[7].Equals("") ? null : values[7]);
                setWaiverF(values[8].Equals("") ? null : values[8]);
                setGlCode(values[9].Equals("") ? null : values[9]);
                setLastUpdTs(values[10].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(values[10]));
                setLastUpdUserId(values[11].Equals("") ? null : values[11]);
                OfficeId=values[12].Equals("") ? null : values[12];
                // Int16.Parse throws OverflowException for values outside -32768 to 32767 and
                // FormatException for an empty piece.
                PermitMm = Int16.Parse(values[13]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
