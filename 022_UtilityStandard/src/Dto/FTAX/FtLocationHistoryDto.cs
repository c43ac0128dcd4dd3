/*
 * Extends the location record with a service timestamp, LocSrvcTs, and replaces both serialization
 * methods with a 28-value layout that puts it at position 3, right after FuelType. Every base
 * field after FuelType moves up one position, so a string from FtLocationDto.getString does not
 * line up with this setObject's indexes, and the reverse holds too. The two layouts are kept apart
 * only by which type's methods run. Because these methods override the virtual base ones, code
 * that holds an FtLocationDto reference to a history object gets this layout.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.FTAX
{
    public class FtLocationHistoryDto: FtLocationDto
    {
            /// <summary>
            /// Starts as DateTime.MinValue, which getString still writes as its ToBinary value "0"
            /// rather than as an empty string.
            /// </summary>
            DateTime locSrvcTs;

        /// <summary>
        /// Getter and setter for Loc_Srvc_Ts
        /// </summary>
        ///
        public DateTime LocSrvcTs
        {
            get { return locSrvcTs; }
            set { this.locSrvcTs = value; }
        }




        /**
        * retrive values for object and return as strings 
        **/
        public override string getString()
        {
            string accountInfo = "";
            DtoEncryptDecrypt de = new DtoEncryptDecrypt();

            try
            {
                // Apart from the LocSrvcTs segment, these writes repeat FtLocationDto.getString
                // line for line, so a field change in the base class has to be made in both
                // methods.
                accountInfo = accountInfo + de.stringEncryption(Convert.ToString(this.Can)) + "##";
                accountInfo = accountInfo + de.stringEncryption(Convert.ToString(this.LocNbr)) + "##";
                accountInfo = accountInfo + de.stringEncryption(Convert.ToString(this.FuelType)) + "##";
                // LocSrvcTs is written with ToBinary, so it keeps time of day and kind, unlike the
                // date-only fields that follow.
                accountInfo = accountInfo + de.stringEncryption(this.LocSrvcTs.ToBinary().ToString()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LocEffDt == DateTime.MinValue ? "" : this.LocEffDt.ToString("MM-dd-yyyy")) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LocExpDt == DateTime.MinValue ? "" : this.LocExpDt.ToString("MM-dd-yyyy")) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LocStatusInd == null ? "" : this.LocStatusInd.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LocStatusEffDt != DateTime.MinValue ? this.LocStatusEffDt.ToString("MM-dd-yyyy") : "") + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LocContactName == null ? "" : this.LocContactName.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LocPhone == null ? "" : this.LocPhone.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LocPhoneExt == null ? "" : this.LocPhoneExt.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LocCell == null ? "" : this.LocCell.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LocFax == null ? "" : this.LocFax.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.InternetAddr == null ? "" : this.InternetAddr.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.EFilerF == null ? "" : this.EFilerF.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LocDbaName == null ? "" : this.LocDbaName.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LocDbaShortName == null ? "" : this.LocDbaShortName.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.RegistrantName == null ? "" : this.RegistrantName.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.RegShortName == null ? "" : this.RegShortName.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LiabilityDate != DateTime.MinValue ? this.LiabilityDate.ToString("MM-dd-yyyy") : "") + "##";
                accountInfo = accountInfo + de.stringEncryption(Convert.ToString(this.Tin)) + "##";
                accountInfo = accountInfo + de.stringEncryption(Convert.ToString(this.Usdotno)) + "##";

                accountInfo = accountInfo + de.stringEncryption((this.WorkStationId == null) ? "" : this.WorkStationId.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LastupdTs.ToBinary().ToString()) + "##";
                accountInfo = accountInfo + de.stringEncryption((this.LastupdUserId == null) ? "" : this.LastupdUserId.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.CreatTs.ToBinary().ToString()) + "##";
                accountInfo = accountInfo + de.stringEncryption((this.CreatUserId == null) ? "" : this.CreatUserId.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption((this.OfficeId == null) ? "" : this.OfficeId.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return accountInfo;
        }



        /* Retrive strings values and assign it for object properties  */
        public override void setObject(string accString)
        {
            // 28 is the base class's 27 values plus LocSrvcTs, and it must match the number of
            // segments this getString writes.
            int count = 28;
            string[] values = new string[count];
            DtoEncryptDecrypt de = new DtoEncryptDecrypt();
            try
            {
                values = de.stringDecryption(accString, count);
                this.Can = Int32.Parse(values[0]);
                this.LocNbr = Int32.Parse(values[1]);
                // Index 3 is read before index 2 is assigned. Assignment order does not matter,
                // because each property takes its own index, but the indexes must follow the write
                // order in getString.
                this.LocSrvcTs = DateTime.FromBinary(Convert.ToInt64(values[3]));
                this.FuelType = values[2];
                // From here on, every index is the base class's index plus one; for example,
                // LocEffDt moves from 3 to 4 and OfficeId from 26 to 27.
                this.LocEffDt = (values[4].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(values[4]);
                this.LocExpDt = (values[5].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(values[5]);
                this.LocStatusInd = values[6];
                this.LocStatusEffDt = (values[7].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(values[7]);
                this.LocContactName = values[8];
                this.LocPhone = values[9];
                this.LocPhoneExt = values[10];
                this.LocCell = values[11];
                this.LocFax = values[12];
                this.InternetAddr = values[13];
                this.EFilerF = values[14];
                this.LocDbaName = values[15];
                this.LocDbaShortName = values[16];
                this.RegistrantName = values[17];
                this.RegShortName = values[18];
                this.LiabilityDate = (values[19].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(values[19]);
                // As in the base class, an empty or non-numeric Tin or Usdotno makes Int32.Parse
                // throw after the earlier properties have already been set.
                this.Tin = Int32.Parse(values[20]);
                this.Usdotno = Int32.Parse(values[21]);
                this.WorkStationId = values[22];
                this.LastupdTs = DateTime.FromBinary(Convert.ToInt64(values[23]));
                this.LastupdUserId = values[24];
                this.CreatTs = DateTime.FromBinary(Convert.ToInt64(values[25]));
                this.CreatUserId = values[26];
                this.OfficeId = values[27];

            }
            catch (Exception e)
            {
                throw e;
            }

        }
    }
}
