/*
 * Holds one supplement record and turns it into a single text string and back. getString encrypts
 * 63 selected values one at a time with DtoEncryptDecrypt and ends each with "##". setObject
 * decrypts such a string and assigns the values back in the same positional order. The Java-style
 * get/set methods and the [DataMember] properties read and write the same private fields, so the
 * two are interchangeable. Null strings, DateTime.MinValue dates and empty nullable ints are
 * written as empty text and read back as those values, with a few exceptions noted at the lines
 * concerned.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// [DataContract] makes DataContractSerializer send only the [DataMember] properties, while
    /// [Serializable] lets field-based serializers copy the private fields directly, including the
    /// logger field.
    /// </summary>
    [DataContract]
    [Serializable]
    public class ODSupplementDto : IrpDto
    {
        /// <summary>
        /// Backing fields shared by the get/set methods and the properties below. Value-type fields
        /// start at their defaults (0 or DateTime.MinValue), and getString writes a MinValue date
        /// as empty text.
        /// </summary>
        private int accountNbr;
        private int queueId;
        private string permitcode;
        private short permityear;
        /// <summary>
        /// Exposed as getSupplimentSeqNbr/SupplimentSeqNbr, and carried at position 3 of the text
        /// string.
        /// </summary>
        private int supseqnbr;
        private short suppNbr;
        private string suppTypeInd;
        private string suppStateInd;
        private DateTime suppEffDate;
        private DateTime statusEffDate;
        private int financialTrans;
        private int sessionNbr;
        private DateTime billDate;
        private int invoiceNbr;
        private DateTime invoiceD;
        private DateTime paymentD;
        private DateTime shipmentD;
        private double adminFeeAmount;
        private string waiverF;
        private string paymentMode;
        private string deliveryType;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private DateTime createTS;
        private string createUserId;
        private string mcsComment;
        private int routeUid;
        /// <summary>
        /// Reachable only through the OriginalApplicationNbr property. It is not part of the
        /// getString/setObject string, so setObject leaves it unchanged.
        /// </summary>
        private int originalApplicationNbr;
        private int ldUid;
        private string safetyCertF;
        private string reportF;
        private string tariffF;
        private string financialStatF;
        private string insuranceF;
        private string tripPermit;
        private string startPermitNbr;
        private string endPermitNbr;
        private string regName;
        /// <summary>
        /// Backs the OfficeId property, which is the only accessor this class gives it.
        /// </summary>
        private string officdId;
        private string deliveryMethod;
        private string courierN;
        private string courierAcctNbr;
        private string courierPhone;
        private string courierPhoneExt;
        private string pickupLocation;
        private int permitDefSeqNbr;
        private int applicationNbr;
        /// <summary>
        /// Decimal, unlike adminFeeAmount, which is a double. In the string it is written with
        /// plain ToString and read back with Convert.ToDecimal.
        /// </summary>
        private decimal individualFee;
        private string permitNbr;
        private string genSvcPermitName;
        private string fleetPermitF;
        /// <summary>
        /// getString reads this field directly, and setObject writes it through the RefsAnPermitNbr
        /// property. Both reach the same storage.
        /// </summary>
        private string refsAnPermitNbr;
        private string towTruckCertificatePath;
        private short permitMm;
        private string authMvmtE;
        private string authMvmtF;
        private DateTime holdStartDate;
        private DateTime holdEndDate;
        private string deliveryTypeValue;
        /// <summary>
        /// Nullable so that "no value" can be told apart from 0. getString writes null as empty
        /// text, and setObject turns empty text back into null.
        /// </summary>
        private int? srvcProviderCan;
        private int? noOfLoads;
        private string farmPlateNbr;
        /// <summary>
        /// From here down to appStatusDate, and again from mailingAddrUid to routeRoadsDt, the
        /// fields are not carried in the getString/setObject string. They keep whatever value the
        /// instance already had.
        /// </summary>
        private string workStationId;
        private DateTime permitEffDT;
        private DateTime permitExpDT;
        private DateTime permitIssueTS;
        private string permitStatus;
        private DateTime permitStatusDT;
        private string permitAppStatus;
        private DateTime appStatusDate;
        private int mailingAddrUid;
        private string srvcProviderMailingAddF;
        private int contactUid;
        private string feeClass;
        private int gvWeight;
        private decimal countyCredit;
        private string permitSubType;
        private string nonResidencyFuel;
        private string nonResidencyTax;
        private int countyCd;
        private int accountUid;
        private string tempFuelF;
        private string governmentFeeOverrideF;
        private string violatedF;
        private DateTime cviewDt;
        private DateTime remittedDt;
        private string savePoint;
        private DateTime routeRoadsDt;
        /// <summary>
        /// Starts at 1, so a newly constructed DTO writes "1" at position 30 of the string unless
        /// the count is set.
        /// </summary>
        private int permitCount = 1;

        /// <summary>
        /// Each get/set pair touches the same field as the matching property further down.
        /// getString and setObject mix the two styles freely.
        /// </summary>
        public int getAccountNbr()
        {
            return accountNbr;
        }
        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }
        public int getQueueId()
        {
            return queueId;
        }
        public void setQueueId(int value)
        {
            this.queueId = value;
        }
        /// <summary>
        /// The field is spelled permitcode. The method and the PermitCode property both map to it.
        /// </summary>
        public string getPermitCode()
        {
            return permitcode;
        }
        public void setPermitCode(string value)
        {
            this.permitcode = value;
        }
        public short getPermitYear()
        {
            return permityear;
        }
        public void setPermitYear(short value)
        {
            this.permityear = value;
        }
        /// <summary>
        /// Reads the same supseqnbr field as the SupplimentSeqNbr property.
        /// </summary>
        public int getSupplimentSeqNbr()
        {
            return this.supseqnbr;
        }
        public void setSupplimentSeqNbr(int value)
        {
            this.supseqnbr = value;
        }
        public short getSuppNbr()
        {
            return this.suppNbr;
        }
        public void setSuppNbr(short value)
        {
            this.suppNbr = value;
        }
        public string getSuppTypeInd()
        {
            return suppTypeInd;
        }
        public void setSuppTypeInd(string value)
        {
            this.suppTypeInd = value;
        }
        public string getSuppStateInd()
        {
            return suppStateInd;
        }
        public void setSuppStateInd(string value)
        {
            this.suppStateInd = value;
        }
        public DateTime getSuppEffDate()
        {
            return suppEffDate;
        }
        public void setSuppEffDate(DateTime value)
        {
            this.suppEffDate = value;
        }
        public DateTime getStatusEffDate()
        {
            return statusEffDate;
        }
        public void setStatusEffDate(DateTime value)
        {
            this.statusEffDate = value;
        }
        public int getFinancialTrans()
        {
            return financialTrans;
        }
        public void setFinancialTrans(int value)
        {
            this.financialTrans = value;
        }
        public int getSessionNbr()
        {
            return sessionNbr;
        }
        public void setSessionNbr(int value)
        {
            this.sessionNbr = value;
        }
        public DateTime getBillDate()
        {
            return billDate;
        }
        public void setBillDate(DateTime value)
        {
            this.billDate = value;
        }
        public int getInvoiceNbr()
        {
            return invoiceNbr;
        }
        public void setInvoiceNbr(int value)
        {
            this.invoiceNbr = value;
        }
        public DateTime getInvoiceD()
        {
            return invoiceD;
        }
        public void setInvoiceD(DateTime value)
        {
            this.invoiceD = value;
        }
        public DateTime getPaymentD()
        {
            return paymentD;
        }
        public void setPaymentD(DateTime value)
        {
            this.paymentD = value;
        }
        public DateTime getShipmentD()
        {
            return shipmentD;
        }
        public void setShipmentD(DateTime value)
        {
            this.shipmentD = value;
        }
        public double getAdminFeeAmount()
        {
            return adminFeeAmount;
        }
        public void setAdminFeeAmount(double value)
        {
            this.adminFeeAmount = value;
        }
        public string getWaiverF()
        {
            return waiverF;
        }
        public void setWaiverF(string value)
        {
            this.waiverF = value;
        }
        public string getPaymentMode()
        {
            return paymentMode;
        }
        public void setPaymentMode(string value)
        {
            this.paymentMode = value;
        }
        public string getDeliveryType()
        {
            return deliveryType;
        }
        public void setDeliveryType(string value)
        {
            this.deliveryType = value;
        }
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }
        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }
        public DateTime getCreateTS()
        {
            return createTS;
        }
        public void setCreateTS(DateTime value)
        {
            this.createTS = value;
        }
        public string getCreateUserId()
        {
            return createUserId;
        }
        public void setCreateUserId(string value)
        {
            this.createUserId = value;
        }
        public string getMcsComment()
        {
            return mcsComment;
        }
        public void setMcsComment(string value)
        {
            this.mcsComment = value;
        }
        /// <summary>
        /// setRouteUid and setLdUid below take whatever int they are given, and getString writes
        /// the value as decimal digits at positions 26 and 25.
        /// </summary>
        public int getRouteUid()
        {
            return routeUid;
        }
        public void setRouteUid(int value)
        {
            this.routeUid = value;
        }

        public int getLdUid()
        {
            return ldUid;
        }
        public void setLdUid(int value)
        {
            this.ldUid = value;
        }
        public string getSafetyCertF()
        {
            return safetyCertF;
        }
        public void setSafetyCertF(string value)
        {
            this.safetyCertF = value;
        }
        public string getReportF()
        {
            return reportF;
        }
        public void setReportF(string value)
        {
            this.reportF = value;
        }
        public string getFinancialStatF()
        {
            return financialStatF;
        }
        public void setFinancialStatF(string value)
        {
            this.financialStatF = value;
        }
        public string getInsuranceF()
        {
            return insuranceF;
        }
        public void setInsuranceF(string value)
        {
            this.insuranceF = value;
        }
        /// <summary>
        /// Written at position 29 of the string, trimmed, with null written as empty text.
        /// </summary>
        public string getTripPermit()
        {
            return tripPermit;
        }
        /// <summary>
        /// The parameter has the same name as the field, so the "this." qualifier is what makes the
        /// assignment reach the field and not the parameter.
        /// </summary>
        public void setTripPermit(string tripPermit)
        {
            this.tripPermit = tripPermit;
        }
        public int getPermitCount()
        {
            return permitCount;
        }
        /// <summary>
        /// "this." is needed here for the same reason: the parameter hides the permitCount field.
        /// </summary>
        public void setPermitCount(int permitCount)
        {
            this.permitCount = permitCount;
        }
        public string getStartPermitNbr()
        {
            return startPermitNbr;
        }
        /// <summary>
        /// The parameter hides the field, so "this." is required. getString writes a null value
        /// here as "0", not as empty text.
        /// </summary>
        public void setStartPermitNbr(string startPermitNbr)
        {
            this.startPermitNbr = startPermitNbr;
        }
        public string getEndPermitNbr()
        {
            return endPermitNbr;
        }
        /// <summary>
        /// The parameter hides the field, so "this." is required. As with the start number, a null
        /// value goes into the string as "0".
        /// </summary>
        public void setEndPermitNbr(string endPermitNbr)
        {
            this.endPermitNbr = endPermitNbr;
        }
        public string getRegName()
        {
            return regName;
        }
        public void setRegName(string value)
        {
            this.regName = value;
        }
        /// <summary>
        /// Leaves every field at its default except permitCount (1) and the logger, which field
        /// initializers set.
        /// </summary>
        public ODSupplementDto()
        {
        }

        /// <summary>
        /// Created per instance and used only by getString and setObject, for debug and fatal
        /// messages.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ODSupplementDto));
        /// <summary>
        /// Each [DataMember] property reads or writes the same field as its get/set method, so a
        /// value set either way is seen both ways.
        /// </summary>
        [DataMember]
        public int AccountNbr { get => accountNbr; set => accountNbr = value; }
        [DataMember]
        public int QueueId { get => queueId; set => queueId = value; }
        [DataMember]
        public string PermitCode { get => permitcode; set => permitcode = value; }
        [DataMember]
        public short PermitYear { get => permityear; set => permityear = value; }
        [DataMember]
        public int SupplimentSeqNbr { get => supseqnbr; set => supseqnbr = value; }
        [DataMember]
        public short SuppNbr { get => suppNbr; set => suppNbr = value; }
        [DataMember]
        public string SuppTypeInd { get => suppTypeInd; set => suppTypeInd = value; }
        [DataMember]
        public string SuppStateInd { get => suppStateInd; set => suppStateInd = value; }
        [DataMember]
        public DateTime SuppEffDate { get => suppEffDate; set => suppEffDate = value; }
        [DataMember]
        public DateTime StatusEffDate { get => statusEffDate; set => statusEffDate = value; }
        [DataMember]
        public int FinancialTrans { get => financialTrans; set => financialTrans = value; }
        [DataMember]
        public int SessionNbr { get => sessionNbr; set => sessionNbr = value; }
        [DataMember]
        public DateTime BillDate { get => billDate; set => billDate = value; }
        [DataMember]
        public int InvoiceNbr { get => invoiceNbr; set => invoiceNbr = value; }
        [DataMember]
        public DateTime InvoiceD { get => invoiceD; set => invoiceD = value; }
        [DataMember]
        public DateTime PaymentD { get => paymentD; set => paymentD = value; }
        [DataMember]
        public DateTime ShipmentD { get => shipmentD; set => shipmentD = value; }
        [DataMember]
        public double AdminFeeAmount { get => adminFeeAmount; set => adminFeeAmount = value; }
        [DataMember]
        public string WaiverF { get => waiverF; set => waiverF = value; }
        [DataMember]
        public string PaymentMode { get => paymentMode; set => paymentMode = value; }
        [DataMember]
        public string DeliveryType { get => deliveryType; set => deliveryType = value; }
        [DataMember]
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
        [DataMember]
        public string LastUpdUserId { get => lastUpdUserId; set => lastUpdUserId = value; }
        [DataMember]
        public DateTime CreateTS { get => createTS; set => createTS = value; }
        [DataMember]
        public string CreateUserId { get => createUserId; set => createUserId = value; }
        [DataMember]
        public string McsComment { get => mcsComment; set => mcsComment = value; }
        [DataMember]
        public int RouteUid { get => routeUid; set => routeUid = value; }
        [DataMember]
        public int OriginalApplicationNbr { get => originalApplicationNbr; set => originalApplicationNbr = value; }
        [DataMember]
        public int LdUid { get => ldUid; set => ldUid = value; }
        [DataMember]
        public string SafetyCertF { get => safetyCertF; set => safetyCertF = value; }
        [DataMember]
        public string ReportF { get => reportF; set => reportF = value; }
        [DataMember]
        public string TariffF { get => tariffF; set => tariffF = value; }
        [DataMember]
        public string FinancialStatF { get => financialStatF; set => financialStatF = value; }
        [DataMember]
        public string InsuranceF { get => insuranceF; set => insuranceF = value; }
        [DataMember]
        public string TripPermit { get => tripPermit; set => tripPermit = value; }
        /// <summary>
        /// Shares permitCount with getPermitCount/setPermitCount, so it also starts at 1.
        /// </summary>
        [DataMember]
        public int PermitCount { get => permitCount; set => permitCount = value; }
        [DataMember]
        public string StartPermitNbr { get => startPermitNbr; set => startPermitNbr = value; }
        [DataMember]
        public string EndPermitNbr { get => endPermitNbr; set => endPermitNbr = value; }
        [DataMember]
        public string RegName { get => regName; set => regName = value; }
        /// <summary>
        /// Maps to the field officdId, which has no get/set method of its own.
        /// </summary>
        [DataMember]
        public string OfficeId { get => officdId; set => officdId = value; }
        [DataMember]
        public string DeliveryMethod { get => deliveryMethod; set => deliveryMethod = value; }
        [DataMember]
        public string CourierN { get => courierN; set => courierN = value; }
        [DataMember]
        public string CourierAcctNbr { get => courierAcctNbr; set => courierAcctNbr = value; }
        [DataMember]
        public string CourierPhone { get => courierPhone; set => courierPhone = value; }
        [DataMember]
        public string CourierPhoneExt { get => courierPhoneExt; set => courierPhoneExt = value; }
        [DataMember]
        public string PickupLocation { get => pickupLocation; set => pickupLocation = value; }
        [DataMember]
        public int PermitDefSeqNbr { get => permitDefSeqNbr; set => permitDefSeqNbr = value; }
        [DataMember]
        public int ApplicationNbr { get => applicationNbr; set => applicationNbr = value; }
        [DataMember]
        public decimal IndividualFee { get => individualFee; set => individualFee = value; }
        [DataMember]
        public string PermitNbr { get => permitNbr; set => permitNbr = value; }
        [DataMember]
        public string GenSvcPermitName { get => genSvcPermitName; set => genSvcPermitName = value; }
        [DataMember]
        public string FleetPermitF { get => fleetPermitF; set => fleetPermitF = value; }
        [DataMember]
        public string RefsAnPermitNbr { get => refsAnPermitNbr; set => refsAnPermitNbr = value; }
        [DataMember]
        public string TowTruckCertificatePath { get => towTruckCertificatePath; set => towTruckCertificatePath = value; }
        [DataMember]
        public short PermitMm { get => permitMm; set => permitMm = value; }
        [DataMember]
        public string AuthMvmtE { get => authMvmtE; set => authMvmtE = value; }
        [DataMember]
        public string AuthMvmtF { get => authMvmtF; set => authMvmtF = value; }
        [DataMember]
        public DateTime HoldStartDate { get => holdStartDate; set => holdStartDate = value; }
        [DataMember]
        public DateTime HoldEndDate { get => holdEndDate; set => holdEndDate = value; }
        [DataMember]
        public string DeliveryTypeValue { get => deliveryTypeValue; set => deliveryTypeValue = value; }
        [DataMember]
        public int? SrvcProviderCan { get => srvcProviderCan; set => srvcProviderCan = value; }
        [DataMember]
        public int? NoOfLoads { get => noOfLoads; set => noOfLoads = value; }
        [DataMember]
        public string FarmPlateNbr { get => farmPlateNbr; set => farmPlateNbr = value; }
        /// <summary>
        /// An auto-property with no named backing field. It defaults to 0 and is carried at
        /// position 61 of the string.
        /// </summary>
        [DataMember]
        public short PreviousNbrOfPermitPurchased { get; set; }
        /// <summary>
        /// An auto-property, default 0, carried at position 62 of the string. setObject reads empty
        /// text here as 0.
        /// </summary>
        [DataMember]
        public short NoOfActivePermitsCreatedInPrevYear { get; set; }
        [DataMember]
        public string WorkStationId { get => workStationId; set => workStationId = value; }
        [DataMember]
        public DateTime PermitEffDT { get => permitEffDT; set => permitEffDT = value; }
        [DataMember]
        public DateTime PermitExpDT { get => permitExpDT; set => permitExpDT = value; }
        [DataMember]
        public DateTime PermitIssueTS { get => permitIssueTS; set => permitIssueTS = value; }
        [DataMember]
        public string PermitStatus { get => permitStatus; set => permitStatus = value; }
        [DataMember]
        public DateTime PermitStatusDT { get => permitStatusDT; set => permitStatusDT = value; }
        [DataMember]
        public string PermitAppStatus { get => permitAppStatus; set => permitAppStatus = value; }
        [DataMember]
        public DateTime AppStatusDate { get => appStatusDate; set => appStatusDate = value; }
        [DataMember]
        public int MailingAddrUid { get => mailingAddrUid; set => mailingAddrUid = value; }
        [DataMember]
        public string SrvcProviderMailingAddF { get => srvcProviderMailingAddF; set => srvcProviderMailingAddF = value; }
        [DataMember]
        public int ContactUid { get => contactUid; set => contactUid = value; }
        [DataMember]
        public string FeeClass { get => feeClass; set => feeClass = value; }
        [DataMember]
        public int GvWeight { get => gvWeight; set => gvWeight = value; }
        [DataMember]
        public decimal CountyCredit { get => countyCredit; set => countyCredit = value; }
        [DataMember]
        public string PermitSubType { get => permitSubType; set => permitSubType = value; }
        [DataMember]
        public string NonResidencyFuel { get => nonResidencyFuel; set => nonResidencyFuel = value; }
        [DataMember]
        public string NonResidencyTax { get => nonResidencyTax; set => nonResidencyTax = value; }
        [DataMember]
        public int CountyCd { get => countyCd; set => countyCd = value; }
        [DataMember]
        public int AccountUid { get => accountUid; set => accountUid = value; }
        [DataMember]
        public string TempFuelF { get => tempFuelF; set => tempFuelF = value; }
        [DataMember]
        public string GovernmentFeeOverrideF { get => governmentFeeOverrideF; set => governmentFeeOverrideF = value; }
        [DataMember]
        public string ViolatedF { get => violatedF; set => violatedF = value; }
        [DataMember]
        public DateTime CviewDt { get => cviewDt; set => cviewDt = value; }
        [DataMember]
        public DateTime RemittedDt { get => remittedDt; set => remittedDt = value; }
        [DataMember]
        public string SavePoint { get => savePoint; set => savePoint = value; }
        [DataMember]
        public DateTime RouteRoadsDt { get => routeRoadsDt; set => routeRoadsDt = value; }

        /// <summary>
        /// Builds the text form by appending, for each of 63 values in a fixed order, the encrypted
        /// text followed by "##". The result therefore ends with "##". The order must stay in step
        /// with the index list read by setObject, because the positions are the only link between a
        /// value and its field.
        /// </summary>
        public string getString()
        {
            // Stays empty until the first segment is built. If an exception is thrown it is never
            // returned, because the catch block rethrows.
            string output = "";
            // A fresh encryptor is created on each call, and stringEncryption is called once per
            // value, not on the joined string.
            DtoEncryptDecrypt encriptDecipt = new DtoEncryptDecrypt();
            logger.debug("start - ODSupplementDto.getString()");
            try
            {
                // Position 0. Integers go through Convert.ToString, so an account number of 1234
                // is encrypted from "1234".
                output = encriptDecipt.stringEncryption(Convert.ToString(getAccountNbr())) + "##";
                // Position 1. Unlike the indicator values below, the permit code is passed without
                // a null check or Trim.
                output = output + encriptDecipt.stringEncryption(Convert.ToString(getPermitCode())) + "##";
                output = output + encriptDecipt.stringEncryption(Convert.ToString(getPermitYear())) + "##";
                output = output + encriptDecipt.stringEncryption(Convert.ToString(getSupplimentSeqNbr())) + "##";
                output = output + encriptDecipt.stringEncryption(Convert.ToString(getSuppNbr())) + "##";
                // Position 5. A null indicator is written as empty text, and any other value is
                // trimmed, so " A " is written as "A".
                output = output + encriptDecipt.stringEncryption((getSuppTypeInd() == null ? "" : getSuppTypeInd().Trim())) + "##";
                output = output + encriptDecipt.stringEncryption((getSuppStateInd() == null ? "" : getSuppStateInd().Trim())) + "##";
                // Position 7. DateTime.MinValue, which is the default for an unset date, is
                // written as empty text. setObject reads empty text back as MinValue, so an unset
                // date survives a round trip.
                output = output + encriptDecipt.stringEncryption(getStatusEffDate() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getStatusEffDate())) + "##";
                // Position 8. The supplement effective date comes after the status date, in the
                // reverse of field order. setObject reads the two in this same order.
                output = output + encriptDecipt.stringEncryption(getSuppEffDate() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getSuppEffDate())) + "##";
                output = output + encriptDecipt.stringEncryption(Convert.ToString(getFinancialTrans())) + "##";
                output = output + encriptDecipt.stringEncryption(Convert.ToString(getSessionNbr())) + "##";

                // Position 11. An unset bill date becomes empty text, like the other dates.
                output = output + encriptDecipt.stringEncryption(getBillDate() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getBillDate())) + "##";
                output = output + encriptDecipt.stringEncryption(Convert.ToString(getInvoiceNbr())) + "##";
                output = output + encriptDecipt.stringEncryption(getInvoiceD() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getInvoiceD())) + "##";
                output = output + encriptDecipt.stringEncryption(this.getAdminFeeAmount().ToString(nf2)) + "##";
                output = output + encriptDecipt.stringEncryption((getWaiverF() == null ? "" : getWaiverF().Trim())) + "##";
                output = output + encriptDecipt.stringEncryption((getPaymentMode() == null ? "" : getPaymentMode().Trim())) + "##";

                // Positions 17 and 18 hold the payment and shipment dates, each written as empty
                // text when unset.
                output = output + encriptDecipt.stringEncryption(getPaymentD() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getPaymentD())) + "##";
                output = output + encriptDecipt.stringEncryption(getShipmentD() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getShipmentD())) + "##";
                output = output + encriptDecipt.stringEncryption((getDeliveryType() == null ? "" : getDeliveryType().Trim())) + "##";
                output = output + encriptDecipt.stringEncryption((getInsuranceF() == null ? "" : getInsuranceF().Trim())) + "##";
                output = output + encriptDecipt.stringEncryption((getFinancialStatF() == null ? "" : getFinancialStatF().Trim())) + "##";
                // Position 22. There is no getTariffF method, so the TariffF property is used. It
                // reads the same tariffF field.
                output = output + encriptDecipt.stringEncryption((TariffF == null ? "" : TariffF.Trim())) + "##";

                output = output + encriptDecipt.stringEncryption((getReportF() == null ? "" : getReportF().Trim())) + "##";
                output = output + encriptDecipt.stringEncryption((getSafetyCertF() == null ? "" : getSafetyCertF().Trim())) + "##";
                output = output + encriptDecipt.stringEncryption(Convert.ToString(getLdUid())) + "##";
                output = output + encriptDecipt.stringEncryption(Convert.ToString(getRouteUid())) + "##";
                output = output + encriptDecipt.stringEncryption((getMcsComment() == null ? "" : getMcsComment().Trim())) + "##";
                // Position 28. The queue id is an int, so it is always written as digits. Trim has
                // no effect on that text.
                output = output + encriptDecipt.stringEncryption(QueueId.ToString().Trim()) + "##";

                output = output + encriptDecipt.stringEncryption((getTripPermit() == null ? "" : getTripPermit().Trim())) + "##";
                // Position 30. Both branches produce the same decimal text, so 0 becomes "0" and 3
                // becomes "3".
                output = output + encriptDecipt.stringEncryption(this.getPermitCount() == 0 ? "0" : this.getPermitCount().ToString().Trim()) + "##";
                // Position 31. A null start number is written as "0", not empty text. Because
                // setObject copies the piece without converting it, a null start number comes back
                // as the string "0".
                output = output + encriptDecipt.stringEncryption((getStartPermitNbr() == null ? "0" : getStartPermitNbr().Trim())) + "##";
                output = output + encriptDecipt.stringEncryption((getEndPermitNbr() == null ? "0" : getEndPermitNbr().Trim())) + "##";
                output = output + encriptDecipt.stringEncryption(getCreateTS() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getCreateTS())) + "##";
                // Position 34. The expression is split over two lines, but it is still one
                // "##"-terminated segment.
                output = output + encriptDecipt.stringEncryption((getCreateUserId() == null ? "" : getCreateUserId().Trim()))
                    + "##";
                output = output + encriptDecipt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                output = output + encriptDecipt.stringEncryption((getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim())) + "##";
                // Position 37. From here through position 43 the strings are null-checked but not
                // trimmed, and setObject also assigns them untrimmed, so surrounding spaces
                // survive a round trip.
                output = output + encriptDecipt.stringEncryption((OfficeId == null ? "" : OfficeId)) + "##";
                output = output + encriptDecipt.stringEncryption((DeliveryMethod == null ? "" : DeliveryMethod)) + "##";
                output = output + encriptDecipt.stringEncryption((CourierN == null ? "" : CourierN)) + "##";
                output = output + encriptDecipt.stringEncryption((CourierAcctNbr == null ? "" : CourierAcctNbr)) + "##";
                output = output + encriptDecipt.stringEncryption((CourierPhone == null ? "" : CourierPhone)) + "##";
                output = output + encriptDecipt.stringEncryption((CourierPhoneExt == null ? "" : CourierPhoneExt)) + "##";
                output = output + encriptDecipt.stringEncryption((PickupLocation == null ? "" : PickupLocation)) + "##";
                // Position 44. ToString on an int never returns null, so the check always picks
                // the digits. A value of 0 is written as "0".
                output = output + encriptDecipt.stringEncryption((PermitDefSeqNbr.ToString() == null ? "" : PermitDefSeqNbr.ToString())) + "##";
                // Position 45. The decimal fee is written with plain ToString, without the nf2
                // format used for the admin fee at position 14.
                output = output + encriptDecipt.stringEncryption((IndividualFee.ToString() == null ? "" : IndividualFee.ToString())) + "##";
                // Position 46 is the application number. Position 47 follows with the permit
                // number, which is written as empty text when null.
                output = output + encriptDecipt.stringEncryption((ApplicationNbr.ToString() == null ? "" : ApplicationNbr.ToString())) + "##";
                output = output + encriptDecipt.stringEncryption((PermitNbr == null ? "" : PermitNbr.ToString())) + "##";
                output = output + encriptDecipt.stringEncryption((GenSvcPermitName == null ? "" : GenSvcPermitName)) + "##";
                output = output + encriptDecipt.stringEncryption((FleetPermitF == null ? "" : FleetPermitF)) + "##";
                // Position 50. The field is read directly. setObject writes it back through the
                // RefsAnPermitNbr property.
                output = output + encriptDecipt.stringEncryption((refsAnPermitNbr == null ? "" : refsAnPermitNbr)) + "##";
                output = output + encriptDecipt.stringEncryption((TowTruckCertificatePath == null ? "" : TowTruckCertificatePath)) + "##";
                // Position 52. The short issue-month value is written as digits. setObject parses
                // it with Convert.ToInt16, which throws OverflowException for text outside the
                // short range.
                output = output + encriptDecipt.stringEncryption(Convert.ToString(PermitMm)) + "##";
                output = output + encriptDecipt.stringEncryption((AuthMvmtE == null ? "" : AuthMvmtE)) + "##";
                output = output + encriptDecipt.stringEncryption((AuthMvmtF == null ? "" : AuthMvmtF)) + "##";
                // Positions 55 and 56 hold the hold dates. Both follow the rule that MinValue
                // becomes empty text.
                output = output + encriptDecipt.stringEncryption(HoldStartDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(HoldStartDate)) + "##";
                output = output + encriptDecipt.stringEncryption(HoldEndDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(HoldEndDate)) + "##";
                output = output + encriptDecipt.stringEncryption(DeliveryTypeValue == null ? "" : DeliveryTypeValue) + "##";

                // Position 58. A null value is written as empty text, and otherwise the number's
                // digits, so 5001 becomes "5001".
                output = output + encriptDecipt.stringEncryption(!(SrvcProviderCan.HasValue) ? "" : SrvcProviderCan.ToString()) + "##";
                // Position 59 uses the same rule as 58: null becomes empty text, and a value
                // becomes its digits.
                output = output + encriptDecipt.stringEncryption(!(NoOfLoads.HasValue) ? string.Empty : NoOfLoads.ToString()) + "##";
                output = output + encriptDecipt.stringEncryption(FarmPlateNbr == null ? string.Empty : FarmPlateNbr.ToString()) + "##";

                // Positions 61 and 62 come from auto-properties. They are shorts and are always
                // written as digits, never as empty text.
                output = output + encriptDecipt.stringEncryption(PreviousNbrOfPermitPurchased.ToString()) + "##";
                output = output + encriptDecipt.stringEncryption(NoOfActivePermitsCreatedInPrevYear.ToString()) + "##";
            }
            catch (Exception e)
            {
                // Any failure while building the string is logged at fatal level and rethrown, so
                // the caller never receives a half-built string.
                logger.fatal("Exception - ODSupplementDto.getString() : " + e.Message, e);
                throw e;
            }
            // On success, the whole encrypted string is logged at debug level.
            logger.debug("end - ODSupplementDto.getString()" + output);
            return output;
        }

        /// <summary>
        /// <pre>
        /// Parameters:
        /// 0: Account Number : AccountNbr
        /// 1: Permit Code : permitcode
        /// 2: Permit Year : permityear
        /// 3: Supplement Sequence Number : supseqnbr
        /// 4: Supplement Number : suppNbr
        /// 5: Supplement Type Indicator : suppTypeInd
        /// 6: Supplement State Indicator : suppStateInd
        /// 7: Status Effective Date : statusEffDate
        /// 8: Supplement Effective Date : suppEffDate
        /// 9: Financial Transaction : financialTrans
        /// 10: Session Number : sessionNbr
        /// 11: Billing Date : billDate
        /// 12: Invoice Number : invoiceNbr
        /// 13: Invoice Date : invoiceD
        /// 14: Administration Fee Amount : adminFeeAmount
        /// 15: Waiver Flag : waiverF
        /// 16: Payment Mode : paymentMode
        /// 17: Payment Date : paymentD
        /// 18: Shipment Date : shipmentD
        /// 19: Delivery Type : deliveryType
        /// 20: Insurance Flag : insuranceF
        /// 21: Financial Statement Flag : financialStatF
        /// 22: Tariff Flag : tariffF
        /// 23: Report Flag : reportF
        /// 24: Safety Certification Flag : safetyCertF
        /// 25: Ltc Line Number : ldUid
        /// 26: Route Number : routeUid
        /// 27: Comment Text : mcsComment
        /// 28: Queue Id : queueId
        /// 29: Trip Permit : TripPermit
        /// 30: Permit Count : permitCount
        /// 31: Start Permit Number : startPermitNbr
        /// 32: End Permit Number : endPermitNbr
        /// 33: Create Timestamp : createTS
        /// 34: Create User Id : createUserId
        /// 35: Last Update Timestamp : lastUpdTs
        /// 36: Last Update User Id : lastUpdUserId
        /// 37: Office ID : officdId
        /// 38: Delivery Method : deliveryMethod
        /// 39: Courier Name : courierN
        /// 40: Courier Account Number : courierAcctNbr
        /// 41: Courier Phone : courierPhone
        /// 42: Courier Phone Extension : courierPhoneExt
        /// 43: Pickup Location : pickupLocation
        /// 44: PermitDefSeqNbr : permitDefSeqNbr
        /// 45: IndividualFee : individualFee
        /// 46: ApplicationNbr : applicationNbr
        /// 47: PermitNbr : permitNbr
        /// 48: Gen Svc Permit Name : genSvcPermitName
        /// 49: Fleet Permit Flag : fleetPermitF
        /// 50: Refs Approval Number : refsAnPermitNbr
        /// 51: TowTruckCertificatePath : towTruckCertificatePath
        /// 52: Issue Month : permitMm
        /// 53: Auth Movement Amount(Expected) : authMvmtE
        /// 54: Auth Movement Amount(Final) : authMvmtF
        /// 55: Hold start Date : holdStartDate
        /// 56: Hold end Date : holdEndDate
        /// 57: Delivery Type Value : deliveryTypeValue
        /// 58: Service Provider CAN : srvcProviderCan
        /// 59: No Of Loads : noOfLoads
        /// 60: Farm Plate Number : farmPlateNbr
        /// 61: Previous Nbr of Permit Purchased : PreviousNbrOfPermitPurchased
        /// 62: No of Active Permits created in Prev Year : NoOfActivePermitsCreatedInPrevYear
        /// </pre>
        /// </summary>
        /// <param name="supplementString"></param>
        public void setObject(string supplementString)
        {
            // Number of paramters being added to
            // SupplementaryDTO.
            int numberOfParemeters = 63;
            // A fresh decryptor is created on each call, matching the one used by getString.
            DtoEncryptDecrypt encriptDecipt = new DtoEncryptDecrypt();
            // Only start and end messages are logged on success. Failures are logged in the catch
            // block.
            logger.debug("start - ODSupplementDto.setObject()");
            try
            {
                // The whole string and the expected count of 63 are passed to stringDecryption.
                // The lines below read indexes 0 to 62, so a shorter array raises
                // IndexOutOfRangeException, which the catch block logs and rethrows. Any fields
                // assigned before the failure keep their new values.
                string[] encriptAarray = encriptDecipt.stringDecryption(supplementString, numberOfParemeters);
                // Integer positions are parsed with Convert.ToInt32 and similar methods, so empty
                // or non-numeric text at these positions throws FormatException.
                setAccountNbr(Convert.ToInt32(encriptAarray[0]));
                // The permit code is stored untrimmed, which matches how getString writes it.
                setPermitCode(encriptAarray[1]);
                setPermitYear(Convert.ToInt16(encriptAarray[2]));
                setSupplimentSeqNbr(Convert.ToInt32(encriptAarray[3]));
                setSuppNbr(Convert.ToInt16(encriptAarray[4]));
                // Indicator strings are trimmed again on read, so stray padding added during
                // decryption is removed.
                setSuppTypeInd(encriptAarray[5].Trim());
                setSuppStateInd(encriptAarray[6].Trim());
                // Empty or blank text becomes DateTime.MinValue. Any other text goes to
                // StringUtil.ConvertToDateTime, which is the counterpart of
                // StringUtil.DateTimeToString in getString.
                setStatusEffDate((encriptAarray[7].Trim().Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(encriptAarray[7])));
                setSuppEffDate((encriptAarray[8].Trim().Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(encriptAarray[8])));
                setFinancialTrans((Convert.ToInt32(encriptAarray[9])));
                setSessionNbr((Convert.ToInt32(encriptAarray[10])));

                setBillDate((encriptAarray[11].Trim().Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(encriptAarray[11])));
                setInvoiceNbr(Convert.ToInt32(encriptAarray[12]));
                setInvoiceD((encriptAarray[13].Trim().Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(encriptAarray[13])));
                // The admin fee is parsed from the nf2-formatted text, under the same current
                // culture that getString formatted it in.
                setAdminFeeAmount(Convert.ToDouble(encriptAarray[14]));
                setWaiverF(encriptAarray[15].Trim());
                setPaymentMode(encriptAarray[16].Trim());

                setPaymentD((encriptAarray[17].Trim().Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(encriptAarray[17])));
                setShipmentD((encriptAarray[18].Trim().Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(encriptAarray[18])));
                setDeliveryType(encriptAarray[19].Trim());
                setInsuranceF(encriptAarray[20].Trim());
                setFinancialStatF(encriptAarray[21].Trim());
                // There is no setTariffF method, so the TariffF property is used.
                TariffF = encriptAarray[22].Trim();

                setReportF(encriptAarray[23].Trim());
                setSafetyCertF(encriptAarray[24].Trim());
                setLdUid(Convert.ToInt32(encriptAarray[25]));
                setRouteUid(Convert.ToInt32(encriptAarray[26]));
                setMcsComment(encriptAarray[27].Trim());
                // The queue id is written through the property, which is the same field as
                // setQueueId uses.
                QueueId = Convert.ToInt32(encriptAarray[28]);

                setTripPermit(encriptAarray[29].Trim());
                // The count is parsed with Convert.ToInt32, so position 30 must hold digits.
                // getString always writes digits there.
                setPermitCount(Convert.ToInt32(encriptAarray[30]));
                // The start and end numbers are stored exactly as decrypted. A "0" that getString
                // wrote for a null value is kept as "0".
                setStartPermitNbr(encriptAarray[31]);
                setEndPermitNbr(encriptAarray[32]);
                setCreateTS((encriptAarray[33].Trim().Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(encriptAarray[33])));
                setCreateUserId(encriptAarray[34].Trim());
                setLastUpdTs((encriptAarray[35].Trim().Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(encriptAarray[35])));
                setLastUpdUserId(encriptAarray[36].Trim());
                // Positions 37 to 43 are assigned untrimmed, keeping any spaces that were in the
                // values when getString ran.
                OfficeId = encriptAarray[37];
                DeliveryMethod = encriptAarray[38];
                CourierN = encriptAarray[39];
                CourierAcctNbr = encriptAarray[40];
                CourierPhone = encriptAarray[41];
                CourierPhoneExt = encriptAarray[42];
                PickupLocation = encriptAarray[43];
                // Positions 44 and 45 are parsed as an int and as a decimal. getString always
                // writes numeric text there.
                PermitDefSeqNbr = Convert.ToInt32(encriptAarray[44]);
                IndividualFee = Convert.ToDecimal(encriptAarray[45]);
                // Position 46 is written to the applicationNbr field directly, which is the same
                // storage as the ApplicationNbr property.
                applicationNbr = Convert.ToInt32(encriptAarray[46]);
                PermitNbr = encriptAarray[47];
                GenSvcPermitName = encriptAarray[48];
                FleetPermitF = encriptAarray[49];
                RefsAnPermitNbr = encriptAarray[50];
                TowTruckCertificatePath = encriptAarray[51];
                // Position 52 is parsed as a short, so values outside the short range throw
                // OverflowException.
                PermitMm = Convert.ToInt16(encriptAarray[52]);
                AuthMvmtE = encriptAarray[53];
                AuthMvmtF = encriptAarray[54];
                // Positions 55 and 56 follow the same rule as the other dates: empty text becomes
                // MinValue.
                HoldStartDate = (encriptAarray[55].Trim().Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(encriptAarray[55]));
                HoldEndDate = (encriptAarray[56].Trim().Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(encriptAarray[56]));
                DeliveryTypeValue = encriptAarray[57];
                // Empty text, after trimming, means no value was written, so the nullable is set
                // to null instead of being parsed.
                if (encriptAarray[58].Trim().Equals(string.Empty))
                {
                    SrvcProviderCan = null;
                }
                else
                {
                    SrvcProviderCan = Convert.ToInt32(encriptAarray[58].Trim());
                }
                // Position 59 is handed to StringUtil.ConvertToInt, which turns the text into the
                // nullable load count.
                NoOfLoads = StringUtil.ConvertToInt(encriptAarray[59]);
                FarmPlateNbr = encriptAarray[60];
                // Empty text becomes 0. Otherwise the value is parsed as a short. A value of "12"
                // gives 12.
                PreviousNbrOfPermitPurchased = encriptAarray[61].Trim().Equals("") ? (short)0 : Convert.ToInt16(encriptAarray[61]);
                NoOfActivePermitsCreatedInPrevYear = encriptAarray[62].Trim().Equals("") ? (short)0 : Convert.ToInt16(encriptAarray[62]);
            }
            catch (Exception e)
            {
                // Any parse or indexing failure is logged at fatal level with the exception and
                // rethrown to the caller.
                logger.fatal("Exception - ODSupplementDto.setObject() : " + e.Message, e);
                throw e;
            }
            // This end message is reached only when all 63 positions were read without an
            // exception.
            logger.debug("end - ODSupplementDto.setObject()");
        }
    }
}
