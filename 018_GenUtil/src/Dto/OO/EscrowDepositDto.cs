/*
 * Holds one escrow deposit record of sixteen values, converts it to one text and back, and logs
 * each step. getString runs each value through DtoEncryptDecrypt.stringEncryption in a fixed order
 * and appends "##" after each. setObject passes a text and the count 16 to stringDecryption and
 * assigns the returned pieces by position. The positions in setObject must match the order in
 * getString, including month before year for the fleet expiry. Failures in either method are
 * logged as fatal and passed on to the caller.
 */
using System;
using GenUtil.Util;
namespace GenUtil.Dto.OO
{
    /// <summary>
    /// GenUtil.Dto.OO.EscrowDepositDto contains Object model for Table
    /// </summary>
    public class EscrowDepositDto
    {
        /// <summary>
        /// Each instance creates its own logger tagged with this type. getString and setObject
        /// write debug lines at start and end, and a fatal line when they fail.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(EscrowDepositDto));

        #region "Attributes"
        /// <summary>
        /// Plain fields reached only through Java-style get/set pairs, with no properties; none of
        /// the setters check ranges or null.
        /// </summary>
        private int prepayId;
        private string depositType;
        private int can;
        /// <summary>
        /// The four short fields hold values from -32768 to 32767. setObject's Convert.ToInt16
        /// throws OverflowException on text outside that range, such as "40000".
        /// </summary>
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
        /// Both timestamps use DateTime.MinValue, the default for an unset DateTime field, to mean
        /// no value when converted to text.
        /// </summary>
        private DateTime createTs;
        private DateTime lastUpdTs;
        private string lastUpdUserId;


        /// <summary>
        /// set and get prepayId
        /// </summary>
        public int getPrepayId()
        {
            return prepayId;
        }
        public void setPrepayId(int value)
        {
            prepayId = value;
        }

        /// <summary>
        /// set and get depositType
        /// </summary>
        public string getDepositType()
        {
            return depositType;
        }
        public void setDepositType(string value)
        {
            depositType = value;
        }

        /// <summary>
        /// set and get can
        /// </summary>
        public int getCan()
        {
            return can;
        }
        public void setCan(int value)
        {
            can = value;
        }

        /// <summary>
        /// set and get fleetNbr
        /// </summary>
        public short getFleetNbr()
        {
            return fleetNbr;
        }
        public void setFleetNbr(short value)
        {
            fleetNbr = value;
        }

        /// <summary>
        /// set and get fleetExpYr
        /// </summary>
        public short getFleetExpYr()
        {
            return fleetExpYr;
        }
        public void setFleetExpYr(short value)
        {
            fleetExpYr = value;
        }

        /// <summary>
        /// set and get fleetExpMnth
        /// </summary>
        public short getFleetExpMnth()
        {
            return fleetExpMnth;
        }
        public void setFleetExpMnth(short value)
        {
            fleetExpMnth = value;
        }

        /// <summary>
        /// set and get supNbr
        /// </summary>
        public short getSupNbr()
        {
            return supNbr;
        }
        public void setSupNbr(short value)
        {
            supNbr = value;
        }

        /// <summary>
        /// set and get fuelType
        /// </summary>
        public string getFuelType()
        {
            return fuelType;
        }
        public void setFuelType(string value)
        {
            fuelType = value;
        }

        /// <summary>
        /// set and get prepayStatus
        /// </summary>
        public string getPrepayStatus()
        {
            return prepayStatus;
        }
        public void setPrepayStatus(string value)
        {
            prepayStatus = value;
        }

        /// <summary>
        /// set and get invoiceNbr
        /// </summary>
        public int getInvoiceNbr()
        {
            return invoiceNbr;
        }
        public void setInvoiceNbr(int value)
        {
            invoiceNbr = value;
        }

        /// <summary>
        /// set and get escrowUid
        /// </summary>
        public int getEscrowUid()
        {
            return escrowUid;
        }
        public void setEscrowUid(int value)
        {
            escrowUid = value;
        }

        /// <summary>
        /// set and get appType
        /// </summary>
        public string getAppType()
        {
            return appType;
        }
        public void setAppType(string value)
        {
            appType = value;
        }

        /// <summary>
        /// set and get financialTrans
        /// </summary>
        public int getFinancialTrans()
        {
            return financialTrans;
        }
        public void setFinancialTrans(int value)
        {
            financialTrans = value;
        }

        /// <summary>
        /// set and get createTs
        /// </summary>
        public DateTime getCreateTs()
        {
            return createTs;
        }
        public void setCreateTs(DateTime value)
        {
            createTs = value;
        }

        /// <summary>
        /// set and get lastUpdTs
        /// </summary>
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }

        /// <summary>
        /// set and get lastUpdUserId
        /// </summary>
        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        public void setLastUpdUserId(string value)
        {
            lastUpdUserId = value;
        }
        #endregion

        //--------------------------------------String Encryption of EscrowDepositDto---------
        public string getString()
        {
            // Starts empty and grows by one encrypted piece plus "##" per field, sixteen pieces in
            // all.
            string newString = "";
            DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();
            logger.debug("start - EscrowDepositDto.getString()");

            try
            {
                newString = dtoEncDec.stringEncryption(Convert.ToString(this.getPrepayId())) + "##";
                // Null text fields (depositType, fuelType, prepayStatus, appType) are written as
                // empty text. setObject stores that empty text as is and does not turn it back
                // into null.
                newString += dtoEncDec.stringEncryption(this.getDepositType() == null ? "" : Convert.ToString(this.getDepositType())) + "##";
                newString += dtoEncDec.stringEncryption(Convert.ToString(this.getCan())) + "##";
                newString += dtoEncDec.stringEncryption(Convert.ToString(this.getFleetNbr())) + "##";
                // Month is written before year here, and setObject reads index 4 as month and
                // index 5 as year, so the two places must change together.
                newString += dtoEncDec.stringEncryption(Convert.ToString(this.getFleetExpMnth())) + "##";
                newString += dtoEncDec.stringEncryption(Convert.ToString(this.getFleetExpYr())) + "##";
                newString += dtoEncDec.stringEncryption(Convert.ToString(this.getSupNbr())) + "##";
                newString += dtoEncDec.stringEncryption(this.getFuelType() == null ? "" : Convert.ToString(this.getFuelType())) + "##";
                newString += dtoEncDec.stringEncryption(this.getPrepayStatus() == null ? "" : Convert.ToString(this.getPrepayStatus())) + "##";
                newString += dtoEncDec.stringEncryption(this.getInvoiceNbr().ToString()) + "##";
                newString += dtoEncDec.stringEncryption(this.getEscrowUid().ToString()) + "##";
                newString += dtoEncDec.stringEncryption(this.getAppType() == null ? "" : Convert.ToString(this.getAppType())) + "##";
                newString += dtoEncDec.stringEncryption(this.getFinancialTrans().ToString()) + "##";
                // Timestamps equal to DateTime.MinValue are written as empty text. Others go
                // through StringUtil.DateToString, and setObject reads them back with
                // StringUtil.ConvertToDateTime.
                newString += dtoEncDec.stringEncryption(this.getCreateTs() == DateTime.MinValue ? "" : StringUtil.DateToString(this.getCreateTs())) + "##";
                newString += dtoEncDec.stringEncryption(this.getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateToString(this.getLastUpdTs())) + "##";
                newString += dtoEncDec.stringEncryption(Convert.ToString(this.getLastUpdUserId())) + "##";
            }
            catch (Exception e)
            {
                // GetBaseException adds the innermost exception to the message. The exception is
                // then rethrown, so the closing debug line is skipped on failure.
                logger.fatal("Exception - EscrowDepositDto.getString() : " + e.GetBaseException(), e);
                throw e;
            }
            logger.debug("end - EscrowDepositDto.getString()");
            return newString;
        }

        //--------------------------------------String Decryption of EscrowDepositDto---------
        public void setObject(string escrowString)
        {
            //Declaring the count to decrypt
            int totElement = 16;
            // Sixteen is the number of pieces getString writes. stringDecryption receives it with
            // the text, and its result replaces this array.
            string[] arrInfo = new string[totElement];

            DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();
            logger.debug("start - EscrowDepositDto.setObject()");
            try
            {
                arrInfo = dtoEncDec.stringDecryption(escrowString, totElement);

                // Convert.ToInt32 and Convert.ToInt16 return 0 for a null piece but throw
                // FormatException on empty or non-numeric text. On a throw, fields set before it
                // keep their new values.
                this.setPrepayId(Convert.ToInt32(arrInfo[0]));
                this.setDepositType(arrInfo[1]);
                this.setCan(Convert.ToInt32(arrInfo[2]));
                this.setFleetNbr(Convert.ToInt16(arrInfo[3]));
                this.setFleetExpMnth(Convert.ToInt16(arrInfo[4]));
                this.setFleetExpYr(Convert.ToInt16(arrInfo[5]));
                this.setSupNbr(Convert.ToInt16(arrInfo[6]));
                this.setFuelType(arrInfo[7]);
                this.setPrepayStatus(arrInfo[8]);
                this.setInvoiceNbr(Convert.ToInt32(arrInfo[9]));
                this.setEscrowUid(Convert.ToInt32(arrInfo[10]));
                this.setAppType(arrInfo[11]);
                this.setFinancialTrans(Convert.ToInt32(arrInfo[12]));
                // Empty text restores DateTime.MinValue, matching how getString writes an unset
                // timestamp.
                this.setCreateTs(arrInfo[13].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arrInfo[13]));
                this.setLastUpdTs(arrInfo[14].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arrInfo[14]));
                // Stored as read, so empty text stays empty rather than becoming null.
                this.setLastUpdUserId(arrInfo[15]);
            }
            catch (Exception e)
            {
                // Logged as fatal with the base exception and rethrown to the caller; fields
                // already assigned are not reset.
                logger.fatal("Exception - EscrowDepositDto.setObject() : " + e.GetBaseException(), e);
                throw e;
            }
            logger.debug("end - EscrowDepositDto.setObject()");
        }
    }
}
