/*
 * Holds one county treasurer address record as plain fields with get/set properties, and turns it
 * to and from a single string. getString passes each of the fourteen fields, in a fixed order,
 * through a DtoEncryptDecrypt instance's stringEncryption and appends "##" after each. setObject
 * hands the whole string to stringDecryption with a count of 14 and assigns the returned tokens
 * back to the properties in that same order. The two methods are linked only by this field order
 * and count, so a field added, removed or moved in one must be matched in the other.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class CdCountyTreasurerDto
    {
        #region private variables
        private string addrLine1;
        private int addrSeq;
        private DateTime cdEffDt;
        private string city;
        private string county;
        private DateTime createTs;
        private string createUserid;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string locNbr;
        private string officeId;
        private string state;
        private int vendorId;
        private string zip;
        #endregion

        #region Constructors
        public CdCountyTreasurerDto()
        {
        }

        /// <summary>
        /// Copies every field from the given record. All fields are strings or value types, so the
        /// new object shares no changeable state with the source. A null argument throws
        /// NullReferenceException at the first property read.
        /// </summary>
        public CdCountyTreasurerDto(CdCountyTreasurerDto cdCountyTreasurer)
        {
            this.addrLine1 = cdCountyTreasurer.AddrLine1;
            this.addrSeq = cdCountyTreasurer.AddrSeq;
            this.cdEffDt = cdCountyTreasurer.CdEffDt;
            this.city = cdCountyTreasurer.City;
            this.county = cdCountyTreasurer.County;
            this.createTs = cdCountyTreasurer.CreateTs;
            this.createUserid = cdCountyTreasurer.CreateUserid;
            this.lastUpdTs = cdCountyTreasurer.LastUpdTs;
            this.lastUpdUserid = cdCountyTreasurer.LastUpdUserid;
            this.locNbr = cdCountyTreasurer.LocNbr;
            this.officeId = cdCountyTreasurer.OfficeId;
            this.state = cdCountyTreasurer.State;
            this.vendorId = cdCountyTreasurer.VendorId;
            this.zip = cdCountyTreasurer.Zip;
        }
        #endregion

        #region public properties
        public string AddrLine1
        {
            get { return addrLine1; }
            set { addrLine1 = value; }
        }

        public int AddrSeq
        {
            get { return addrSeq; }
            set { addrSeq = value; }
        }

        public DateTime CdEffDt
        {
            get { return cdEffDt; }
            set { cdEffDt = value; }
        }

        public string City
        {
            get { return city; }
            set { city = value; }
        }

        public string County
        {
            get { return county; }
            set { county = value; }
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

        public string LocNbr
        {
            get { return locNbr; }
            set { locNbr = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public string State
        {
            get { return state; }
            set { state = value; }
        }

        public int VendorId
        {
            get { return vendorId; }
            set { vendorId = value; }
        }

        public string Zip
        {
            get { return zip; }
            set { zip = value; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Builds the result one field at a time in declaration order. Each piece is the
        /// stringEncryption result followed by "##", so fourteen fields give fourteen "##" markers
        /// and the result always ends with one.
        /// </summary>
        public string getString()
        {
            string encryptString = "";
            DtoEncryptDecrypt edVal = new DtoEncryptDecrypt();
            try
            {
                // Null strings are written as empty and others are trimmed, so an AddrLine1 of "
                // 12 Main St " comes back from setObject as "12 Main St", and a null is written
                // exactly like "".
                encryptString = encryptString + edVal.stringEncryption((AddrLine1 == null ? "" : AddrLine1.Trim())) + "##";
                // Integer fields are always written, so an AddrSeq or VendorId of 0 goes out as
                // "0" rather than empty.
                encryptString = encryptString + edVal.stringEncryption(Convert.ToString(AddrSeq)) + "##";
                // An unset DateTime holds DateTime.MinValue, which is written as empty instead of
                // being formatted by StringUtil.DateTimeToString.
                encryptString = encryptString + edVal.stringEncryption((CdEffDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CdEffDt))) + "##";
                encryptString = encryptString + edVal.stringEncryption((City == null ? "" : City.Trim())) + "##";
                encryptString = encryptString + edVal.stringEncryption((County == null ? "" : County.Trim())) + "##";
                encryptString = encryptString + edVal.stringEncryption((CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs))) + "##";
                encryptString = encryptString + edVal.stringEncryption((CreateUserid == null ? "" : CreateUserid.Trim())) + "##";
                encryptString = encryptString + edVal.stringEncryption((LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs))) + "##";
                encryptString = encryptString + edVal.stringEncryption((LastUpdUserid == null ? "" : LastUpdUserid.Trim())) + "##";
                encryptString = encryptString + edVal.stringEncryption((LocNbr == null ? "" : LocNbr.Trim())) + "##";
                encryptString = encryptString + edVal.stringEncryption((OfficeId == null ? "" : OfficeId.Trim())) + "##";
                encryptString = encryptString + edVal.stringEncryption((State == null ? "" : State.Trim())) + "##";
                encryptString = encryptString + edVal.stringEncryption(Convert.ToString(VendorId)) + "##";
                encryptString = encryptString + edVal.stringEncryption((Zip == null ? "" : Zip.Trim())) + "##";
            }
            catch (Exception exp)
            {
                throw exp;
            }
            return encryptString;
        }

        /// <summary>
        /// Rebuilds the fields from a string made by getString. The count given to stringDecryption
        /// must equal the number of fields getString writes, and the ind++ steps must follow the
        /// same order, or values land in the wrong properties.
        /// </summary>
        public void setObject(string tempString)
        {
            int numberParam = 14;
            string[] tokens = new string[numberParam];
            DtoEncryptDecrypt edVal = new DtoEncryptDecrypt();
            try
            {
                int ind = 0;
                // The reads below use indexes 0 to 13, so the returned array must hold at least 14
                // tokens; a shorter one throws IndexOutOfRangeException.
                tokens = edVal.stringDecryption(tempString, numberParam);
                AddrLine1 = tokens[ind++];
                // AddrSeq and VendorId go through Convert.ToInt32, which throws FormatException on
                // an empty or non-numeric token; getString never writes these two as empty.
                AddrSeq = Convert.ToInt32(tokens[ind++]);
                CdEffDt = StringUtil.ConvertToDateTime(tokens[ind++]);
                City = tokens[ind++];
                County = tokens[ind++];
                CreateTs = StringUtil.ConvertToDateTime(tokens[ind++]);
                CreateUserid = tokens[ind++];
                LastUpdTs = StringUtil.ConvertToDateTime(tokens[ind++]);
                LastUpdUserid = tokens[ind++];
                LocNbr = tokens[ind++];
                OfficeId = tokens[ind++];
                State = tokens[ind++];
                VendorId = Convert.ToInt32(tokens[ind++]);
                Zip = tokens[ind++];
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion
    }
}
