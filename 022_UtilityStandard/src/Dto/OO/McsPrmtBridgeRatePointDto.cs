/*
 * Carries one link between a bridge and a rate point, keyed by the bridge and rate-point uid and
 * sequence numbers, plus audit fields such as the last update time and user. getString turns the
 * ten fields into one text record: each value is passed through DtoEncryptDecrypt.stringEncryption
 * and followed by "##". setObject reads such a record back in the same order. The two methods
 * share no state beyond the properties, so their field order must stay aligned, and adding a field
 * means changing both lists and the count in setObject.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class McsPrmtBridgeRatePointDto
    {
        private string baseJur;
        private int bridgeSeqNbr;
        private int bridgeUid1;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private int ratePointSeqNbr;
        private int ratePointUid1;
        private string supportUserid;
        private string workstationId;

        public McsPrmtBridgeRatePointDto() { }

        /// <summary>
        /// Copies each of the ten fields from the source. Strings are shared references, which is
        /// harmless because strings are immutable. A null argument throws NullReferenceException on
        /// the first read.
        /// </summary>
        public McsPrmtBridgeRatePointDto(McsPrmtBridgeRatePointDto mcsPrmtBridgeRatePoint)
        {
            this.baseJur = mcsPrmtBridgeRatePoint.BaseJur;
            this.bridgeSeqNbr = mcsPrmtBridgeRatePoint.BridgeSeqNbr;
            this.bridgeUid1 = mcsPrmtBridgeRatePoint.BridgeUid1;
            this.lastUpdTs = mcsPrmtBridgeRatePoint.LastUpdTs;
            this.lastUpdUserid = mcsPrmtBridgeRatePoint.LastUpdUserid;
            this.officeId = mcsPrmtBridgeRatePoint.OfficeId;
            this.ratePointSeqNbr = mcsPrmtBridgeRatePoint.RatePointSeqNbr;
            this.ratePointUid1 = mcsPrmtBridgeRatePoint.RatePointUid1;
            this.supportUserid = mcsPrmtBridgeRatePoint.SupportUserid;
            this.workstationId = mcsPrmtBridgeRatePoint.WorkstationId;
        }

        /**<summary>BaseJur</summary>*/
        public string BaseJur
        {
            set { this.baseJur = value; }
            get { return this.baseJur; }
        }

        /**<summary>BridgeSeqNbr</summary>*/
        public int BridgeSeqNbr
        {
            set { this.bridgeSeqNbr = value; }
            get { return this.bridgeSeqNbr; }
        }

        /**<summary>BridgeUid1</summary>*/
        public int BridgeUid1
        {
            set { this.bridgeUid1 = value; }
            get { return this.bridgeUid1; }
        }

        /**<summary>LastUpdTs</summary>*/
        public DateTime LastUpdTs
        {
            set { this.lastUpdTs = value; }
            get { return this.lastUpdTs; }
        }

        /**<summary>LastUpdUserid</summary>*/
        public string LastUpdUserid
        {
            set { this.lastUpdUserid = value; }
            get { return this.lastUpdUserid; }
        }

        /**<summary>OfficeId</summary>*/
        public string OfficeId
        {
            set { this.officeId = value; }
            get { return this.officeId; }
        }

        /**<summary>RatePointSeqNbr</summary>*/
        public int RatePointSeqNbr
        {
            set { this.ratePointSeqNbr = value; }
            get { return this.ratePointSeqNbr; }
        }

        /**<summary>RatePointUid1</summary>*/
        public int RatePointUid1
        {
            set { this.ratePointUid1 = value; }
            get { return this.ratePointUid1; }
        }

        /**<summary>SupportUserid</summary>*/
        public string SupportUserid
        {
            set { this.supportUserid = value; }
            get { return this.supportUserid; }
        }

        /**<summary>WorkstationId</summary>*/
        public string WorkstationId
        {
            set { this.workstationId = value; }
            get { return this.workstationId; }
        }

        /// <summary>
        /// Fields go out in a fixed order with "##" after each one, the last included, so ten
        /// fields give ten separators. Null strings become empty fields and other strings are
        /// trimmed, so " TX " is written as TX. Integers are formatted with Convert.ToString, which
        /// uses the current culture.
        /// </summary>
        public string getString()

        {
            string clientString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                clientString += dtoEncryptDecrypt.stringEncryption(BaseJur == null ? "" : BaseJur.Trim()) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(BridgeSeqNbr)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(BridgeUid1)) + "##";
                // An unset LastUpdTs is still DateTime.MinValue, the default for DateTime, and is
                // written as an empty field instead of a formatted date.
                clientString += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(RatePointSeqNbr)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(RatePointUid1)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(SupportUserid == null ? "" : SupportUserid.Trim()) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
			}
            catch (Exception e)
            {
                // Any exception from the encryption helper or StringUtil reaches the caller, and
                // no partial string is returned.
                throw e;
            }
            return clientString;
        }

        /// <summary>
        /// Reverses getString. tempString is handed to stringDecryption together with the expected
        /// field count, and the returned array is read by a running index in exactly the order
        /// getString writes. Text fields are stored as decoded, numbers go through Convert.ToInt32,
        /// and the timestamp goes through StringUtil.ConvertToDateTime.
        /// </summary>
        public void setObject(string tempString)
        {
            // Must equal the number of fields written by getString, which is ten here.
            int ct = 10;
            string[] strings = new string[ct];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                strings = dtoEncryptDecrypt.stringDecryption(tempString, ct);
                BaseJur = strings[i++];
                // Convert.ToInt32 throws FormatException on text that is not a whole number.
                // Properties set before the failure keep their new values, so the object can be
                // left half updated.
                BridgeSeqNbr = Convert.ToInt32(strings[i++]);
                BridgeUid1 = Convert.ToInt32(strings[i++]);
                LastUpdTs = StringUtil.ConvertToDateTime(strings[i++]);
                LastUpdUserid = strings[i++];
                OfficeId = strings[i++];
                RatePointSeqNbr = Convert.ToInt32(strings[i++]);
                RatePointUid1 = Convert.ToInt32(strings[i++]);
                SupportUserid = strings[i++];
                WorkstationId = strings[i++];
			}
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
