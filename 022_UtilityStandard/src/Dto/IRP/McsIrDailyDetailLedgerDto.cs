/*
 * Holds one record of run date, location, account, fleet and supplement numbers, twelve decimal
 * fee and amount totals, and audit stamps, and turns it into a delimited string of separately
 * encrypted values and back. Each value can be reached in two ways: through a [DataMember]
 * property, which data contract serialization uses, and through a get/set method pair over the
 * same backing field, so both always see the same data. getString reads every field through those
 * accessors, encrypts each one with DtoEncryptDecrypt and appends "##" after it. setObject asks
 * the decryptor for 30 parts and writes them back by position, so the two methods share one field
 * order and must be changed together.
 */
using System;
using Utility.Standard.Util;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.IRP
{

    /// <summary>
    /// Under [DataContract], a data contract serializer writes only the members marked
    /// [DataMember], so the private fields and the logger are left out of that form while the
    /// public properties carry the data.
    /// </summary>
    [Serializable]
    [DataContract]
    public class McsIrDailyDetailLedgerDto
    {
        /// <summary>
        /// Per-instance logger; only getString and setObject use it, to trace entry and exit and to
        /// record failures before rethrowing.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(McsIrDailyDetailLedgerDto));
        /// <summary>
        /// Position 0 of the encoded string, written with Convert.ToString and read back with
        /// StringUtil.ConvertToDateTime.
        /// </summary>
        private System.DateTime runDate;
        private string locId;
        private string locName;
        private string userId;
        /// <summary>
        /// The explicit zero is the int default, so a new instance reports account 0 until
        /// something sets it.
        /// </summary>
        private int accountNo = 0;
        private short flNbr;
        private short supNbr;
        private string supTypeInd;
        private short flExpCcyy;
        private short qtrNbr;
        private string aavtFlType;
        /// <summary>
        /// The twelve decimal amounts from here through refundAmt fill positions 11 to 22 of the
        /// encoded string, in the same order as they are declared.
        /// </summary>
        private decimal zenneVanFee;
        private decimal gaIntraRegFee;
        private decimal foreignJurIrpFee;
        private decimal baseAdmFee;
        private decimal zenneVanAavtFee;
        private decimal gaIntraAavtFee;
        private decimal countyFees;
        private decimal salesTaxFee;
        private decimal invAmt;
        private decimal manualAdjAmt;
        private decimal escrowAmt;
        private decimal refundAmt;
        /// <summary>
        /// This stamp, createTs and lastUpdTs are written with StringUtil.DateTimeToString rather
        /// than Convert.ToString, unlike runDate.
        /// </summary>
        private DateTime vendorRunDate;
        private DateTime createTs;
        /// <summary>
        /// With lastUpdUserId and officeId, a null here is written as an empty string and read back
        /// as null, so null survives a round trip for these three ids.
        /// </summary>
        private string createUserId;
        private string lastUpdUserId;
        private DateTime lastUpdTs;
        private string officeId;
        /// <summary>
        /// Last value in the encoded string, at position 29.
        /// </summary>
        private string workStationId;


        //Fields', Getters' and Setters'
        [DataMember]
        public DateTime RunDate
        {
            get
            {
                return this.runDate;
            }

            set
            {
                this.runDate = value;
            }
        }

        /// <summary>
        /// Java-style accessor over the same field as RunDate; getString reads every field through
        /// these methods, not the properties, and setObject writes through the matching setters.
        /// </summary>
        public DateTime getRunDate()
        {
            return runDate;
        }

        public void setRunDate(DateTime value)
        {
            this.runDate = value;
        }

        [DataMember]
        public string LocId
        {
            get
            {
                return this.locId;
            }

            set
            {
                this.locId = value;
            }
        }

        public string getLocId()
        {
            return locId;
        }

        public void setLocId(string value)
        {
            this.locId = value;
        }

        [DataMember]
        public string LocName
        {
            get
            {
                return this.locName;
            }

            set
            {
                this.locName = value;
            }
        }

        public string getLocName()
        {
            return locName;
        }

        public void setLocName(string value)
        {
            this.locName = value;
        }

        [DataMember]
        public string UserId
        {
            get
            {
                return this.userId;
            }

            set
            {
                this.userId = value;
            }
        }

        public string getUserId()
        {
            return userId;
        }

        public void setUserId(string value)
        {
            this.userId = value;
        }

        /// <summary>
        /// Encoded at position 4 and parsed back with Convert.ToInt32.
        /// </summary>
        [DataMember]
        public int AccountNo
        {
            get
            {
                return this.accountNo;
            }

            set
            {
                this.accountNo = value;
            }
        }

        public int getAccountNo()
        {
            return accountNo;
        }

        public void setAccountNo(int value)
        {
            this.accountNo = value;
        }

        [DataMember]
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

        /// <summary>
        /// Reads flNbr, the same field behind the FlNbr property despite the different method name;
        /// getString and setObject use this pair for position 5.
        /// </summary>
        public short getFleetNbr()
        {
            return flNbr;
        }

        public void setFleetNbr(short value)
        {
            this.flNbr = value;
        }

        [DataMember]
        public short SupNbr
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

        public short getSupNbr()
        {
            return supNbr;
        }

        public void setSupNbr(short value)
        {
            this.supNbr = value;
        }

        [DataMember]
        public string SupTypeInd
        {
            get
            {
                return this.supTypeInd;
            }

            set
            {
                this.supTypeInd = value;
            }
        }

        public string getSupTypeInd()
        {
            return supTypeInd;
        }

        public void setSupTypeInd(string value)
        {
            this.supTypeInd = value;
        }

        [DataMember]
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

        public short getFlExpCcyy()
        {
            return flExpCcyy;
        }

        public void setFlExpCcyy(short value)
        {
            this.flExpCcyy = value;
        }

        [DataMember]
        public short QtrNbr
        {
            get
            {
                return this.qtrNbr;
            }

            set
            {
                this.qtrNbr = value;
            }
        }

        public short getQtrNbr()
        {
            return qtrNbr;
        }

        public void setQtrNbr(short value)
        {
            this.qtrNbr = value;
        }

        /// <summary>
        /// String-valued, so setObject stores its part without parsing; Convert.ToString returns a
        /// null string unchanged, so a null value reaches stringEncryption as null.
        /// </summary>
        [DataMember]
        public string AAVTFlType
        {
            get
            {
                return this.aavtFlType;
            }

            set
            {
                this.aavtFlType = value;
            }
        }

        public string getAAVTFlType()
        {
            return aavtFlType;
        }

        public void setAAVTFlType(string value)
        {
            this.aavtFlType = value;
        }

        /// <summary>
        /// Serialized by the data contract under the property name, not under the get/set method
        /// names.
        /// </summary>
        [DataMember]
        public decimal ZenneVanFee
        {
            get
            {
                return this.zenneVanFee;
            }

            set
            {
                this.zenneVanFee = value;
            }
        }

        public decimal getZenneVanFee()
        {
            return zenneVanFee;
        }

        public void setZenneVanFee(decimal value)
        {
            this.zenneVanFee = value;
        }

        [DataMember]
        public decimal GaIntraRegFee
        {
            get
            {
                return this.gaIntraRegFee;
            }

            set
            {
                this.gaIntraRegFee = value;
            }
        }

        public decimal getGaIntraRegFee()
        {
            return gaIntraRegFee;
        }

        public void setGaIntraRegFee(decimal value)
        {
            this.gaIntraRegFee = value;
        }

        [DataMember]
        public decimal ForeignJurIrpFee
        {
            get
            {
                return this.foreignJurIrpFee;
            }

            set
            {
                this.foreignJurIrpFee = value;
            }
        }

        public decimal getForeignJurIrpFee()
        {
            return foreignJurIrpFee;
        }

        public void setForeignJurIrpFee(decimal value)
        {
            this.foreignJurIrpFee = value;
        }

        [DataMember]
        public decimal BaseAdmFee
        {
            get
            {
                return this.baseAdmFee;
            }

            set
            {
                this.baseAdmFee = value;
            }
        }

        public decimal getBaseAdmFee()
        {
            return baseAdmFee;
        }

        public void setBaseAdmFee(decimal value)
        {
            this.baseAdmFee = value;
        }

        [DataMember]
        public decimal ZenneVanAAVTFee
        {
            get
            {
                return this.zenneVanAavtFee;
            }

            set
            {
                this.zenneVanAavtFee = value;
            }
        }

        public decimal getZenneVanAAVTFee()
        {
            return zenneVanAavtFee;
        }

        public void setZenneVanAAVTFee(decimal value)
        {
            this.zenneVanAavtFee = value;
        }

        [DataMember]
        public decimal GAIntraAAVTFee
        {
            get
            {
                return this.gaIntraAavtFee;
            }

            set
            {
                this.gaIntraAavtFee = value;
            }
        }

        public decimal getGAIntraAAVTFee()
        {
            return gaIntraAavtFee;
        }

        public void setGAIntraAAVTFee(decimal value)
        {
            this.gaIntraAavtFee = value;
        }

        [DataMember]
        public decimal CountyFees
        {
            get
            {
                return this.countyFees;
            }

            set
            {
                this.countyFees = value;
            }
        }

        public decimal getCountyFees()
        {
            return countyFees;
        }

        public void setCountyFees(decimal value)
        {
            this.countyFees = value;
        }

        [DataMember]
        public decimal SalesTaxFee
        {
            get
            {
                return this.salesTaxFee;
            }

            set
            {
                this.salesTaxFee = value;
            }
        }

        public decimal getSalesTaxFee()
        {
            return salesTaxFee;
        }

        public void setSalesTaxFee(decimal value)
        {
            this.salesTaxFee = value;
        }

        [DataMember]
        public decimal InvAmt
        {
            get
            {
                return this.invAmt;
            }

            set
            {
                this.invAmt = value;
            }
        }

        public decimal getInvAmt()
        {
            return invAmt;
        }

        public void setInvAmt(decimal value)
        {
            this.invAmt = value;
        }

        [DataMember]
        public decimal ManualAdjAmt
        {
            get
            {
                return this.manualAdjAmt;
            }

            set
            {
                this.manualAdjAmt = value;
            }
        }

        public decimal getManualAdjAmt()
        {
            return manualAdjAmt;
        }

        public void setManualAdjAmt(decimal value)
        {
            this.manualAdjAmt = value;
        }

        [DataMember]
        public decimal EscrowAmt
        {
            get
            {
                return this.escrowAmt;
            }

            set
            {
                this.escrowAmt = value;
            }
        }

        public decimal getEscrowAmt()
        {
            return escrowAmt;
        }

        public void setEscrowAmt(decimal value)
        {
            this.escrowAmt = value;
        }

        [DataMember]
        public decimal RefundAmt
        {
            get
            {
                return this.refundAmt;
            }

            set
            {
                this.refundAmt = value;
            }
        }

        public decimal getRefundAmt()
        {
            return refundAmt;
        }

        public void setRefundAmt(decimal value)
        {
            this.refundAmt = value;
        }

        [DataMember]
        public DateTime VendorRunDate
        {
            get
            {
                return this.vendorRunDate;
            }

            set
            {
                this.vendorRunDate = value;
            }
        }

        public DateTime getVendorRunDate()
        {
            return vendorRunDate;
        }

        public void setVendorRunDate(DateTime value)
        {
            this.vendorRunDate = value;
        }

        [DataMember]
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

        public DateTime getCreateTs()
        {
            return createTs;
        }

        public void setCreateTs(DateTime value)
        {
            this.createTs = value;
        }

        [DataMember]
        public string CreateUserId
        {
            get
            {
                return this.createUserId;
            }

            set
            {
                this.createUserId = value;
            }
        }

        public string getCreateUserId()
        {
            return createUserId;
        }

        public void setCreateUserId(string value)
        {
            this.createUserId = value;
        }

        [DataMember]
        public string LastUpdUserId
        {
            get
            {
                return this.lastUpdUserId;
            }

            set
            {
                this.lastUpdUserId = value;
            }
        }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }

        [DataMember]
        public DateTime LastUpdTs
        {
            get
            {
                return this.lastUpdTs;
            }

            set
            {
                this.lastUpdTs = value;
            }
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        [DataMember]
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

        public string getOfficeId()
        {
            return officeId;
        }

        public void setOfficeId(string value)
        {
            this.officeId = value;
        }

        /// <summary>
        /// The only value with no get/set method pair, so getString and setObject reach it through
        /// this property.
        /// </summary>
        [DataMember]
        public string WorkStationId
        {
            get
            {
                return this.workStationId;
            }

            set
            {
                this.workStationId = value;
            }
        }

        /// <summary>
        /// Builds the encoded form by turning each field into text, encrypting it with a fresh
        /// DtoEncryptDecrypt and appending "##" after every value, including the last. A full
        /// record therefore yields 30 encrypted segments followed by a trailing separator. The
        /// order of the statements is the position map that setObject depends on. Any exception is
        /// logged as fatal and rethrown, so a caller gets either the whole string or an exception,
        /// never a partial result.
        /// </summary>
        public string getString()
        {
            string dailyDetailLedgerString = "";
            DtoEncryptDecrypt crypt = new DtoEncryptDecrypt();
            logger.debug("start - McsIrDailyDetailLedgerDto.getString()");
            try
            {
                // runDate goes through Convert.ToString, which uses the current culture's date
                // format, while setObject parses this position with StringUtil.ConvertToDateTime.
                dailyDetailLedgerString = crypt.stringEncryption(Convert.ToString(getRunDate())) + "##";
                // Convert.ToString on a string returns it as is, so a null LocId, LocName, UserId,
                // SupTypeInd or AAVTFlType is passed to stringEncryption as null rather than as an
                // empty string.
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getLocId())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getLocName())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getUserId())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getAccountNo())) + "##";
                // The short values FlNbr, SupNbr, FlExpCcyy and QtrNbr become plain integer text,
                // which setObject parses with Convert.ToInt16.
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getFleetNbr())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getSupNbr())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getSupTypeInd())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getFlExpCcyy())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getQtrNbr())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getAAVTFlType())) + "##";
                // Convert.ToString formats decimals with the current culture. For example, 12.5m
                // becomes "12,5" under a comma-decimal culture, and Convert.ToDecimal in setObject
                // reads it back correctly only under a culture with the same separator.
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getZenneVanFee())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getGaIntraRegFee())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getForeignJurIrpFee())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getBaseAdmFee())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getZenneVanAAVTFee())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getGAIntraAAVTFee())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getCountyFees())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getSalesTaxFee())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getInvAmt())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getManualAdjAmt())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getEscrowAmt())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(getRefundAmt())) + "##";
                // The three audit dates are formatted by the StringUtil helper, and setObject
                // reads them back with StringUtil.ConvertToDateTime.
                dailyDetailLedgerString += crypt.stringEncryption(StringUtil.DateTimeToString(getVendorRunDate())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption(StringUtil.DateTimeToString(getCreateTs())) + "##";
                // A null id is written as an empty string, and setObject maps an empty position 25
                // back to null; the same rule holds for positions 26 and 28.
                dailyDetailLedgerString += crypt.stringEncryption((getCreateUserId() == null ? "" : getCreateUserId())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption((getLastUpdUserId() == null ? "" : getLastUpdUserId())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption(StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                dailyDetailLedgerString += crypt.stringEncryption((getOfficeId() == null ? "" : getOfficeId())) + "##";
                // Read through the property because no getter method exists; as the 30th value it
                // still gets a trailing "##".
                dailyDetailLedgerString += crypt.stringEncryption(Convert.ToString(this.WorkStationId)) + "##";
            }
            catch (Exception e)
            {
                // Logs the message with the exception attached, then rethrows so the caller sees
                // the failure; the closing debug message is not written on this path.
                logger.fatal("Exception - McsIrDailyDetailLedgerDto.getString() : " + e.Message, e);
                throw e;
            }
            logger.debug("end - McsIrDailyDetailLedgerDto.getString()");
            return dailyDetailLedgerString;
        }

        /// <summary>
        /// Reverses getString: decrypts the whole string into positional parts and assigns each
        /// part to its field through the setters, parsing numbers with Convert and dates with
        /// StringUtil.ConvertToDateTime. Fields are assigned one at a time. If a conversion fails
        /// partway, for instance Convert.ToInt16("") throwing FormatException at position 5, the
        /// earlier fields are already updated and the later ones keep their old values before the
        /// exception is logged and rethrown.
        /// </summary>
        public void setObject(string dailyDetailLedger)
        {
            // Must equal the number of values getString writes; changing one side alone shifts
            // every later position onto the wrong field.
            int maxFlds = 30;
            // This array is replaced by whatever stringDecryption returns. If that array holds
            // fewer than 30 entries, indexing past its end throws IndexOutOfRangeException, which
            // the catch below logs and rethrows.
            string[] flds = new string[maxFlds];

            DtoEncryptDecrypt crypt = new DtoEncryptDecrypt();
            logger.debug("start - McsIrDailyDetailLedgerDto.setObject()");
            try
            {
                flds = crypt.stringDecryption(dailyDetailLedger, maxFlds);
                setRunDate(StringUtil.ConvertToDateTime(flds[0]));
                setLocId(flds[1]);
                setLocName(flds[2]);
                setUserId(flds[3]);
                // Convert.ToInt32 returns 0 for a null part but throws FormatException for an
                // empty or non-numeric one. The Int16 conversions that follow also throw
                // OverflowException for values outside -32768 to 32767.
                setAccountNo(Convert.ToInt32(flds[4]));
                setFleetNbr(Convert.ToInt16(flds[5]));
                setSupNbr(Convert.ToInt16(flds[6]));
                setSupTypeInd(flds[7]);
                setFlExpCcyy(Convert.ToInt16(flds[8]));
                setQtrNbr(Convert.ToInt16(flds[9]));
                setAAVTFlType(flds[10]);
                // Convert.ToDecimal parses with the current culture, so these amounts round-trip
                // only when they were written under matching culture settings.
                setZenneVanFee(Convert.ToDecimal(flds[11]));
                setGaIntraRegFee(Convert.ToDecimal(flds[12]));
                setForeignJurIrpFee(Convert.ToDecimal(flds[13]));
                setBaseAdmFee(Convert.ToDecimal(flds[14]));
                setZenneVanAAVTFee(Convert.ToDecimal(flds[15]));
                setGAIntraAAVTFee(Convert.ToDecimal(flds[16]));
                setCountyFees(Convert.ToDecimal(flds[17]));
                setSalesTaxFee(Convert.ToDecimal(flds[18]));
                setInvAmt(Convert.ToDecimal(flds[19]));
                setManualAdjAmt(Convert.ToDecimal(flds[20]));
                setEscrowAmt(Convert.ToDecimal(flds[21]));
                setRefundAmt(Convert.ToDecimal(flds[22]));
                setVendorRunDate((StringUtil.ConvertToDateTime(flds[23])).Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(flds[23]));
                // An empty part 24 is turned into DateTime.MinValue before conversion rather than
                // being handed to the parser as text.
                setCreateTs((StringUtil.ConvertToDateTime(flds[24].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(flds[24]))));
                // An empty part becomes null, mirroring how getString writes null ids; calling
                // Equals on a null part throws NullReferenceException, which the catch logs and
                // rethrows.
                setCreateUserId(flds[25].Equals("") ? null : flds[25]);
                setLastUpdUserId(flds[26].Equals("") ? null : flds[26]);
                setLastUpdTs((StringUtil.ConvertToDateTime(flds[27])).Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(flds[27]));
                setOfficeId(flds[28].Equals("") ? null : flds[28]);
                // Assigned through the property because no setter method exists; unlike the three
                // ids above, an empty part stays an empty string.
                this.WorkStationId = flds[29];
            }
            catch (Exception e)
            {
                logger.fatal("Exception - McsIrDailyDetailLedgerDto.setObject() : " + e.Message, e);
                throw e;
            }
            // Reached only when all 30 assignments have succeeded.
            logger.debug("End - McsIrDailyDetailLedgerDto.setObject()");
        }
    }
}
