/*
 * Holds one escrow deposit record as private fields behind Java-style get/set pairs, with OfficeId
 * and WorkStationId as properties, and turns the record into a single string and back. getString
 * runs each of 18 fields through DtoEncryptDecrypt.stringEncryption and appends "##" after each
 * one. setObject hands the whole string to stringDecryption and assigns tokens 0 to 17 back in the
 * same order. Because the two methods share that field order, a field that is added, removed or
 * moved must change in both at the same position.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class EscrowDepositDto
    {
        #region attribute declarations
        private int prepayId;
        private string depositType;
        private int can;
        private short fleetNbr;
        private short fleetExpYr;
        private short fleetExpMnth;
        private short supNbr;
        private string fuelType;
        private string prepayStatus;
        private int invoiceNbr;
        private int escrowUid;
        private string appType;
        private int financialTrans;
        /// <summary>
        /// createTs and lastUpdTs use DateTime.MinValue, the DateTime default, to mean unset;
        /// getString writes that as empty text and setObject turns empty text back into MinValue.
        /// </summary>
        private DateTime createTs;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string officeId;
        private string workStationId;
        /// <summary>
        /// Each instance owns its logger, which traces the start and end of getString and setObject
        /// and records their failures.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(EscrowDepositDto));
        #endregion
        #region methods
        public int getPrepayId()
        {
            return this.prepayId;
        }

        public void setPrepayId(int value)
        {
            this.prepayId = value;
        }

        public string getDepositType()
        {
            return this.depositType;
        }

        public void setDepositType(string value)
        {
            this.depositType = value;
        }

        public int getCan()
        {
            return this.can;
        }

        public void setCan(int value)
        {
            this.can = value;
        }

        public short getFleetNbr()
        {
            return this.fleetNbr;
        }

        public void setFleetNbr(short value)
        {
            this.fleetNbr = value;
        }

        public short getFleetExpYr()
        {
            return this.fleetExpYr;
        }

        public void setFleetExpYr(short value)
        {
            this.fleetExpYr = value;
        }

        public short getFleetExpMnth()
        {
            return this.fleetExpMnth;
        }

        public void setFleetExpMnth(short value)
        {
            this.fleetExpMnth = value;
        }

        public short getSupNbr()
        {
            return this.supNbr;
        }

        public void setSupNbr(short value)
        {
            this.supNbr = value;
        }

        public string getFuelType()
        {
            return this.fuelType;
        }

        public void setFuelType(string value)
        {
            this.fuelType = value;
        }

        public string getPrepayStatus()
        {
            return this.prepayStatus;
        }

        public void setPrepayStatus(string value)
        {
            this.prepayStatus = value;
        }

        public int getInvoiceNbr()
        {
            return this.invoiceNbr;
        }

        public void setInvoiceNbr(int value)
        {
            this.invoiceNbr = value;
        }

        public int getEscrowUid()
        {
            return this.escrowUid;
        }

        public void setEscrowUid(int value)
        {
            this.escrowUid = value;
        }

        public string getAppType()
        {
            return this.appType;
        }

        public void setAppType(string value)
        {
            this.appType = value;
        }

        public int getFinancialTrans()
        {
            return this.financialTrans;
        }

        public void setFinancialTrans(int value)
        {
            this.financialTrans = value;
        }

        public DateTime getCreateTs()
        {
            return this.createTs;
        }

        public void setCreateTs(DateTime value)
        {
            this.createTs = value;
        }

        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        public string getLastUpdUserId()
        {
            return this.lastUpdUserId;
        }

        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }

        public string OfficeId
        {
            get { return this.officeId; }
            set { this.officeId = value; }
        }

        public string WorkStationId
        {
            get { return this.workStationId; }
            set { this.workStationId = value; }
        }


        /// <summary>
        /// Builds the string by concatenation, one encrypted segment per field, each followed by
        /// "##", so the result ends in "##". Month is written before year (positions 4 and 5), and
        /// setObject reads them in that order.
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            logger.debug("start - EscrowDepositDto.getString()");
            try
            {
                // Numeric fields have no unset marker: a zero prepayId is written as "0", and 42
                // becomes the encryption of "42" followed by "##".
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getPrepayId())) + "##";
                // Null string fields are written as empty text, so null and empty cannot be told
                // apart in the resulting string.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(getDepositType() == null ? "" : Convert.ToString(getDepositType())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getCan())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getFleetNbr())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getFleetExpMnth())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getFleetExpYr())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getSupNbr())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(getFuelType() == null ? "" : Convert.ToString(getFuelType())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(getPrepayStatus() == null ? "" : Convert.ToString(getPrepayStatus())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(getInvoiceNbr().ToString()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(getEscrowUid().ToString()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(getAppType() == null ? "" : Convert.ToString(getAppType())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(getFinancialTrans().ToString()) + "##";
                // MinValue becomes empty text; any other timestamp uses DateTime.ToString(), the
                // current culture's general format, which setObject parses back with
                // StringUtil.ConvertToDateTime.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(getCreateTs() == System.DateTime.MinValue ? "" : getCreateTs().ToString()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(getLastUpdTs() == System.DateTime.MinValue ? "" : getLastUpdTs().ToString()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(getLastUpdUserId() == null ? "" : Convert.ToString(getLastUpdUserId())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : Convert.ToString(OfficeId)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
            }
            catch (Exception ex)
            {
                // Logs the innermost exception with the full one attached, then rethrows, so the
                // caller still sees the failure and the closing debug line is not written.
                logger.fatal("Exception - EscrowDepositDto.getString() : " + ex.GetBaseException().ToString(), ex);
                throw ex;
            }
            logger.debug("end - EscrowDepositDto.getString()");
            return tempString;
        }

        /// <summary>
        /// Rebuilds the fields from a string made by getString; tokens are read by fixed index, so
        /// the input must carry the fields in getString's order.
        /// </summary>
        public void setObject(string escrowString)
        {
            // 19 is the token count passed to stringDecryption; only indexes 0 to 17 are read
            // here.
            int intToken = 19;
            // This array is replaced by the one stringDecryption returns.
            string[] tempToken = new string[intToken];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            logger.debug("start - EscrowDepositDto.setObject()");
            try
            {
                tempToken = dtoEncryptDecrypt.stringDecryption(escrowString, intToken);
                // Convert.ToInt32 turns a null token into 0 but throws FormatException on empty or
                // non-numeric text, which the catch below logs and rethrows.
                setPrepayId(Convert.ToInt32(tempToken[0]));
                setDepositType(tempToken[1]);
                setCan(Convert.ToInt32(tempToken[2]));
                setFleetNbr(Convert.ToInt16(tempToken[3]));
                // Index 4 is the month and index 5 the year, the order in which getString writes
                // them.
                setFleetExpMnth(Convert.ToInt16(tempToken[4]));
                setFleetExpYr(Convert.ToInt16(tempToken[5]));
                setSupNbr(Convert.ToInt16(tempToken[6]));
                setFuelType(tempToken[7]);
                setPrepayStatus(tempToken[8]);
                setInvoiceNbr(Convert.ToInt32(tempToken[9]));
                setEscrowUid(Convert.ToInt32(tempToken[10]));
                setAppType(tempToken[11]);
                setFinancialTrans(Convert.ToInt32(tempToken[12]));
                // Empty text restores DateTime.MinValue, reversing getString; a null token would
                // throw on Equals and go to the catch.
                setCreateTs(tempToken[13].Equals("") ? System.DateTime.MinValue : StringUtil.ConvertToDateTime(tempToken[13]));
                setLastUpdTs(tempToken[14].Equals("") ? System.DateTime.MinValue : StringUtil.ConvertToDateTime(tempToken[14]));
                setLastUpdUserId(tempToken[15]);
                // Assigns the backing field directly, with the same effect as the OfficeId setter.
                this.officeId = tempToken[16];
                // Reads WorkStationId from index 17, matching the 18th field written by getString.
                this.WorkStationId = tempToken[17];
            }
            catch (Exception ex)
            {
                // Same handling as getString: log the base exception, then rethrow.
                logger.fatal("Exception - EscrowDepositDto.setObject() : " + ex.GetBaseException().ToString(), ex);
                throw ex;
            }
            logger.debug("end - EscrowDepositDto.setObject()");
        }

        #endregion
    }
}
