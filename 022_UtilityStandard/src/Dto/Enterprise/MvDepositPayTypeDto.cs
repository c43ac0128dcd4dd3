/*
 * Holds one deposit pay-type row, with deposit and reconciled totals for both currencies as
 * decimals, and converts it to and from an encrypted text string. getString encrypts twelve values
 * one by one through DtoEncryptDecrypt, adding "##" after each. setObject decrypts a string into
 * an array and assigns those twelve positions in the same order, so both lists must change
 * together. PayTypeDesc and CurrType are carried only by the copy constructor and the properties.
 * MvDepositPayTypeHistDto derives from this class and declares its own getString and setObject.
 */
using System;
using Utility.Standard.Util;
namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// MvDepositPayTypeDto object for NCI Area
    /// </summary>
    /// 
    public class MvDepositPayTypeDto
    {
        #region Private Variables

        private DateTime createTs;
        private string payTypeDesc;
        private string currType;
        private string createUserid;
        private int depId;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private string payType;
        /// <summary>
        /// These totals are decimals, unlike the string totals on MvDepositDto, and getString
        /// writes them with Convert.ToString in the current culture.
        /// </summary>
        private decimal totalDepositAmtCad;
        private decimal totalDepositAmtUsd;
        private decimal totalReconAmtCad;
        private decimal totalReconAmtUsd;
        private string workstationId;
        #endregion

        #region constructors
        /// <summary>
        /// Fields start at zero, null or DateTime.MinValue. A CreateTs left at MinValue is written
        /// by getString as an empty piece.
        /// </summary>
        public MvDepositPayTypeDto()
        {
        }

        /// <summary>
        /// Copies all fourteen fields of mvDepositPayType, including PayTypeDesc and CurrType,
        /// which the string form omits. A null argument throws NullReferenceException.
        /// </summary>
        public MvDepositPayTypeDto(MvDepositPayTypeDto mvDepositPayType)
        {
            this.createTs = mvDepositPayType.CreateTs;
            this.createUserid = mvDepositPayType.CreateUserid;
            this.depId = mvDepositPayType.DepId;
            this.lastUpdTs = mvDepositPayType.LastUpdTs;
            this.lastUpdUserid = mvDepositPayType.LastUpdUserid;
            this.officeId = mvDepositPayType.OfficeId;
            this.payType = mvDepositPayType.PayType;
            this.totalDepositAmtCad = mvDepositPayType.TotalDepositAmtCad;
            this.totalDepositAmtUsd = mvDepositPayType.TotalDepositAmtUsd;
            this.totalReconAmtCad = mvDepositPayType.TotalReconAmtCad;
            this.totalReconAmtUsd = mvDepositPayType.TotalReconAmtUsd;
            this.workstationId = mvDepositPayType.WorkstationId;
            this.currType = mvDepositPayType.CurrType;
            // Reads the private field of the other instance directly, which C# allows within the
            // same class; the PayTypeDesc getter would return the same value.
            this.payTypeDesc = mvDepositPayType.payTypeDesc;
        }

        #endregion

        #region properties
        /// <summary>
        /// create_ts property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public DateTime CreateTs
        {
            get { return this.createTs; }
            set { this.createTs = value; }
        }

        public string PayTypeDesc
        {
            get { return this.payTypeDesc; }
            set { this.payTypeDesc = value; }
        }

        public string CurrType
        {
            get { return this.currType; }
            set { this.currType = value; }
        }

        /// <summary>
        /// create_userid property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public string CreateUserid
        {
            get { return this.createUserid; }
            set { this.createUserid = value; }
        }
        /// <summary>
        /// dep_id property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public int DepId
        {
            get { return this.depId; }
            set { this.depId = value; }
        }

        /// <summary>
        /// last_upd_ts property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public DateTime LastUpdTs
        {
            get { return this.lastUpdTs; }
            set { this.lastUpdTs = value; }
        }
        /// <summary>
        /// last_upd_userid property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public string LastUpdUserid
        {
            get { return this.lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }

        /// <summary>
        /// office_id property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public string OfficeId
        {
            get { return officeId; }
            set { this.officeId = value; }
        }

        /// <summary>
        /// pay_type property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public string PayType
        {
            get { return this.payType; }
            set { this.payType = value; }
        }

        /// <summary>
        /// total_deposit_amt_cad property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public decimal TotalDepositAmtCad
        {
            get { return this.totalDepositAmtCad; }
            set { this.totalDepositAmtCad = value; }
        }

        /// <summary>
        /// total_deposit_amt_usd property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public decimal TotalDepositAmtUsd
        {
            get { return this.totalDepositAmtUsd; }
            set { this.totalDepositAmtUsd = value; }
        }

        /// <summary>
        /// total_recon_amt_cad property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public decimal TotalReconAmtCad
        {
            get { return this.totalReconAmtCad; }
            set { this.totalReconAmtCad = value; }
        }

        /// <summary>
        /// total_recon_amt_usd property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public decimal TotalReconAmtUsd
        {
            get { return this.totalReconAmtUsd; }
            set { this.totalReconAmtUsd = value; }
        }

        /// <summary>
        /// workstation_id property of data base Table table(MV_DEPOSIT)
        /// </summary>
        public string WorkstationId
        {
            get { return workstationId; }
            set { this.workstationId = value; }
        }
        #endregion

        #region public method
        /// <summary>
        /// Produces twelve encrypted pieces, each followed by "##", in this order: CreateTs,
        /// CreateUserid, DepId, LastUpdTs, LastUpdUserid, OfficeId, PayType, the four totals, then
        /// WorkstationId. MinValue dates and null strings become empty, other strings are trimmed,
        /// and numbers use Convert.ToString. For example, a TotalDepositAmtCad of 100.25m is
        /// encrypted from "100.25" under a culture whose decimal separator is a period.
        /// </summary>
        public string getString()
        {
            string tempString = "";

            DtoEncryptDecrypt encobj = new DtoEncryptDecrypt();
            try
            {
                tempString += encobj.stringEncryption((this.CreateTs == DateTime.MinValue) ? "" : this.CreateTs.ToString()) + "##";
                tempString += encobj.stringEncryption((this.CreateUserid == null) ? "" : this.CreateUserid.Trim()) + "##";
                tempString += encobj.stringEncryption(Convert.ToString(this.DepId)) + "##";
                tempString += encobj.stringEncryption((this.LastUpdTs == DateTime.MinValue) ? "" : this.LastUpdTs.ToString()) + "##";
                tempString += encobj.stringEncryption((this.LastUpdUserid == null) ? "" : this.LastUpdUserid.Trim()) + "##";
                tempString += encobj.stringEncryption((this.OfficeId == null) ? "" : this.OfficeId.Trim()) + "##";
                tempString += encobj.stringEncryption((this.PayType == null) ? "" : this.PayType.Trim()) + "##";
                tempString += encobj.stringEncryption(Convert.ToString(this.TotalDepositAmtCad)) + "##";
                tempString += encobj.stringEncryption(Convert.ToString(this.TotalDepositAmtUsd)) + "##";
                tempString += encobj.stringEncryption(Convert.ToString(this.TotalReconAmtCad)) + "##";
                // Reads the field rather than the TotalReconAmtUsd property; the getter returns
                // that same field, so the output is unchanged.
                tempString += encobj.stringEncryption(Convert.ToString(this.totalReconAmtUsd)) + "##";
                tempString += encobj.stringEncryption((this.WorkstationId == null) ? "" : this.WorkstationId.Trim()) + "##";
            }
            catch (Exception Exc)
            {
                throw Exc;
            }

            return tempString;

        }


        /// <summary>
        /// Decrypts tempString and assigns positions 0 to 11 in getString's order; the count passed
        /// to stringDecryption is 13, but twelve entries are read. An empty or malformed numeric
        /// entry makes Convert throw FormatException, and a short array throws
        /// IndexOutOfRangeException. Either exception leaves the method through the catch block,
        /// and fields assigned before the failure keep their new values.
        /// </summary>
        public void setObject(string tempString)
        {
            int ind = 13;
            // Replaced by the array that stringDecryption returns.
            string[] fields = new string[ind];
            DtoEncryptDecrypt encobj = new DtoEncryptDecrypt();

            try
            {
                int j = 0;

                fields = encobj.stringDecryption(tempString, ind);
                // Parsing is written inline here, unlike MvDepositDto, so no helper exists for
                // reading these twelve positions out of a larger array.
                this.CreateTs = StringUtil.ConvertToDateTime(fields[j++]);
                this.CreateUserid = fields[j++];
                this.DepId = Convert.ToInt32(fields[j++]);
                this.LastUpdTs = StringUtil.ConvertToDateTime(fields[j++]);
                this.LastUpdUserid = fields[j++];
                this.OfficeId = fields[j++];
                this.PayType = fields[j++];
                this.TotalDepositAmtCad = Convert.ToDecimal(fields[j++]);
                this.TotalDepositAmtUsd = Convert.ToDecimal(fields[j++]);
                this.TotalReconAmtCad = Convert.ToDecimal(fields[j++]);
                this.TotalReconAmtUsd = Convert.ToDecimal(fields[j++]);
                this.WorkstationId = fields[j++];
            }
            catch (Exception exc)
            {
                throw exc;
            }

        }

        #endregion

    }
}
