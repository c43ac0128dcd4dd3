/*
 * Holds one event log record and converts it to and from a "##"-delimited string of individually
 * encrypted values. getString turns each property into text, trimming non-null strings and writing
 * unset timestamps as empty. It then encrypts each piece and appends "##". setObject passes the
 * string and an expected part count to DtoEncryptDecrypt.stringDecryption and assigns the returned
 * entries to the properties by position. The copy constructor duplicates all fields through their
 * getters.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class McsEventLogDto
    {
        private int accountNbr;
        private string applicationType;
        private int cabCardNbr;
        /// <summary>
        /// createTs and eventTs both default to DateTime.MinValue, which getString writes as an
        /// empty string.
        /// </summary>
        private DateTime createTs;
        private string createUserid;
        private DateTime eventTs;
        private string eventType;
        private string eventdata;
        private decimal feeAmount;
        private string feeType;
        private short flExpCcyy;
        private short flExpMm;
        private short flNbr;
        private string officeId;
        private int ooApplicationNbr;
        private int ooPermitNbr;
        private string permitNbr;
        private string plateNbr;
        private int regId;
        private string reprintF;
        private string stkrNbr;
        /// <summary>
        /// supNbr and uid are int here, so they are read back with Convert.ToInt32, not
        /// Convert.ToInt16.
        /// </summary>
        private int supNbr;
        private string supType;
        private int uid;
        private int vehId;
        private string vinI;
        private int wgtGroupNbr;
        private string workStationId;

        //	 Default Constructor
        public McsEventLogDto() { }
		
        /// <summary>
        /// Copies each field from the source through its getter. Value fields become independent,
        /// and strings are shared but immutable. A null source throws NullReferenceException.
        /// </summary>
        public McsEventLogDto(McsEventLogDto mcsEventLog)
        {
                this.accountNbr = mcsEventLog.AccountNbr;
                this.applicationType = mcsEventLog.ApplicationType;
                this.cabCardNbr = mcsEventLog.CabCardNbr;
                this.createTs = mcsEventLog.CreateTs;
                this.createUserid = mcsEventLog.CreateUserid;
                this.eventTs = mcsEventLog.EventTs;
                this.eventType = mcsEventLog.EventType;
                this.eventdata = mcsEventLog.Eventdata;
                this.feeAmount = mcsEventLog.FeeAmount;
                this.feeType = mcsEventLog.FeeType;
                this.flExpCcyy = mcsEventLog.FlExpCcyy;
                this.flExpMm = mcsEventLog.FlExpMm;
                this.flNbr = mcsEventLog.FlNbr;
                this.officeId = mcsEventLog.OfficeId;
                this.ooApplicationNbr = mcsEventLog.OoApplicationNbr;
                this.ooPermitNbr = mcsEventLog.OoPermitNbr;
                this.permitNbr = mcsEventLog.PermitNbr;
                this.plateNbr = mcsEventLog.PlateNbr;
                this.regId = mcsEventLog.RegId;
                this.reprintF = mcsEventLog.ReprintF;
                this.stkrNbr = mcsEventLog.StkrNbr;
                this.supNbr = mcsEventLog.SupNbr;
                this.supType = mcsEventLog.SupType;
                this.uid = mcsEventLog.Uid;
                this.vehId = mcsEventLog.VehId;
                this.vinI = mcsEventLog.VinI;
                this.wgtGroupNbr = mcsEventLog.WgtGroupNbr;
                this.workStationId = mcsEventLog.WorkStationId;
        }

        //	 Getter and Setter methods

        public int AccountNbr
        {
            get
            {
                return this.accountNbr;
            }
            set
            {
                this.accountNbr = value;
            }
        }

        public string ApplicationType
        {
            get
            {
                return this.applicationType;
            }
            set
            {
                this.applicationType = value;
            }
        }

        public int CabCardNbr
        {
            get
            {
                return this.cabCardNbr;
            }
            set
            {
                this.cabCardNbr = value;
            }
        }

        public DateTime CreateTs
        {
            get
            {
                return this.createTs;
            }
            set
            {
                this.createTs = value;
            }
        }

        public string CreateUserid
        {
            get
            {
                return this.createUserid;
            }
            set
            {
                this.createUserid = value;
            }
        }

        public DateTime EventTs
        {
            get
            {
                return this.eventTs;
            }
            set
            {
                this.eventTs = value;
            }
        }

        public string EventType
        {
            get
            {
                return this.eventType;
            }
            set
            {
                this.eventType = value;
            }
        }

        public string Eventdata
        {
            get
            {
                return this.eventdata;
            }
            set
            {
                this.eventdata = value;
            }
        }

        public decimal FeeAmount
        {
            get
            {
                return this.feeAmount;
            }
            set
            {
                this.feeAmount = value;
            }
        }

        public string FeeType
        {
            get
            {
                return this.feeType;
            }
            set
            {
                this.feeType = value;
            }
        }

        public short FlExpCcyy
        {
            get
            {
                return this.flExpCcyy;
            }
            set
            {
                this.flExpCcyy = value;
            }
        }

        public short FlExpMm
        {
            get
            {
                return this.flExpMm;
            }
            set
            {
                this.flExpMm = value;
            }
        }

        public short FlNbr
        {
            get
            {
                return this.flNbr;
            }
            set
            {
                this.flNbr = value;
            }
        }

        public string OfficeId
        {
            get
            {
                return this.officeId;
            }
            set
            {
                this.officeId = value;
            }
        }

        public int OoApplicationNbr
        {
            get
            {
                return this.ooApplicationNbr;
            }
            set
            {
                this.ooApplicationNbr = value;
            }
        }

        public int OoPermitNbr
        {
            get
            {
                return this.ooPermitNbr;
            }
            set
            {
                this.ooPermitNbr = value;
            }
        }

        public string PermitNbr
        {
            get
            {
                return this.permitNbr;
            }
            set
            {
                this.permitNbr = value;
            }
        }

        public string PlateNbr
        {
            get
            {
                return this.plateNbr;
            }
            set
            {
                this.plateNbr = value;
            }
        }

        public int RegId
        {
            get
            {
                return this.regId;
            }
            set
            {
                this.regId = value;
            }
        }

        public string ReprintF
        {
            get
            {
                return this.reprintF;
            }
            set
            {
                this.reprintF = value;
            }
        }

        public string StkrNbr
        {
            get
            {
                return this.stkrNbr;
            }
            set
            {
                this.stkrNbr = value;
            }
        }

        public int SupNbr
        {
            get
            {
                return this.supNbr;
            }
            set
            {
                this.supNbr = value;
            }
        }

        public string SupType
        {
            get
            {
                return this.supType;
            }
            set
            {
                this.supType = value;
            }
        }

        public int Uid
        {
            get
            {
                return this.uid;
            }
            set
            {
                this.uid = value;
            }
        }

        public int VehId
        {
            get
            {
                return this.vehId;
            }
            set
            {
                this.vehId = value;
            }
        }

        public string VinI
        {
            get
            {
                return this.vinI;
            }
            set
            {
                this.vinI = value;
            }
        }

        public int WgtGroupNbr
        {
            get
            {
                return this.wgtGroupNbr;
            }
            set
            {
                this.wgtGroupNbr = value;
            }
        }

        public string WorkStationId
        {
            get
            {
                return workStationId;
            }


            set
            {
                workStationId = value;
            }
        }

        /// <summary>
        /// Concatenates one encrypted piece per property, each followed by "##", the last included.
        /// The order here is the contract with setObject: moving one line shifts every later value
        /// into the wrong property when read back.
        /// </summary>
        public string getString()
        {
            string tempStr = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                // Null becomes "" and other strings are trimmed. The restored value is therefore
                // the trimmed text, and an originally null field comes back as whatever decrypting
                // "" yields.
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(ApplicationType == null ? "" : ApplicationType.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(CabCardNbr)) + "##";
                // DateTime.ToString() uses the current culture and drops fractional seconds.
                // CreateTs and EventTs come back from setObject at whole-second precision, parsed
                // by StringUtil.ConvertToDateTime.
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(EventTs == DateTime.MinValue ? "" : EventTs.ToString()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(EventType == null ? "" : EventType.Trim()) + "##";
                // The event data text is trimmed like the other strings before it is encrypted.
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Eventdata == null ? "" : Eventdata.Trim()) + "##";
                // The decimal is written with the current culture's separator and parsed back by
                // Convert.ToDecimal under the current culture. For example, 7.25 becomes "7.25"
                // where the separator is a dot.
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FeeAmount)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(FeeType == null ? "" : FeeType.Trim()) + "##";
                // The two short fields and FlNbr are written as digits and read back with
                // Convert.ToInt16, which only accepts -32768 to 32767.
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FlExpCcyy)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FlExpMm)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FlNbr)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(OoApplicationNbr)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(OoPermitNbr)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(PermitNbr == null ? "" : PermitNbr.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(PlateNbr == null ? "" : PlateNbr.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(RegId)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(ReprintF == null ? "" : ReprintF.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(StkrNbr == null ? "" : StkrNbr.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(SupNbr)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(SupType == null ? "" : SupType.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Uid)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(VehId)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(VinI == null ? "" : VinI.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(WgtGroupNbr)) + "##";
                // WorkStationId is not trimmed, so any surrounding spaces survive the round trip,
                // unlike the other text fields.
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
            }
            catch (Exception e)
            {
                // Rethrows whatever conversion or encryption raised, so callers get no partial
                // string.
                throw e;
            }
            return tempStr;
        }

        /// <summary>
        /// Rebuilds the properties from getString output. The string is decrypted in one call, and
        /// each entry is then assigned by a running index k that follows getString's order.
        /// </summary>
        public void setObject(string tempString)
        {
            // Passed to stringDecryption as the expected number of parts. When fields are added or
            // removed, this value, getString and the assignments below must change together.
            int stringAttrib = 29;
            string[] arr = new string[stringAttrib];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int k = 0;
                arr = dtoEncryptDecrypt.stringDecryption(tempString, stringAttrib);
                // Convert.ToInt32 throws FormatException for empty or non-numeric text. getString
                // always writes digits for int fields, so its own output parses.
                AccountNbr = Convert.ToInt32(arr[k++]);
                ApplicationType = arr[k++];
                CabCardNbr = Convert.ToInt32(arr[k++]);
                // The empty text written for an unset timestamp reaches
                // StringUtil.ConvertToDateTime, which decides the restored value.
                CreateTs = StringUtil.ConvertToDateTime(arr[k++]);  //Conversion from string to datetime...
                CreateUserid = arr[k++];
                EventTs = StringUtil.ConvertToDateTime(arr[k++]);  //Conversion from string to datetime...
                EventType = arr[k++];
                Eventdata = arr[k++];
                FeeAmount = Convert.ToDecimal(arr[k++]);
                FeeType = arr[k++];
                FlExpCcyy = Convert.ToInt16(arr[k++]);
                FlExpMm = Convert.ToInt16(arr[k++]);
                FlNbr = Convert.ToInt16(arr[k++]);
                OfficeId = arr[k++];
                OoApplicationNbr = Convert.ToInt32(arr[k++]);
                OoPermitNbr = Convert.ToInt32(arr[k++]);
                PermitNbr = arr[k++];
                PlateNbr = arr[k++];
                RegId = Convert.ToInt32(arr[k++]);
                ReprintF = arr[k++];
                StkrNbr = arr[k++];
                // Read with Convert.ToInt32 because SupNbr is int in this DTO.
                SupNbr = Convert.ToInt32(arr[k++]);
                SupType = arr[k++];
                Uid = Convert.ToInt32(arr[k++]);
                VehId = Convert.ToInt32(arr[k++]);
                VinI = arr[k++];
                WgtGroupNbr = Convert.ToInt32(arr[k++]);
                // The last entry read, at index 27.
                WorkStationId = arr[k++];
            }
            catch (Exception e)
            {
                // If parsing fails partway, properties assigned before the failing entry keep
                // their new values when the exception propagates.
                throw e;
            }
        }
			
    }
}
