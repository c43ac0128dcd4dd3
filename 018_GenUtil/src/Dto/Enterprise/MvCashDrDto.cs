/*
 * Holds one record keyed by CashDrId, with StartFlAmt and EndFlAmt values in CAD and USD fields,
 * and converts all fifteen fields to a single text string and back. getString encrypts each
 * field's text with DtoEncryptDecrypt.stringEncryption and follows it with "##". setObject passes
 * such a string, with a count of 15, to stringDecryption and assigns the pieces by position in the
 * same order. The copy constructor also copies all fifteen fields, so a copy and the string form
 * carry the same set of fields. Any new field has to be added in all three places, in the same
 * order.
 */
using System;

namespace GenUtil.Dto.Enterprise
{
    public class MvCashDrDto
    {
        private DateTime busDt;
        private int cashDrId;
        private DateTime createTs;
        private string createUserid;
        private string drStat;
        private decimal endFlAmtCad;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string locId;
        private decimal startFlAmtCad;
        private string userId;
        private string workstationId;
        private string officeId;
        private decimal endFlAmtUsd;
        private decimal startFlAmtUsd;

        public MvCashDrDto() { }
        /// <summary>
        /// A null source throws NullReferenceException on the first property read.
        /// </summary>
        public MvCashDrDto(MvCashDrDto mvCashDr)
        {
            this.busDt = mvCashDr.BusDt;
            this.cashDrId = mvCashDr.CashDrId;
            this.createTs = mvCashDr.CreateTs;
            this.createUserid = mvCashDr.CreateUserid;
            this.drStat = mvCashDr.DrStat;
            this.endFlAmtCad = mvCashDr.EndFlAmtCad;
            this.lastUpdTs = mvCashDr.LastUpdTs;
            this.lastUpdUserid = mvCashDr.LastUpdUserid;
            this.locId = mvCashDr.LocId;
            this.startFlAmtCad = mvCashDr.StartFlAmtCad;
            this.userId = mvCashDr.UserId;
            this.workstationId = mvCashDr.WorkstationId;
            this.officeId = mvCashDr.OfficeId;
            this.endFlAmtUsd = mvCashDr.EndFlAmtUsd;
            this.startFlAmtUsd = mvCashDr.StartFlAmtUsd;
        }
        //******* MvCashDr start Method ********\\	
        public DateTime BusDt
        {
            get { return busDt; }
            set { busDt = value; }
        }

        public int CashDrId
        {
            get { return cashDrId; }
            set { cashDrId = value; }
        }

        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        public string DrStat
        {
            get { return drStat; }
            set { drStat = value; }
        }

        public decimal EndFlAmtCad
        {
            get { return endFlAmtCad; }
            set { endFlAmtCad = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public string LocId
        {
            get { return locId; }
            set { locId = value; }
        }

        public decimal StartFlAmtCad
        {
            get { return startFlAmtCad; }
            set { startFlAmtCad = value; }
        }

        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
        public decimal EndFlAmtUsd
        {
            get { return endFlAmtUsd; }
            set { this.endFlAmtUsd = value; }
        }
        public decimal StartFlAmtUsd
        {
            get { return startFlAmtUsd; }
            set { this.startFlAmtUsd = value; }
        }
        //******* MvCashDr end Method ********\\		

        public string getString()
        {
            string dtoString = "";

            GenUtil.Util.DtoEncryptDecrypt eDecrypt = new GenUtil.Util.DtoEncryptDecrypt();

            try
            {
                // A BusDt at midnight is still written with its time part, because the general
                // format always includes the time.
                dtoString = dtoString + eDecrypt.stringEncryption(this.BusDt == DateTime.MinValue ? "" : this.BusDt.ToString()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(Convert.ToString(this.CashDrId)) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.DrStat == null ? "" : this.DrStat.Trim()) + "##";
                // Amount entries are never empty. Convert.ToString writes a decimal with its scale
                // in the current culture, so an EndFlAmtCad of 100.00m becomes 100.00, or 100,00
                // under a culture with a comma separator.
                dtoString = dtoString + eDecrypt.stringEncryption(Convert.ToString(this.EndFlAmtCad)) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(Convert.ToString(this.LocId)) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(Convert.ToString(this.StartFlAmtCad)) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.UserId == null ? "" : this.UserId.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(Convert.ToString(this.EndFlAmtUsd)) + "##";
                // StartFlAmtUsd is the fifteenth and last entry, matching the count in setObject.
                dtoString = dtoString + eDecrypt.stringEncryption(Convert.ToString(this.StartFlAmtUsd)) + "##";

            }
            catch (Exception e)
            {
                // Failures in encryption or formatting reach the caller, and no partial string is
                // returned.
                throw e;
            }
            return dtoString;
        }

        /// <summary>
        /// Overwrites all fifteen properties from a getString string, in the order getString writes
        /// them.
        /// </summary>
        public void setObject(string tempString)
        {
            int element = 15;
            // Replaced by the array that stringDecryption returns.
            string[] strElement = new string[element];

            GenUtil.Util.DtoEncryptDecrypt eDecrypt = new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // 15 must stay equal to the number of entries getString writes.
                strElement = eDecrypt.stringDecryption(tempString, element);
                BusDt = GenUtil.Util.StringUtil.ConvertToDateTime(strElement[i++]);
                // Convert.ToInt32 throws FormatException on empty or non-numeric text; CashDrId is
                // always written as number text.
                CashDrId = Convert.ToInt32(strElement[i++]);
                CreateTs = GenUtil.Util.StringUtil.ConvertToDateTime(strElement[i++]);
                CreateUserid = strElement[i++];
                DrStat = strElement[i++];
                // Convert.ToDecimal parses with the current culture. A value of 100,00 written
                // under a comma culture and read under a period culture can parse to a different
                // amount, for example 10000 instead of 100.
                EndFlAmtCad = Convert.ToDecimal(strElement[i++]);
                LastUpdTs = GenUtil.Util.StringUtil.ConvertToDateTime(strElement[i++]);
                LastUpdUserid = strElement[i++];
                LocId = strElement[i++];
                StartFlAmtCad = Convert.ToDecimal(strElement[i++]);
                UserId = strElement[i++];
                WorkstationId = strElement[i++];
                OfficeId = strElement[i++];
                EndFlAmtUsd = Convert.ToDecimal(strElement[i++]);
                StartFlAmtUsd = Convert.ToDecimal(strElement[i++]);
            }
            catch (Exception e)
            {
                // Properties set before a failing conversion keep their new values when the
                // exception reaches the caller.
                throw e;
            }
        }
    }

}
