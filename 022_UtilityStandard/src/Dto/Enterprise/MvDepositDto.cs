/*
 * Holds one deposit record as typed fields and converts it to and from a single encrypted text
 * string. getString encrypts sixteen field values one at a time through
 * DtoEncryptDecrypt.stringEncryption and appends "##" after each. setObject hands such a string to
 * stringDecryption and passes the resulting array to setObjectMvDepositDto, which assigns the
 * entries back in the same order. That shared order is the only link between writing and reading,
 * so adding, removing or moving a field in one method means changing the other to match.
 * DepStatSeqNbr and the four total strings pass through the copy constructor but not through the
 * string form.
 */
using System;
using Utility.Standard.Util;
namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// MvDepositDto object for NCI Area
    /// </summary>
    /// 
    public class MvDepositDto
    {
        #region Private Variables

        /// <summary>
        /// DateTime fields that were never set hold DateTime.MinValue, and getString writes that
        /// value as an empty string rather than as a date.
        /// </summary>
        private DateTime createTs;
        private string createUserid;
        private int depId;
        private int depStatSeqNbr;
        private string depStatInd;
        private DateTime depositDt;
        private decimal endFlAmtCad;
        private decimal endFlAmtUsd;
        private decimal usendFlAmt;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string locId;
        private string workstationId;
        private string officeId;
        private DateTime busDt;

        //MvDepositInqDto
        private string totalReconAmtCAD;
        /// <summary>
        /// These totals are held as strings, not decimals, so whatever formatting the caller gave
        /// them is kept as is. None of the four is written by getString or read by setObject.
        /// </summary>
        private string totalDepositAmtCAD;
        private string totalReconAmtUSD;
        private string totalDepositAmtUSD;

        //MvDepositDto
        private DateTime evrevanAccountingDt;
        /// <summary>
        /// Written as the last of the sixteen values in the string form, after EvrevanAccountingDt.
        /// </summary>
        private int evrevanBatchId;
        #endregion

        #region constructors
        /// <summary>
        /// Leaves every field at its default: zero for numbers, null for strings and
        /// DateTime.MinValue for dates.
        /// </summary>
        public MvDepositDto()
        {
        }

        /// <summary>
        /// Copies every field of mvDeposit, including DepStatSeqNbr and the four totals that the
        /// string form leaves out. A null argument throws NullReferenceException on the first read.
        /// Every field is a string or a value type, so after copying, setting a property on either
        /// object does not change the other.
        /// </summary>
        public MvDepositDto(MvDepositDto mvDeposit)
        {
            this.createTs = mvDeposit.CreateTs;
            this.createUserid = mvDeposit.CreateUserid;
            this.depId = mvDeposit.DepId;
            this.depStatSeqNbr = mvDeposit.DepStatSeqNbr;
            this.depStatInd = mvDeposit.DepStatInd;
            this.depositDt = mvDeposit.DepositDt;
            this.endFlAmtCad = mvDeposit.EndFlAmtCad;
            this.endFlAmtUsd = mvDeposit.EndFlAmtUsd;
            this.usendFlAmt = mvDeposit.USEndFlAmt;
            this.lastUpdTs = mvDeposit.LastUpdTs;
            this.lastUpdUserid = mvDeposit.LastUpdUserid;
            this.locId = mvDeposit.LocId;
            // Assigns through the BusDt property instead of the field; the setter only stores the
            // value, so the effect is the same.
            this.BusDt = mvDeposit.BusDt;
            this.workstationId = mvDeposit.WorkstationId;
            this.officeId = mvDeposit.OfficeId;

            // The totals are copied here even though getString omits them, so a copied object
            // keeps values that a round trip through the string would not carry.
            this.totalDepositAmtUSD = mvDeposit.TotalDepositAmtUSD;
            this.totalReconAmtUSD = mvDeposit.TotalReconAmtUSD;
            this.totalDepositAmtCAD = mvDeposit.TotalDepositAmtCAD;
            this.totalReconAmtCAD = mvDeposit.TotalReconAmtCAD;
            this.evrevanAccountingDt = mvDeposit.EvrevanAccountingDt;
            this.evrevanBatchId = mvDeposit.EvrevanBatchId;


        }

        #endregion

        #region properties
        /// <summary>
        /// create_ts property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public DateTime CreateTs
        {
            get
            {
                return this.createTs;
            }
            set { this.createTs = value; }
        }
        /// <summary>
        /// create_userid property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public string CreateUserid
        {
            get
            {
                return this.createUserid;
            }
            set { this.createUserid = value; }
        }
        /// <summary>
        /// dep_id property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public int DepId
        {
            get
            {
                return this.depId;
            }
            set { this.depId = value; }
        }

        /// <summary>
        /// dep_stat_seq_nbr property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public int DepStatSeqNbr
        {
            get
            {
                return depStatSeqNbr;
            }
            set { this.depStatSeqNbr = value; }
        }

        /// <summary>
        /// dep_stat_ind property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public string DepStatInd
        {
            get
            {
                return this.depStatInd;
            }
            set { this.depStatInd = value; }
        }
        /// <summary>
        /// deposit_dt property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public DateTime DepositDt
        {
            get
            {
                return this.depositDt;
            }
            set { this.depositDt = value; }
        }

        /// <summary>
        /// end_fl_amt_cad property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public decimal EndFlAmtCad
        {
            get
            {
                return this.endFlAmtCad;
            }
            set { this.endFlAmtCad = value; }
        }

        /// <summary>
        /// end_fl_amt_usd property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public decimal EndFlAmtUsd
        {
            get
            {
                return this.endFlAmtUsd;
            }
            set { this.endFlAmtUsd = value; }
        }

        /// <summary>
        /// usend_fl_amt property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public decimal USEndFlAmt
        {
            get
            {
                return this.usendFlAmt;
            }
            set { this.usendFlAmt = value; }
        }

        /// <summary>
        /// last_upd_ts property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public DateTime LastUpdTs
        {
            get
            {
                return this.lastUpdTs;
            }
            set { this.lastUpdTs = value; }
        }
        /// <summary>
        /// last_upd_userid property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public string LastUpdUserid
        {
            get
            {
                return this.lastUpdUserid;
            }
            set { this.lastUpdUserid = value; }
        }
        /// <summary>
        /// loc_id property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public string LocId
        {
            get
            {
                return this.locId;
            }
            set { this.locId = value; }
        }

        /// <summary>
        /// workstation_id property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public string WorkstationId
        {
            get
            {
                return workstationId;
            }
            set { this.workstationId = value; }
        }

        /// <summary>
        /// office_id property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public string OfficeId
        {
            get
            {
                return officeId;
            }
            set { this.officeId = value; }
        }

        /// <summary>
        /// bus_dt property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public DateTime BusDt
        {
            get
            {
                return busDt;
            }
            set { this.busDt = value; }
        }

        /// <summary>
        /// totalReconAmtCAD property
        /// </summary>
        public string TotalReconAmtCAD
        {
            get { return totalReconAmtCAD; }
            set { totalReconAmtCAD = value; }
        }

        /// <summary>
        /// totalDepositAmtCAD property
        /// </summary>
        public string TotalDepositAmtCAD
        {
            get { return totalDepositAmtCAD; }
            set { totalDepositAmtCAD = value; }
        }

        /// <summary>
        /// totalReconAmtUSD property
        /// </summary>
        public string TotalReconAmtUSD
        {
            get { return totalReconAmtUSD; }
            set { totalReconAmtUSD = value; }
        }

        /// <summary>
        /// totalDepositAmtUSD property
        /// </summary>
        public string TotalDepositAmtUSD
        {
            get { return totalDepositAmtUSD; }
            set { totalDepositAmtUSD = value; }
        }

        /// <summary>
        /// evrevan_accounting_dt property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public DateTime EvrevanAccountingDt
        {
            get
            {
                return evrevanAccountingDt;
            }
            set { evrevanAccountingDt = value; }
        }

        /// <summary>
        /// evrevan_batch_id property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public int EvrevanBatchId
        {
            get
            {
                return evrevanBatchId;
            }
            set { evrevanBatchId = value; }
        }
        #endregion

        #region public method
        /// <summary>
        /// Encrypts each field separately, so the result is sixteen encrypted pieces, each followed
        /// by "##", including the last. Dates equal to DateTime.MinValue and null strings become an
        /// empty string before encryption, and other strings are trimmed. Numbers go through
        /// Convert.ToString, which uses the current culture: an EndFlAmtCad of 12.50m becomes
        /// "12.50" under a culture whose decimal separator is a period, keeping its scale of two.
        /// </summary>
        public string getString()
        {
            string tempString = "";

            // A new encryptor is created on each call, so calls share no encryptor state.
            DtoEncryptDecrypt encobj = new DtoEncryptDecrypt();
            try
            {
                // Position 0. DateTime.ToString() formats with the current culture, so setObject
                // must run under a culture that reads the same format.
                tempString += encobj.stringEncryption((this.CreateTs == DateTime.MinValue) ? "" : this.CreateTs.ToString()) + "##";
                tempString += encobj.stringEncryption((this.CreateUserid == null) ? "" : this.CreateUserid.Trim()) + "##";
                // An int is always written, so zero is encoded as "0" rather than as an empty
                // piece.
                tempString += encobj.stringEncryption(Convert.ToString(this.DepId)) + "##";
                tempString += encobj.stringEncryption((this.DepStatInd == null) ? "" : this.DepStatInd.Trim()) + "##";
                tempString += encobj.stringEncryption((this.DepositDt == DateTime.MinValue) ? "" : this.DepositDt.ToString()) + "##";
                tempString += encobj.stringEncryption(Convert.ToString(this.EndFlAmtCad)) + "##";
                tempString += encobj.stringEncryption(Convert.ToString(this.EndFlAmtUsd)) + "##";
                tempString += encobj.stringEncryption(Convert.ToString(this.USEndFlAmt)) + "##";
                tempString += encobj.stringEncryption((this.LastUpdTs == DateTime.MinValue) ? "" : this.LastUpdTs.ToString()) + "##";
                tempString += encobj.stringEncryption((this.LastUpdUserid == null) ? "" : this.LastUpdUserid.Trim()) + "##";
                // LocId goes through Convert.ToString with no null check and no Trim, unlike the
                // other strings, so a null LocId is passed on as null rather than as an empty
                // string.
                tempString += encobj.stringEncryption(Convert.ToString(this.LocId)) + "##";
                tempString += encobj.stringEncryption((this.BusDt == DateTime.MinValue) ? "" : this.BusDt.ToString()) + "##";
                tempString += encobj.stringEncryption((this.WorkstationId == null) ? "" : this.WorkstationId.Trim()) + "##";
                tempString += encobj.stringEncryption((this.OfficeId == null) ? "" : this.OfficeId.Trim()) + "##";
                // Position 14. BusDt, WorkstationId and OfficeId sit at positions 11 to 13, which
                // differs from the order the fields are declared in.
                tempString += encobj.stringEncryption((this.EvrevanAccountingDt == DateTime.MinValue) ? "" : this.EvrevanAccountingDt.ToString()) + "##";
                // Position 15, the last value that setObjectMvDepositDto reads.
                tempString += encobj.stringEncryption(Convert.ToString(this.EvrevanBatchId)) + "##";

            }
            catch (Exception Exc)
            {
                throw Exc;
            }

            return tempString;

        }

        /// <summary>
        /// Restores the fields from a string produced by getString. The decrypted array is read
        /// from index 0 by setObjectMvDepositDto, which uses positions 0 to 15. The count of 17
        /// passed here only goes to stringDecryption.
        /// </summary>
        public void setObject(string tempString)
        {
            int ind = 17;
            // This array is replaced by the one stringDecryption returns, so the size allocated
            // here has no effect.
            string[] fields = new string[ind];
            DtoEncryptDecrypt encobj = new DtoEncryptDecrypt();

            try
            {
                int j = 0;

                fields = encobj.stringDecryption(tempString, ind);
                // j starts at 0 and is advanced by the helper; its final value is not used here.
                setObjectMvDepositDto(fields, ref j);

            }
            catch (Exception exc)
            {
                throw exc;
            }

        }

        /// <summary>
        /// Assigns sixteen fields starting at index j and advances j past each entry; starting from
        /// 0, j ends at 16 and is also returned. Because j is passed by reference, the caller sees
        /// where these sixteen positions end. Convert.ToInt32 and Convert.ToDecimal throw
        /// FormatException on an empty or malformed entry. An array shorter than j + 16 throws
        /// IndexOutOfRangeException. Fields assigned before a failure keep their new values.
        /// </summary>
        protected int setObjectMvDepositDto(string[] fields, ref int j)
        {

            this.CreateTs = StringUtil.ConvertToDateTime(fields[j++]);
            // String entries are stored exactly as decrypted, with no Trim or null check.
            this.CreateUserid = fields[j++];
            this.DepId = Convert.ToInt32(fields[j++]);
            this.DepStatInd = fields[j++];
            this.DepositDt = StringUtil.ConvertToDateTime(fields[j++]);
            // Convert.ToDecimal parses with the current culture, which must use the same
            // separators as the culture getString ran under, or "12.50" will not read back as
            // 12.50m.
            this.EndFlAmtCad = Convert.ToDecimal(fields[j++]);
            this.EndFlAmtUsd = Convert.ToDecimal(fields[j++]);
            this.USEndFlAmt = Convert.ToDecimal(fields[j++]);
            this.LastUpdTs = StringUtil.ConvertToDateTime(fields[j++]);
            this.LastUpdUserid = fields[j++];
            this.LocId = fields[j++];
            this.BusDt = StringUtil.ConvertToDateTime(fields[j++]);
            this.WorkstationId = fields[j++];
            this.OfficeId = fields[j++];
            this.EvrevanAccountingDt = StringUtil.ConvertToDateTime(fields[j++]);
            this.EvrevanBatchId = Convert.ToInt32(fields[j++]);

            // Returns the index after the last field read: 16 when j began at 0.
            return j;
        }

        #endregion

    }
}
