/*
 * Holds a vehicle refund fee record and turns it into one encoded string and back. getString runs
 * each of seventeen fields through DtoEncryptDecrypt.stringEncryption in a fixed order and joins
 * the results with "##". setObject asks DtoEncryptDecrypt.stringDecryption for seventeen parts of
 * such a string and assigns them by position using Convert. The order in getString and the indexes
 * in setObject must match, and a field added to one must be added to the other, with the count
 * raised. Every field has a property, and all but OfficeId also have get/set methods over the same
 * field.
 */
using System;

namespace GenUtil.Dto
{
    [Serializable()]
    public class VehicleRefundFeeDto
    {
        int refundTrans;
        public int RefundTrans
        {
            get { return refundTrans; }
            set { refundTrans = value; }
        }

        public int getRefundTrans()
        {
            return refundTrans;
        }

        public void setRefundTrans(int refundTran)
        {
            this.refundTrans = refundTran;
        }

        string vinInd;
        public string VinInd
        {
            get { return vinInd; }
            set { vinInd = value; }
        }

        public string getVinInd()
        {
            return vinInd;
        }

        public void setVinInd(string vin)
        {
            this.vinInd = vin;
        }

        int accountno;
        public int AccountNo
        {
            get { return accountno; }
            set { accountno = value; }
        }

        public int getAccountNo()
        {
            return accountno;
        }

        public void setAccountNo(int value)
        {
            this.accountno = value;
        }

        short fleetno;
        public short FleetNo
        {
            get { return fleetno; }
            set { fleetno = value; }
        }

        public short getFleetNo()
        {
            return fleetno;
        }

        public void setFleetNo(short value)
        {
            this.fleetno = value;
        }

        /// <summary>
        /// Its get/set methods are named getFltExpCcYy and setFltExpCcYy, but they read and write
        /// the same short as FltExpYr.
        /// </summary>
        short fltExpYr;
        public short FltExpYr
        {
            get { return fltExpYr; }
            set { fltExpYr = value; }
        }

        public short getFltExpCcYy()
        {
            return fltExpYr;
        }

        public void setFltExpCcYy(short value)
        {
            this.fltExpYr = value;
        }

        /// <summary>
        /// getFltExpMm and setFltExpMm act on this same field.
        /// </summary>
        short fltExpM;
        public short FltExpM
        {
            get { return fltExpM; }
            set { fltExpM = value; }
        }

        public short getFltExpMm()
        {
            return fltExpM;
        }

        public void setFltExpMm(short value)
        {
            this.fltExpM = value;
        }


        /// <summary>
        /// getSupNo and setSupNo act on this same field.
        /// </summary>
        short suppNo;
        public short SuppNo
        {
            get { return suppNo; }
            set { suppNo = value; }
        }

        public short getSupNo()
        {
            return suppNo;
        }

        public void setSupNo(short value)
        {
            this.suppNo = value;
        }

        /// <summary>
        /// Starts as an empty string, unlike the other string fields, which start null.
        /// </summary>
        string plateType = "";
        string plateNbr;
        public string PlateNbr
        {
            get { return plateNbr; }
            set { plateNbr = value; }
        }

        public string getPlateNbr()
        {
            return plateNbr;
        }

        public void setPlateNbr(string value)
        {
            this.plateNbr = value;
        }

        public string PlateType
        {
            get { return plateType; }
            set { plateType = value; }
        }

        public string getPlateType()
        {
            return plateType;
        }

        public void setPlateType(string value)
        {
            this.plateType = value;
        }

        int tin;
        public int Tin
        {
            get { return tin; }
            set { tin = value; }
        }

        public int getTin()
        {
            return tin;
        }

        public void setTin(int _tin)
        {
            this.tin = _tin;
        }

        string unitNbr;
        public string UnitNbr
        {
            get { return unitNbr; }
            set { unitNbr = value; }
        }

        public string getUnitNbr()
        {
            return unitNbr;
        }

        public void setUnitNbr(string untNbr)
        {
            this.unitNbr = untNbr;
        }

        string docTypeInd;
        public string DocTypeInd
        {
            get { return docTypeInd; }
            set { docTypeInd = value; }
        }

        public string getDocTypeInd()
        {
            return docTypeInd;
        }

        public void setDocTypeInd(string docType)
        {
            this.docTypeInd = docType;
        }

        DateTime plateReturnDate;
        public DateTime PlateReturnDate
        {
            get { return plateReturnDate; }
            set { plateReturnDate = value; }
        }

        public DateTime getPlateReturnDate()
        {
            return plateReturnDate;
        }

        public void setPlateReturnDate(DateTime plateDate)
        {
            this.plateReturnDate = plateDate;
        }

        DateTime claimReceiptDate;
        public DateTime ClaimReceiptDate
        {
            get { return claimReceiptDate; }
            set { claimReceiptDate = value; }
        }

        public DateTime getClaimReceiptDate()
        {
            return claimReceiptDate;
        }

        /// <summary>
        /// This setter begins with a capital S, and setObject calls it under that name.
        /// </summary>
        public void SetClaimReceiptDate(DateTime clmRcptDt)
        {
            this.claimReceiptDate = clmRcptDt;
        }

        DateTime lastUpdTs;
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        string lastUpdUserId;
        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }

        /// <summary>
        /// Property-only; getString and setObject reach it through OfficeId.
        /// </summary>
        string officeId;
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

		public string getString()
		{
            // Starts empty and grows by one encrypted field plus "##" at a time, so a returned
            // result ends with "##" and holds seventeen separators, as in E(a)##E(b)##…##E(q)##,
            // where E is the encryption of each field's text.
            string concatDataString = "";
            // A new encryptor is made on each call, and nothing from it is kept on the object.
            GenUtil.Util.DtoEncryptDecrypt dtoEncryptDecrypt = new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                concatDataString = dtoEncryptDecrypt.stringEncryption(getRefundTrans().ToString()) + "##";
                // Null strings are replaced by "" before encryption, so the written text is the
                // same for a null field and an empty one.
                concatDataString = concatDataString + dtoEncryptDecrypt.stringEncryption(getVinInd() == null ? "" : getVinInd()) + "##";
                concatDataString = concatDataString + dtoEncryptDecrypt.stringEncryption(getAccountNo().ToString()) + "##";
                // Numeric fields are written with ToString: a FleetNo of 3 becomes "3" before
                // encryption, and setObject reads it back with Convert.ToInt16.
                concatDataString = concatDataString + dtoEncryptDecrypt.stringEncryption(getFleetNo().ToString()) + "##";
                concatDataString = concatDataString + dtoEncryptDecrypt.stringEncryption(getFltExpCcYy().ToString()) + "##";
                concatDataString = concatDataString + dtoEncryptDecrypt.stringEncryption(getFltExpMm().ToString()) + "##";
                concatDataString = concatDataString + dtoEncryptDecrypt.stringEncryption(getSupNo().ToString()) + "##";
                concatDataString = concatDataString + dtoEncryptDecrypt.stringEncryption(getPlateType() == null ? "" : getPlateType()) + "##";
                concatDataString = concatDataString + dtoEncryptDecrypt.stringEncryption(getTin().ToString()) + "##";
                concatDataString = concatDataString + dtoEncryptDecrypt.stringEncryption(getUnitNbr() == null ? "" : getUnitNbr()) + "##";
                concatDataString = concatDataString + dtoEncryptDecrypt.stringEncryption(getPlateNbr() == null ? "" : getPlateNbr()) + "##";
                concatDataString = concatDataString + dtoEncryptDecrypt.stringEncryption(getDocTypeInd() == null ? "" : getDocTypeInd()) + "##";
                // DateTime.ToString uses the current culture, so decoding the plate-return and
                // claim dates under a different culture can fail or shift day and month in
                // Convert.ToDateTime. LastUpdTs is written in ISO form with all its fractional
                // seconds, which Convert.ToDateTime reads under any culture.
                concatDataString = concatDataString + dtoEncryptDecrypt.stringEncryption(getPlateReturnDate().ToString()) + "##";
                concatDataString = concatDataString + dtoEncryptDecrypt.stringEncryption(getClaimReceiptDate().ToString()) + "##";
                // The format carries no offset or Kind, so the value read back by
                // Convert.ToDateTime has DateTimeKind.Unspecified, whatever Kind it had here.
                concatDataString = concatDataString + dtoEncryptDecrypt.stringEncryption(getLastUpdTs().ToString("yyyy-MM-dd'T'HH:mm:ss.fffffff", System.Globalization.CultureInfo.InvariantCulture)) + "##";
                concatDataString = concatDataString + dtoEncryptDecrypt.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId()) + "##";
                // OfficeId is read through the property because it has no getter method; it is the
                // seventeenth and last field.
                concatDataString = concatDataString + dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId) + "##";
            }
            catch (Exception e)
            {
                // Any failure, including one thrown by the encryptor, is rethrown as a plain
                // Exception whose message starts with the method name and whose inner exception is
                // the original.
                throw new Exception("Exception in VehicleRefundFeeDto.getString():" + e.Message, e);
            }

            return concatDataString;

		}

        public void setObject(string addString)
        {
            // Must equal the number of fields getString writes; indexes 0 to 16 below follow
            // getString's order.
            int parameterCount = 17;
            // Replaced by the array stringDecryption returns. If that array has fewer than
            // seventeen entries, the reads below throw IndexOutOfRangeException, which is wrapped
            // like any other failure.
            string[] param = new string[parameterCount];

            GenUtil.Util.DtoEncryptDecrypt dtoEncryptDecrypt = new GenUtil.Util.DtoEncryptDecrypt();

            try
            {
                param = dtoEncryptDecrypt.stringDecryption(addString, parameterCount);
                // Convert.ToInt32 turns a null part into 0 but throws FormatException on "" or
                // non-numeric text, and OverflowException beyond the int range. The ToInt16 calls
                // below throw OverflowException above 32767 or below -32768.
                setRefundTrans(Convert.ToInt32(param[0]));
                // String parts are assigned as returned, with no trimming or null check.
                setVinInd(param[1]);
                setAccountNo(Convert.ToInt32(param[2]));
                setFleetNo(Convert.ToInt16(param[3]));
                setFltExpCcYy(Convert.ToInt16(param[4]));
                setFltExpMm(Convert.ToInt16(param[5]));
                setSupNo(Convert.ToInt16(param[6]));
                setPlateType(param[7]);
                setTin(Convert.ToInt32(param[8]));
                setUnitNbr(param[9]);
                setPlateNbr(param[10]);
                setDocTypeInd(param[11]);
                // Convert.ToDateTime gives DateTime.MinValue for a null part and parses other text
                // with the current culture.
                setPlateReturnDate(Convert.ToDateTime(param[12]));
                SetClaimReceiptDate(Convert.ToDateTime(param[13]));
                setLastUpdTs(Convert.ToDateTime(param[14]));
                setLastUpdUserId(param[15]);
                // Fields are assigned one by one, so if a later conversion throws, the earlier
                // fields already hold their new values and the object is left partly updated.
                OfficeId = param[16];

            }
            catch (Exception e)
            {
                // Rethrown like getString's failures, with the method name in the message and the
                // original as the inner exception.
                throw new Exception("Exception in VehicleRefundFeeDto.setObject():" + e.Message, e);
            }

        }

		
	}
}
