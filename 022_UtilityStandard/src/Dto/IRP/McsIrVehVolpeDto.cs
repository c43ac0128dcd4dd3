/*
 * Holds one vehicle record's 23 values in private fields behind plain get/set properties, and
 * moves them to and from a single encrypted string. getString encrypts each value on its own with
 * DtoEncryptDecrypt and joins the pieces with "##" in a fixed order. setObject hands the whole
 * string to stringDecryption and assigns the returned pieces back by position in that same order.
 * The copy constructor fills every field from another instance's properties. A field added,
 * removed or moved must change in the same position in both getString and setObject, or values
 * land in the wrong properties.
 */
using System;
using System.Linq;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// McsIrVehVolpeDto.
    /// </summary>
    public class McsIrVehVolpeDto
    {
        /// <summary>
        /// None of these fields is validated. A property can hold any value its type allows,
        /// including null strings and DateTime.MinValue dates, and getString writes most of those
        /// as empty text before encryption.
        /// </summary>
        private int accountNbr;
        private string carrierIntrastateNhm;
        private DateTime createTs;
        private string createUserid;
        private string entityType;
        private short flExpCcyy;
        private short flExpMm;
        private short flNbr;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string mcmisStatus;
        private int mcsipLevel;
        private string plateNbr;
        private DateTime regIssueDt;
        private DateTime runDt;
        private short supNbr;
        private int tin;
        private int uid;
        private int usdotNbr;
        private int oldUsdotNbr;
        private string vinId;
        private string workStationId;
        private string officeId;
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public McsIrVehVolpeDto()
        {
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        public McsIrVehVolpeDto(McsIrVehVolpeDto mcsIrVehVolpe)
        {
            // Reads go through the source's public properties. A null source throws
            // NullReferenceException at this first read, before any field is set.
            accountNbr = mcsIrVehVolpe.AccountNbr;
            carrierIntrastateNhm = mcsIrVehVolpe.CarrierIntrastateNhm;
            createTs = mcsIrVehVolpe.CreateTs;
            createUserid = mcsIrVehVolpe.CreateUserid;
            entityType = mcsIrVehVolpe.EntityType;
            flExpCcyy = mcsIrVehVolpe.FlExpCcyy;
            flExpMm = mcsIrVehVolpe.FlExpMm;
            flNbr = mcsIrVehVolpe.FlNbr;
            lastUpdTs = mcsIrVehVolpe.LastUpdTs;
            lastUpdUserid = mcsIrVehVolpe.LastUpdUserid;
            mcmisStatus = mcsIrVehVolpe.McmisStatus;
            mcsipLevel = mcsIrVehVolpe.McsipLevel;
            plateNbr = mcsIrVehVolpe.PlateNbr;
            regIssueDt = mcsIrVehVolpe.RegIssueDt;
            runDt = mcsIrVehVolpe.RunDt;
            supNbr = mcsIrVehVolpe.SupNbr;
            tin = mcsIrVehVolpe.Tin;
            uid = mcsIrVehVolpe.Uid;
            usdotNbr = mcsIrVehVolpe.UsdotNbr;
            vinId = mcsIrVehVolpe.VinId;
            workStationId = mcsIrVehVolpe.WorkStationId;
            officeId = mcsIrVehVolpe.OfficeId;
            oldUsdotNbr = mcsIrVehVolpe.OldUsdotNbr;
        }
        /// <summary>
        /// Accessors.
        /// </summary>
        public int AccountNbr
        {
            // Each accessor here reads or writes its backing field directly, with no checks or
            // formatting, so setObject and the copy constructor store values exactly as given.
            set { this.accountNbr = value; }
            get { return this.accountNbr; }
        }
        public string CarrierIntrastateNhm
        {
            set { this.carrierIntrastateNhm = value; }
            get { return this.carrierIntrastateNhm; }
        }
        public DateTime CreateTs
        {
            set { this.createTs = value; }
            get { return this.createTs; }
        }
        public string CreateUserid
        {
            set { this.createUserid = value; }
            get { return this.createUserid; }
        }
        public string EntityType
        {
            set { this.entityType = value; }
            get { return this.entityType; }
        }
        public short FlExpCcyy
        {
            set { this.flExpCcyy = value; }
            get { return this.flExpCcyy; }
        }
        public short FlExpMm
        {
            set { this.flExpMm = value; }
            get { return this.flExpMm; }
        }
        public short FlNbr
        {
            set { this.flNbr = value; }
            get { return this.flNbr; }
        }
        public DateTime LastUpdTs
        {
            set { this.lastUpdTs = value; }
            get { return this.lastUpdTs; }
        }
        public string LastUpdUserid
        {
            set { this.lastUpdUserid = value; }
            get { return this.lastUpdUserid; }
        }
        public string McmisStatus
        {
            set { this.mcmisStatus = value; }
            get { return this.mcmisStatus; }
        }
        public int McsipLevel
        {
            set { this.mcsipLevel = value; }
            get { return this.mcsipLevel; }
        }
        public string PlateNbr
        {
            set { this.plateNbr = value; }
            get { return this.plateNbr; }
        }
        public DateTime RegIssueDt
        {
            set { this.regIssueDt = value; }
            get { return this.regIssueDt; }
        }
        public DateTime RunDt
        {
            set { this.runDt = value; }
            get { return this.runDt; }
        }
        public short SupNbr
        {
            set { this.supNbr = value; }
            get { return this.supNbr; }
        }
        public int Tin
        {
            set { this.tin = value; }
            get { return this.tin; }
        }
        public int Uid
        {
            set { this.uid = value; }
            get { return this.uid; }
        }
        public int UsdotNbr
        {
            set { this.usdotNbr = value; }
            get { return this.usdotNbr; }
        }
        public int OldUsdotNbr
        {
            set { this.oldUsdotNbr = value; }
            get { return this.oldUsdotNbr; }
        }
        public string VinId
        {
            set { this.vinId = value; }
            get { return this.vinId; }
        }
        public string WorkStationId
        {
            set { this.workStationId = value; }
            get { return this.workStationId; }
        }
        public string OfficeId
        {
            set { this.officeId = value; }
            get { return this.officeId; }
        }
        /// <summary>
        /// Implements encryption of private variables. 
        /// </summary>
        public string getString()
        {
            // The result grows by one encrypted segment plus a "##" delimiter per field, so it
            // ends with a delimiter and carries 23 segments. For example, AccountNbr 12345 makes
            // the first segment stringEncryption("12345") followed by "##".
            string str = "";

            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            try
            {
                str = str + encDec.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                // String fields are null-checked and trimmed before encryption. A null value and a
                // blank value such as "  " both become empty text, so they produce the same
                // segment and cannot be told apart after a round trip.
                str = str + encDec.stringEncryption(CarrierIntrastateNhm == null ? "" : CarrierIntrastateNhm.Trim()) + "##";
                // A date equal to DateTime.MinValue, the default for an unset DateTime, is written
                // as empty text instead of being formatted by StringUtil.DateTimeToString.
                str = str + encDec.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                str = str + encDec.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                str = str + encDec.stringEncryption(EntityType == null ? "" : EntityType.Trim()) + "##";
                // Short and int values pass through Convert.ToString with no special case, so an
                // unset number is written as "0", not as empty text.
                str = str + encDec.stringEncryption(Convert.ToString(FlExpCcyy)) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(FlExpMm)) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(FlNbr)) + "##";
                str = str + encDec.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                str = str + encDec.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                str = str + encDec.stringEncryption(McmisStatus == null ? "" : McmisStatus.Trim()) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(McsipLevel)) + "##";
                str = str + encDec.stringEncryption(PlateNbr == null ? "" : PlateNbr.Trim()) + "##";
                str = str + encDec.stringEncryption(RegIssueDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(RegIssueDt)) + "##";
                str = str + encDec.stringEncryption(RunDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(RunDt)) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(SupNbr)) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(Tin)) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(Uid)) + "##";
                str = str + encDec.stringEncryption(Convert.ToString(UsdotNbr)) + "##";
                str = str + encDec.stringEncryption(VinId == null ? "" : VinId.Trim()) + "##";
                // OfficeId and WorkStationId skip the null check and Trim used for the other
                // strings. Convert.ToString(string) returns its argument unchanged, so surrounding
                // spaces are kept and a null reaches stringEncryption as is.
                str = str + encDec.stringEncryption(Convert.ToString(OfficeId)) + "##"; ;
                str = str + encDec.stringEncryption(Convert.ToString(WorkStationId)) + "##";
                // OldUsdotNbr is written last even though its field is declared earlier. setObject
                // also reads it last, and this positional agreement is what lets the two methods
                // round-trip.
                str = str + encDec.stringEncryption(Convert.ToString(OldUsdotNbr)) + "##"; ;
            }
            catch (Exception ee)
            {
                // Any failure in encryption or conversion reaches the caller, and no partial
                // string is returned.
                throw ee;
            }
            return str;
        }
        /// <summary>
        /// Sets all the private variables from string.
        /// </summary>
        public void setObject(string tempString)
        {
            // stringDecryption is given 24 as the count, while getString writes 23 segments and
            // the reads below use only positions 0 to 22.
            int stringlength = 24; 
            string[] tempFields = new string[stringlength];
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // The running index i advances once per assignment, so the statement order below
                // is the field order. That order must match getString's write order exactly.
                tempFields = encDec.stringDecryption(tempString, stringlength);
                // Convert.ToInt32 and Convert.ToInt16 throw FormatException on empty or
                // non-numeric text. They throw OverflowException when a value exceeds the target
                // range, for example "40000" for a short field. Digits written by getString from
                // these same fields parse back.
                AccountNbr = Convert.ToInt32(tempFields[i++]);
                CarrierIntrastateNhm = tempFields[i++];
                // Dates come back through StringUtil.ConvertToDateTime, including segments that
                // getString left empty for DateTime.MinValue.
                CreateTs = StringUtil.ConvertToDateTime(tempFields[i++]);
                CreateUserid = tempFields[i++];
                EntityType = tempFields[i++];
                FlExpCcyy = Convert.ToInt16(tempFields[i++]);
                FlExpMm = Convert.ToInt16(tempFields[i++]);
                FlNbr = Convert.ToInt16(tempFields[i++]);
                LastUpdTs = StringUtil.ConvertToDateTime(tempFields[i++]);
                LastUpdUserid = tempFields[i++];
                McmisStatus = tempFields[i++];
                McsipLevel = Convert.ToInt32(tempFields[i++]);
                PlateNbr = tempFields[i++];
                RegIssueDt = StringUtil.ConvertToDateTime(tempFields[i++]);
                RunDt = StringUtil.ConvertToDateTime(tempFields[i++]);
                SupNbr = Convert.ToInt16(tempFields[i++]);
                Tin = Convert.ToInt32(tempFields[i++]);
                Uid = Convert.ToInt32(tempFields[i++]);
                UsdotNbr = Convert.ToInt32(tempFields[i++]);
                VinId = tempFields[i++];
                OfficeId = tempFields[i++];
                WorkStationId = tempFields[i++];
                OldUsdotNbr = Convert.ToInt32(tempFields[i++]);
            }
            catch (Exception e)
            {
                // When a conversion fails part-way through, the properties already assigned keep
                // their new values. The exception then propagates, so the object can be left
                // partly updated.
                throw e;
            }
        }
    }
}
