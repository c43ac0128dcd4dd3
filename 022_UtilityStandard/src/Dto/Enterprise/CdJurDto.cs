/*
 * Holds one jurisdiction record with thirty-seven fields (mostly strings, plus two ints and three
 * dates) and converts it to and from a string for transport. getString trims or passes through
 * each value, encrypts it on its own with DtoEncryptDecrypt and ends each piece with "##".
 * setObject decrypts such a string into thirty-seven values and assigns them back by position,
 * converting the ints and dates with StringUtil. The field order shared by the two methods is the
 * wire format and must match on both sides. The copy constructor produces a second object with the
 * same values.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class CdJurDto
    {
        private string baseJurF;
        /// <summary>
        /// One of the two int fields, with addressID. Both are always written as digits, so 0 is
        /// sent as "0".
        /// </summary>
        private int vendorNbr;
        private string bondholderF;
        private string clearinghouseF;
        private string countryCodeInd;
        private string estimatedMi;
        private string heading1Txt;
        private string heading2Txt;
        private string iftaJurF;
        private string emailAddr;
        private string irpJurF;
        private string jur;
        private string jurAddrLine1;
        private string jurAddrLine2;
        private string jurCity;
        private string jurContactName;
        private string jurFax;
        private string jurName;
        private string jurPhone;
        /// <summary>
        /// The three DateTime fields use DateTime.MinValue to mean "not set", and getString writes
        /// that value as an empty piece.
        /// </summary>
        private DateTime jurSrvcTs;
        private DateTime maxWeightEffectiveDate;
        private string jurZip;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string maxWeight;
        private string permitF;
        private string prismF;
        private string recapF;
        private string renEstMi;
        private string tin;
        private string vendorID;
        private int addressID;
        /// <summary>
        /// Backing field of the NonIftaMilg property. Search for either spelling when changing it.
        /// </summary>
        private string nonIftaMilag;
        private string jurDeptName;
        private string rpcf;
        private string internetAddr;
        private string appType;

        public CdJurDto()
        {
        }

        /// <summary>
        /// Copies all thirty-seven fields, though in a different order from the serialized layout.
        /// All are strings or value types, so setting a property on one object later does not
        /// affect the other. A null argument throws NullReferenceException.
        /// </summary>
        public CdJurDto(CdJurDto cdJur)
        {
            baseJurF = cdJur.BaseJurF;
            bondholderF = cdJur.BondholderF;
            clearinghouseF = cdJur.ClearinghouseF;
            countryCodeInd = cdJur.CountryCodeInd;
            estimatedMi = cdJur.EstimatedMi;
            heading1Txt = cdJur.Heading1Txt;
            heading2Txt = cdJur.Heading2Txt;
            iftaJurF = cdJur.IftaJurF;
            emailAddr = cdJur.EmailAddr;
            irpJurF = cdJur.IrpJurF;
            jur = cdJur.Jur;
            jurAddrLine1 = cdJur.JurAddrLine1;
            jurAddrLine2 = cdJur.JurAddrLine2;
            jurCity = cdJur.JurCity;
            jurContactName = cdJur.JurContactName;
            jurFax = cdJur.JurFax;
            jurName = cdJur.JurName;
            jurPhone = cdJur.JurPhone;
            jurSrvcTs = cdJur.JurSrvcTs;
            maxWeightEffectiveDate = cdJur.MaxWeightEffectiveDate;
            jurZip = cdJur.JurZip;
            lastUpdTs = cdJur.LastUpdTs;
            lastUpdUserid = cdJur.LastUpdUserid;
            maxWeight = cdJur.MaxWeight;
            permitF = cdJur.PermitF;
            prismF = cdJur.PrismF;
            recapF = cdJur.RecapF;
            renEstMi = cdJur.RenEstMi;
            tin = cdJur.Tin;
            vendorNbr = cdJur.VendorNbr;
            vendorID = cdJur.VendorID;
            addressID = cdJur.AddressID;
            nonIftaMilag = cdJur.NonIftaMilg;
            jurDeptName = cdJur.JurDeptName;
            rpcf = cdJur.Rpcf;
            internetAddr = cdJur.InternetAddr;
            appType = cdJur.AppType;
        }

        public string BaseJurF
        {
            get { return baseJurF; }
            set { baseJurF = value; }
        }

        public int VendorNbr
        {
            get { return vendorNbr; }
            set { vendorNbr = value; }
        }

        public string BondholderF
        {
            get { return bondholderF; }
            set { bondholderF = value; }
        }

        public string ClearinghouseF
        {
            get { return clearinghouseF; }
            set { clearinghouseF = value; }
        }

        public string CountryCodeInd
        {
            get { return countryCodeInd; }
            set { countryCodeInd = value; }
        }
        public string EstimatedMi
        {
            get { return estimatedMi; }
            set { estimatedMi = value; }
        }

        public string Heading1Txt
        {
            get { return heading1Txt; }
            set { heading1Txt = value; }
        }

        public string Heading2Txt
        {
            get { return heading2Txt; }
            set { heading2Txt = value; }
        }

        public string IftaJurF
        {
            get { return iftaJurF; }
            set { iftaJurF = value; }
        }

        public string EmailAddr
        {
            get { return emailAddr; }
            set { emailAddr = value; }
        }

        public string IrpJurF
        {
            get { return irpJurF; }
            set { irpJurF = value; }
        }

        public string Jur
        {
            get { return jur; }
            set { jur = value; }
        }

        public string JurAddrLine1
        {
            get { return jurAddrLine1; }
            set { jurAddrLine1 = value; }
        }

        public string JurAddrLine2
        {
            get { return jurAddrLine2; }
            set { jurAddrLine2 = value; }
        }

        public string JurCity
        {
            get { return jurCity; }
            set { jurCity = value; }
        }

        public string JurContactName
        {
            get { return jurContactName; }
            set { jurContactName = value; }
        }

        public string JurFax
        {
            get { return jurFax; }
            set { jurFax = value; }
        }

        public string JurName
        {
            get { return jurName; }
            set { jurName = value; }
        }

        public string JurPhone
        {
            get { return jurPhone; }
            set { jurPhone = value; }
        }

        public DateTime JurSrvcTs
        {
            get { return jurSrvcTs; }
            set { jurSrvcTs = value; }
        }

        /// <summary>
        /// Declared among the other properties, but serialized last, after AppType. getString and
        /// setObject both use the backing field directly.
        /// </summary>
        public DateTime MaxWeightEffectiveDate
        {
            get => maxWeightEffectiveDate;
            set => maxWeightEffectiveDate = value;
        }

        public string JurZip
        {
            get { return jurZip; }
            set { jurZip = value; }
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

        public string MaxWeight
        {
            get { return maxWeight; }
            set { maxWeight = value; }
        }

        public string PermitF
        {
            get { return permitF; }
            set { permitF = value; }
        }

        public string PrismF
        {
            get { return prismF; }
            set { prismF = value; }
        }

        public string RecapF
        {
            get { return recapF; }
            set { recapF = value; }
        }

        public string RenEstMi
        {
            get { return renEstMi; }
            set { renEstMi = value; }
        }

        public string Tin
        {
            get { return tin; }
            set { tin = value; }
        }

        public string VendorID
        {
            get { return vendorID; }
            set { vendorID = value; }
        }
        /// <summary>
        /// The second int field. It sits at index 30 of the serialized layout, two places after
        /// VendorNbr.
        /// </summary>
        public int AddressID
        {
            get { return addressID; }
            set { addressID = value; }
        }

        /// <summary>
        /// Reads and writes nonIftaMilag, whose name is spelled differently from the property.
        /// </summary>
        public string NonIftaMilg
        {
            get { return nonIftaMilag; }
            set { nonIftaMilag = value; }
        }

        public string JurDeptName
        {
            get { return jurDeptName; }
            set { jurDeptName = value; }
        }

        public string Rpcf
        {
            get { return rpcf; }
            set { rpcf = value; }
        }

        public string InternetAddr
        {
            get { return internetAddr; }
            set { internetAddr = value; }
        }

        public string AppType
        {
            get { return appType; }
            set { appType = value; }
        }

        /// <summary>
        /// Builds the transport string from all thirty-seven fields in a fixed order. Each value is
        /// encrypted separately and followed by "##", so the result always ends with the separator.
        /// For example, BaseJurF " Y " and an unset BondholderF begin it as enc("Y")##enc("")##.
        /// </summary>
        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt enc = new DtoEncryptDecrypt();

            try
            {
                // From here through Tin, null becomes empty and other text is trimmed before
                // encryption. A reader therefore gets "" where the sender had null.
                tempString = tempString + enc.stringEncryption(BaseJurF == null ? "" : BaseJurF.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(BondholderF == null ? "" : BondholderF.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(ClearinghouseF == null ? "" : ClearinghouseF.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(CountryCodeInd == null ? "" : CountryCodeInd.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(EstimatedMi == null ? "" : EstimatedMi.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(Heading1Txt == null ? "" : Heading1Txt.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(Heading2Txt == null ? "" : Heading2Txt.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(IftaJurF == null ? "" : IftaJurF.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(EmailAddr == null ? "" : EmailAddr.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(IrpJurF == null ? "" : IrpJurF.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(Jur == null ? "" : Jur.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(JurAddrLine1 == null ? "" : JurAddrLine1.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(JurAddrLine2 == null ? "" : JurAddrLine2.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(JurCity == null ? "" : JurCity.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(JurContactName == null ? "" : JurContactName.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(JurFax == null ? "" : JurFax.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(JurName == null ? "" : JurName.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(JurPhone == null ? "" : JurPhone.Trim()) + "##";
                // Dates are formatted with the current culture's default pattern and lose
                // fractional seconds. setObject parses them back through
                // StringUtil.ConvertToDateTime.
                tempString = tempString + enc.stringEncryption(JurSrvcTs == DateTime.MinValue ? "" : JurSrvcTs.ToString()) + "##";
                tempString = tempString + enc.stringEncryption(JurZip == null ? "" : JurZip.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString = tempString + enc.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(MaxWeight == null ? "" : MaxWeight.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(PermitF == null ? "" : PermitF.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(PrismF == null ? "" : PrismF.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(RecapF == null ? "" : RecapF.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(RenEstMi == null ? "" : RenEstMi.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(Tin == null ? "" : Tin.Trim()) + "##";
                // VendorNbr at index 28 is written unconditionally, so a value of 0 is sent as
                // "0".
                tempString = tempString + enc.stringEncryption(VendorNbr.ToString()) + "##";
                // From VendorID onward, strings pass through ToString instead of Trim. Calling
                // ToString on a string returns the same text, so surrounding spaces are kept; only
                // null is replaced with empty.
                tempString = tempString + enc.stringEncryption(VendorID == null ? "" : VendorID.ToString()) + "##";
                // AddressID at index 30 is also written unconditionally, like VendorNbr.
                tempString = tempString + enc.stringEncryption(AddressID.ToString()) + "##";
                tempString = tempString + enc.stringEncryption(NonIftaMilg == null ? "" : NonIftaMilg.ToString()) + "##";
                tempString = tempString + enc.stringEncryption(JurDeptName == null ? "" : JurDeptName.ToString()) + "##";
                tempString = tempString + enc.stringEncryption(Rpcf == null ? "" : Rpcf.ToString()) + "##";
                tempString = tempString + enc.stringEncryption(InternetAddr == null ? "" : InternetAddr.ToString()) + "##";
                tempString = tempString + enc.stringEncryption(AppType == null ? "" : AppType.ToString()) + "##";
                // The effective date comes last, at index 36, and is read from the field directly.
                // A non-MinValue date is formatted the same way as the other dates.
                tempString = tempString + enc.stringEncryption(maxWeightEffectiveDate == DateTime.MinValue? "" : maxWeightEffectiveDate.ToString()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }

        /// <summary>
        /// Restores every field from a string produced by getString. A failure in decryption or in
        /// any conversion propagates to the caller, and properties assigned before the failing one
        /// keep their new values.
        /// </summary>
        public void setObject(String tempString)
        {
            // Must equal the thirty-seven pieces getString writes; the decryption call is told to
            // return exactly this many.
            int numberOfFields = 37;
            String[] st = new String[numberOfFields];
            DtoEncryptDecrypt enc = new DtoEncryptDecrypt();

            try
            {
                int j = 0;
                st = enc.stringDecryption(tempString, numberOfFields);
                // Assignments follow getString's order one slot at a time through j. Inserting a
                // field in one method without the other, or without updating numberOfFields,
                // shifts every later value into the wrong property.
                BaseJurF = st[j++];
                BondholderF = st[j++];
                ClearinghouseF = st[j++];
                CountryCodeInd = st[j++];
                EstimatedMi = st[j++];
                Heading1Txt = st[j++];
                Heading2Txt = st[j++];
                IftaJurF = st[j++];
                EmailAddr = st[j++];
                IrpJurF = st[j++];
                Jur = st[j++];
                JurAddrLine1 = st[j++];
                JurAddrLine2 = st[j++];
                JurCity = st[j++];
                JurContactName = st[j++];
                JurFax = st[j++];
                JurName = st[j++];
                JurPhone = st[j++];
                // JurSrvcTs comes from index 18. It must parse the text that JurSrvcTs.ToString
                // produced, so the writer and reader need a compatible date format.
                JurSrvcTs = StringUtil.ConvertToDateTime(st[j++]);
                JurZip = st[j++];
                // LastUpdTs at index 20 is read the same way as the other dates.
                LastUpdTs = StringUtil.ConvertToDateTime(st[j++]);
                LastUpdUserid = st[j++];
                MaxWeight = st[j++];
                PermitF = st[j++];
                PrismF = st[j++];
                RecapF = st[j++];
                RenEstMi = st[j++];
                Tin = st[j++];
                // The two int fields, at indices 28 and 30, are converted through
                // StringUtil.ConvertToInt rather than Convert.ToInt32.
                VendorNbr = StringUtil.ConvertToInt(st[j++]);
                VendorID = st[j++];
                AddressID = StringUtil.ConvertToInt(st[j++]);
                NonIftaMilg = st[j++];
                JurDeptName = st[j++];
                Rpcf = st[j++];
                InternetAddr = st[j++];
                AppType = st[j++];
                // Index 36 is the last slot, after which j equals numberOfFields. This mirrors the
                // effective date being the final piece written by getString.
                maxWeightEffectiveDate = StringUtil.ConvertToDateTime(st[j++]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
