/*
 * Holds one supplement record as plain fields. Each field is exposed through a [DataMember]
 * property, and the older members also have a matching get/set method pair. The class also
 * converts the record to and from one delimited string. getString passes 63 selected values, in a
 * fixed order, through DtoEncryptDecrypt.stringEncryption and appends "##" after each. setObject
 * hands such a string to stringDecryption with a count of 63 and assigns the resulting array back
 * by position. The two methods share only that positional order, so a change to either list must
 * be made at the same index in the other. OriginalApplicationNbr, RegName, WorkStationId and every
 * member declared after WorkStationId are not part of that string.
 */
using System;
using System.Runtime.Serialization;

using GenUtil.Dto.Phoenix;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// With [DataContract] present, DataContractSerializer writes only the members marked
    /// [DataMember], which here are the public properties and not the private fields or the logger.
    /// [Serializable] separately marks the type for field-based runtime serialization. The
    /// delimited string built by getString is a third, independent format with its own member list.
    /// </summary>
    [DataContract]
    [Serializable]
    public class ODSupplementDto : IrpDto
    {
        //class name
        private AppLogger logger = new AppLogger(typeof(ODSupplementDto));

        /**
        * Data Member for Account_Nbr 
        */
        private int accountNbr;

        /**
        * Data Member for permit count
        */
        private int permitCount = 1;

        /**
        * Data Member for queue id
        */
        private int queueId;

        /**
        * Data Member for permitcode
        */
        private string permitcode;

        /**
        * Data Member for permityear
        */
        private short permityear;

        /**
        * Data Member for supseqnbr
        */
        private int supseqnbr;

        /**
        * Data Member for suppnbr
        */
        private short suppNbr;

        /**
        * Data Member for suppTypeInd
        */
        private string suppTypeInd;

        /**
        * Data Member for suppStateInd
        */
        private string suppStateInd;

        /**
        * Data Member for suppeffdate
        */
        private DateTime suppEffDate;

        /**
        * Data Member for statuseffdate
        */
        private DateTime statusEffDate;

        /**
        * Data Member for financialtrans
        */
        private int financialTrans;

        /**
        * Data Member for sessionnbr
        */
        private int sessionNbr;

        /**
        * Data Member for billdate
        */
        private DateTime billDate;

        /**
        * Data Member for invoicenbr
        */
        private int invoiceNbr;

        /**
        * Data Member for invoiceD
        */
        private DateTime invoiceD;

        /**
        * Data Member for paymentD
        */
        private DateTime paymentD;

        /**
        * Data Member for shipmentD
        */
        private DateTime shipmentD;

        /**
        * Data Member for adminfeeamount
        */
        private double adminFeeAmount;

        /**
        * Data Member for waiverF
        */
        private string waiverF;

        /**
        * Data Member for paymentmode
        */
        private string paymentMode;

        /**
        * Data Member for deliveryType
        */
        private string deliveryType;

        /**
        * Data Member for lastupdts
        */
        private DateTime lastUpdTs;

        /**
        * Data Member for lastupduserid
        */
        private string lastUpdUserId;

        /**
        * Data Member for createts
        */
        private DateTime createTS;

        /**
        * Data Member for createuserid
        */
        private string createUserId;

        /**
        * Data Member for mcscomment
        */
        private string mcsComment;

        /**
        * Data Member for routeUid
        */
        private int routeUid;

        /**
        * Data Member for originalApplicationNbr
        */
        private int originalApplicationNbr;

        /**
        * Data Member for ldUid
        */
        private int ldUid;

        /**
        * Data Member for safetyCertF
        */
        private string safetyCertF;

        /**
        * Data Member for reportF
        */
        private string reportF;

        /**
        * Data Member for tariffF
        */
        private string tariffF;

        /**
        * Data Member for financialStatF
        */
        private string financialStatF;

        /**
        * Data Member for Insurance
        */
        private string insuranceF;

        /**
        * Data Members for trip permit.
        */
        private string tripPermit;
        /// <summary>
        /// Holds the first value of a permit number range as a string. getString writes a null
        /// value here as "0" rather than as an empty element, so after a round trip through
        /// setObject an unset start number reads back as "0", not null.
        /// </summary>
        private string startPermitNbr;
        /// <summary>
        /// Written trimmed at index 32 and read back by setObject without trimming. Like the start
        /// number, null is written as "0".
        /// </summary>
        private string endPermitNbr;

        /*
        * Data Member for Registration Name.		
        */
        private string regName;

        /*
        * Data Member for office Id.		
        */
        private string officdId;

        /*
        * Data Member for delivery method.		
        */
        private string deliveryMethod;

        /*
        * Data Member for courier. 
        */
        private string courierN;

        /*
        * Data Member for courier. 
        */
        private string courierAcctNbr;

        /*
        * Data Member for courier. 
        */
        private string courierPhone;

        /*
        * Data Member for courier. 
        */
        private string courierPhoneExt;

        /*
        * Data Member for Pickup Location.
        */
        private string pickupLocation;

        /*
         * Data Member - catagory. 
         */
        private int permitDefSeqNbr;

        /*
         * Data Member for application Nbr.
         */
        private int applicationNbr;

        /*
         * Data Member - Individual Fee. 
         */
        private decimal individualFee;

        /*
         * Data Member - permit Nbr. 
         */
        private string permitNbr;

        /*
         * Data Member - generic service permit Name. 
         */
        private string genSvcPermitName;

        /*
         * Data Member - Fleet Permit Flag 
         */
        private string fleetPermitF;

        /*
         * Data Member - 	Sub-unitary Annual Ref Permit Nbr
         */
        private string refsAnPermitNbr;

        /*
         * Data Member - 	Tow Truck Certificate Path
         */
        private string towTruckCertificatePath;

        /*
        * Data Member - 	Permit Term In Months
        */
        private short permitMm;

        /*
         * Data Member - 	Authorizes Movement in English
         */
        private string authMvmtE;

        /*
         * Data Member - 	Authorizes Movement in French
         */
        private string authMvmtF;

        /*
         * purpose  - Holding start Date
         */
        private DateTime holdStartDate;
        /*
         * purpose  - Holding End Date
         */
        private DateTime holdEndDate;

        /*
         * purpose  - Holding Delivery Type
         */
        private string deliveryTypeValue;

        /*
         * Data Member - Service Provider Code
         */
        private int? srvcProviderCan;

        /*
         * Data Member - Number Of Loads
         */
        private int? noOfLoads;
        /// <summary>
        /// Has no get/set method pair. It is reached only through the FarmPlateNbr property, which
        /// getString and setObject both use at index 60.
        /// </summary>
        private string farmPlateNbr;

        /// <summary>
        /// Data Member - Number Of Previous  Permit Purchased
        /// </summary>
        [DataMember]
        public short PreviousNbrOfPermitPurchased { get; set; }

        /// <summary>
        /// Data Member - Number Of Active Permits Created In Previous Year
        /// </summary>
        [DataMember]
        public short NoOfActivePermitsCreatedInPrevYear { get; set; }

        /// <summary>
        /// workStationId
        /// </summary>
        private string workStationId;
        /// <summary>
        /// The property and the getAccountNbr/setAccountNbr pair below read and write the same
        /// accountNbr field, so a value set through either is seen by the other. The same holds for
        /// every property that has such a pair. getString writes this value at index 0, and
        /// setObject parses it back with Convert.ToInt32, which throws FormatException if the
        /// element is empty.
        /// </summary>
        [DataMember]
        public int AccountNbr
        {
            get { return accountNbr; }
            set { this.accountNbr = value; }
        }

        /**
        * Method to return Account_Nbr
        */
        public int getAccountNbr()
        {
            return accountNbr;
        }

        /**
        * Method to set Account_Nbr
        */
        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }

        /// <summary>
        /// getString reads this through the property at index 28, using ToString().Trim().
        /// setObject assigns it back through the property with Convert.ToInt32, so an empty element
        /// throws FormatException.
        /// </summary>
        [DataMember]
        public int QueueId
        {
            get { return queueId; }
            set { this.queueId = value; }
        }

        /**
         * Method to return queue id
         */
        public int getQueueId()
        {
            return queueId;
        }

        /**
         * Method to set queue id
         */
        public void setQueueId(int value)
        {
            this.queueId = value;
        }


        /// <summary>
        /// Index 1 in the delimited string. getString passes it through Convert.ToString with no
        /// null substitution or trimming, and setObject assigns the element back untrimmed.
        /// </summary>
        [DataMember]
        public string PermitCode
        {
            get { return permitcode; }
            set { this.permitcode = value; }
        }


        /**
         * Method to return permit code
         */
        public string getPermitCode()
        {
            return permitcode;
        }

        /**
         * Method to set permitcode
         */
        public void setPermitCode(string value)
        {
            this.permitcode = value;
        }

        /// <summary>
        /// Stored as a 16-bit short. setObject parses index 2 with Convert.ToInt16, so text outside
        /// -32768..32767 throws OverflowException, and an empty element throws FormatException.
        /// </summary>
        [DataMember]
        public Int16 PermitYear
        {
            get { return permityear; }
            set { this.permityear = value; }
        }


        /**
         * Method to return Permit Year
         */
        public Int16 getPermitYear()
        {
            return permityear;
        }

        /**
         * Method to set  permityear
         */
        public void setPermitYear(Int16 value)
        {
            this.permityear = value;
        }

        /// <summary>
        /// Written at index 3 and parsed back with Convert.ToInt32. Its default of 0 is written as
        /// "0", which parses back to the same value.
        /// </summary>
        [DataMember]
        public int SupplimentSeqNbr
        {
            get { return supseqnbr; }
            set { this.supseqnbr = value; }
        }
        /**
         * Method to return Suplement Seq Nbr
         */
        public int getSupplimentSeqNbr()
        {
            return supseqnbr;
        }

        /**
         * Method to set  supseqnbr
         */
        public void setSupplimentSeqNbr(int value)
        {
            this.supseqnbr = value;
        }

        /// <summary>
        /// Written at index 4 as a short and parsed back with Convert.ToInt16. It sits directly
        /// after SupplimentSeqNbr in the string, matching the field order.
        /// </summary>
        [DataMember]
        public Int16 SuppNbr
        {
            get { return suppNbr; }
            set { this.suppNbr = value; }
        }


        /**
         * Method to return suppNbr
         */
        public Int16 getSuppNbr()
        {
            return suppNbr;
        }

        /**
         * Method to set  suppNbr
         */
        public void setSuppNbr(Int16 value)
        {
            this.suppNbr = value;
        }

        /// <summary>
        /// Index 5. getString writes null as an empty element and trims any other value, and
        /// setObject trims again on read. For example, " A " comes back as "A", and null comes back
        /// as "" rather than null.
        /// </summary>
        [DataMember]
        public string SuppTypeInd
        {
            get { return suppTypeInd; }
            set { this.suppTypeInd = value; }
        }


        /**
         * Method to return SuppTypeInd
         */
        public string getSuppTypeInd()
        {
            return suppTypeInd;
        }

        /**
         * Method to set  suppTypeInd
         */
        public void setSuppTypeInd(string value)
        {
            this.suppTypeInd = value;
        }

        /// <summary>
        /// Index 6, handled like SuppTypeInd: null becomes "", and values are trimmed in both
        /// directions.
        /// </summary>
        [DataMember]
        public string SuppStateInd
        {
            get { return suppStateInd; }
            set { this.suppStateInd = value; }
        }


        /**
         * Method to return suppStateInd
         */
        public string getSuppStateInd()
        {
            return suppStateInd;
        }

        /**
         * Method to set  suppStateInd
         */
        public void setSuppStateInd(string value)
        {
            this.suppStateInd = value;
        }

        /// <summary>
        /// Written at index 8, after StatusEffDate at index 7, which is the reverse of the field
        /// order. The default DateTime.MinValue is written as an empty element, and setObject
        /// restores MinValue from it.
        /// </summary>
        [DataMember]
        public DateTime SuppEffDate
        {
            get { return suppEffDate; }
            set { this.suppEffDate = value; }
        }


        /**
         * Method to return suppEffDate
         */
        public DateTime getSuppEffDate()
        {
            return suppEffDate;
        }

        /**
         * Method to set  suppEffDate
         */
        public void setSuppEffDate(DateTime value)
        {
            this.suppEffDate = value;
        }


        /// <summary>
        /// Index 7. An unset value, DateTime.MinValue, becomes an empty element, and any other date
        /// goes through StringUtil.DateTimeToString. setObject reverses this with
        /// StringUtil.ConvertToDateTime.
        /// </summary>
        [DataMember]
        public DateTime StatusEffDate
        {
            get { return statusEffDate; }
            set { this.statusEffDate = value; }
        }


        /**
         * Method to return Status Effective Date
         */
        public DateTime getStatusEffDate()
        {
            return statusEffDate;
        }

        /**
         * Method to set  StatusEffectiveDate
         */
        public void setStatusEffDate(DateTime value)
        {
            this.statusEffDate = value;
        }

        /// <summary>
        /// Written at index 9 and parsed back with Convert.ToInt32. An empty element at that index
        /// makes setObject throw.
        /// </summary>
        [DataMember]
        public int FinancialTrans
        {
            get { return financialTrans; }
            set { this.financialTrans = value; }
        }


        /**
         * Method to return Financial Transaction
         */
        public int getFinancialTrans()
        {
            return financialTrans;
        }

        /**
         * Method to set  Financial Transaction
         */
        public void setFinancialTrans(int value)
        {
            this.financialTrans = value;
        }

        /// <summary>
        /// Written at index 10 and parsed back with Convert.ToInt32.
        /// </summary>
        [DataMember]
        public int SessionNbr
        {
            get { return sessionNbr; }
            set { this.sessionNbr = value; }
        }


        /**
         * Method to return SessionNbr
         */
        public int getSessionNbr()
        {
            return sessionNbr;
        }

        /**
         * Method to set  SessionNbr
         */
        public void setSessionNbr(int value)
        {
            this.sessionNbr = value;
        }

        /// <summary>
        /// Index 11. Follows the date rule: MinValue is written as empty and restored from empty,
        /// and any other value is formatted through StringUtil.
        /// </summary>
        [DataMember]
        public DateTime BillDate
        {
            get { return billDate; }
            set { this.billDate = value; }
        }


        /**
         * Method to return billdate
         */
        public DateTime getBillDate()
        {
            return billDate;
        }

        /**
         * Method to set  billdate
         */
        public void setBillDate(DateTime value)
        {
            this.billDate = value;
        }

        /// <summary>
        /// Written at index 12 and parsed back with Convert.ToInt32.
        /// </summary>
        [DataMember]
        public int InvoiceNbr
        {
            get { return invoiceNbr; }
            set { this.invoiceNbr = value; }
        }


        /**
         * Method to return InvoiceNbr
         */
        public int getInvoiceNbr()
        {
            return invoiceNbr;
        }

        /**
         * Method to set  InvoiceNbr
         */
        public void setInvoiceNbr(int value)
        {
            this.invoiceNbr = value;
        }

        /// <summary>
        /// Index 13, directly after InvoiceNbr. Uses the same MinValue-to-empty rule as the other
        /// dates.
        /// </summary>
        [DataMember]
        public DateTime InvoiceD
        {
            get { return invoiceD; }
            set { this.invoiceD = value; }
        }


        /**
         * Method to return InvoiceD
         */
        public DateTime getInvoiceD()
        {
            return invoiceD;
        }

        /**
         * Method to set  InvoiceD
         */
        public void setInvoiceD(DateTime value)
        {
            this.invoiceD = value;
        }

        /// <summary>
        /// Written at index 17, after PaymentMode, not next to InvoiceD. Uses the same
        /// MinValue-to-empty date rule.
        /// </summary>
        [DataMember]
        public DateTime PaymentD
        {
            get { return paymentD; }
            set { this.paymentD = value; }
        }


        /**
         * Method to return PaymentD
         */
        public DateTime getPaymentD()
        {
            return paymentD;
        }

        /**
         * Method to set  PaymentD
         */
        public void setPaymentD(DateTime value)
        {
            this.paymentD = value;
        }

        /// <summary>
        /// Index 18, with the same date rule.
        /// </summary>
        [DataMember]
        public DateTime ShipmentD
        {
            get { return shipmentD; }
            set { this.shipmentD = value; }
        }


        /**
         * Method to return ShipmentD
         */
        public DateTime getShipmentD()
        {
            return shipmentD;
        }

        /**
         * Method to set  ShipmentD
         */
        public void setShipmentD(DateTime value)
        {
            this.shipmentD = value;
        }

        [DataMember]
        public double AdminFeeAmount
        {
            get { return adminFeeAmount; }
            set { this.adminFeeAmount = value; }
        }


        /**
         * Method to return adminFeeAmount
         */
        public double getAdminFeeAmount()
        {
            return adminFeeAmount;
        }

        /**
         * Method to set  adminFeeAmount
         */
        public void setAdminFeeAmount(double value)
        {
            this.adminFeeAmount = value;
        }

        /// <summary>
        /// Index 15. Null is written as "", and values are trimmed on write and on read.
        /// </summary>
        [DataMember]
        public string WaiverF
        {
            get { return waiverF; }
            set { this.waiverF = value; }
        }


        /**
         * Method to return waiverF
         */
        public string getWaiverF()
        {
            return waiverF;
        }

        /**
         * Method to set  waiverF
         */
        public void setWaiverF(string value)
        {
            this.waiverF = value;
        }

        /// <summary>
        /// Index 16, with the same null-to-empty and trim handling as WaiverF.
        /// </summary>
        [DataMember]
        public string PaymentMode
        {
            get { return paymentMode; }
            set { this.paymentMode = value; }
        }


        /**
         * Method to return paymentmode
         */
        public string getPaymentMode()
        {
            return paymentMode;
        }

        /**
         * Method to set  paymentmode
         */
        public void setPaymentMode(string value)
        {
            this.paymentMode = value;
        }

        /// <summary>
        /// Written at index 19, trimmed. It is a separate field from DeliveryMethod (index 38) and
        /// DeliveryTypeValue (index 57); each travels at its own position.
        /// </summary>
        [DataMember]
        public string DeliveryType
        {
            get { return deliveryType; }
            set { this.deliveryType = value; }
        }


        /**
         * Method to return deliverytype
         */
        public string getDeliveryType()
        {
            return deliveryType;
        }

        /**
         * Method to set  deliverytype
         */
        public void setDeliveryType(string value)
        {
            this.deliveryType = value;
        }
        /// <summary>
        /// Written at index 35 under the date rule. It sits after CreateTS and CreateUserId, not
        /// beside them in field order.
        /// </summary>
        [DataMember]
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { this.lastUpdTs = value; }
        }


        /**
         * Method to return LastUpdTs
         */
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        /**
         * Method to set  LastUpdTs
         */
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        /// <summary>
        /// Index 36, the last value written with trimming. From index 37 on, strings are written
        /// untrimmed.
        /// </summary>
        [DataMember]
        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { this.lastUpdUserId = value; }
        }


        /**
         * Method to return LastUpdUserId
         */
        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        /**
         * Method to set  LastUpdUserId
         */
        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }

        /// <summary>
        /// Index 33. Uses the date rule, so an unset MinValue value is written as empty.
        /// </summary>
        [DataMember]
        public DateTime CreateTS
        {
            get { return createTS; }
            set { this.createTS = value; }
        }


        /**
         * Method to return createTS
         */
        public DateTime getCreateTS()
        {
            return createTS;
        }

        /**
         * Method to set  createTS
         */
        public void setCreateTS(DateTime value)
        {
            this.createTS = value;
        }

        /// <summary>
        /// Index 34. Null is written as "", and values are trimmed in both directions.
        /// </summary>
        [DataMember]
        public string CreateUserId
        {
            get { return createUserId; }
            set { this.createUserId = value; }
        }


        /**
         * Method to return  createUserId
         */
        public string getCreateUserId()
        {
            return createUserId;
        }

        /**
         * Method to set   createUserId
         */
        public void setCreateUserId(string value)
        {
            this.createUserId = value;
        }

        /// <summary>
        /// Index 27. Trimmed on write and on read, so leading or trailing spaces in the comment are
        /// lost after a round trip.
        /// </summary>
        [DataMember]
        public string McsComment
        {
            get { return mcsComment; }
            set { this.mcsComment = value; }
        }


        /**
         * Method to return McsComment
         */
        public string getMcsComment()
        {
            return mcsComment;
        }

        /**
         * Method to set McsComment
         */
        public void setMcsComment(string value)
        {
            this.mcsComment = value;
        }

        /// <summary>
        /// Written at index 26, after LdUid, and parsed back with Convert.ToInt32.
        /// </summary>
        [DataMember]
        public int RouteUid
        {
            get { return routeUid; }
            set { this.routeUid = value; }
        }


        /**
         * Method to return  RouteUid
         */
        public int getRouteUid()
        {
            return routeUid;
        }

        /**
         * Method to set   RouteUid
         */
        public void setRouteUid(int value)
        {
            this.routeUid = value;
        }

        /// <summary>
        /// Has no get/set method pair and is not written by getString, so its value is carried only
        /// through the data contract.
        /// </summary>
        [DataMember]
        public int OriginalApplicationNbr
        {
            get { return originalApplicationNbr; }
            set { this.originalApplicationNbr = value; }
        }

        /// <summary>
        /// Index 25. Parsed back with Convert.ToInt32, so an empty element throws FormatException.
        /// </summary>
        [DataMember]
        public int LdUid
        {
            get { return ldUid; }
            set { this.ldUid = value; }
        }

        /**
        * Method to return LdUid
        */
        public int getLdUid()
        {
            return ldUid;
        }



        /**
         * Method to set  LdUid
         */
        public void setLdUid(int value)
        {
            this.ldUid = value;
        }

        /// <summary>
        /// Written at index 24, the last of the five flag strings. getString writes those flags in
        /// the reverse of their field order: InsuranceF, FinancialStatF, TariffF, ReportF,
        /// SafetyCertF.
        /// </summary>
        [DataMember]
        public string SafetyCertF
        {
            get { return safetyCertF; }
            set { this.safetyCertF = value; }
        }

        /**
         * Method to return SafetyCertF
         */
        public string getSafetyCertF()
        {
            return safetyCertF;
        }

        /**
         * Method to set SafetyCertF
         */
        public void setSafetyCertF(string value)
        {
            this.safetyCertF = value;
        }

        /// <summary>
        /// Index 23. Null becomes "", and values are trimmed in both directions.
        /// </summary>
        [DataMember]
        public string ReportF
        {
            get { return reportF; }
            set { this.reportF = value; }
        }


        /**
         * Method to return  ReportF
         */
        public string getReportF()
        {
            return reportF;
        }

        /**
         * Method to set  ReportF
         */
        public void setReportF(string value)
        {
            this.reportF = value;
        }

        /// <summary>
        /// Has no get/set method pair, so getString and setObject both reach it through this
        /// property at index 22.
        /// </summary>
        [DataMember]
        public string TariffF
        {
            get { return tariffF; }
            set { this.tariffF = value; }
        }

        /// <summary>
        /// Index 21. Null becomes "", and values are trimmed both ways.
        /// </summary>
        [DataMember]
        public string FinancialStatF
        {
            get { return financialStatF; }
            set { this.financialStatF = value; }
        }


        /**
         * Method to return FinancialStatF
         */
        public string getFinancialStatF()
        {
            return financialStatF;
        }

        /**
         * Method to set  FinancialStatF
         */
        public void setFinancialStatF(string value)
        {
            this.financialStatF = value;
        }

        /// <summary>
        /// Index 20, the first of the five flag strings in the delimited string.
        /// </summary>
        [DataMember]
        public string InsuranceF
        {
            get { return insuranceF; }
            set { this.insuranceF = value; }
        }


        /**
         * Method to return InsuranceF
         */
        public string getInsuranceF()
        {
            return insuranceF;
        }

        /**
         * Method to set  InsuranceF
         */
        public void setInsuranceF(string value)
        {
            this.insuranceF = value;
        }

        /// <summary>
        /// Index 29. Null becomes "", and values are trimmed both ways.
        /// </summary>
        [DataMember]
        public string TripPermit
        {
            get { return tripPermit; }
            set { this.tripPermit = value; }
        }


        /**
         * Method to return TripPermit
         */
        public string getTripPermit()
        {
            return tripPermit;
        }

        /**
          * Method to set TripPermit
          */
        public void setTripPermit(string tripPermit)
        {
            this.tripPermit = tripPermit;
        }

        /// <summary>
        /// The backing field starts at 1, not 0, so a freshly constructed object writes "1" at
        /// index 30. setObject replaces that default with whatever Convert.ToInt32 reads from the
        /// element.
        /// </summary>
        [DataMember]
        public int PermitCount
        {
            get { return permitCount; }
            set { this.permitCount = value; }
        }


        /**
         * Method to return PermitCount
         */
        public int getPermitCount()
        {
            return permitCount;
        }

        /**
          * Method to set PermitCount
          */
        public void setPermitCount(int permitCount)
        {
            this.permitCount = permitCount;
        }

        /// <summary>
        /// Index 31. null is written as "0" and read back untrimmed, so the original null is not
        /// restored.
        /// </summary>
        [DataMember]
        public string StartPermitNbr
        {
            get { return startPermitNbr; }
            set { this.startPermitNbr = value; }
        }


        /**
        * Method to return StartPermitNbr
        */
        public string getStartPermitNbr()
        {
            return startPermitNbr;
        }

        /**
           * Method to set StartPermitNbr
           */
        public void setStartPermitNbr(string startPermitNbr)
        {
            this.startPermitNbr = startPermitNbr;
        }

        /// <summary>
        /// Index 32. null is written as "0", the same as StartPermitNbr.
        /// </summary>
        [DataMember]
        public string EndPermitNbr
        {
            get { return endPermitNbr; }
            set { this.endPermitNbr = value; }
        }


        /**
         * Method to return EndPermitNbr
         */
        public string getEndPermitNbr()
        {
            return endPermitNbr;
        }

        /**
          * Method to set EndPermitNbr
          */
        public void setEndPermitNbr(string endPermitNbr)
        {
            this.endPermitNbr = endPermitNbr;
        }

        /*
        * Method to return regName.
        */
        [DataMember]
        public string RegName
        {
            // regName is not written by getString, so it survives only through the data contract
            // and not through the delimited string.
            get { return regName; }
            set { this.regName = value; }
        }


        /**
         * Method to return regName
         */
        public string getRegName()
        {
            return regName;
        }

        /**
        * Method to set regName.
        */
        public void setRegName(string value)
        {
            this.regName = value;
        }

        /*
        * Method to set office id.
        */
        [DataMember]
        public string OfficeId
        {
            // Backed by the field officdId. Written at index 37 with null turned into "" and no
            // trimming, and read back as-is.
            get { return officdId; }
            set { this.officdId = value; }
        }

        /// <summary>
        /// Index 38. It is null-checked but not trimmed, so surrounding spaces survive a round
        /// trip.
        /// </summary>
        [DataMember]
        public string DeliveryMethod
        {
            get { return deliveryMethod; }
            set { this.deliveryMethod = value; }
        }

        /// <summary>
        /// Index 39. The four courier values occupy indexes 39 to 42 in field order.
        /// </summary>
        [DataMember]
        public string CourierN
        {
            get { return courierN; }
            set { this.courierN = value; }
        }

        /// <summary>
        /// Index 40, written and read without trimming.
        /// </summary>
        [DataMember]
        public string CourierAcctNbr
        {
            get { return courierAcctNbr; }
            set { this.courierAcctNbr = value; }
        }

        /// <summary>
        /// Index 41, written and read without trimming.
        /// </summary>
        [DataMember]
        public string CourierPhone
        {
            get { return courierPhone; }
            set { this.courierPhone = value; }
        }

        /// <summary>
        /// Index 42, written and read without trimming.
        /// </summary>
        [DataMember]
        public string CourierPhoneExt
        {
            get { return courierPhoneExt; }
            set { this.courierPhoneExt = value; }
        }

        /// <summary>
        /// Index 43, the last plain string before the numeric block at indexes 44 to 46.
        /// </summary>
        [DataMember]
        public string PickupLocation
        {
            get { return pickupLocation; }
            set { this.pickupLocation = value; }
        }

        /// <summary>
        /// Written at index 44 with ToString() and parsed back with Convert.ToInt32.
        /// </summary>
        [DataMember]
        public int PermitDefSeqNbr
        {
            get { return permitDefSeqNbr; }
            set { this.permitDefSeqNbr = value; }
        }

        /// <summary>
        /// Written at index 46, after IndividualFee. setObject assigns the field applicationNbr
        /// directly, which has the same effect as this setter.
        /// </summary>
        [DataMember]
        public int ApplicationNbr
        {
            get { return this.applicationNbr; }
            set { this.applicationNbr = value; }
        }

        /// <summary>
        /// Written at index 45 with decimal.ToString() and parsed back with Convert.ToDecimal, both
        /// in the current culture. For example, 12.5 written under a comma-decimal culture becomes
        /// "12,5", which parses correctly only under a culture that also uses a comma.
        /// </summary>
        [DataMember]
        public decimal IndividualFee
        {
            get { return individualFee; }
            set { this.individualFee = value; }
        }

        /// <summary>
        /// Index 47. Null becomes "" and is not trimmed.
        /// </summary>
        [DataMember]
        public string PermitNbr
        {
            get { return permitNbr; }
            set { this.permitNbr = value; }
        }

        /// <summary>
        /// Index 48. Null becomes "" and is not trimmed.
        /// </summary>
        [DataMember]
        public string GenSvcPermitName
        {
            get { return genSvcPermitName; }
            set { this.genSvcPermitName = value; }
        }

        /// <summary>
        /// Index 49. Null becomes string.Empty, and the element is read back as-is.
        /// </summary>
        [DataMember]
        public string FleetPermitF
        {
            get { return this.fleetPermitF; }
            set { this.fleetPermitF = value; }
        }

        /// <summary>
        /// getString reads the field refsAnPermitNbr directly and setObject writes through this
        /// property; both touch the same field at index 50.
        /// </summary>
        [DataMember]
        public string RefsAnPermitNbr
        {
            get { return this.refsAnPermitNbr; }
            set { this.refsAnPermitNbr = value; }
        }

        /// <summary>
        /// Index 51. The path text is written and read back unchanged apart from null becoming "".
        /// </summary>
        [DataMember]
        public string TowTruckCertificatePath
        {
            get { return this.towTruckCertificatePath; }
            set { this.towTruckCertificatePath = value; }
        }

        /// <summary>
        /// Written at index 52 with Convert.ToString and parsed back with Convert.ToInt16, so it
        /// has the same overflow limits as PermitYear.
        /// </summary>
        [DataMember]
        public Int16 PermitMm
        {
            get { return permitMm; }
            set { this.permitMm = value; }
        }

        /// <summary>
        /// Index 53. Paired with AuthMvmtF at index 54, and neither is trimmed.
        /// </summary>
        [DataMember]
        public string AuthMvmtE
        {
            get { return this.authMvmtE; }
            set { this.authMvmtE = value; }
        }

        /// <summary>
        /// Index 54. Null becomes string.Empty.
        /// </summary>
        [DataMember]
        public string AuthMvmtF
        {
            get { return this.authMvmtF; }
            set { this.authMvmtF = value; }
        }

        /// <summary>
        /// Index 55. An unset value, DateTime.MinValue, is written as empty and restored as
        /// MinValue.
        /// </summary>
        [DataMember]
        public DateTime HoldStartDate
        {
            get { return holdStartDate; }
            set { this.holdStartDate = value; }
        }

        /// <summary>
        /// Index 56, with the same date rule as HoldStartDate.
        /// </summary>
        [DataMember]
        public DateTime HoldEndDate
        {
            get { return holdEndDate; }
            set { this.holdEndDate = value; }
        }


        /// <summary>
        /// Index 57. Null becomes "", and the value is read back without trimming.
        /// </summary>
        [DataMember]
        public string DeliveryTypeValue
        {
            get { return deliveryTypeValue; }
            set { this.deliveryTypeValue = value; }
        }
        /// <summary>
        /// Nullable. getString writes an empty element when it has no value, and otherwise writes
        /// its text; for example, 42 becomes "42". setObject turns an empty or blank element back
        /// into null and otherwise parses the trimmed text.
        /// </summary>
        [DataMember]
        public int? SrvcProviderCan
        {
            get { return this.srvcProviderCan; }
            set { this.srvcProviderCan = value; }
        }

        /// <summary>
        /// Nullable, written at index 59 as empty when it has no value. setObject reads it back
        /// through StringUtil.ConvertToInt rather than through the explicit empty check used for
        /// SrvcProviderCan.
        /// </summary>
        [DataMember]
        public int? NoOfLoads
        {
            get { return noOfLoads; }
            set { this.noOfLoads = value; }
        }

        /// <summary>
        /// Index 60. Null becomes string.Empty, so a null plate number reads back as "".
        /// </summary>
        [DataMember]
        public string FarmPlateNbr
        {
            get { return farmPlateNbr; }
            set { this.farmPlateNbr = value; }
        }
        /// <summary>
        /// Not written by getString, so it travels only through the data contract.
        /// </summary>
        [DataMember]
        public string WorkStationId
        {
            get { return workStationId; }
            set { this.workStationId = value; }
        }
        /// <summary>
        /// PermitEffDT
        /// </summary>
        private DateTime permitEffDT;
        /// <summary>
        /// This property and every member after it in the class are left out of getString and
        /// setObject. Their values are kept only through the data contract and are not restored by
        /// setObject.
        /// </summary>
        [DataMember]
        public DateTime PermitEffDT
        {
            get
            {
                return this.permitEffDT;
            }
            set
            {
                this.permitEffDT = value;
            }
        }
        /// <summary>
        /// PermitExpDT
        /// </summary>
        private DateTime permitExpDT;
        /// <summary>
        /// Defaults to DateTime.MinValue until set, and it is not part of the delimited string.
        /// </summary>
        [DataMember]
        public DateTime PermitExpDT
        {
            get
            {
                return this.permitExpDT;
            }
            set
            {
                this.permitExpDT = value;
            }
        }
        /// <summary>
        /// PermitIssueTS
        /// </summary>
        private DateTime permitIssueTS;
        /// <summary>
        /// A separate field from PermitEffDT and PermitExpDT; setting one does not change the
        /// others.
        /// </summary>
        [DataMember]
        public DateTime PermitIssueTS
        {
            get
            {
                return this.permitIssueTS;
            }
            set
            {
                this.permitIssueTS = value;
            }
        }


        /// <summary>
        /// PermitStatus
        /// </summary>
        private string permitStatus;
        /// <summary>
        /// Kept separate from PermitAppStatus, and each has its own date member, PermitStatusDT and
        /// AppStatusDate.
        /// </summary>
        [DataMember]
        public string PermitStatus
        {
            get
            {
                return this.permitStatus;
            }
            set
            {
                this.permitStatus = value;
            }
        }
        /// <summary>
        /// PermitStatusDT
        /// </summary>
        private DateTime permitStatusDT;
        /// <summary>
        /// Defaults to DateTime.MinValue when never assigned.
        /// </summary>
        [DataMember]
        public DateTime PermitStatusDT
        {
            get
            {
                return this.permitStatusDT;
            }
            set
            {
                this.permitStatusDT = value;
            }
        }
        /// <summary>
        /// PermitAppStatus
        /// </summary>
        private string permitAppStatus;
        /// <summary>
        /// Independent of PermitStatus; the two values are neither synchronised nor validated
        /// against each other.
        /// </summary>
        [DataMember]
        public string PermitAppStatus
        {
            get
            {
                return this.permitAppStatus;
            }
            set
            {
                this.permitAppStatus = value;
            }
        }
        /// <summary>
        /// AppStatusDate
        /// </summary>
        private DateTime appStatusDate;
        /// <summary>
        /// Holds the date for PermitAppStatus and defaults to DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime AppStatusDate
        {
            get
            {
                return this.appStatusDate;
            }
            set
            {
                this.appStatusDate = value;
            }
        }
        /// <summary>
        /// MailingAddrUid
        /// </summary>
        private int mailingAddrUid;
        /// <summary>
        /// Plain integer with no range check. It stays 0 until assigned.
        /// </summary>
        [DataMember]
        public int MailingAddrUid
        {
            get
            {
                return this.mailingAddrUid;
            }
            set
            {
                this.mailingAddrUid = value;
            }
        }
        /// <summary>
        /// SrvcProviderMailingAddF
        /// </summary>
        private string srvcProviderMailingAddF;
        /// <summary>
        /// String flag with no null substitution, so it reads back null until assigned.
        /// </summary>
        [DataMember]
        public string SrvcProviderMailingAddF
        {
            get
            {
                return this.srvcProviderMailingAddF;
            }
            set
            {
                this.srvcProviderMailingAddF = value;
            }
        }
        /// <summary>
        /// ContactUid
        /// </summary>
        private int contactUid;
        /// <summary>
        /// Plain integer, 0 until assigned, and not validated.
        /// </summary>
        [DataMember]
        public int ContactUid
        {
            get
            {
                return this.contactUid;
            }
            set
            {
                this.contactUid = value;
            }
        }
        /// <summary>
        /// feeClass
        /// </summary>
        private string feeClass;
        /// <summary>
        /// String stored as given, with no trimming or checking.
        /// </summary>
        [DataMember]
        public string FeeClass
        {
            get
            {
                return this.feeClass;
            }
            set
            {
                this.feeClass = value;
            }
        }
        /// <summary>
        /// gvWeight
        /// </summary>
        private int gvWeight;
        /// <summary>
        /// Integer with no range check, so zero or negative values are accepted as they are.
        /// </summary>
        [DataMember]
        public int GvWeight
        {
            get
            {
                return this.gvWeight;
            }
            set
            {
                this.gvWeight = value;
            }
        }
        /// <summary>
        /// countyCredit
        /// </summary>
        private decimal countyCredit;
        /// <summary>
        /// Decimal, 0 until assigned. It is not part of the delimited string, so no
        /// culture-dependent formatting applies to it here.
        /// </summary>
        [DataMember]
        public decimal CountyCredit
        {
            get
            {
                return this.countyCredit;
            }
            set
            {
                this.countyCredit = value;
            }
        }
        /// <summary>
        /// permitSubType
        /// </summary>
        private string permitSubType;
        /// <summary>
        /// Stored as given. Its relation to PermitCode is not enforced in this class.
        /// </summary>
        [DataMember]
        public string PermitSubType
        {
            get
            {
                return this.permitSubType;
            }
            set
            {
                this.permitSubType = value;
            }
        }
        /// <summary>
        /// nonResidencyFuel
        /// </summary>
        private string nonResidencyFuel;
        /// <summary>
        /// String flag, null until assigned.
        /// </summary>
        [DataMember]
        public string NonResidencyFuel
        {
            get
            {
                return this.nonResidencyFuel;
            }
            set
            {
                this.nonResidencyFuel = value;
            }
        }
        /// <summary>
        /// nonResidencyTax
        /// </summary>
        private string nonResidencyTax;
        /// <summary>
        /// String flag, stored independently of NonResidencyFuel.
        /// </summary>
        [DataMember]
        public string NonResidencyTax
        {
            get
            {
                return this.nonResidencyTax;
            }
            set
            {
                this.nonResidencyTax = value;
            }
        }
        /// <summary>
        /// countyCd
        /// </summary>
        private int countyCd;
        /// <summary>
        /// Plain integer, 0 until assigned.
        /// </summary>
        [DataMember]
        public int CountyCd
        {
            get
            {
                return this.countyCd;
            }
            set
            {
                this.countyCd = value;
            }
        }
        /// <summary>
        /// AccountUid
        /// </summary>
        private int accountUid;
        /// <summary>
        /// A separate field from accountNbr behind AccountNbr; setting one does not change the
        /// other.
        /// </summary>
        [DataMember]
        public int AccountUid
        {
            get
            {
                return this.accountUid;
            }
            set
            {
                this.accountUid = value;
            }
        }
        /// <summary>
        /// tempFuelF
        /// </summary>
        private string tempFuelF;
        /// <summary>
        /// String flag, null until assigned.
        /// </summary>
        [DataMember]
        public string TempFuelF
        {
            get
            {
                return this.tempFuelF;
            }
            set
            {
                this.tempFuelF = value;
            }
        }
        /// <summary>
        /// governmentFeeOverrideF
        /// </summary>
        private string governmentFeeOverrideF;
        /// <summary>
        /// String flag, stored as given.
        /// </summary>
        [DataMember]
        public string GovernmentFeeOverrideF
        {
            get
            {
                return this.governmentFeeOverrideF;
            }
            set
            {
                this.governmentFeeOverrideF = value;
            }
        }

        /// <summary>
        /// Violated F
        /// </summary>
        private string violatedF;

        /// <summary>
        /// String flag, null until assigned.
        /// </summary>
        [DataMember]
        public string ViolatedF
        {
            get
            {
                return this.violatedF;
            }
            set
            {
                this.violatedF = value;
            }
        }

        /// <summary>
        /// client view dateTime
        /// </summary>
        private DateTime cviewDt;

        /// <summary>
        /// Defaults to DateTime.MinValue when never assigned.
        /// </summary>
        [DataMember]
        public DateTime CviewDt
        {
            get
            {
                return this.cviewDt;
            }
            set
            {
                this.cviewDt = value;
            }
        }
        /// <summary>
        /// remitted dateTime
        /// </summary>
        private DateTime remittedDt;

        /// <summary>
        /// Defaults to DateTime.MinValue and is independent of PaymentD.
        /// </summary>
        [DataMember]
        public DateTime RemittedDt
        {
            get
            {
                return this.remittedDt;
            }
            set
            {
                this.remittedDt = value;
            }
        }

        /// <summary>
        /// SavePoint
        /// </summary>
        private string savePoint;

        /// <summary>
        /// String stored as given, with no checking.
        /// </summary>
        [DataMember]
        public string SavePoint
        {
            get
            {
                return this.savePoint;
            }
            set
            {
                this.savePoint = value;
            }
        }
        /// <summary>
        /// RouteRoadsDt
        /// </summary>
        private DateTime routeRoadsDt;

        /// <summary>
        /// Defaults to DateTime.MinValue until set.
        /// </summary>
        [DataMember]
        public DateTime RouteRoadsDt
        {
            get
            {
                return this.routeRoadsDt;
            }
            set
            {
                this.routeRoadsDt = value;
            }
        }

        /// <summary>
        /// ActiveSupplements
        /// </summary>
        private string activeSupplements;

        /// <summary>
        /// A single string, not a collection; any internal format is up to the callers.
        /// </summary>
        [DataMember]
        public string ActiveSupplements
        {
            get
            {
                return this.activeSupplements;
            }
            set
            {
                this.activeSupplements = value;
            }
        }



        /**
         * Method to create the String from the Object.
         *
         * @return String :This is the main string.
         */
        public string getString()
        {
            // Starts empty, and each of the 63 values is appended as one encrypted element
            // followed by "##".
            string sbuf = "";
            // A new DtoEncryptDecrypt is created for each call. Each value is encrypted
            // separately, and the "##" separators are appended outside the encryption.
            DtoEncryptDecrypt conv = new DtoEncryptDecrypt();

            logger.debug("start - ODSupplementDto.getString()");

            try
            {
                // Index 0. For example, AccountNbr 12345 contributes stringEncryption("12345")
                // followed by "##".
                sbuf = conv.stringEncryption(Convert.ToString(getAccountNbr()))
                    + "##";
                sbuf = sbuf + conv.stringEncryption(Convert.ToString(getPermitCode()))
                        + "##";
                sbuf = sbuf + conv.stringEncryption(Convert.ToString(getPermitYear()))
                        + "##";
                sbuf = sbuf + conv.stringEncryption(Convert.ToString(getSupplimentSeqNbr()))
                        + "##";
                sbuf = sbuf + conv.stringEncryption(Convert.ToString(getSuppNbr()))
                        + "##";
                // String pattern for indexes 5 to 36: null becomes "" before encryption and any
                // other value is trimmed. As a result, setObject cannot tell an original null from
                // an empty or blank value.
                sbuf = sbuf + conv.stringEncryption((getSuppTypeInd() == null) ? "" : getSuppTypeInd().Trim())
                        + "##";
                sbuf = sbuf + conv.stringEncryption((getSuppStateInd() == null) ? "" : getSuppStateInd().Trim())
                        + "##";
                // Date pattern used throughout: DateTime.MinValue, the value of a never-assigned
                // field, is written as an empty element, and any other date is formatted by
                // StringUtil.DateTimeToString.
                sbuf = sbuf + conv.stringEncryption((getStatusEffDate() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(getStatusEffDate()))
                        + "##";
                sbuf = sbuf + conv.stringEncryption((getSuppEffDate() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(getSuppEffDate()))
                        + "##";
                sbuf = sbuf + conv.stringEncryption(Convert.ToString(getFinancialTrans()))
                        + "##";
                sbuf = sbuf + conv.stringEncryption(Convert.ToString(getSessionNbr()))
                        + "##";
                sbuf = sbuf + conv.stringEncryption((getBillDate() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(getBillDate()))
                        + "##";
                sbuf = sbuf + conv.stringEncryption(Convert.ToString(getInvoiceNbr()))
                        + "##";
                sbuf = sbuf + conv.stringEncryption((getInvoiceD() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(getInvoiceD()))
                        + "##";
                // Index 14, formatted with nf2 and not with Convert.ToString like the integer
                // values.
                sbuf = sbuf + conv.stringEncryption(getAdminFeeAmount().ToString(nf2))
                        + "##";
                sbuf = sbuf + conv.stringEncryption((getWaiverF() == null) ? "" : getWaiverF().Trim())
                        + "##";
                sbuf = sbuf + conv.stringEncryption((getPaymentMode() == null) ? "" : getPaymentMode().Trim())
                        + "##";
                sbuf = sbuf + conv.stringEncryption((getPaymentD() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(getPaymentD()))
                        + "##";
                sbuf = sbuf + conv.stringEncryption((getShipmentD() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(getShipmentD()))
                        + "##";
                sbuf = sbuf + conv.stringEncryption((getDeliveryType() == null) ? "" : getDeliveryType().Trim())
                        + "##";
                sbuf = sbuf + conv.stringEncryption((getInsuranceF() == null) ? "" : getInsuranceF().Trim())
                        + "##";
                sbuf = sbuf + conv.stringEncryption((getFinancialStatF() == null) ? "" : getFinancialStatF().Trim())
                        + "##";
                // Uses the TariffF property because this member has no get method.
                sbuf = sbuf + conv.stringEncryption((this.TariffF == null) ? "" : this.TariffF.Trim())
                        + "##";
                sbuf = sbuf + conv.stringEncryption((getReportF() == null) ? "" : getReportF().Trim())
                        + "##";
                sbuf = sbuf + conv.stringEncryption((getSafetyCertF() == null) ? "" : getSafetyCertF().Trim())
                        + "##";
                sbuf = sbuf + conv.stringEncryption(Convert.ToString(getLdUid()))
                        + "##";
                sbuf = sbuf + conv.stringEncryption(Convert.ToString(getRouteUid()))
                        + "##";
                sbuf = sbuf + conv.stringEncryption((getMcsComment() == null) ? "" : getMcsComment().Trim())
                        + "##";
                // Uses the QueueId property and trims its text; an int's text has no spaces to
                // trim.
                sbuf = sbuf + conv.stringEncryption(this.QueueId.ToString().Trim())
                        + "##";
                sbuf = sbuf + conv.stringEncryption((getTripPermit() == null) ? "" : getTripPermit().Trim())
                        + "##";
                // Index 30. A default object writes "1" here because the field starts at 1.
                sbuf = sbuf + conv.stringEncryption((getPermitCount() == 0) ? "0" : getPermitCount().ToString().Trim())
                        + "##";
                // Indexes 31 and 32 write a null range bound as "0", unlike the other strings,
                // which use "".
                sbuf = sbuf + conv.stringEncryption((getStartPermitNbr() == null) ? "0" : getStartPermitNbr().Trim())
                        + "##";
                sbuf = sbuf + conv.stringEncryption((getEndPermitNbr() == null) ? "0" : getEndPermitNbr().Trim())
                        + "##";
                sbuf = sbuf + conv.stringEncryption((getCreateTS() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(getCreateTS()))
                        + "##";
                sbuf = sbuf + conv.stringEncryption((getCreateUserId() == null) ? "" : getCreateUserId().Trim())
                        + "##";
                sbuf = sbuf + conv.stringEncryption((getLastUpdTs() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(getLastUpdTs()))
                        + "##";
                sbuf = sbuf + conv.stringEncryption((getLastUpdUserId() == null) ? "" : getLastUpdUserId().Trim())
                        + "##";

                // From here on, strings are null-checked but not trimmed, and setObject assigns
                // them untrimmed, so surrounding spaces survive a round trip.
                sbuf = sbuf + conv.stringEncryption((this.OfficeId == null) ? "" : this.OfficeId)
                        + "##";
                sbuf = sbuf + conv.stringEncryption((this.DeliveryMethod == null) ? "" : this.DeliveryMethod)
                        + "##";
                sbuf = sbuf + conv.stringEncryption((this.CourierN == null) ? "" : this.CourierN)
                        + "##";
                sbuf = sbuf + conv.stringEncryption((this.CourierAcctNbr == null) ? "" : this.CourierAcctNbr)
                        + "##";
                sbuf = sbuf + conv.stringEncryption((this.CourierPhone == null) ? "" : this.CourierPhone)
                        + "##";
                sbuf = sbuf + conv.stringEncryption((this.CourierPhoneExt == null) ? "" : this.CourierPhoneExt)
                        + "##";
                sbuf = sbuf + conv.stringEncryption((this.PickupLocation == null) ? "" : this.PickupLocation)
                        + "##";
                // Index 44. The integer is written with ToString().
                sbuf = sbuf + conv.stringEncryption((this.PermitDefSeqNbr.ToString() == null) ? "" : this.PermitDefSeqNbr.ToString())
                        + "##";
                // Index 45. The decimal is written with ToString() in the current culture, and
                // setObject must parse it under a compatible culture.
                sbuf = sbuf + conv.stringEncryption((this.IndividualFee.ToString() == null) ? "" : this.IndividualFee.ToString())
                      + "##";// Just to create an extra delimitor for legacy APP to process
                // Index 46. The integer is written with ToString().
                sbuf = sbuf + conv.stringEncryption((this.ApplicationNbr.ToString() == null) ? "" : this.ApplicationNbr.ToString())
                        + "##";
                sbuf = sbuf + conv.stringEncryption((this.PermitNbr == null) ? "" : this.PermitNbr)
                        + "##";
                sbuf = sbuf + conv.stringEncryption(this.GenSvcPermitName == null ? "" : this.GenSvcPermitName)
                        + "##";
                sbuf = sbuf + conv.stringEncryption(this.FleetPermitF == null ? string.Empty : this.FleetPermitF)
                        + "##";
                // Reads the field refsAnPermitNbr directly rather than through its property.
                sbuf = sbuf + conv.stringEncryption(this.refsAnPermitNbr == null ? string.Empty : this.refsAnPermitNbr)
                        + "##";
                sbuf = sbuf + conv.stringEncryption(this.TowTruckCertificatePath == null ? string.Empty : this.TowTruckCertificatePath)
                        + "##";
                // Index 52. The short is written with Convert.ToString.
                sbuf = sbuf + conv.stringEncryption(Convert.ToString(this.PermitMm))
                        + "##";
                sbuf = sbuf + conv.stringEncryption(this.AuthMvmtE == null ? string.Empty : this.AuthMvmtE)
                        + "##";
                sbuf = sbuf + conv.stringEncryption(this.AuthMvmtF == null ? string.Empty : this.AuthMvmtF)
                        + "##";
                // Indexes 55 and 56 apply the same MinValue-to-empty rule as the earlier dates.
                sbuf = sbuf + conv.stringEncryption((HoldStartDate == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(HoldStartDate))
                        + "##";
                sbuf = sbuf + conv.stringEncryption((HoldEndDate == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(HoldEndDate))
                        + "##";

                sbuf = sbuf + conv.stringEncryption((this.DeliveryTypeValue == null) ? "" : this.DeliveryTypeValue)
                     + "##";

                // Index 58. No value becomes an empty element; a value such as 42 becomes "42".
                sbuf = sbuf + conv.stringEncryption(!this.SrvcProviderCan.HasValue ? "" : this.SrvcProviderCan.ToString())
                      + "##";

                // Index 59. No value becomes string.Empty.
                sbuf = sbuf + conv.stringEncryption(!this.NoOfLoads.HasValue ? string.Empty : this.NoOfLoads.ToString())
                      + "##";

                sbuf = sbuf + conv.stringEncryption(this.FarmPlateNbr == null ? string.Empty : this.FarmPlateNbr.ToString())
                       + "##";

                // Indexes 61 and 62 are shorts written with ToString(). Because every element is
                // followed by "##", a completed string ends with a delimiter and contains 63 of
                // them.
                sbuf = sbuf + conv.stringEncryption(this.PreviousNbrOfPermitPurchased.ToString())
                      + "##";

                sbuf = sbuf + conv.stringEncryption(this.NoOfActivePermitsCreatedInPrevYear.ToString())
                      + "##";

            }
            catch (Exception e)
            {
                // Any exception is logged at fatal level with its message and then rethrown, so
                // the partly built string is never returned.
                logger.fatal("Exception - ODSupplementDto.getString() : " + e.Message, e);

                throw e;
            }

            // The closing debug entry includes the complete encoded string.
            logger.debug("end - ODSupplementDto.getString()" + sbuf);

            return sbuf;
        }

        /**
         * Method to set object from serialized String.
         *
         * @param supplementString : The String from which object is to be reconstructed.
         */
        public void setObject(string supplementString)
        {
            // Must equal the number of elements getString writes, 63. It is passed to
            // stringDecryption along with the input.
            int totNoOfStrings = 63;
            DtoEncryptDecrypt conv = new DtoEncryptDecrypt();

            logger.debug("start - ODSupplementDto.setObject()");

            try
            {
                // Every index from 0 to 62 is read below, so the returned array needs at least 63
                // entries; otherwise IndexOutOfRangeException is thrown at the first missing
                // index.
                string[] arr = conv.stringDecryption(supplementString, totNoOfStrings);
                // Numeric elements go through Convert.ToInt32 or ToInt16. An empty element throws
                // FormatException, and the catch below logs it and rethrows it.
                setAccountNbr(Convert.ToInt32(arr[0]));
                setPermitCode(arr[1]);
                setPermitYear(Convert.ToInt16(arr[2]));
                setSupplimentSeqNbr(Convert.ToInt32(arr[3]));
                setSuppNbr(Convert.ToInt16(arr[4]));
                // Trimmed again on read, so the stored indicator never keeps surrounding spaces.
                setSuppTypeInd(arr[5].Trim());
                setSuppStateInd(arr[6].Trim());
                // An empty or blank element restores DateTime.MinValue. Otherwise the untrimmed
                // element goes to StringUtil.ConvertToDateTime, mirroring the DateTimeToString
                // call in getString.
                setStatusEffDate(arr[7].Trim().Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arr[7]));
                setSuppEffDate(arr[8].Trim().Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arr[8]));
                setFinancialTrans(Convert.ToInt32(arr[9]));
                setSessionNbr(Convert.ToInt32(arr[10]));
                setBillDate(arr[11].Trim().Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arr[11]));
                setInvoiceNbr(Convert.ToInt32(arr[12]));
                setInvoiceD(arr[13].Trim().Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arr[13]));
                // Parsed in the current culture, so it must match the formatting used by getString
                // at index 14.
                setAdminFeeAmount(Convert.ToDouble(arr[14]));
                setWaiverF(arr[15].Trim());
                setPaymentMode(arr[16].Trim());
                setPaymentD(arr[17].Trim().Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arr[17]));
                setShipmentD(arr[18].Trim().Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arr[18]));
                setDeliveryType(arr[19].Trim());
                setInsuranceF(arr[20].Trim());
                setFinancialStatF(arr[21].Trim());
                // Uses the property because TariffF has no set method.
                this.TariffF = arr[22].Trim();
                setReportF(arr[23].Trim());
                setSafetyCertF(arr[24].Trim());
                setLdUid(Convert.ToInt32(arr[25]));
                setRouteUid(Convert.ToInt32(arr[26]));
                setMcsComment(arr[27].Trim());
                // Assigned through the property, matching how getString reads it.
                this.QueueId = Convert.ToInt32(arr[28]);
                setTripPermit(arr[29].Trim());
                // Overwrites the initial value of 1 with the parsed element.
                setPermitCount(Convert.ToInt32(arr[30]));
                // Indexes 31 and 32 are read untrimmed, so a null bound that was written as "0"
                // comes back as "0".
                setStartPermitNbr(arr[31]);
                setEndPermitNbr(arr[32]);
                setCreateTS(arr[33].Trim().Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arr[33]));
                setCreateUserId(arr[34].Trim());
                setLastUpdTs(arr[35].Trim().Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arr[35]));
                setLastUpdUserId(arr[36].Trim());
                // Indexes 37 to 54 assign string elements as they are, matching the untrimmed
                // writes in getString.
                this.OfficeId = arr[37];
                this.DeliveryMethod = arr[38];
                this.CourierN = arr[39];
                this.CourierAcctNbr = arr[40];
                this.CourierPhone = arr[41];
                this.CourierPhoneExt = arr[42];
                this.PickupLocation = arr[43];
                // Convert.ToInt32 of an empty element throws FormatException here, as with the
                // earlier integers.
                this.PermitDefSeqNbr = Convert.ToInt32(arr[44]);
                // Convert.ToDecimal uses the current culture, as did the write.
                this.IndividualFee = Convert.ToDecimal(arr[45]);
                // Assigns the backing field directly, which has the same effect as the
                // ApplicationNbr setter.
                this.applicationNbr = Convert.ToInt32(arr[46]);
                this.PermitNbr = arr[47];
                this.GenSvcPermitName = arr[48];
                this.FleetPermitF = arr[49];
                this.RefsAnPermitNbr = arr[50];
                this.TowTruckCertificatePath = arr[51];
                // Parsed as a short, so it has the same overflow limits as PermitYear.
                this.PermitMm = Convert.ToInt16(arr[52]);
                this.AuthMvmtE = arr[53];
                this.AuthMvmtF = arr[54];
                // Indexes 55 and 56 turn an empty or blank element back into DateTime.MinValue.
                this.HoldStartDate = arr[55].Trim().Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arr[55]);
                this.HoldEndDate = arr[56].Trim().Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(arr[56]);

                // Assigned untrimmed, matching the write.
                this.DeliveryTypeValue = arr[57];

                // An empty or blank element restores null, matching the empty element getString
                // writes when there is no value. Otherwise the trimmed text is parsed; for
                // example, "42" becomes 42.
                if (arr[58].Trim().Equals(string.Empty))
                    this.SrvcProviderCan = null;
                else
                    this.SrvcProviderCan = Convert.ToInt32(arr[58].Trim());

                // Read through StringUtil.ConvertToInt rather than the explicit empty check used
                // just above.
                this.NoOfLoads = StringUtil.ConvertToInt(arr[59]);

                // Assigned as-is, so a null plate number written as empty comes back as "".
                this.FarmPlateNbr = arr[60];


                // Unlike the other numbers, indexes 61 and 62 treat an empty element as 0 instead
                // of throwing, so a string with those two elements empty still loads.
                this.PreviousNbrOfPermitPurchased = (arr[61].Trim().Equals("")) ? (short)0 : Convert.ToInt16(arr[61]);
                this.NoOfActivePermitsCreatedInPrevYear = (arr[62].Trim().Equals("")) ? (short)0 : Convert.ToInt16(arr[62]);
            }
            catch (Exception e)
            {
                // Properties assigned before the failing index keep their new values, so the
                // object is left partly updated when the exception propagates.
                logger.fatal("Exception - ODSupplementDto.setObject() : " + e.Message, e);

                throw e;
            }

            // Reached only when all 63 elements were assigned without an exception.
            logger.debug("end - ODSupplementDto.setObject()");
        }//end of function

        /// <summary>The sales tax paid on the supplement's fees (fees of type STX...).</summary>
        public decimal TaxPaid { get; set; }
}//end of class
}
