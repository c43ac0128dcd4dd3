/*
 * Holds one supplement record as a flat data contract and converts it to and from a single
 * delimited string in which each field is encrypted on its own. Every value sits in a private
 * field. That field is reached through a [DataMember] property and, for the older fields, also
 * through a get/set method pair, so both paths share the same state. getString turns 87 fields
 * into text in a fixed order, encrypts each with DtoEncryptDecrypt.stringEncryption and ends each
 * with "##". setObject passes the whole string to stringDecryption and assigns the returned array
 * back by index, so the two methods must keep exactly the same field order.
 */
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Under [DataContract], DataContractSerializer writes only members marked [DataMember]. The
    /// private fields, BusinessDt and WebUserId are therefore left out of that form, although
    /// BusinessDt still travels through getString and setObject.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SupplementDto : IrpDto
    {
        /// <summary>
        /// One logger per instance, used only by getString and setObject to log start and end at
        /// debug level and to log any exception at fatal level before it is rethrown.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(SupplementDto));


        /// <summary>
        /// Backing fields for the properties below. Value types start at their defaults (0, 0m,
        /// DateTime.MinValue). getString treats DateTime.MinValue as "no date" for most date fields
        /// and writes an empty field for it, which setObject turns back into DateTime.MinValue.
        /// </summary>
        private short suppNbr;
        private string suppTypeInd;
        private string suppStateInd;
        private short fltNbr;
        private short fltExpCcYy;
        private short fltExpMm;
        private Int32 accountNbr;
        private string advarolemF;
        private decimal baseTrlFeeM;
        private string batchFeeF;
        private DateTime payReceiptDt;
        private string batchCredF;
        private DateTime cabCardIssD;
        private string officeId;
        private DateTime createTS;
        private string createUserId;
        private DateTime delinLetterD;
        private string cabCardF;
        private string huvtF;
        private string distFeeOverF;
        private string duesFeeOverF;
        private string fedVehUseTaxF;
        private Int32 financialTrans;
        private decimal firstHalfYrM;
        private DateTime invoiceD;
        private Int32 invoiceNbrInd;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string latepayPenOverF;
        private string mailF;
        private string mcs150F;
        private string mlgComment;
        private string nonUseF;
        private string nonuseFeeOverF;
        private string oldCarrierTypeInd;
        private string oldCommdtClassInd;
        private DateTime paymentD;
        private string penaltyOverF;
        private decimal penaltyPercent;
        private DateTime billReceiptD;
        private DateTime remmitedD;
        private string rplFeeOverF;
        /// <summary>
        /// The initializer gives "", but the constructor then overwrites it with a single space, so
        /// a new instance holds " ".
        /// </summary>
        private string rprntComment = "";
        private decimal secondHaldYrM;
        private Int32 sessionNbr;
        private DateTime shipmentD;
        private DateTime suppEffDate;
        private short suppNbrXref;
        private short tempAuthDaysNbr;
        private string tempAuthF;
        private DateTime tvrIssueD;
        private short vehAmendQ;
        private short vehDeleteQ;
        private short vehFtfQ;
        private short vehQ;
        private string paymentOption;
        private decimal manualAdjAmt;
        private string manualAdjReason;
        private string radio;
        private string feesOverrideReason;
        private string shipChk;
        private DateTime prevInvDate;
        private Int32 prevInvNo;
        private Int32 crossXref;
        private Int32 uId;
        private string APPEAL_F;
        private DateTime appeal_Date;
        private string pickupLocation;
        private string elecDeliveryType;
        private Int32 srvcTransId;
        private string overlengthPermit;
        private decimal escrowConcumed;
        private string quatPaymF;
        private string pwrAttorneyF;
        /// <summary>
        /// Starts as string.Empty rather than null. The constructor leaves it alone, and getString
        /// trims it into field 69.
        /// </summary>
        private string srvcLocation = string.Empty;
        private DateTime aavtSmartDt;
        private DateTime cntySmartDt;
        private DateTime salesSmartDt;
        private DateTime extractSmartDt;
        private long totalCount;
        private DateTime businessDt;
        private string workStationId;
        private string leaseContractF;
        private Int32 cashDrawID;
        private string signPageF;

        /// <summary>
        /// Sets the listed string fields to a single space instead of null. This lets getString's
        /// null checks fall through to Trim, so an untouched flag is written as an empty field: for
        /// example, SuppTypeInd " " becomes "" after Trim and then goes through
        /// stringEncryption(""). String fields not set here, such as officeId, penaltyOverF,
        /// APPEAL_F, pickupLocation, workStationId and the auto-properties, start as null and are
        /// written as "" by the null checks or by trimToEmpty.
        /// </summary>
        public SupplementDto()
        {
            suppTypeInd = " ";
            suppStateInd = " ";
            advarolemF = " ";
            batchFeeF = " ";
            batchCredF = " ";
            createUserId = " ";
            distFeeOverF = " ";
            duesFeeOverF = " ";
            fedVehUseTaxF = " ";
            lastUpdUserId = " ";
            latepayPenOverF = " ";
            mailF = " ";
            mcs150F = " ";
            // mlgComment is never trimmed in getString or setObject, so this single space is
            // written and read back as a space.
            mlgComment = " ";
            nonUseF = " ";
            nonuseFeeOverF = " ";
            oldCarrierTypeInd = " ";
            oldCommdtClassInd = " ";
            rplFeeOverF = " ";
            // Replaces the "" from the field initializer, so both comment fields default to one
            // space.
            rprntComment = " ";
            tempAuthF = " ";

            // A single space matches none of the PaymentOptions codes. PaymentOption is written
            // untrimmed, so the space travels as-is.
            paymentOption = " ";
            manualAdjReason = " ";
            radio = " ";

            feesOverrideReason = " ";
            shipChk = " ";
            cabCardF = " ";
            huvtF = " ";
        }

        /// <summary>
        /// Field 4 of the getString layout. setObject parses it with Convert.ToInt16, so the text
        /// must fit a short (-32768 to 32767); otherwise an OverflowException ends the load.
        /// </summary>
        [DataMember]
        public short SuppNbr
        {
            get
            {
                return suppNbr;
            }

            set
            {
                suppNbr = value;
            }
        }

        /// <summary>
        /// Java-style accessor pair over the same field as the property. getString and setObject
        /// use these pairs for fields 0 to 63 and switch to the properties from field 64 on.
        /// </summary>
        public short getSuppNbr()
        {
            return suppNbr;
        }

        public void setSuppNbr(short value)
        {
            suppNbr = value;
        }

        /// <summary>
        /// Field 34, trimmed both when written and when read back.
        /// </summary>
        [DataMember]
        public string SuppTypeInd
        {
            get
            {
                return suppTypeInd;
            }

            set
            {
                suppTypeInd = value;
            }
        }

        public string getSuppTypeInd()
        {
            return suppTypeInd;
        }

        public void setSuppTypeInd(string value)
        {
            suppTypeInd = value;
        }

        /// <summary>
        /// Field 35, trimmed in both directions like SuppTypeInd.
        /// </summary>
        [DataMember]
        public string SuppStateInd
        {
            get
            {
                return suppStateInd;
            }

            set
            {
                suppStateInd = value;
            }
        }

        public string getSuppStateInd()
        {
            return suppStateInd;
        }

        public void setSuppStateInd(string value)
        {
            suppStateInd = value;
        }

        /// <summary>
        /// Field 1, parsed back with Convert.ToInt16.
        /// </summary>
        [DataMember]
        public short FltNbr
        {
            get
            {
                return fltNbr;
            }

            set
            {
                fltNbr = value;
            }
        }

        public short getFltNbr()
        {
            return fltNbr;
        }

        public void setFltNbr(short value)
        {
            fltNbr = value;
        }

        /// <summary>
        /// Field 2, parsed back with Convert.ToInt16; a short holds the whole value.
        /// </summary>
        [DataMember]
        public short FltExpCcYy
        {
            get
            {
                return fltExpCcYy;
            }

            set
            {
                fltExpCcYy = value;
            }
        }

        public short getFltExpCcYy()
        {
            return fltExpCcYy;
        }

        public void setFltExpCcYy(short value)
        {
            fltExpCcYy = value;
        }

        /// <summary>
        /// Field 3, parsed back with Convert.ToInt16.
        /// </summary>
        [DataMember]
        public short FltExpMm
        {
            get
            {
                return fltExpMm;
            }

            set
            {
                fltExpMm = value;
            }
        }

        public short getFltExpMm()
        {
            return fltExpMm;
        }

        public void setFltExpMm(short value)
        {
            fltExpMm = value;
        }

        /// <summary>
        /// Field 0, the first value in the string. getString assigns it rather than appending it,
        /// and setObject reads it with Convert.ToInt32, which throws FormatException on empty or
        /// non-numeric text.
        /// </summary>
        [DataMember]
        public Int32 AccountNbr
        {
            get
            {
                return accountNbr;
            }

            set
            {
                accountNbr = value;
            }
        }

        public Int32 getAccountNbr()
        {
            return accountNbr;
        }

        public void setAccountNbr(Int32 value)
        {
            accountNbr = value;
        }

        /// <summary>
        /// Field 25. It is trimmed on write and read and defaults to a space, which is written as
        /// "".
        /// </summary>
        [DataMember]
        public string AdvarolemF
        {
            get
            {
                return advarolemF;
            }

            set
            {
                advarolemF = value;
            }
        }

        public string getAdvarolemF()
        {
            return advarolemF;
        }

        public void setAdvarolemF(string value)
        {
            advarolemF = value;
        }

        /// <summary>
        /// Field 6, written with ToString(nf2) and read with Convert.ToDecimal, which parses using
        /// the current culture, so writer and reader need matching number formats.
        /// </summary>
        [DataMember]
        public decimal BaseTrlFeeM
        {
            get
            {
                return baseTrlFeeM;
            }

            set
            {
                baseTrlFeeM = value;
            }
        }

        public decimal getBaseTrlFeeM()
        {
            return baseTrlFeeM;
        }

        public void setBaseTrlFeeM(decimal value)
        {
            baseTrlFeeM = value;
        }

        /// <summary>
        /// Field 17, trimmed in both directions.
        /// </summary>
        [DataMember]
        public string BatchFeeF
        {
            get
            {
                return batchFeeF;
            }

            set
            {
                batchFeeF = value;
            }
        }

        public string getBatchFeeF()
        {
            return batchFeeF;
        }

        public void setBatchFeeF(string value)
        {
            batchFeeF = value;
        }

        /// <summary>
        /// Field 40. A DateTime.MinValue value is written as an empty field, and setObject maps an
        /// empty field back to DateTime.MinValue, so an unset date round-trips as unset.
        /// </summary>
        [DataMember]
        public DateTime PayReceiptDt
        {
            get
            {
                return payReceiptDt;
            }

            set
            {
                payReceiptDt = value;
            }
        }

        public DateTime getPayReceiptDt()
        {
            return payReceiptDt;
        }

        public void setPayReceiptDt(DateTime value)
        {
            payReceiptDt = value;
        }

        /// <summary>
        /// Field 13, trimmed in both directions.
        /// </summary>
        [DataMember]
        public string BatchCredF
        {
            get
            {
                return batchCredF;
            }

            set
            {
                batchCredF = value;
            }
        }

        public string getBatchCredF()
        {
            return batchCredF;
        }

        public void setBatchCredF(string value)
        {
            batchCredF = value;
        }

        /// <summary>
        /// Field 47, following the same MinValue-to-empty rule as the other optional dates.
        /// </summary>
        [DataMember]
        public DateTime CabCardIssD
        {
            get
            {
                return cabCardIssD;
            }

            set
            {
                cabCardIssD = value;
            }
        }

        /// <summary>
        /// Field 64, the first one getString reads through a property instead of a get method. It
        /// has no method pair and no constructor default, so it starts null and is written as "".
        /// setObject assigns the decrypted text without Trim.
        /// </summary>
        [DataMember]
        public string OfficeId
        {
            get
            {
                return officeId;
            }

            set
            {
                officeId = value;
            }
        }

        public DateTime getCabCardIssD()
        {
            return cabCardIssD;
        }

        public void setCabCardIssD(DateTime value)
        {
            cabCardIssD = value;
        }

        /// <summary>
        /// Field 49. getString writes it through StringUtil.DateTimeToString without the MinValue
        /// check, so an unset value is still formatted. setObject, however, turns an empty field
        /// into DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime CreateTS
        {
            get
            {
                return createTS;
            }

            set
            {
                createTS = value;
            }
        }

        public DateTime getCreateTS()
        {
            return createTS;
        }

        public void setCreateTS(DateTime value)
        {
            createTS = value;
        }

        /// <summary>
        /// Field 50, trimmed in both directions.
        /// </summary>
        [DataMember]
        public string CreateUserId
        {
            get
            {
                return createUserId;
            }

            set
            {
                createUserId = value;
            }
        }

        public string getCreateUserId()
        {
            return createUserId;
        }

        public void setCreateUserId(string value)
        {
            createUserId = value;
        }

        /// <summary>
        /// Field 45. Unlike the other dates, it is formatted with sdf instead of
        /// StringUtil.DateTimeToString. setObject reads it back with StringUtil.ConvertToDateTime,
        /// so that parser must accept text in the sdf format.
        /// </summary>
        [DataMember]
        public DateTime DelinLetterD
        {
            get
            {
                return delinLetterD;
            }

            set
            {
                delinLetterD = value;
            }
        }

        /// <summary>
        /// Field 85. It is written with StringUtil.trimToEmpty and assigned back untrimmed through
        /// the property.
        /// </summary>
        [DataMember]
        public string CabCardF
        {
            get
            {
                return cabCardF;
            }

            set
            {
                cabCardF = value;
            }
        }

        public string getCabCardF()
        {
            return cabCardF;
        }

        public void setCabCardF(string value)
        {
            cabCardF = value;
        }

        /// <summary>
        /// Field 86, the last field getString writes and setObject reads. Any new field goes after
        /// it, at the same index in both methods.
        /// </summary>
        [DataMember]
        public string HuvtF
        {
            get
            {
                return huvtF;
            }

            set
            {
                huvtF = value;
            }
        }

        public string getHuvtF()
        {
            return huvtF;
        }

        public void setHuvtF(string value)
        {
            huvtF = value;
        }

        /// <summary>
        /// This get/set pair sits apart from its DelinLetterD property but reads and writes the
        /// same delinLetterD field.
        /// </summary>
        public DateTime getDelinLetterD()
        {
            return delinLetterD;
        }

        public void setDelinLetterD(DateTime value)
        {
            delinLetterD = value;
        }

        /// <summary>
        /// Field 29, trimmed in both directions.
        /// </summary>
        [DataMember]
        public string DistFeeOverF
        {
            get
            {
                return distFeeOverF;
            }

            set
            {
                distFeeOverF = value;
            }
        }

        public string getDistFeeOverF()
        {
            return distFeeOverF;
        }

        public void setDistFeeOverF(string value)
        {
            distFeeOverF = value;
        }

        /// <summary>
        /// Field 27, trimmed in both directions.
        /// </summary>
        [DataMember]
        public string DuesFeeOverF
        {
            get
            {
                return duesFeeOverF;
            }

            set
            {
                duesFeeOverF = value;
            }
        }

        public string getDuesFeeOverF()
        {
            return duesFeeOverF;
        }

        public void setDuesFeeOverF(string value)
        {
            duesFeeOverF = value;
        }

        /// <summary>
        /// Field 16, trimmed in both directions.
        /// </summary>
        [DataMember]
        public string FedVehUseTaxF
        {
            get
            {
                return fedVehUseTaxF;
            }

            set
            {
                fedVehUseTaxF = value;
            }
        }

        public string getFedVehUseTaxF()
        {
            return fedVehUseTaxF;
        }

        public void setFedVehUseTaxF(string value)
        {
            fedVehUseTaxF = value;
        }

        /// <summary>
        /// Field 5, parsed back with Convert.ToInt32.
        /// </summary>
        [DataMember]
        public Int32 FinancialTrans
        {
            get
            {
                return financialTrans;
            }

            set
            {
                financialTrans = value;
            }
        }

        public Int32 getFinancialTrans()
        {
            return financialTrans;
        }

        public void setFinancialTrans(Int32 value)
        {
            financialTrans = value;
        }

        /// <summary>
        /// Field 8, written with ToString(nf2) like BaseTrlFeeM and parsed with Convert.ToDecimal.
        /// </summary>
        [DataMember]
        public decimal FirstHalfYrM
        {
            get
            {
                return firstHalfYrM;
            }

            set
            {
                firstHalfYrM = value;
            }
        }

        public decimal getFirstHalfYrM()
        {
            return firstHalfYrM;
        }

        public void setFirstHalfYrM(decimal value)
        {
            firstHalfYrM = value;
        }

        /// <summary>
        /// Field 42, optional date: MinValue is written as empty, and empty is read back as
        /// MinValue.
        /// </summary>
        [DataMember]
        public DateTime InvoiceD
        {
            get
            {
                return invoiceD;
            }

            set
            {
                invoiceD = value;
            }
        }

        public DateTime getInvoiceD()
        {
            return invoiceD;
        }

        public void setInvoiceD(DateTime value)
        {
            invoiceD = value;
        }

        /// <summary>
        /// Field 38, the last of the plain numeric fields before the run of dates that starts at
        /// field 39.
        /// </summary>
        [DataMember]
        public Int32 InvoiceNbrInd
        {
            get
            {
                return invoiceNbrInd;
            }

            set
            {
                invoiceNbrInd = value;
            }
        }

        public Int32 getInvoiceNbrInd()
        {
            return invoiceNbrInd;
        }

        public void setInvoiceNbrInd(Int32 value)
        {
            invoiceNbrInd = value;
        }

        /// <summary>
        /// Field 51. Like CreateTS, it is always formatted on write, with no MinValue check, but
        /// read with the empty check.
        /// </summary>
        [DataMember]
        public DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }

            set
            {
                lastUpdTs = value;
            }
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }

        /// <summary>
        /// Field 52, trimmed in both directions.
        /// </summary>
        [DataMember]
        public string LastUpdUserId
        {
            get
            {
                return lastUpdUserId;
            }

            set
            {
                lastUpdUserId = value;
            }
        }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(string value)
        {
            lastUpdUserId = value;
        }

        /// <summary>
        /// Field 31, trimmed in both directions.
        /// </summary>
        [DataMember]
        public string LatepayPenOverF
        {
            get
            {
                return latepayPenOverF;
            }

            set
            {
                latepayPenOverF = value;
            }
        }

        public string getLatepayPenOverF()
        {
            return latepayPenOverF;
        }

        public void setLatepayPenOverF(string value)
        {
            latepayPenOverF = value;
        }

        /// <summary>
        /// Field 12, trimmed in both directions.
        /// </summary>
        [DataMember]
        public string MailF
        {
            get
            {
                return mailF;
            }

            set
            {
                mailF = value;
            }
        }

        public string getMailF()
        {
            return mailF;
        }

        public void setMailF(string value)
        {
            mailF = value;
        }

        /// <summary>
        /// Field 15, trimmed in both directions.
        /// </summary>
        [DataMember]
        public string Mcs150F
        {
            get
            {
                return mcs150F;
            }

            set
            {
                mcs150F = value;
            }
        }

        public string getMcs150F()
        {
            return mcs150F;
        }

        public void setMcs150F(string value)
        {
            mcs150F = value;
        }

        /// <summary>
        /// Field 21. It is never trimmed, so leading and trailing spaces, including the default
        /// single space, survive a round trip.
        /// </summary>
        [DataMember]
        public string MlgComment
        {
            get
            {
                return mlgComment;
            }

            set
            {
                mlgComment = value;
            }
        }

        public string getMlgComment()
        {
            return mlgComment;
        }

        public void setMlgComment(string value)
        {
            mlgComment = value;
        }

        /// <summary>
        /// Field 26, trimmed in both directions.
        /// </summary>
        [DataMember]
        public string NonUseF
        {
            get
            {
                return nonUseF;
            }

            set
            {
                nonUseF = value;
            }
        }

        public string getNonUseF()
        {
            return nonUseF;
        }

        public void setNonUseF(string value)
        {
            nonUseF = value;
        }

        /// <summary>
        /// Field 28, trimmed in both directions.
        /// </summary>
        [DataMember]
        public string NonuseFeeOverF
        {
            get
            {
                return nonuseFeeOverF;
            }

            set
            {
                nonuseFeeOverF = value;
            }
        }

        public string getNonuseFeeOverF()
        {
            return nonuseFeeOverF;
        }

        public void setNonuseFeeOverF(string value)
        {
            nonuseFeeOverF = value;
        }

        /// <summary>
        /// Field 36, trimmed in both directions.
        /// </summary>
        [DataMember]
        public string OldCarrierTypeInd
        {
            get
            {
                return oldCarrierTypeInd;
            }

            set
            {
                oldCarrierTypeInd = value;
            }
        }

        public string getOldCarrierTypeInd()
        {
            return oldCarrierTypeInd;
        }

        public void setOldCarrierTypeInd(string value)
        {
            oldCarrierTypeInd = value;
        }

        /// <summary>
        /// Field 37, trimmed in both directions.
        /// </summary>
        [DataMember]
        public string OldCommdtClassInd
        {
            get
            {
                return oldCommdtClassInd;
            }

            set
            {
                oldCommdtClassInd = value;
            }
        }

        public string getOldCommdtClassInd()
        {
            return oldCommdtClassInd;
        }

        public void setOldCommdtClassInd(string value)
        {
            oldCommdtClassInd = value;
        }

        /// <summary>
        /// Field 43, optional date under the MinValue/empty rule.
        /// </summary>
        [DataMember]
        public DateTime PaymentD
        {
            get
            {
                return paymentD;
            }

            set
            {
                paymentD = value;
            }
        }

        public DateTime getPaymentD()
        {
            return paymentD;
        }

        public void setPaymentD(DateTime value)
        {
            paymentD = value;
        }

        /// <summary>
        /// Field 30. getString trims it, but setObject assigns the decrypted text untrimmed. The
        /// constructor does not set it, so it starts null and is written as "".
        /// </summary>
        [DataMember]
        public string PenaltyOverF
        {
            get
            {
                return penaltyOverF;
            }

            set
            {
                penaltyOverF = value;
            }
        }

        public string getPenaltyOverF()
        {
            return penaltyOverF;
        }

        public void setPenaltyOverF(string value)
        {
            penaltyOverF = value;
        }

        /// <summary>
        /// Field 11, written with Convert.ToString rather than nf2, so it keeps the decimal's own
        /// scale: for example, 10.500m is written as "10.500".
        /// </summary>
        [DataMember]
        public decimal PenaltyPercent
        {
            get
            {
                return penaltyPercent;
            }

            set
            {
                penaltyPercent = value;
            }
        }

        public decimal getPenaltyPercent()
        {
            return penaltyPercent;
        }

        public void setPenaltyPercent(decimal value)
        {
            penaltyPercent = value;
        }

        /// <summary>
        /// Field 41, optional date under the MinValue/empty rule.
        /// </summary>
        [DataMember]
        public DateTime BillReceiptD
        {
            get
            {
                return billReceiptD;
            }

            set
            {
                billReceiptD = value;
            }
        }

        public DateTime getBillReceiptD()
        {
            return billReceiptD;
        }

        public void setBillReceiptD(DateTime value)
        {
            billReceiptD = value;
        }

        /// <summary>
        /// Field 44, optional date under the MinValue/empty rule.
        /// </summary>
        [DataMember]
        public DateTime RemmitedD
        {
            get
            {
                return remmitedD;
            }

            set
            {
                remmitedD = value;
            }
        }

        public DateTime getRemmitedD()
        {
            return remmitedD;
        }

        public void setRemmitedD(DateTime value)
        {
            remmitedD = value;
        }

        /// <summary>
        /// Field 7, the first string field in the layout, trimmed in both directions.
        /// </summary>
        [DataMember]
        public string RplFeeOverF
        {
            get
            {
                return rplFeeOverF;
            }

            set
            {
                rplFeeOverF = value;
            }
        }

        public string getRplFeeOverF()
        {
            return rplFeeOverF;
        }

        public void setRplFeeOverF(string value)
        {
            rplFeeOverF = value;
        }

        /// <summary>
        /// Field 23, passed through Convert.ToString without Trim and read back without Trim, so
        /// the default space is kept.
        /// </summary>
        [DataMember]
        public string RprntComment
        {
            get
            {
                return rprntComment;
            }

            set
            {
                rprntComment = value;
            }
        }

        public string getRprntComment()
        {
            return rprntComment;
        }

        public void setRprntComment(string value)
        {
            rprntComment = value;
        }

        /// <summary>
        /// Field 9, written with ToString(nf2) and parsed with Convert.ToDecimal.
        /// </summary>
        [DataMember]
        public decimal SecondHaldYrM
        {
            get
            {
                return secondHaldYrM;
            }

            set
            {
                secondHaldYrM = value;
            }
        }

        public decimal getSecondHaldYrM()
        {
            return secondHaldYrM;
        }

        public void setSecondHaldYrM(decimal value)
        {
            secondHaldYrM = value;
        }

        /// <summary>
        /// Field 32, parsed back with Convert.ToInt32.
        /// </summary>
        [DataMember]
        public Int32 SessionNbr
        {
            get
            {
                return sessionNbr;
            }

            set
            {
                sessionNbr = value;
            }
        }

        public Int32 getSessionNbr()
        {
            return sessionNbr;
        }

        public void setSessionNbr(Int32 value)
        {
            sessionNbr = value;
        }

        /// <summary>
        /// Field 48, the last date in the first date run.
        /// </summary>
        [DataMember]
        public DateTime ShipmentD
        {
            get
            {
                return shipmentD;
            }

            set
            {
                shipmentD = value;
            }
        }

        public DateTime getShipmentD()
        {
            return shipmentD;
        }

        public void setShipmentD(DateTime value)
        {
            shipmentD = value;
        }

        /// <summary>
        /// Field 39, the first date in the layout and the start of the run of optional dates ending
        /// at field 48.
        /// </summary>
        [DataMember]
        public DateTime SuppEffDate
        {
            get
            {
                return suppEffDate;
            }

            set
            {
                suppEffDate = value;
            }
        }

        public DateTime getSuppEffDate()
        {
            return suppEffDate;
        }

        public void setSuppEffDate(DateTime value)
        {
            suppEffDate = value;
        }

        /// <summary>
        /// Field 10, parsed back with Convert.ToInt16.
        /// </summary>
        [DataMember]
        public short SuppNbrXref
        {
            get
            {
                return suppNbrXref;
            }

            set
            {
                suppNbrXref = value;
            }
        }

        public short getSuppNbrXref()
        {
            return suppNbrXref;
        }

        public void setSuppNbrXref(short value)
        {
            suppNbrXref = value;
        }

        /// <summary>
        /// Field 33, parsed back with Convert.ToInt16.
        /// </summary>
        [DataMember]
        public short TempAuthDaysNbr
        {
            get
            {
                return tempAuthDaysNbr;
            }

            set
            {
                tempAuthDaysNbr = value;
            }
        }

        public short getTempAuthDaysNbr()
        {
            return tempAuthDaysNbr;
        }

        public void setTempAuthDaysNbr(short value)
        {
            tempAuthDaysNbr = value;
        }

        /// <summary>
        /// Field 14, trimmed in both directions.
        /// </summary>
        [DataMember]
        public string TempAuthF
        {
            get
            {
                return tempAuthF;
            }

            set
            {
                tempAuthF = value;
            }
        }

        public string getTempAuthF()
        {
            return tempAuthF;
        }

        public void setTempAuthF(string value)
        {
            tempAuthF = value;
        }

        /// <summary>
        /// Field 46, optional date under the MinValue/empty rule.
        /// </summary>
        [DataMember]
        public DateTime TvrIssueD
        {
            get
            {
                return tvrIssueD;
            }

            set
            {
                tvrIssueD = value;
            }
        }

        public DateTime getTvrIssueD()
        {
            return tvrIssueD;
        }

        public void setTvrIssueD(DateTime value)
        {
            tvrIssueD = value;
        }

        /// <summary>
        /// Field 20, parsed back with Convert.ToInt16.
        /// </summary>
        [DataMember]
        public short VehAmendQ
        {
            get
            {
                return vehAmendQ;
            }

            set
            {
                vehAmendQ = value;
            }
        }

        public short getVehAmendQ()
        {
            return vehAmendQ;
        }

        public void setVehAmendQ(short value)
        {
            vehAmendQ = value;
        }

        /// <summary>
        /// Field 19, parsed back with Convert.ToInt16.
        /// </summary>
        [DataMember]
        public short VehDeleteQ
        {
            get
            {
                return vehDeleteQ;
            }

            set
            {
                vehDeleteQ = value;
            }
        }

        public short getVehDeleteQ()
        {
            return vehDeleteQ;
        }

        public void setVehDeleteQ(short value)
        {
            vehDeleteQ = value;
        }

        /// <summary>
        /// Field 24. It is written after the two comment fields, not next to the other vehicle
        /// counts at fields 18 to 20.
        /// </summary>
        [DataMember]
        public short VehFtfQ
        {
            get
            {
                return vehFtfQ;
            }

            set
            {
                vehFtfQ = value;
            }
        }

        public short getVehFtfQ()
        {
            return vehFtfQ;
        }

        public void setVehFtfQ(short value)
        {
            vehFtfQ = value;
        }

        /// <summary>
        /// Field 18, the first of the vehicle counts in the layout.
        /// </summary>
        [DataMember]
        public short VehQ
        {
            get
            {
                return vehQ;
            }

            set
            {
                vehQ = value;
            }
        }

        public short getVehQ()
        {
            return vehQ;
        }

        public void setVehQ(short value)
        {
            vehQ = value;
        }

        /// <summary>
        /// Field 61, written and read untrimmed. The codes in PaymentOptions are single letters, so
        /// a trailing space would make a value differ from them.
        /// </summary>
        [DataMember]
        public string PaymentOption
        {
            get
            {
                return paymentOption;
            }

            set
            {
                paymentOption = value;
            }
        }

        public string getPaymentOption()
        {
            return paymentOption;
        }

        public void setPaymentOption(string value)
        {
            paymentOption = value;
        }

        /// <summary>
        /// Field 54, written with Convert.ToString, which keeps the decimal's scale instead of
        /// applying nf2.
        /// </summary>
        [DataMember]
        public decimal ManualAdjAmt
        {
            get
            {
                return manualAdjAmt;
            }

            set
            {
                manualAdjAmt = value;
            }
        }

        public decimal getManualAdjAmt()
        {
            return manualAdjAmt;
        }

        public void setManualAdjAmt(decimal value)
        {
            manualAdjAmt = value;
        }

        /// <summary>
        /// Field 55, trimmed in both directions.
        /// </summary>
        [DataMember]
        public string ManualAdjReason
        {
            get
            {
                return manualAdjReason;
            }

            set
            {
                manualAdjReason = value;
            }
        }

        public string getManualAdjReason()
        {
            return manualAdjReason;
        }

        public void setManualAdjReason(string value)
        {
            manualAdjReason = value;
        }

        /// <summary>
        /// Field 53, trimmed in both directions.
        /// </summary>
        [DataMember]
        public string Radio
        {
            get
            {
                return radio;
            }

            set
            {
                radio = value;
            }
        }

        public string getRadio()
        {
            return radio;
        }

        public void setRadio(string value)
        {
            radio = value;
        }

        /// <summary>
        /// Field 56, trimmed in both directions.
        /// </summary>
        [DataMember]
        public string FeesOverrideReason
        {
            get
            {
                return feesOverrideReason;
            }

            set
            {
                feesOverrideReason = value;
            }
        }

        public string getFeesOverrideReason()
        {
            return feesOverrideReason;
        }

        public void setFeesOverrideReason(string value)
        {
            feesOverrideReason = value;
        }

        /// <summary>
        /// Field 57, trimmed in both directions.
        /// </summary>
        [DataMember]
        public string ShipChk
        {
            get
            {
                return shipChk;
            }

            set
            {
                shipChk = value;
            }
        }

        public string getShipChk()
        {
            return shipChk;
        }

        public void setShipChk(string value)
        {
            shipChk = value;
        }

        /// <summary>
        /// Field 59, written after PrevInvNo at field 58.
        /// </summary>
        [DataMember]
        public DateTime PrevInvDate
        {
            get
            {
                return prevInvDate;
            }

            set
            {
                prevInvDate = value;
            }
        }

        public DateTime getPrevInvDate()
        {
            return prevInvDate;
        }

        public void setPrevInvDate(DateTime value)
        {
            prevInvDate = value;
        }

        /// <summary>
        /// Field 58, parsed back with Convert.ToInt32.
        /// </summary>
        [DataMember]
        public Int32 PrevInvNo
        {
            get
            {
                return prevInvNo;
            }

            set
            {
                prevInvNo = value;
            }
        }

        public Int32 getPrevInvNo()
        {
            return prevInvNo;
        }

        public void setPrevInvNo(Int32 value)
        {
            prevInvNo = value;
        }

        /// <summary>
        /// Field 22, stored as Int32 and parsed with Convert.ToInt32, unlike the short SuppNbrXref.
        /// </summary>
        [DataMember]
        public Int32 CrossXref
        {
            get
            {
                return crossXref;
            }

            set
            {
                crossXref = value;
            }
        }

        public Int32 getCrossXref()
        {
            return crossXref;
        }

        public void setCrossXref(Int32 value)
        {
            crossXref = value;
        }

        /// <summary>
        /// Field 60, parsed back with Convert.ToInt32.
        /// </summary>
        [DataMember]
        public Int32 UId
        {
            get
            {
                return uId;
            }

            set
            {
                uId = value;
            }
        }

        public Int32 getUId()
        {
            return uId;
        }

        public void setUId(Int32 value)
        {
            uId = value;
        }


        /// <summary>
        /// The property name APPEALF is the data member name that DataContractSerializer uses by
        /// default. Field 62 goes through getAPPEAL_F and setAPPEAL_F, untrimmed in both
        /// directions.
        /// </summary>
        [DataMember]
        public string APPEALF
        {
            get { return APPEAL_F; }
            set { APPEAL_F = value; }
        }

        public string getAPPEAL_F()
        {
            return APPEAL_F;
        }

        public void setAPPEAL_F(string appeal_f)
        {
            APPEAL_F = appeal_f;

        }

        /// <summary>
        /// The lowercase property name is what DataContractSerializer emits by default. In the
        /// string layout this is field 63, an optional date under the MinValue/empty rule.
        /// </summary>
        [DataMember]
        public DateTime appealDate
        {
            get { return appeal_Date; }
            set { appeal_Date = value; }
        }

        public DateTime getAppealDate()
        {
            return appeal_Date;
        }

        public void setAppealDate(DateTime value)
        {
            appeal_Date = value;
        }

        /// <summary>
        /// Field 65, trimmed on write and assigned raw on read.
        /// </summary>
        [DataMember]
        public string PickupLocation
        {
            get { return pickupLocation; }
            set { pickupLocation = value; }
        }

        /// <summary>
        /// Field 66, trimmed on write and assigned raw on read.
        /// </summary>
        [DataMember]
        public string ElecDeliveryType
        {
            get { return elecDeliveryType; }
            set { elecDeliveryType = value; }
        }

        /// <summary>
        /// Not part of the getString/setObject layout, so it is carried only by the data contract
        /// or by direct property access.
        /// </summary>
        [DataMember]
        public Int32 SrvcTransId
        {
            get { return srvcTransId; }
            set { srvcTransId = value; }
        }

        /// <summary>
        /// Not written by getString or read by setObject; only the data contract and direct callers
        /// see it.
        /// </summary>
        [DataMember]
        public string OverLengthPermit
        {
            get { return overlengthPermit; }
            set { overlengthPermit = value; }
        }

        /// <summary>
        /// Not part of the encrypted string layout; only the data contract carries it.
        /// </summary>
        [DataMember]
        public decimal EscrowConcumed
        {
            get { return escrowConcumed; }
            set { escrowConcumed = value; }
        }

        /// <summary>
        /// Field 67, trimmed on write and assigned raw on read.
        /// </summary>
        [DataMember]
        public string QuatPaymF
        {
            get { return quatPaymF; }
            set { quatPaymF = value; }
        }

        /// <summary>
        /// Field 68, trimmed on write and assigned raw on read.
        /// </summary>
        [DataMember]
        public string PwrAttorneyF
        {
            get { return pwrAttorneyF; }
            set { pwrAttorneyF = value; }
        }


        /// <summary>
        /// Field 69, the last of the trimmed property strings before the second run of dates.
        /// </summary>
        [DataMember]
        public string SrvcLocation
        {
            get { return srvcLocation; }
            set { srvcLocation = value; }
        }

        /// <summary>
        /// Field 70. An unset value is written as an empty field, but setObject passes fields 70 to
        /// 74 straight to StringUtil.ConvertToDateTime with no empty check, so what an empty field
        /// becomes is decided by that helper.
        /// </summary>
        [DataMember]
        public DateTime AAVTSmartDt
        {
            get { return aavtSmartDt; }
            set { aavtSmartDt = value; }
        }
        /// <summary>
        /// Field 71, same write and read handling as AAVTSmartDt.
        /// </summary>
        [DataMember]
        public DateTime CntySmartDt
        {
            get { return cntySmartDt; }
            set { cntySmartDt = value; }
        }
        /// <summary>
        /// Field 72, same write and read handling as AAVTSmartDt.
        /// </summary>
        [DataMember]
        public DateTime SalesSmartDt
        {
            get { return salesSmartDt; }
            set { salesSmartDt = value; }
        }
        /// <summary>
        /// Field 73, same write and read handling as AAVTSmartDt.
        /// </summary>
        [DataMember]
        public DateTime ExtractSmartDt
        {
            get { return extractSmartDt; }
            set { extractSmartDt = value; }
        }
        /// <summary>
        /// Not part of the encrypted string layout; only the data contract carries it.
        /// </summary>
        [DataMember]
        public long TotalCount
        {
            get { return totalCount; }
            set { totalCount = value; }
        }
        /// <summary>
        /// Has no [DataMember], so DataContractSerializer skips it. It still goes through getString
        /// and setObject as field 74.
        /// </summary>
        public DateTime BusinessDt
        {
            get { return businessDt; }
            set { businessDt = value; }
        }
        /// <summary>
        /// Field 75, passed through Convert.ToString without Trim and assigned raw on read.
        /// </summary>
        [DataMember]
        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        /// <summary>
        /// Field 76, written with StringUtil.trimToEmpty and assigned raw on read.
        /// </summary>
        [DataMember]
        public string LeaseContractF
        {
            get { return leaseContractF; }
            set { leaseContractF = value; }
        }

        /// <summary>
        /// Field 77. It is read with StringUtil.ConvertToInt instead of Convert.ToInt32, so empty
        /// or bad text is handled by that helper rather than by Convert's exceptions.
        /// </summary>
        [DataMember]
        public int CashDrawID
        {
            get { return cashDrawID; }
            set { cashDrawID = value; }
        }

        /// <summary>
        /// Field 78, written with trimToEmpty.
        /// </summary>
        [DataMember]
        public string SignPageF
        {
            get { return signPageF; }
            set { signPageF = value; }
        }


        /// <summary>
        /// Field 79, an auto-property with no constructor default; trimToEmpty writes null as "".
        /// </summary>
        [DataMember]
        public string InsuranceDocument { get; set; }

        /// <summary>
        /// Field 81. It is written after ExchangeRate, so its index is not next to
        /// InsuranceDocument's.
        /// </summary>
        [DataMember]
        public string PSCForm4 { get; set; }

        /// <summary>
        /// Field 80, written with ToString(nf2) and read with StringUtil.ConvertToDecimal.
        /// </summary>
        [DataMember]
        public decimal ExchangeRate { get; set; }

        /// <summary>
        /// Field 82, written with trimToEmpty.
        /// </summary>
        [DataMember]
        public string OneTimeMailFlag { get; set; }


        /// <summary>
        /// Field 83, written with trimToEmpty.
        /// </summary>
        [DataMember]
        public string PortLocation { get; set; }

        /// <summary>
        /// Field 84, written with trimToEmpty.
        /// </summary>
        [DataMember]
        public string BadgeNumber { get; set; }

        /// <summary>
        /// Has no [DataMember] and is not in the string layout, so it lives only on the in-memory
        /// instance.
        /// </summary>
        private string webUserId;

        public string WebUserId
        {
            get
            {
                return webUserId;
            }

            set
            {
                webUserId = value;
            }
        }

        /// <summary>
        /// Builds the encrypted string in a fixed order of 87 fields, indexes 0 to 86, which
        /// setObject reads back by position. Each value becomes text: strings are null-checked and
        /// usually trimmed, numbers go through Convert.ToString or nf2, and optional dates become
        /// "" when they hold DateTime.MinValue. Each text is encrypted separately and followed by
        /// "##", so the result always ends in "##". For example, two fields A and B give
        /// enc(A)+"##"+enc(B)+"##". Any exception is logged at fatal level and rethrown, and no
        /// partial string is returned.
        /// </summary>
        public string getString()
        {
            string ret = "";
            // A new encryptor is created on each call; the same type does the decryption in
            // setObject.
            DtoEncryptDecrypt encrypt = new DtoEncryptDecrypt();
            logger.debug("start - SupplementDto.getString()");

            try
            {
                // Field 0 starts the string by assignment; every later line appends to ret.
                ret = encrypt.stringEncryption(Convert.ToString(this.getAccountNbr())) + "##";

                ret = ret + encrypt.stringEncryption(Convert.ToString(this.getFltNbr())) + "##";

                ret = ret + encrypt.stringEncryption(Convert.ToString(this.getFltExpCcYy())) + "##";

                ret = ret + encrypt.stringEncryption(Convert.ToString(this.getFltExpMm())) + "##";

                ret = ret + encrypt.stringEncryption(Convert.ToString(this.getSuppNbr())) + "##";

                ret = ret + encrypt.stringEncryption(Convert.ToString(this.getFinancialTrans())) + "##";

                // nf2 sets the decimal text for the fee amounts; the same format applies to
                // FirstHalfYrM, SecondHaldYrM and ExchangeRate.
                ret = ret + encrypt.stringEncryption(this.getBaseTrlFeeM().ToString(nf2)) + "##";

                // String pattern used for most flags: null is written as "", and anything else is
                // trimmed, so the constructor's single space also ends up as "".
                ret = ret + encrypt.stringEncryption(this.getRplFeeOverF() == null ? "" : this.getRplFeeOverF().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(this.getFirstHalfYrM().ToString(nf2)) + "##";

                ret = ret + encrypt.stringEncryption(this.getSecondHaldYrM().ToString(nf2)) + "##";

                ret = ret + encrypt.stringEncryption(Convert.ToString(this.getSuppNbrXref())) + "##";

                // This decimal uses Convert.ToString rather than nf2, as ManualAdjAmt does at
                // field 54.
                ret = ret + encrypt.stringEncryption(Convert.ToString(this.getPenaltyPercent())) + "##";

                ret = ret + encrypt.stringEncryption(this.getMailF() == null ? "" : this.getMailF().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(this.getBatchCredF() == null ? "" : this.getBatchCredF().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(this.getTempAuthF() == null ? "" : this.getTempAuthF().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(this.getMcs150F() == null ? "" : this.getMcs150F().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(this.getFedVehUseTaxF() == null ? "" : this.getFedVehUseTaxF().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(this.getBatchFeeF() == null ? "" : this.getBatchFeeF().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(Convert.ToString(this.getVehQ())) + "##";

                ret = ret + encrypt.stringEncryption(Convert.ToString(this.getVehDeleteQ())) + "##";

                ret = ret + encrypt.stringEncryption(Convert.ToString(this.getVehAmendQ())) + "##";

                // No Trim here, unlike the flags around it, so the comment keeps its spaces.
                ret = ret + encrypt.stringEncryption(this.getMlgComment() == null ? "" : this.getMlgComment()) + "##";

                ret = ret + encrypt.stringEncryption(Convert.ToString(this.getCrossXref())) + "##";

                ret = ret + encrypt.stringEncryption(Convert.ToString(this.getRprntComment())) + "##";

                ret = ret + encrypt.stringEncryption(Convert.ToString(this.getVehFtfQ())) + "##";

                ret = ret + encrypt.stringEncryption(this.getAdvarolemF() == null ? "" : this.getAdvarolemF().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(this.getNonUseF() == null ? "" : this.getNonUseF().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(this.getDuesFeeOverF() == null ? "" : this.getDuesFeeOverF().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(this.getNonuseFeeOverF() == null ? "" : this.getNonuseFeeOverF().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(this.getDistFeeOverF() == null ? "" : this.getDistFeeOverF().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(this.getPenaltyOverF() == null ? "" : this.getPenaltyOverF().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(this.getLatepayPenOverF() == null ? "" : this.getLatepayPenOverF().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(Convert.ToString(this.getSessionNbr())) + "##";

                ret = ret + encrypt.stringEncryption(Convert.ToString(this.getTempAuthDaysNbr())) + "##";

                ret = ret + encrypt.stringEncryption(this.getSuppTypeInd() == null ? "" : this.getSuppTypeInd().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(this.getSuppStateInd() == null ? "" : this.getSuppStateInd().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(this.getOldCarrierTypeInd() == null ? "" : this.getOldCarrierTypeInd().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(this.getOldCommdtClassInd() == null ? "" : this.getOldCommdtClassInd().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(Convert.ToString(this.getInvoiceNbrInd())) + "##";

                // Optional-date pattern for fields 39 to 48 and 59 and 63: DateTime.MinValue is
                // written as an empty field, and otherwise the date is formatted with
                // StringUtil.DateTimeToString.
                ret = ret + encrypt.stringEncryption((this.getSuppEffDate() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.getSuppEffDate())) + "##";

                ret = ret + encrypt.stringEncryption((this.getPayReceiptDt() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.getPayReceiptDt())) + "##";

                ret = ret + encrypt.stringEncryption((this.getBillReceiptD() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.getBillReceiptD())) + "##";

                ret = ret + encrypt.stringEncryption((this.getInvoiceD() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.getInvoiceD())) + "##";

                ret = ret + encrypt.stringEncryption((this.getPaymentD() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.getPaymentD())) + "##";

                ret = ret + encrypt.stringEncryption((this.getRemmitedD() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.getRemmitedD())) + "##";

                // This date alone is formatted with sdf.
                ret = ret + encrypt.stringEncryption((this.getDelinLetterD() == DateTime.MinValue) ? "" : this.getDelinLetterD().ToString(sdf)) + "##";

                ret = ret + encrypt.stringEncryption((this.getTvrIssueD() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.getTvrIssueD())) + "##";

                ret = ret + encrypt.stringEncryption((this.getCabCardIssD() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.getCabCardIssD())) + "##";

                ret = ret + encrypt.stringEncryption((this.getShipmentD() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.getShipmentD())) + "##";

                // CreateTS and LastUpdTs at fields 49 and 51 skip the MinValue check and are
                // always formatted.
                ret = ret + encrypt.stringEncryption(StringUtil.DateTimeToString(this.getCreateTS())) + "##";

                ret = ret + encrypt.stringEncryption(this.getCreateUserId() == null ? "" : this.getCreateUserId().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(StringUtil.DateTimeToString(this.getLastUpdTs())) + "##";

                ret = ret + encrypt.stringEncryption(this.getLastUpdUserId() == null ? "" : this.getLastUpdUserId().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(this.getRadio() == null ? "" : this.getRadio().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(Convert.ToString(this.getManualAdjAmt())) + "##";

                ret = ret + encrypt.stringEncryption(this.getManualAdjReason() == null ? "" : this.getManualAdjReason().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(this.getFeesOverrideReason() == null ? "" : this.getFeesOverrideReason().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(this.getShipChk() == null ? "" : this.getShipChk().Trim()) + "##";

                ret = ret + encrypt.stringEncryption(Convert.ToString(this.getPrevInvNo())) + "##";

                ret = ret + encrypt.stringEncryption((this.getPrevInvDate() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.getPrevInvDate())) + "##";

                ret = ret + encrypt.stringEncryption(Convert.ToString(this.getUId())) + "##";

                // PaymentOption and APPEAL_F are null-checked but not trimmed.
                ret = ret + encrypt.stringEncryption(this.getPaymentOption() == null ? "" : this.getPaymentOption()) + "##";

                ret = ret + encrypt.stringEncryption(this.getAPPEAL_F() == null ? "" : this.getAPPEAL_F()) + "##";

                ret = ret + encrypt.stringEncryption((this.getAppealDate() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.getAppealDate())) + "##";

                // From field 64 on, values are read through the properties instead of get methods;
                // the null-then-Trim rule is the same.
                ret = ret + encrypt.stringEncryption((this.OfficeId == null) ? "" : this.OfficeId.Trim()) + "##";
                ret = ret + encrypt.stringEncryption((this.PickupLocation == null) ? "" : this.PickupLocation.Trim()) + "##";
                ret = ret + encrypt.stringEncryption((this.ElecDeliveryType == null) ? "" : this.ElecDeliveryType.Trim()) + "##";
                ret = ret + encrypt.stringEncryption((this.QuatPaymF == null) ? "" : this.QuatPaymF.Trim()) + "##";
                ret = ret + encrypt.stringEncryption((this.PwrAttorneyF == null) ? "" : this.PwrAttorneyF.Trim()) + "##";
                ret = ret + encrypt.stringEncryption((this.SrvcLocation == null) ? "" : this.SrvcLocation.Trim()) + "##";

                // The same MinValue-to-empty rule applies to fields 70 to 74, though setObject
                // reads these without an empty check.
                ret = ret + encrypt.stringEncryption((this.AAVTSmartDt == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.AAVTSmartDt)) + "##";

                ret = ret + encrypt.stringEncryption((this.CntySmartDt == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.CntySmartDt)) + "##";

                ret = ret + encrypt.stringEncryption((this.SalesSmartDt == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.SalesSmartDt)) + "##";

                ret = ret + encrypt.stringEncryption((this.ExtractSmartDt == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.ExtractSmartDt)) + "##";

                ret = ret + encrypt.stringEncryption((this.BusinessDt == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.BusinessDt)) + "##";

                // Convert.ToString on a string, with no Trim.
                ret = ret + encrypt.stringEncryption(Convert.ToString(this.WorkStationId)) + "##";

                // StringUtil.trimToEmpty takes over the null check and Trim for the newer string
                // fields 76 to 86.
                ret = ret + encrypt.stringEncryption(Utility.Standard.Util.StringUtil.trimToEmpty(this.LeaseContractF)) + "##";

                ret = ret + encrypt.stringEncryption(Convert.ToString(this.CashDrawID)) + "##";
                ret = ret + encrypt.stringEncryption(Utility.Standard.Util.StringUtil.trimToEmpty(this.SignPageF)) + "##";

                ret = ret + encrypt.stringEncryption(Utility.Standard.Util.StringUtil.trimToEmpty(InsuranceDocument)) + "##";
                // ExchangeRate is the only auto-property number in the layout, formatted with nf2.
                ret = ret + encrypt.stringEncryption(this.ExchangeRate.ToString(nf2)) + "##";
                ret = ret + encrypt.stringEncryption(Utility.Standard.Util.StringUtil.trimToEmpty(this.PSCForm4)) + "##";
                ret = ret + encrypt.stringEncryption(Utility.Standard.Util.StringUtil.trimToEmpty(this.OneTimeMailFlag)) + "##";
                ret = ret + encrypt.stringEncryption(Utility.Standard.Util.StringUtil.trimToEmpty(this.PortLocation)) + "##";
                ret = ret + encrypt.stringEncryption(Utility.Standard.Util.StringUtil.trimToEmpty(this.BadgeNumber)) + "##";

                // CabCardF and HuvtF are the last two fields. A new field must be appended after
                // them here and read at the next index in setObject, or every later index would
                // shift.
                ret = ret + encrypt.stringEncryption(Utility.Standard.Util.StringUtil.trimToEmpty(this.CabCardF)) + "##";
                ret = ret + encrypt.stringEncryption(Utility.Standard.Util.StringUtil.trimToEmpty(this.HuvtF)) + "##";
            }
            catch (Exception e)
            {
                // The exception is logged and then rethrown to the caller.
                logger.fatal("Exception - Supplement.getString() : " + e.Message, e);
                throw e;
            }

            // The debug log line contains the whole encrypted result.
            logger.debug("end - Supplement.getString()" + ret);
            return ret;
        }

        /// <summary>
        /// Rebuilds the instance from a string made by getString. The whole string goes to
        /// stringDecryption, and array slots 0 to 86 are assigned in the same order getString wrote
        /// them. Slots 0 to 63 go through set methods and later ones through properties. Numbers 0
        /// to 38 and 54, 58 and 60 are parsed with Convert, which throws FormatException on empty
        /// or non-numeric text. The exception is logged and rethrown, and any fields already
        /// assigned before the failing index keep their new values, so a failed load can leave the
        /// object partly updated.
        /// </summary>
        public void setObject(string supplementString)
        {
            // The size passed to stringDecryption. Only indexes 0 to 86 are read below, so slot 87
            // is never used.
            int size = 88;
            // This array is replaced by the return value of stringDecryption before any element is
            // read.
            string[] ret = new string[size];

            DtoEncryptDecrypt encrypt = new DtoEncryptDecrypt();

            logger.debug("start - Supplement.setObject()");

            try
            {
                // After this point every index below must match the position of the same field in
                // getString.
                ret = encrypt.stringDecryption(supplementString, size);

                // Convert.ToInt32 turns a null string into 0 but throws on "" or non-numeric text.
                // The Int16 fields also throw OverflowException outside the short range.
                setAccountNbr(Convert.ToInt32(ret[0]));
                setFltNbr(Convert.ToInt16(ret[1]));
                setFltExpCcYy(Convert.ToInt16(ret[2]));
                setFltExpMm(Convert.ToInt16(ret[3]));

                setSuppNbr(Convert.ToInt16(ret[4]));
                setFinancialTrans(Convert.ToInt32(ret[5]));
                setBaseTrlFeeM(Convert.ToDecimal(ret[6]));
                // Trim is called directly on the array element, so this slot and the other trimmed
                // slots must not be null.
                setRplFeeOverF(ret[7].Trim());
                setFirstHalfYrM(Convert.ToDecimal(ret[8]));
                setSecondHaldYrM(Convert.ToDecimal(ret[9]));
                setSuppNbrXref(Convert.ToInt16(ret[10]));
                setPenaltyPercent(Convert.ToDecimal(ret[11]));
                setMailF(ret[12].Trim());
                setBatchCredF(ret[13].Trim());
                setTempAuthF(ret[14].Trim());
                setMcs150F(ret[15].Trim());
                setFedVehUseTaxF(ret[16].Trim());
                setBatchFeeF(ret[17].Trim());

                setVehQ(Convert.ToInt16(ret[18]));
                setVehDeleteQ(Convert.ToInt16(ret[19]));
                setVehAmendQ(Convert.ToInt16(ret[20]));
                // Assigned without Trim, matching the untrimmed write of field 21.
                setMlgComment(ret[21]);
                setCrossXref(Convert.ToInt32(ret[22]));
                setRprntComment(ret[23]);
                setVehFtfQ(Convert.ToInt16(ret[24]));
                setAdvarolemF(ret[25].Trim());
                setNonUseF(ret[26].Trim());
                setDuesFeeOverF(ret[27].Trim());
                setNonuseFeeOverF(ret[28].Trim());
                setDistFeeOverF(ret[29].Trim());
                // Assigned without Trim even though getString trimmed it on write.
                setPenaltyOverF(ret[30]);
                setLatepayPenOverF(ret[31].Trim());
                setSessionNbr(Convert.ToInt32(ret[32]));
                setTempAuthDaysNbr(Convert.ToInt16(ret[33]));
                setSuppTypeInd(ret[34].Trim());
                setSuppStateInd(ret[35].Trim());
                setOldCarrierTypeInd(ret[36].Trim());
                setOldCommdtClassInd(ret[37].Trim());
                setInvoiceNbrInd(Convert.ToInt32(ret[38]));

                // An empty slot becomes DateTime.MinValue, undoing getString's MinValue-to-empty
                // step; any other text must parse with StringUtil.ConvertToDateTime.
                setSuppEffDate((ret[39].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(ret[39]));
                setPayReceiptDt((ret[40].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(ret[40]));
                setBillReceiptD((ret[41].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(ret[41]));
                setInvoiceD((ret[42].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(ret[42]));
                setPaymentD((ret[43].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(ret[43]));
                setRemmitedD((ret[44].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(ret[44]));
                setDelinLetterD((ret[45].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(ret[45]));
                setTvrIssueD((ret[46].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(ret[46]));
                setCabCardIssD((ret[47].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(ret[47]));
                setShipmentD((ret[48].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(ret[48]));
                // CreateTS gets the empty check here even though getString always formats it.
                setCreateTS((ret[49].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(ret[49]));
                setCreateUserId(ret[50].Trim());
                setLastUpdTs((ret[51].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(ret[51]));
                setLastUpdUserId(ret[52].Trim());
                setRadio(ret[53].Trim());
                setManualAdjAmt(Convert.ToDecimal(ret[54]));
                setManualAdjReason(ret[55].Trim());
                setFeesOverrideReason(ret[56].Trim());
                setShipChk(ret[57].Trim());
                setPrevInvNo(Convert.ToInt32(ret[58]));
                setPrevInvDate((ret[59].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(ret[59]));
                setUId(Convert.ToInt32(ret[60]));
                setPaymentOption(ret[61]);
                setAPPEAL_F(ret[62]);
                setAppealDate((ret[63].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(ret[63]));
                // From index 64 on, strings are assigned raw, with no Trim and no null check.
                OfficeId = ret[64];
                PickupLocation = ret[65];
                ElecDeliveryType = ret[66];
                QuatPaymF = ret[67];
                PwrAttorneyF = ret[68];
                SrvcLocation = ret[69];
                // Indexes 70 to 74 go straight to StringUtil.ConvertToDateTime without the empty
                // check used for the earlier dates.
                AAVTSmartDt = StringUtil.ConvertToDateTime(ret[70]);
                CntySmartDt = StringUtil.ConvertToDateTime(ret[71]);
                SalesSmartDt = StringUtil.ConvertToDateTime(ret[72]);
                ExtractSmartDt = StringUtil.ConvertToDateTime(ret[73]);
                BusinessDt = StringUtil.ConvertToDateTime(ret[74]);
                WorkStationId = ret[75];
                LeaseContractF = ret[76];
                // CashDrawID and ExchangeRate use StringUtil helpers instead of Convert, so their
                // handling of empty text comes from those helpers.
                CashDrawID = StringUtil.ConvertToInt(ret[77]);
                SignPageF = ret[78];
                InsuranceDocument = ret[79];
                ExchangeRate = StringUtil.ConvertToDecimal(ret[80]);
                PSCForm4 = ret[81];
                OneTimeMailFlag = ret[82];
                PortLocation = ret[83];
                BadgeNumber = ret[84];
                CabCardF = ret[85];
                // Index 86 is the last slot read, matching the last field getString writes.
                HuvtF = ret[86];
            }
            catch (Exception e)
            {
                // Fields assigned before the failing index are not reset before the exception is
                // rethrown.
                logger.fatal("Exception - SupplementDto.setObject() : " + e.Message, e);
                throw e;
            }

            logger.debug("end - SupplementDto.setObject()");
        }

        /// <summary>
        /// Single-letter codes for PaymentOption. Nothing in this class compares against them, and
        /// the constructor's single-space default matches none of them.
        /// </summary>
        public static class PaymentOptions
        {
            public const string FullYear = "F";
            public const string HalfYear = "H";
            public const string SecondHalf = "S";
        }
    }
}
