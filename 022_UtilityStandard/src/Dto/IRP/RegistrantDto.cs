using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// Registrant Dto.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class RegistrantDto 
    {
	    /// <summary>
	    /// Service implementation logger
	    /// </summary>
	    Utility.Standard.Util.AppLogger logger = new Utility.Standard.Util.AppLogger(typeof(RegistrantDto));

	    /// <summary>
	    /// Both ids default to 0 until they are set. They are the first two fields in getString.
	    /// </summary>
	    private int vehId = 0; 
	    private int regId = 0;

	    /// <summary>
	    /// default constructor of RegistrantDto.
	    /// </summary>
	    public RegistrantDto()
	    {
	    }

        /// vehId to vehicle.
        /// </summary>
        /// <returns>int type of vehicle Id</returns> 
        /// 
        [System.Runtime.Serialization.DataMember]
         public int VehicleID
        {
            get { return vehId; }
            set { vehId = value; }
        }

        /// <summary>
        /// This method returns vehId to vehicle.
        /// </summary>
        /// <returns>int type of vehicle Id</returns>
        public int getVehId() 
		{
			return vehId;
		}

        /// <summary>
        /// Sets vehicle Id
        /// </summary>
        /// <param name="i"></param>
		public void setVehId(int i) 
		{
			vehId = i;
		}
        

        /// <summary>
        /// PMCVI to Registrant.
        /// </summary>
        /// <returns>string type of PMCVI</returns> 
        /// 
        [System.Runtime.Serialization.DataMember]
        public string PMCVI
        {
            get { return Pmcvi; }
            set { Pmcvi = value; }

        }

        [System.Runtime.Serialization.DataMember]
        public DateTime PMCVIDt
        {
            get { return pMCVIDt; }
            set { pMCVIDt = value; }
        }

        /// registration Id to vehicle.
        /// </summary>
        /// <returns>int type of registration Id</returns> 
        /// 
         [System.Runtime.Serialization.DataMember]
         public int RegID
         {
             get { return regId; }
             set { regId = value; }
         }

        /// <summary>
        /// This method Returns registration id
        /// </summary>
        /// <returns></returns>
        public int getRegId() 
		{
			return regId;
		}

        /// <summary>
        /// Sets registration id
        /// </summary>
        /// <param name="i"></param>
		public void setRegId(int i) 
		{
			regId = i;
		}

        /// <summary>
        /// FleetNo to Registrant.
        /// </summary>
        /// <returns>short type of fleet Number</returns>
        [System.Runtime.Serialization.DataMember] 
        public short FleetNo 
        {
            get { return fleetNo; }
            set { fleetNo = value; }
        }

        /// <summary>
        /// This method returns Fleet Number
        /// </summary>
        /// <returns>short type of Fleet Number</returns>
        public short getFleetNo() 
		{
			return fleetNo;
		}

        /// <summary>
        /// Sets Fleet Number
        /// </summary>
        /// <param name="s"></param>
		public void setFleetNo(short s) 
		{
			fleetNo = s;
		}

        /// <summary>
        /// FltExpCcYy to Registrant.
        /// </summary>
        /// <returns>short type of float expiration</returns>
        [System.Runtime.Serialization.DataMember]
        public short FlExpCcYy
        {
            get { return fltExpCcYy; }
            set { fltExpCcYy = value; }
        }

        /// <summary>
        /// This method returns Floater Expiration Year
        /// </summary>
        /// <returns>short type Expiration Year</returns>
        public short getFltExpCcYy() 
		{
			return fltExpCcYy;
		}

        /// <summary>
        /// Sets float expiration year
        /// </summery>
        /// <param name="s"></param>
		public void setFltExpCcYy(short s) 
		{
			fltExpCcYy = s;
		}

        /// <summary>
        /// FltExpmm to Registrant.
        /// </summary>
        /// <returns>short type of float expiration month</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public short FltExpMm
        {
            get { return fltExpMm; }
            set { fltExpMm = value; }
        }

        /// <summary>
        /// This method returns float expiration month
        /// </summary>
        /// <returns></returns>
        public short getFltExpMm() 
		{
			return fltExpMm;
		}

        /// <summary>
        /// Sets Float expiration month
        /// </summary>
        /// <param name="s"></param>
		public void setFltExpMm(short s) 
		{
			fltExpMm = s;
		}



        /// <summary>
        /// PlateType to Registrant.
        /// </summary>
        /// <returns>String type of Plate Type</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string PlateType
        {
            get { return plateType; }
            set { plateType = value; }
        }

        /// <summary>
        /// This method returns Plate Type
        /// </summary>
        /// <returns>string type of Plate Type</returns>
        public string getPlateType() 
		{
			return plateType;
		}

        /// <summmary>
        /// Sets Plate Type
        /// /// </summary
        /// <param name="value"></param>
		public void setPlateType(string value) 
		{
			plateType = value;
		}

        /// <summary>
        /// PlateCcYy to Registrant.
        /// </summary>
        /// <returns>String type of Plate Year</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string PlateCcYy
        {
            get { return plateCcYy; }
            set { plateCcYy = value; }
        }

        /// <summary>
        /// This method returns Plate Year
        /// </summary>
        /// <returns>string type of Plate Year</returns>
        public string getPlateCcYy()
        {
            return plateCcYy;
        }

        /// <summmary>
        /// Sets Plate Year
        /// /// </summary
        /// <param name="value"></param>
        public void setPlateCcYy(string value)
        {
            plateCcYy = value;
        }

        /// <summary>
        /// RegSttsCd to Registrant.
        /// </summary>
        /// <returns>string type of registration status</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string RegStsCd
        {
            get { return regSttsCd; }
            set { regSttsCd = value; }
        }

        /// <summary>
        /// This method returns registraion status
        /// </summary>
        /// <returns>string type of Registration Status</returns>
        public string getRegSttsCd() 
		{
			return regSttsCd;
		}

        /// <summary>
        /// Sets Registration status
        /// </summery>
        /// <param name="value"></param>
		public void setRegSttsCd(string value) 
		{
			regSttsCd = value;
		}

        /// <summary>
        /// CcPermnetF to Registrant.
        /// </summary>
        /// <returns>string type of CcPermanent</returns>
        /// 
         [System.Runtime.Serialization.DataMember]
         public string CcPermnentF
         {
             get { return ccPermnentF; }
             set { ccPermnentF = value; }
         }

        /// <summary>
        /// This method returns CapCardPermanant
        /// </summary>
        /// <returns></returns>
        public string getCcPermnentF() 
		{			
			return ccPermnentF;
		}

        /// <summmary>
        /// Sets CapCard Permanant
        /// </summery>
        /// <param name="value"></param>
		public void setCcPermnentF(string value) 
		{
			ccPermnentF = value;
		}

        /// <summary>
        /// StkrCcYy to Registrant.
        /// </summary>
        /// <returns>string type of Sticker CcYy</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string StickerCcYy
        {
            get { return stkrCcYy; }
            set { stkrCcYy = value; }
        }

        /// <summary>
        /// This method returns Valid Sticker CcYy
        /// </summery>
        /// <returns>string type of Sticker CcYy</returns>
        public string getStkrCcYy() 
		{
			return stkrCcYy;
		}

        /// <summmary>
        /// Sets Sticker CcYy
        /// </summery>
        /// <param name="value"></param>
		public void setStkrCcYy(string value) 
		{
			stkrCcYy = value;
		}

        /// <summary>
        /// GrossWgtQ to Registrant.
        /// </summary>
        /// <returns>int type of Gross Weight</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public int GrossWgtQ
        {
            get { return grossWgtQ; }
            set { grossWgtQ = value; }
        }

        /// <summary>
        /// This method returns Gross Weight
        /// </summary>
        /// <returns>Int value of Gross Weight</returns>
        public int getGrossWgtQ() 
		{
			return grossWgtQ;
		}

        /// <summmary>
        /// Sets Gross Weight
        /// </summery>
        /// <param name="i"></param>
		public void setGrossWgtQ(int i) 
		{
			grossWgtQ = i;
		}

        /// <summary>
        /// LegalWgtQ to Registrant.
        /// </summary>
        /// <returns>int type of Legal Weight</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public int LegalWgtQ
        {
            get { return legalWgtQ; }
            set { legalWgtQ = value; }
        }

        /// <summary>
        /// This method returns Legal Weight
        /// </summery>
        /// <returns>Int value of Legal Weight</returns>
        public int getLegalWgtQ() 
		{
			return legalWgtQ;
		}

        /// <summmary>
        /// Sets Legal Weight
        /// </summery>
        /// <param name="i"></param>
		public void setLegalWgtQ(int i) 
		{
			legalWgtQ = i;
		}

        /// <summary>
        /// OwnerName to Registrant.
        /// </summary>
        /// <returns>string type of Owner Name</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string OwnerName
        {
            get { return ownerName; }
            set { ownerName = value; }
        }

        /// <summary>
        /// This method returns Owner Name
        /// </summery>
        /// <returns>string type of Owner Name</returns>
        public string getOwnerName() 
		{
			return ownerName;
		}

        /// <summary>
        /// Sets Owner Name
        /// </summary>
        /// <param name="value"></param>
		public void setOwnerName(string value) 
		{
			ownerName = value;
		}

        /// <summary>
        /// DoingBusinessAs assigned data.
        /// </summary>
        /// <returns>String type of Doing Business As</returns>
        /// 
         [System.Runtime.Serialization.DataMember]
         public string OperatingAs
         {
             get { return operatingAs; }
             set { operatingAs = value; }
         }

        /// <summary>
        /// This method returns operating as
        /// </summary>
        /// <returns>string type of Operating As</returns>
        public string getOperatingAs() 
		{
			return operatingAs;
		}

        /// <summary>
        /// Sets Operating As
        /// </summary>
        /// <param name="value"></param>
		public void setOperatingAs(string value) 
		{
			operatingAs = value;
		}

        /// <summary>
        /// TitleJur to Registrant.
        /// </summary>
        /// <returns>string type of Title Jur</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string TitleJur
        {
            get { return titleJur; }
            set { titleJur = value; }
        }

        /// <summary>
        /// This method returns Title Jur
        /// </summary>
        /// <returns></returns>
        public string getTitleJur() 
		{
			return titleJur;
		}

        /// <summary>
        /// Sets Title Jur
        /// </summary>
        /// <param name="value"></param>
		public void setTitleJur(string value) 
		{
			titleJur = value;
		}

        /// <summary>
        /// PurchaseMUsd to Registrant.
        /// </summary>
        /// <returns>decimal type of Purchased Price</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public decimal PurchaseMUsd
        {
            get { return purchaseMUsd; }
            set { purchaseMUsd = value; }
        }

        /// <summary>
        /// This method returns PurchasePrice
        /// </summary>
        /// <returns></returns>
        public decimal getPurchaseMUsd() 
		{
			return purchaseMUsd;
		}

        /// <summmary>
        /// Sets Purchase Price
        /// </summery>
        /// <param name="d"></param>
		public void setPurchaseMUsd(decimal d) 
		{
			purchaseMUsd = d;
		}

        /// <summary>
        /// FactoryPrice to Registrant.
        /// </summary>
        /// <returns>decimal type of Factory Price</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public decimal FactoryPrice
        {
            get { return factoryPrice; }
            set { factoryPrice = value; }
        }

        /// <summary>
        /// This method returns Factoryprice
        /// </summary>
        /// <returns>decimal type of vehicle factory price</returns>
        public decimal getFactoryPrice() 
		{
			return factoryPrice;
		}

        /// <summmary>
        /// Sets Factory Price
        /// </summery>
        /// <param name="d"></param>
		public void setFactoryPrice(decimal d) 
		{
			factoryPrice = d;
		}

        /// <summary>
        /// TIN to Registrant.
        /// </summary>
        /// <returns>int type of Tin</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public int TIN
        {
            get { return tin; }
            set { tin = value; }
        }

        /// <summary>
        /// This method returns Tin.
        /// </summary>
        /// <returns>int type of Tin</returns>
        public int getTin() 
		{
			return tin;
		}

        /// <summmary>
        /// Sets Tin
        /// </summary>
        /// <param name="i"></param>
		public void setTin(int i) 
		{
			tin = i;
		}

        /// <summary>
        /// Stkr_Type assigned data.
        /// </summary>
        /// <returns>String type of Stkr_Type</returns>
        /// 
         [System.Runtime.Serialization.DataMember]
         public string StkrType
         {
             get { return stkrType; }
             set { stkrType = value; }
         }

        /// <summary>
        /// This method returns Sticker Type
        /// </summary>
        /// <returns>string type of Sticker Type</returns>
        public string getStkrType()
        {
            return stkrType;
        }

        /// <summary>
        /// Sets Sticker Type
        /// </summary>
        /// <param name="value"></param>
        public void setStkrType(string value)
        {
            stkrType = value;
        }

        /// <summary>
        /// TaxIdType to Registrant.
        /// </summary>
        /// <returns>string type of Tax Id Type</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string TaxIdType
        {
            get { return taxIdType; }
            set { taxIdType = value; }
        }

        /// <summary>
        /// This method returns Tax Id Type
        /// </summery>
        /// <returns>string type of Tax Id Type</returns>
        public string getTaxIdType() 
		{
			return taxIdType;
		}

        /// <summary>
        /// Sets Tax Id Type
        /// </summary>
        /// <param name="value"></param>
		public void setTaxIdType(string value) 
		{
			taxIdType = value;
		}

        /// <summary>
        /// AccountNo to Registrant.
        /// </summary>
        /// <returns>int Type of Account Number</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public int AccountNo
        {
            get { return accountNo; }
            set { accountNo = value; }
        }

        /// <summary>
        /// This method returns Account Number
        /// </summery>
        /// <returns>int type of Account Number</returns>
        public int getAccountNo() 
		{
			return accountNo;
		}

        /// <summary>
        /// sets Account Number
        /// </summary>
        /// <param name="i"></param>
		public void setAccountNo(int i) 
		{
			accountNo = i;
		}

        /// <summary>
        /// SupNo to Registrant.
        /// </summary>
        /// <returns>short type of Supplement Number</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public short SupNo
        {
            get { return supNo; }
            set { supNo = value; }
        }

        /// <summary>
        /// This method returns supplement number
        /// </summery>
        /// <returns></returns>
        public short getSupNo() 
		{
			return supNo;
		}

        /// <summary>
        /// sets supplement number
        /// </summery>
        /// <param name="s"></param>
		public void setSupNo(short s) 
		{
			supNo = s;
		}

        /// <summary>
        /// UnitNo to Registrant.
        /// </summary>
        /// <returns>string type of Unit Number</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string UnitNo
        {
            get { return unitNo; }
            set { unitNo = value; }
        }

        /// <summary>
        /// This method returns Unit Number
        /// </summery>
        /// <returns>string type of Unit Number</returns>
        public string getUnitNo() 
		{
			return unitNo;
		}

        /// <summary>
        /// sets unit number
        /// </summery>
        /// <param name="value"></param>
		public void setUnitNo(string value) 
		{
			unitNo = value;
		}

        /// <summary>
        /// PltNbr to Registrant.
        /// </summary>
        /// <returns>String type of Plate Number</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string PlateNbr
        {
            get { return plateNbr; }
            set { plateNbr = value; }
        }

        /// <summary>
        /// This method returns Plate Number
        /// </summery>
        /// <returns>string type of Plate Number</returns>
        public string getPlateNbr() 
		{
			return plateNbr;
		}

        /// <summary>
        /// This method sets Plate Number
        /// </summery>
        /// <param name="value"></param>
		public void setPlateNbr(string value) 
		{
			plateNbr = value;
		}

        /// <summary>
        /// StkrNbr to Registrant.
        /// </summary>
        /// <returns>string type of Sticker Number</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string StkrNbr
        {
            get { return stkrNbr; }
            set { stkrNbr = value; }
        }

        /// <summary>
        /// This method returns Sticker Number
        /// </summery>
        /// <returns>string type of Sticker Number</returns>
        public string getStkrNbr()
        {
            return stkrNbr;
        }

        /// <summmary>
        /// This method sets Sticker Number
        /// </summery>
        /// <param name="value"></param>
        public void setStkrNbr(string value)
        {
            stkrNbr = value;
        }

        /// <summary>
        /// TmpAuthNbr to Registrant.
        /// </summary>
        /// <returns>string type of temporary authentification</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string TempAuthNbr
        {
            get { return tmpAuthNbr; }
            set { tmpAuthNbr = value; }
        }

        /// <summary>
        /// This method retutns temporary authentification
        /// </summery>
        /// <returns>string type of Temp Auth Nbr</returns>
        public string getTmpAuthNbr() 
		{
			return tmpAuthNbr;
		}

        /// <summary>
        /// Sets tamp authentification nbr
        /// </summery>
        /// <param name="value"></param>
		public void setTmpAuthNbr(string value) 
		{
			tmpAuthNbr = value;
		}

        /// <summary>
        /// WgtGrpNo to Registrant.
        /// </summary>
        /// <returns>int type of Weight Group Number</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public int WeightGroupNo
        {
            get { return wgtGrpNo; }
            set { wgtGrpNo = value; }
        }

        /// <summary>
        /// This method returns weight group number
        /// </summery>
        /// <returns>int type of Wgt Grp Number</returns>
        public int getWgtGrpNo() 
		{
			return wgtGrpNo;
		}

        /// <summary>
        /// sets weight group nbr
        /// </summery>
        /// <param name="s"></param>
		public void setWgtGrpNo(int s) 
		{
			wgtGrpNo = s;
		}

        /// <summary>
        /// TitleNo to Registrant.
        /// </summary>
        /// <returns>string type of Title Nbr</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string TitleNo
        {
            get { return titleNo; }
            set { titleNo = value; }
        }

        /// <summary>
        /// This method returns Title Nbr
        /// </summery>
        /// <returns>string type of title nbr</returns>
        public string getTitleNo() 
		{
			return titleNo;
		}

        /// <summary>
        /// Sets Title Nbr
        /// </summary>
        /// <param name="value"></param>
		public void setTitleNo(string value) 
		{
			titleNo = value;
		}

        /// <summary>
        /// Usdot to Registrant.
        /// </summary>
        /// <returns></returns>
        /// 
         [System.Runtime.Serialization.DataMember]
        public int UsdotNo
        {
            get { return usdotNo; }
            set { usdotNo = value; }
        }

        /// <summary>
        /// This method returns U.S. Department Of Transportation Number
        /// </summery>
        /// <returns>int type of U.S. Department of Transportation Number</returns>
        public int getUsdotNo() 
		{
			return usdotNo;
		}

        /// <summary>
        /// Sets U.S. Department Of Transportation Number
        /// </summery>
        /// <param name="i"></param>
		public void setUsdotNo(int i) 
		{
			usdotNo = i;
		}

        /// <summary>
        /// RegIssDt to Registrant.
        /// </summary>
        /// <returns>DateTime type of registration issued date</returns>
        [System.Runtime.Serialization.DataMember]
        public DateTime RegIssueDate
        {
            get { return regIssDt; }
            set { regIssDt = value; }
        }

        /// <summary>
        /// This method returns registration issued date
        /// </summery>
        /// <returns>DateTime type of Registration Issued Date</returns>
        public DateTime getRegIssDt() 
		{
			return regIssDt;
		}

        /// <summary>
        /// Sets registration Issued Date
        /// </summery>
        /// <param name="date"></param>
		public void setRegIssDt(DateTime date) 
		{
			regIssDt = date;
		}

        /// <summary>
        /// RegEffDt to Registrant.
        /// </summary>
        /// <returns>DateTime type of registration effective date</returns>
        [System.Runtime.Serialization.DataMember]
        public DateTime RegEffDate
        {
            get { return regEffDt; }
            set { regEffDt = value; }
        }

        /// <summary>
        /// This method returns registration effective date
        /// </summery>
        /// <returns>DateTime type of Registration Effective Date</returns>
        public DateTime getRegEffDt() 
		{
			return regEffDt;
		}

        /// <summary>
        /// Sets registration effective date
        /// </summery>
        /// <param name="date"></param>
		public void setRegEffDt(DateTime date) 
		{
			regEffDt = date;
		}

        /// <summary>
        /// TmpAuthIssDt to Registrant.
        /// </summary>
        /// <returns>DateTime type of temporary authentication issued date </returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public DateTime TempAuthIssueDate
        {
            get { return tmpAuthIssDt; }
            set { tmpAuthIssDt = value; }
        }

        /// <summary>
        /// This method returns Temporary authentication Issued Date
        /// </summery>
        /// <returns>DateTime type of temporary authentification issued date</returns>
        public DateTime getTmpAuthIssDt() 
		{
			return tmpAuthIssDt;
		}

        /// <summmary>
        /// Sets tempory authentification issued date
        /// </summery>
        /// <param name="date"></param>
		public void setTmpAuthIssDt(DateTime date) 
		{
			tmpAuthIssDt = date;
		}

        /// <summary>
        /// TmpAuthEffDt to Registrant.
        /// </summary>
        /// <returns>DateTime type of Temporary Auth Effective Date</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public DateTime TempAuthEffDt
        {
            get { return tmpAuthEffDt; }
            set { tmpAuthEffDt = value; }
        }

        /// <summary>
        /// This method returns temporary authentication ffective date
        /// </summery>
        /// <returns>DateTime type of temporary authentification effective date</returns>
        public DateTime getTmpAuthEffDt() 
		{
			return tmpAuthEffDt;
		}

        /// <summary>
        /// Sets temporary authentification effective date
        /// </summery>
        /// <param name="date"></param>
		public void setTmpAuthEffDt(DateTime date) 
		{
			tmpAuthEffDt = date;
		}

        /// <summary>
        /// TmpAuthExpDt to Registrant.
        /// </summary>
        /// <returns>DateTime type of Temporary Auth Exp Dt</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public DateTime TempAuthExpDt
        {
            get { return tmpAuthExpDt; }
            set { tmpAuthExpDt = value; }
        }

        /// <summary>
        /// This method returns temporary auth expiration date
        /// </summery>
        /// <returns>DateTime type of Temporary Auth Expiration Date</returns>
        public DateTime getTmpAuthExpDt() 
		{
			return tmpAuthExpDt;
		}

        /// <summmary>
        /// Sets temporary authentification exp date
        /// </summery>
        /// <param name="date"></param>
		public void setTmpAuthExpDt(DateTime date) 
		{
			tmpAuthExpDt = date;
		}

        /// <summary>
        /// PurDt to Registrant.
        /// </summary>
        /// <returns>DateTime type of purchased date</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public DateTime PurchaseDt
        {
            get { return purDt; }
            set { purDt = value; }
        }

        /// <summary>
        /// This method returns purchased date
        /// </summery>
        /// <returns>DateTime type of Purchase Date</returns>
        public DateTime getPurDt() 
		{
			return purDt;
		}

        /// <summmary>
        /// Sets purchase date
        /// </summery>
        /// <param name="date"></param>
		public void setPurDt(DateTime date) 
		{
			purDt = date;
		}

        /// <summary>
        /// FirstOperatedDt to Registrant.
        /// </summary>
        /// <returns>DateTime type of first operated date</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public DateTime FirstOperatedDt
        {
            get { return firstOperatedDt; }
            set { firstOperatedDt = value; }
        }

        /// <summary>
        /// This method returns first Opertated Date
        /// </summery>
        /// <returns>DateTime Type of First Operated Date</returns>
        public DateTime getFirstOperatedDt() 
		{
			return firstOperatedDt;
		}

        /// <summmary>
        /// Sets first operated date
        /// </summery>
        /// <param name="date"></param>
		public void setFirstOperatedDt(DateTime date) 
		{
			firstOperatedDt = date;
		}

        /// <summary>
        /// OutOfStateDt to Registrant.
        /// </summary>
        /// <returns>DateTime type of out of state date</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public DateTime OutOfStateDate
        {
            get { return outOfStateDt; }
            set { outOfStateDt = value; }
        }

        /// <summary>
        /// This method returns out of state date
        /// </summery>
        /// <returns>DateTime type of Out Of State Date</returns>
        public DateTime getOutOfStateDt() 
		{
			return outOfStateDt;
		}

        /// <summmary>
        /// This method sets Out Of State Date
        /// </summery>
        /// <param name="date"></param>
		public void setOutOfStateDt(DateTime date) 
		{
			outOfStateDt = date;
		}

        /// <summary>
        /// dealerDt to Registrant.
        /// </summary>
        /// <returns>DateTime type of dealership date</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public DateTime DealerDate
        {
            get { return dealerDt; }
            set { dealerDt = value; }
        }

        /// <summary>
        /// This method returns dealer ship date
        /// </summery>
        /// <returns>DateTime type of Dealer Date</returns>
        public DateTime getDealerDt() 
		{
			return dealerDt;
		}

        /// <summmary>
        /// Sets delearship date
        /// </summery>
        /// <param name="date"></param>
		public void setDealerDt(DateTime date) 
		{
			dealerDt = date;
		}

        /// <summary>
        /// LeaseDt to Registrant.
        /// </summary>
        /// <returns>DateTime type of lease date</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public DateTime LeaseDt
        {
            get { return leaseDt; }
            set { leaseDt = value; }
        }

        /// <summary>
        /// This method returns Lease Date
        /// </summery>
        /// <returns>DateTime type of Lease Date</returns>
        public DateTime getLeaseDt() 
		{
			return leaseDt;
		}

        /// <summary>
        /// Sets Lease Date
        /// </summery>
        /// <param name="date"></param>
		public void setLeaseDt(DateTime date) 
		{
			leaseDt = date;
		}

        /// <summary>
        /// CabCardIssDt to Registrant.
        /// </summary>
        /// <returns>DateTime type of cabcard issue date</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public DateTime CabCardIssueDate
        {
            get { return cabCardIssDt; }
            set { cabCardIssDt = value; }
        }

        /// <summary>
        /// This method returns Cab Card Issue Date
        /// </summery>
        /// <returns>DateTime type of Cab Card Issue Date</returns>
        public DateTime getCabCardIssDt() 
		{
			return cabCardIssDt;
		}

        /// <summary>
        /// Sets cab card issued date
        /// </summary>
        /// <param name="date"></param>
		public void setCabCardIssDt(DateTime date) 
		{
			cabCardIssDt = date;
		}

        /// <summary>
        /// ShipmentDt to Registrant.
        /// </summary>
        /// <returns>DateTime type of shipment date</returns>
        /// 
        public DateTime ShipmentDate
        {
            get { return shipmentDt; }
            set { shipmentDt = value; }
        }

        /// <summary>
        /// This method returns shipment date
        /// </summery>
        /// <returns>DateTime type of Shipment Date</returns>
        public DateTime getShipmentDt() 
		{
			return shipmentDt;
		}

        /// <summary>
        /// Sets Shipment Date
        /// </summery>
        /// <param name="date"></param>
		public void setShipmentDt(DateTime date) 
		{
			shipmentDt = date;
		}

        /// <summary>
        /// LastUpdTs to Registrant.
        /// </summary>
        /// <returns>DateTime type of last updated date</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        /// <summary>
        /// This method returns last updated date.
        /// </summery>
        /// <returns></returns>
        public DateTime getLastUpdTs() 
		{
			return lastUpdTs;
		}

        /// <summmary>
        /// Sets last updated date
        /// </summery>
        /// <param name="timestamp"></param>
		public void setLastUpdTs(DateTime timestamp) 
		{
			lastUpdTs = timestamp;
		}

        /// <summary>
        /// LastUpdUserId to Registrant.
        /// </summary>
        /// <returns>string type of last updated user id</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        /// <summary>
        /// This method returns last updated user id
        /// </summery>
        /// <returns>string type of Last Updated User id</returns>
        public string getLastUpdUserId() 
		{
			return lastUpdUserId;
		}

        /// <summary>
        /// Sets last updated user id.
        /// </summery>
        /// <param name="value"></param>
		public void setLastUpdUserId(string value) 
		{
			lastUpdUserId = value;
		}

        /// <summary>
        /// This method returns tral last fee cc yy
        /// </summery>
        /// <returns>String value of Trl_Lst_Fee_Ccyy</returns>

        [System.Runtime.Serialization.DataMember]
        public string TrlLstFeeCcYy
        {
            get { return trlLstFeeCcYy; }
            set { trlLstFeeCcYy = value; }
        }

        /// <summary>
        /// This getter is used by getString to write the field.
        /// </summary>
        public string getTrlLstFeeCcYy()
		{
			return trlLstFeeCcYy;
		}

        /// <summmary>
        /// Sets trail last fee year.
        /// </summery>
        /// <param name="trlLstFeeCcYy"></param>
		public void setTrlLstFeeCcYy(String trlLstFeeCcYy) 
		{
			this.trlLstFeeCcYy = trlLstFeeCcYy;
		}	
	
		
		/// <summary>
        /// InsuranceComName to Registrant.
        /// </summary>
        /// <returns>string type of Insurance company name</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string InsuranceComName
        {
            get { return insuranceComName; }
            set { insuranceComName = value; }
        }

        /// <summary>
        /// This method returns Insurance Company Name
        /// </summery>
        /// <returns>string type of InsuranceComName</returns>
        public string getInsuranceComName()
		{
			return insuranceComName;
		}

        /// <summmary>
        /// Sets Insurance Company Name
        /// </summary>
        /// <param name="insuComName"></param>
		public void setInsuranceComName (String insuComName) 
		{
			insuranceComName = insuComName;
		}
		
		/// <summary>
        /// InsurancePolicyNo to Registrant.
        /// </summary>
        /// <returns>string type of insurance policy number</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string InsurancePolicyNo
        {
            get { return insurancePolicyNo; }
            set { insurancePolicyNo = value; }
        }

        /// <summary>
        /// This method returns insurance policy number
        /// </summery>
        /// <returns>string type of InsurancePolicyNo</returns>
        public string getInsurancePolicyNo()
		{
			return insurancePolicyNo;
		}

        /// <summary>
        /// Sets Insurance policy number
        /// </summery>
        /// <param name="insuPolicyNo"></param>
		public void setInsurancePolicyNo (String insuPolicyNo) 
		{
			insurancePolicyNo = insuPolicyNo;
		}

        /// <summary>
        /// PropertyTaxOwn to Registrant.
        /// </summary>
        /// <returns>string type of Property tax ownership </returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string PropertyTaxOwn
        {
            get { return propertyTaxOwn; }
            set { propertyTaxOwn = value; }
        }

        /// <summary>
        /// This method returns property tax ownership
        /// </summery>
        /// <returns>string type of Property Tax Ownership</returns>
        public string getPropertyTaxOwn()
		{
			return propertyTaxOwn;
		}

        /// <summary>
        /// Sets Property Tax ownership
        /// </summery>
        /// <param name="popTaxOwn"></param>
		public void setPropertyTaxOwn (String popTaxOwn) 
		{
			propertyTaxOwn = popTaxOwn;
		}

        /// <summary>
        /// PropertyTaxTIN to Registrant.
        /// </summary>
        /// <returns>int type  of property tax Tin </returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public int PropertyTaxTIN
        {
            get { return propertyTaxTIN; }
            set { propertyTaxTIN = value; }
        }

        /// <summary>
        /// This method returns Property Tax TIN
        /// </summery>
        /// <returns>int type of Property Tax TIN</returns>
        public int getPropertyTaxTIN()
		{
			return propertyTaxTIN;
		}

        /// <summary>
        /// Sets Property tax tin
        /// </summery>
        /// <param name="popTaxTIN"></param>
		public void setPropertyTaxTIN (int popTaxTIN) 
		{
			propertyTaxTIN = popTaxTIN;
		}

        /// <summary>
        /// OverWeightideF to Registrant.
        /// </summary>
        /// <returns>string type of OverWeightideF</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string OverWeightideF
        {
            get { return overWeightideF; }
            set { overWeightideF = value; }
        }

        /// <summary>
        /// This method returns OverWeightideF
        /// </summery>
        /// <returns>string type of OverWeightideF</returns>
        public string getOverWeightideF()
		{
			return overWeightideF;
		}

        /// <summmary>
        /// Sets OverWeightideF
        /// </summery>
        /// <param name="popTaxOwn"></param>
		public void setOverWeightideF (String popTaxOwn) 
		{
			overWeightideF = popTaxOwn;
		}
		
		/// <summary>
        /// TransferableRegF to Registrant.
        /// </summary>
        /// <returns>string type of transferable registration flag</returns>
        /// 
        [System.Runtime.Serialization.DataMember]

        public string TransferableRegF
        {
            get { return transferableRegF; }
            set { transferableRegF = value; }
        }

        /// <summary>
        /// This method returns transferable registration flag
        /// </summery>
        /// <returns>string type of TransferableRegF</returns>
        public string getTransferableRegF()
		{
			return transferableRegF;
		}

        /// <summmary>
        /// Sets the transferable registration flag.
        /// </summery>
        /// <param name="popTaxOwn"></param>
		public void setTransferableRegF (String popTaxOwn) 
		{
			transferableRegF = popTaxOwn;
		}

        /// <summary>
        /// TitleDocType to registrant.
        /// </summary>
        /// <returns>string type of title doc type</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string TitleDocType
        {
            get { return titleDocType; }
            set { titleDocType = value; }
        }

        /// <summary>
        /// This method returns Title Doc Type
        /// </summery>
        /// <returns>string type of TitleDocType</returns>
        public string getTitleDocType()
		{
			return titleDocType;
		}

        /// <summmary>
        /// Sets the title doc type
        /// </summery>
        /// <param name="popTaxOwn"></param>
		public void setTitleDocType (String popTaxOwn) 
		{
			titleDocType = popTaxOwn;
		}
		
		/// <summary>
        /// SafetyDuringRegYr to Registrant.
        /// </summary>
        /// <returns>string type of safety year</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string SafetyDuringRegYr
        {
            get { return safetyDuringRegYr; }
            set { safetyDuringRegYr = value; }
        }

        /// <summary>
        /// This method returns safety year
        /// </summery>
        /// <returns>string type of SafetyDuringRegYr</returns>
        public string getSafetyDuringRegYr()
		{
			return safetyDuringRegYr;
		}

        /// <summmary>
        /// Sets safety year
        /// </summery>
        /// <param name="popTaxOwn"></param>
		public void setSafetyDuringRegYr (String popTaxOwn) 
		{
			safetyDuringRegYr = popTaxOwn;
		}

        /// <summary>
        /// NaincNbr to Registrant.
        /// </summary>
        /// <returns>int type of Nainc number</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public int NaicNbr
        {
            get { return naincNbr; }
            set { naincNbr = value; }
        }

        /// <summary>
        /// This method returns naicc number
        /// </summery>
        /// <returns>int type of Naic Number</returns>
        public int getNaicNbr()
		{
			return naincNbr;
		}

        /// <summmary>
        /// Sets naicc number
        /// </summery>
        /// <param name="naicNbr"></param>
		public void setNaicNbr (int naicNbr) 
		{
			naincNbr = naicNbr;
		}

        /// <summary>
        /// McsipLevel to Registrant.
        /// </summary>
        /// <returns>string type of MCSIP LEVEL</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string MCSIP_LEVEL
        {
            get { return mcsip_level; }
            set { mcsip_level = value; }
        }

        /// <summary>
        /// This method returns MCSIP
        /// </summery>
        /// <returns>String type of Mcsip Level</returns>
        public String getMcsipLevel()
		{
			return mcsip_level;
		}

        /// <summmary>
        /// Sets MCSIP
        /// </summery>
        /// <param name="mcsip_level"></param>
		public void setMcsipLevel (String mcsip_level) 
		{
			this.mcsip_level = mcsip_level;
		}

        /// <summary>
        /// RG03ErrorCode to Registrant.
        /// </summary>
        /// <returns>int type of RG03_ERROR_CODE</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public int RG03_ERROR_CODE
        {
            get { return RG03ErrorCode; }
            set { RG03ErrorCode = value; }
        }

        /// <summary>
        /// This method returns RG03 error code
        /// </summery>
        /// <returns>int type of RG03 Error Code</returns>
        public int getRG03ErrorCode()
		{
			return RG03ErrorCode;
		}

        /// <summmary>
        /// Sets RG03 Error Cod
        /// </summery>
        /// <param name="rg03Code"></param>
		public void setRG03ErrorCode (int rg03Code) 
		{
			RG03ErrorCode = rg03Code;
		}

        /// <summary>
        /// StickerIssueDt to Registrant.
        /// </summary>
        /// <returns>DateTime type of sticker issue date</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public DateTime StickerIssueDt
        {
            get { return stickerIssueDt; }
            set { stickerIssueDt = value; }
        }

        /// <summary>
        /// PermitIssueDt to Registrant.
        /// </summary>
        /// <returns>DateTime type of permit issue date</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public DateTime PermitIssueDt
        {
            get { return permitIssueDt; }
            set { permitIssueDt = value; }
        }

        /// <summary>
        /// LessorCvor to Registrant.
        /// </summary>
        /// <returns></returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public int LessorCvor
        {
            get { return lessorCvor; }
            set { lessorCvor = value; }
        }


        /// <summary>
        /// OwnerRin to Registrant.
        /// </summary>
        /// <returns>returns owner Rin value</returns>
        /// 

        [System.Runtime.Serialization.DataMember]
        public int OwnerRin
        {
            get { return ownerRin; }
            set { ownerRin = value; }
        }

        /// <summary>
        /// PurchaseMCad to Registrant.
        /// </summary>
        /// <returns>decimal type of PurchaseMCad value</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public decimal PurchaseMCad
        {
            get { return purchaseMCad; }
            set { purchaseMCad = value; }
        }

        /// <summary>
        /// This method returns the gratis plate status
        /// </summery>
        /// <returns>string type of Gratis Plate Status</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string GratisPlateStatus
        {
            get { return gratisPlateStatus; }
            set { gratisPlateStatus = value; }
        }

        /// <summary>
        /// GrossWgtKgs to Registrant.
        /// </summary>
        /// <returns>int type of Gross Weight KGS</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public int GrossWgtKgs
        {
            get { return grossWgtKgs; }
            set { grossWgtKgs = value; }
        }

        /// <summary>
        /// This method returns the Gross Weight in KGs
        /// </summery>
        /// <returns>int type of Gross Weight in Kg</returns>
        public int getGrossWgtKgs()
		{
			return grossWgtKgs;
		}

        /// <summmary>
        /// Sets gross weight kg
        /// </summery>
        /// <param name="i"></param>
		public void setGrossWgtkgs (int i) 
		{
			grossWgtKgs = i;
		}

        /// <summary>
        /// CabCardNbr to Registrant.
        /// </summary>
        /// <returns>string type of Cab Card Number</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string CabCardNbr
        {
            get { return cabCardNbr; }
            set { cabCardNbr = value; }
        }

        /// <summary>
        /// FS6TNbr to Registrant.
        /// </summary>
        /// <returns>string type FS6 Number</returns>
        /// 

        [System.Runtime.Serialization.DataMember]
        public string FS6TNbr
        {
            get { return fs6tNbr; }
            set { fs6tNbr = value; }
        }

        /// <summary>
        /// OfficeId to Registrant.
        /// </summary>
        /// <returns>string type of Office Id</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        /// <summary>
        /// InsuranceExpiryDate to Registrant.
        /// </summary>
        /// <returns>DateTime type of insurance exipire date</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public DateTime InsuranceExpiryDate
        {
            get { return insuranceExpiryDate; }
            set { insuranceExpiryDate = value; }
        }

        /// <summary>
        /// IftaAcctNbr to Registrant.
        /// </summary>
        /// <returns>string type of Ifta Account Number</returns>
        /// 

        [System.Runtime.Serialization.DataMember]
        public string IftaAcctNbr
        {
            get { return iftaAcctNbr; }
            set { iftaAcctNbr = value; }
        }


        /// <summary>
        /// TaxableM to Registrant.
        /// </summary>
        /// <returns>decimal type of TaxableM</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public decimal TaxableM
        {
            get { return taxableM; }
            set { taxableM = value; }
        }

        /// <summary>
        /// This method returns Vin Number
        /// </summery>
        /// <returns>string type of vin value</returns>
        /// 
       
        public string VIN
        {
            get { return vin; }	
            set { vin = value; }			
        }

        /// <summary>
        /// VICNNbr to Registrant.
        /// </summary>
        /// <returns>VICNNbr value</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string VICNNbr
        {
            get { return vicnNbr; }
            set { vicnNbr = value; }
        }

        /// <summary>
        /// SSCNbr to Registrant.
        /// </summary>
        /// <returns>string type of SSCNbr value</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string SSCNbr
        {
            get { return sscNbr; }
            set { sscNbr = value; }
        }

        /// <summary>
        /// MV2 to Registrant.
        /// </summary>
        /// <returns>string type of MV2 Number </returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string MV2
        {
            get { return mv2; }
            set { mv2 = value; }
        }

        /// <summary>
        /// MV1 to Registrant.
        /// </summary>
        /// <returns>string value of Mv1 number</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string MV1
        {
            get { return mv1; }
            set { mv1 = value; }
        }

        /// <summary>
        /// SSCDt to Registrant.
        /// </summary>
        /// <returns>DateTime type of Ssc Date</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public DateTime SSCDt
        {
            get { return sscDt; }
            set { sscDt = value; }
        }

        /// <summary>
        /// This method returns MV issue Date
        /// </summery>
        /// <returns>DateTime type of MV Issue date</returns>
        [System.Runtime.Serialization.DataMember]
        public DateTime MVIssueDt
        {
            get { return mvIssueDate; }
            set { mvIssueDate = value; }
        }

        /// <summary>
        /// GrossWgtLbs assigned data.
        /// </summary>
        /// <returns>int Type of gross weight in lbs.</returns>
        public int GrossWgtLbs
        {
            get { return grossWgtLbs; }
            set { grossWgtLbs = value; }
        }

        /// <summary>
        /// InsExpDt assigned data.
        /// </summary>
        /// <returns>DateTime value.</returns>
        /// 
        public DateTime InsExpDt
        {
            get { return insExpDt; }
            set { insExpDt = value; }
        }

        /// <summary>
        /// LessorRin assigned data.
        /// </summary>
        /// <returns>int type of Lessor Rin.</returns>
        /// 
        public int LessorRin
        {
            get { return lessorRin; }
            set { lessorRin = value; }
        }

        /// <summary>
        /// PurchCadM assigned data.
        /// </summary>
        /// <returns>Decimal type of Purchase price in CanadianDollar.</returns>
        /// 
        public decimal PurchCadM
        {
            get { return purchCadM; }
            set { purchCadM = value; }
        }

        /// <summary>
        /// PurchUsdM to Registrant.
        /// </summary>
        /// <returns>Decimal type of Purchase Price In US Dollar.</returns>
        /// 
        public decimal PurchUsdM
        {
            get { return purchUsdM; }
            set { purchUsdM = value; }
        }

        /// <summary>
        /// PurchLoc to Registrant.
        /// </summary>
        /// <returns>String type of Purchase location..</returns>
        /// 
        public string PurchLoc
        {
            get { return purchLoc; }
            set { purchLoc = value; }
        }

        /// <summary>
        /// BatchNbr to Registrant.
        /// </summary>
        /// <returns>String type of batch number.</returns>
        /// 
        public string BatchNbr
        {
            get { return batchNbr; }
            set { batchNbr = value; }
        }

        /// <summary>
        /// TransactionTime to Registrant.
        /// </summary>
        /// <returns>String type of TransactionTime.</returns>
        /// 
        public string TransactionTime
        {
            get { return transactionTime; }
            set { transactionTime = value; }
        }

        /// <summary>
        /// RegStsDt to Registrant.
        /// </summary>
        /// <returns>DateTime type of regstsdt.</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public DateTime RegStsDt
        {
            get { return regStsDt; }
            set { regStsDt = value; }
        }

        /// <summary>
        /// GATitleInd to Registrant.
        /// </summary>
        /// <returns>String type of GATitleInd.</returns>
        /// 
        public string GATitleInd
        {
            get { return gaTitleInd; }
            set { gaTitleInd = value; }
        }

        /// <summary>
        /// CmpOwnInd to Registrant.
        /// </summary>
        /// <returns>string type of CmpOwnInd.</returns>
        /// 
        public string CmpOwnInd
        {
            get { return cmpOwnInd; }
            set { cmpOwnInd = value; }
        }

        /// <summary>
        /// OwnCustNbr to Registrant.
        /// </summary>
        /// <returns>Int Type OwnCustNbr to Registrant.</returns>
        /// 
        public int OwnCustNbr
        {
            get { return ownCustNbr; }
            set { ownCustNbr = value; }
        }



        /// <summary>
        /// RestrictedPlateType to Registrant.
        /// </summary>
        /// <returns>String type of RestrictedPlateType to Registrant.</returns>
        /// 
        public string RestrictedPlateType
        {
            get { return restrictedPlateType; }
            set { restrictedPlateType = value; }
        }

        /// <summary>
        /// WorkstationId to Registrant.
        /// </summary>
        /// <returns>String type of WorkstationId to Registrant.</returns>
        /// 
        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        /// <summary>
        /// VehicleVerificationDate to Registrant.
        /// </summary>
        /// <returns>DateTime type of VehicleVerificationDate to Registrant.</returns>
        /// 
        /// 
        [System.Runtime.Serialization.DataMember]
        public DateTime VehicleVerificationDate
        {
            get { return vehicleVerificationDate; }
            set { vehicleVerificationDate = value; }
        }


        /// <summary>
        /// GratisSrvcTransId to Registrant.
        /// </summary>
        /// <returns>Int type of GratisSrvcTransId to Registrant.</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public int GratisSrvcTransId { get; set; }


        /// <summary>
        /// GratisOwnerCustId to Registrant.
        /// </summary>
        /// <returns>Int type of GratisOwnerCustId to Registrant.</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public int GratisOwnerCustId { get; set; }

        /// <summary>
        /// GratisRgstrntInd to Registrant.
        /// </summary>
        /// <returns>String of GratisRgstrntInd to Registrant.</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string GratisRgstrntInd { get; set; }

        /// <summary>
        /// CviewCheckDt to Registrant.
        /// </summary>
        /// <returns>DateTime type of CviewCheckDt to Registrant.</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public DateTime CviewCheckDt { get; set; }

        /// <summary>
        /// CviewError to Registrant.
        /// </summary>
        /// <returns>String of CviewError to Registrant.</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string CviewError { get; set; }

        /// <summary>
        /// SpecialPMTF to Registrant.
        /// </summary>
        /// <returns>String of SpecialPMTF to Registrant.</returns>
        /// 
        public string SpecialPMTF { get; set; }

        /// <summary>
        /// OwnerPhoneNbr to Registrant.
        /// </summary>
        /// <returns>String of OwnerPhoneNbr to Registrant.</returns>
        /// 
        public string OwnerPhoneNbr { get; set; }

        /// <summary>
        /// MsrpM to Registrant.
        /// </summary>
        /// <returns>Decimal of MsrpM to Registrant.</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public decimal MsrpM { get; set; }


        /// <summary>
        /// PortLocation to Registrant.
        /// </summary>
        /// <returns>string of PortLocation to Registrant.</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string PortLocation { get; set; }


        /// <summary>
        /// BadgeNumber to Registrant.
        /// </summary>
        /// <returns>string of BadgeNumber to Registrant.</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string BadgeNumber { get; set; }

        /// <summary>
        /// PlateSubType to Registrant.
        /// </summary>
        /// <returns>string of PlateSubType to Registrant.</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string PlateSubType { get; set; }

        /// <summary>
        /// LcsPlateStatus to Registrant.
        /// </summary>
        /// <returns>string of LcsPlateStatus to Registrant.</returns>
        /// 
        [System.Runtime.Serialization.DataMember]
        public string LcsPlateStatus { get; set; }




        /// <summary>
        /// StrkType to Registrant.
        /// </summary>
        /// <returns>string of StrkType to Registrant.</returns>
        /// 
        public string StrkType { get; set; }


        /// <summary>
        /// This method encrypts the values in a String and retuns the Encrypted value
        /// </summary>
        /// <returns></returns>		
        public string getString() 
		{
			string sConvertedString = "";						
			
            Utility.Standard.Util.DtoEncryptDecrypt dtoEncryptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();			
			
			logger.debug("start - RegistrantDto.getString()");
			
			try
			{

				// Field order here is the wire format that setObject reads back by position. Any
				// change must be made in both methods at the same place. Each value is encrypted
				// on its own and followed by a "##" separator, so the result always ends with
				// "##".
				sConvertedString = dtoEncryptDecrypt.stringEncryption(Convert.ToString(getRegId())) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getVehId())) + "##";	
				
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getFltExpCcYy())) + "##";	
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getFltExpMm())) + "##";			
				// Null strings are written as "", so after a round trip through setObject they
				// come back as "" rather than null. Most string fields are trimmed before
				// encryption.
				sConvertedString += dtoEncryptDecrypt.stringEncryption(getPlateType() == null?"":getPlateType().Trim()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(getPlateCcYy() == null ? "" : getPlateCcYy().Trim()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(getRegSttsCd() == null?"":getRegSttsCd().Trim()) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(getCcPermnentF() == null?"":getCcPermnentF().Trim()) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(getStkrCcYy() == null?"":getStkrCcYy().Trim()) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getGrossWgtQ())) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getLegalWgtQ())) + "##";						
				sConvertedString += dtoEncryptDecrypt.stringEncryption(getOwnerName() == null?"":getOwnerName().Trim()) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(getTitleJur() == null?"":getTitleJur().Trim()) + "##";				
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getPurchaseMUsd())) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getFactoryPrice())) + "##";				
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getTin())) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(getTaxIdType() == null?"":getTaxIdType().Trim()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(getStkrType() == null ? "" : getStkrType().Trim()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getAccountNo())) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getFleetNo())) + "##";			
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getSupNo())) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(getUnitNo() == null?"":getUnitNo().Trim()) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(getPlateNbr() == null?"":getPlateNbr().Trim()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(getStkrNbr() == null ? "" : getStkrNbr().Trim()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(getTmpAuthNbr() == null?"":getTmpAuthNbr().Trim()) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getWgtGrpNo())) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(getTitleNo() == null?"":getTitleNo().Trim()) + "##";				
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getUsdotNo())) + "##";
				// Dates go through StringUtil.DateToString. On the way back, setObject turns an
				// empty segment into DateTime.MinValue.
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.DateToString(getRegIssDt())) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.DateToString(getRegEffDt())) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.DateToString(getTmpAuthIssDt())) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.DateToString(getTmpAuthEffDt())) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.DateToString(getTmpAuthExpDt())) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.DateToString(getPurDt())) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.DateToString(getFirstOperatedDt())) + "##";				
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.DateToString(getOutOfStateDt())) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.DateToString(getDealerDt())) + "##";				
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.DateToString(getLeaseDt())) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.DateToString(getCabCardIssDt())) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.DateToString(getShipmentDt())) + "##";
				// This is the only value written with DateTimeToString instead of DateToString, so
				// it carries a time of day as well as a date.
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(Utility.Standard.Util.StringUtil.DateTimeToString(getLastUpdTs()))) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(getLastUpdUserId() == null?"":getLastUpdUserId().Trim()) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(getTrlLstFeeCcYy() == null?"":getTrlLstFeeCcYy().Trim()) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(getInsuranceComName() == null?"":getInsuranceComName().Trim()) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(getInsurancePolicyNo() == null?"":getInsurancePolicyNo().Trim()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(getNaicNbr().ToString()) + "##";
				// An empty McsipLevel is the one string that setObject turns back into null
				// instead of "".
				sConvertedString += dtoEncryptDecrypt.stringEncryption(getMcsipLevel() == null?"":getMcsipLevel().ToString()) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(getRG03ErrorCode().ToString()) + "##";			
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.DateToString(StickerIssueDt)) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.DateToString(PermitIssueDt)) + "##";
				sConvertedString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(LessorCvor)) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(PurchaseMCad)) + "##";
                // GratisPlateStatus and LcsPlateStatus are written without trimming, unlike most
                // string fields.
                sConvertedString += dtoEncryptDecrypt.stringEncryption(GratisPlateStatus == null ? "" : GratisPlateStatus) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(LcsPlateStatus == null ? "" : LcsPlateStatus) + "##";
                // Convert.ToString on a null string yields "", so a null CabCardNbr or FS6TNbr is
                // written as an empty segment.
                sConvertedString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(CabCardNbr)) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(FS6TNbr)) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(IftaAcctNbr == null ? "" : IftaAcctNbr) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(TaxableM.ToString()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(OverWeightideF == null ? "" : OverWeightideF) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(TransferableRegF == null ? "" : TransferableRegF) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(TitleDocType == null ? "" : TitleDocType) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(batchNbr == null ? "" : batchNbr.Trim()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(transactionTime == null ? "" : transactionTime.Trim()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.DateToString(regStsDt)) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(gaTitleInd == null ? "" : gaTitleInd.Trim()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(ownCustNbr)) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(cmpOwnInd == null ? "" : cmpOwnInd.Trim()) + "##";
                // These two ints are always written as digits. setObject reads them with
                // Convert.ToInt32, which takes the decrypted text as it is.
                sConvertedString += dtoEncryptDecrypt.stringEncryption(GratisSrvcTransId.ToString().Trim()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(GratisOwnerCustId.ToString().Trim()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(GratisRgstrntInd == null ? "" : GratisRgstrntInd.Trim()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.DateToString(CviewCheckDt)) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(CviewError == null ? "" : CviewError.Trim()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : workstationId.Trim()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.DateToString(VehicleVerificationDate)) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(SpecialPMTF == null ? "" : SpecialPMTF.Trim()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(OwnerPhoneNbr == null ? "" : OwnerPhoneNbr.Trim()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(MsrpM.ToString()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.trimToEmpty(PortLocation)) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.trimToEmpty(BadgeNumber)) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.trimToEmpty(PlateSubType)) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(getPropertyTaxOwn() == null ? "" : getPropertyTaxOwn().Trim()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getPropertyTaxTIN())) + "##";
                // LcsPlateStatus is written a second time at this position. setObject reads both
                // slots, and the value from this later slot is the one that ends up in the
                // property.
                sConvertedString += dtoEncryptDecrypt.stringEncryption(LcsPlateStatus == null ? "" : LcsPlateStatus) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(VICNNbr == null ? "" : VICNNbr.ToString()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(SSCNbr == null ? "" : SSCNbr.ToString()) + "##";
                // A DateTime.MinValue date is written explicitly as "", which setObject maps back
                // to MinValue.
                sConvertedString += dtoEncryptDecrypt.stringEncryption(SSCDt == DateTime.MinValue ? "" : Utility.Standard.Util.StringUtil.DateToString(SSCDt)) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(MV1 == null ? "" : MV1.ToString()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(MV2 == null ? "" : MV2.ToString()) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.DateToString(MVIssueDt)) + "##";
                sConvertedString += dtoEncryptDecrypt.stringEncryption(PMCVI == null ? "" : PMCVI.ToString()) + "##";
                // As with SSCDt, a MinValue date is sent as an empty segment.
                sConvertedString += dtoEncryptDecrypt.stringEncryption(PMCVIDt == DateTime.MinValue ? "" : Utility.Standard.Util.StringUtil.DateToString(PMCVIDt)) + "##";
                // This is the last field, and it is still followed by a "##" separator.
                sConvertedString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(getGrossWgtKgs())) + "##";

            }
            catch (Exception e) 
			{
				logger.fatal("Exception - RegistrantDto.getString() : " + e.Message, e);
				// The exception is logged at fatal level and then rethrown, so callers still see
				// the failure. Any partial string built so far is discarded.
				throw e;
			}
			logger.debug("end - RegistrantDto.getString()");
			return sConvertedString;
		}
		

        /// <summary>
        /// This method decrypts the given String and sets the values of this object
        /// </summery>
        /// <param name="fleetVehicleString"></param>
        public void setObject(string fleetVehicleString)
        {
            // Passed to the decryption helper as the number of segments to return. It must agree
            // with the number of "##"-separated fields that getString writes.
            int COUNT = 93; //Fields Count
            string[] string_raw = new string[COUNT];

			Utility.Standard.Util.DtoEncryptDecrypt dtoEncryptDecrypt= new Utility.Standard.Util.DtoEncryptDecrypt();
			
			logger.debug("start - RegistrantDto.setObject()");
			
			try
			{
				int i=0;
				// Every read below uses a fixed position in this array. The reads must keep
				// exactly the order in which getString writes the fields. Inserting, removing or
				// reordering one field on either side shifts every later value into the wrong
				// property.
				string_raw = dtoEncryptDecrypt.stringDecryption(fleetVehicleString, COUNT);

                // Integer and decimal fields read with Convert throw on text they cannot parse. A
                // failure here aborts the whole load after earlier properties have already been
                // set.
                setRegId(Convert.ToInt32(string_raw[i++]));
                setVehId(Convert.ToInt32(string_raw[i++]));
                setFltExpCcYy(Convert.ToInt16(string_raw[i++]));
                setFltExpMm(Convert.ToInt16(string_raw[i++]));
                setPlateType(string_raw[i++]);
                setPlateCcYy(string_raw[i++]);
                setRegSttsCd(string_raw[i++]);
                setCcPermnentF(string_raw[i++]);
                setStkrCcYy(string_raw[i++]);
                setGrossWgtQ(Convert.ToInt32(string_raw[i++]));
                setLegalWgtQ(Convert.ToInt32(string_raw[i++]));
                setOwnerName(string_raw[i++]);
                setTitleJur(string_raw[i++]);
                setPurchaseMUsd(Convert.ToDecimal(string_raw[i++])); 
                setFactoryPrice(Convert.ToDecimal(string_raw[i++]));
                setTin(Convert.ToInt32(string_raw[i++]));
                setTaxIdType(string_raw[i++]);
                StkrType = string_raw[i++];
                setAccountNo(Convert.ToInt32(string_raw[i++]));
                setFleetNo(Convert.ToInt16(string_raw[i++]));
                setSupNo(Convert.ToInt16(string_raw[i++]));
                setUnitNo(string_raw[i++]);
                setPlateNbr(string_raw[i++]);
                setStkrNbr(string_raw[i++]);
                setTmpAuthNbr(string_raw[i++]);
                setWgtGrpNo(Convert.ToInt32(string_raw[i++]));
                setTitleNo(string_raw[i++]);
                setUsdotNo(Convert.ToInt32(string_raw[i++]));
                // An empty date segment becomes DateTime.MinValue; anything else is parsed by
                // StringUtil.ConvertToDateTime. The index is advanced after the parse, not inside
                // it.
                setRegIssDt((string_raw[i].Equals(""))?DateTime.MinValue:Utility.Standard.Util.StringUtil.ConvertToDateTime(string_raw[i]));i++;
                setRegEffDt((string_raw[i].Equals(""))?DateTime.MinValue:Utility.Standard.Util.StringUtil.ConvertToDateTime(string_raw[i]));i++;
                setTmpAuthIssDt((string_raw[i].Equals(""))?DateTime.MinValue:Utility.Standard.Util.StringUtil.ConvertToDateTime(string_raw[i]));i++;
                setTmpAuthEffDt((string_raw[i].Equals(""))?DateTime.MinValue:Utility.Standard.Util.StringUtil.ConvertToDateTime(string_raw[i]));i++;
                setTmpAuthExpDt((string_raw[i].Equals(""))?DateTime.MinValue:Utility.Standard.Util.StringUtil.ConvertToDateTime(string_raw[i]));i++;
                setPurDt((string_raw[i].Equals(""))?DateTime.MinValue:Utility.Standard.Util.StringUtil.ConvertToDateTime(string_raw[i]));i++;
                setFirstOperatedDt((string_raw[i].Equals(""))?DateTime.MinValue:Utility.Standard.Util.StringUtil.ConvertToDateTime(string_raw[i]));i++;
                setOutOfStateDt((string_raw[i].Equals(""))?DateTime.MinValue:Utility.Standard.Util.StringUtil.ConvertToDateTime(string_raw[i]));i++;
                setDealerDt((string_raw[i].Equals(""))?DateTime.MinValue:Utility.Standard.Util.StringUtil.ConvertToDateTime(string_raw[i]));i++;
                setLeaseDt((string_raw[i].Equals(""))?DateTime.MinValue:Utility.Standard.Util.StringUtil.ConvertToDateTime(string_raw[i]));i++;
                setCabCardIssDt((string_raw[i].Equals(""))?DateTime.MinValue:Utility.Standard.Util.StringUtil.ConvertToDateTime(string_raw[i]));i++;
                setShipmentDt((string_raw[i].Equals(""))?DateTime.MinValue:Utility.Standard.Util.StringUtil.ConvertToDateTime(string_raw[i]));i++;
                // This reads back the timestamp that was written with DateTimeToString.
                setLastUpdTs((string_raw[i].Equals(""))?DateTime.MinValue:Utility.Standard.Util.StringUtil.ConvertToDateTime(string_raw[i]));i++;
                setLastUpdUserId(string_raw[i++]);
                setTrlLstFeeCcYy(string_raw[i++]);
                setInsuranceComName(string_raw[i++]);
                setInsurancePolicyNo(string_raw[i++]);
                // An empty segment defaults to 0 here, unlike the plain Convert.ToInt32 reads
                // above.
                setNaicNbr(string_raw[i] == ""?0:Convert.ToInt32(string_raw[i]));i++;
                // An empty segment restores McsipLevel as null.
                setMcsipLevel((string_raw[i] == "")?null:string_raw[i]);i++;
                setRG03ErrorCode((string_raw[i] == "")?0:Convert.ToInt32(string_raw[i]));i++;
                StickerIssueDt = (string_raw[i] == "") ? DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(string_raw[i]); i++;
                PermitIssueDt = (string_raw[i] == "") ? DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(string_raw[i]); i++;
                LessorCvor = (string_raw[i] == "") ? 0 : Convert.ToInt32(string_raw[i]); i++;
                // No empty check is made here, so the segment must hold a decimal that
                // Convert.ToDecimal can parse.
                PurchaseMCad = Convert.ToDecimal(string_raw[i++]);
                GratisPlateStatus = (string_raw[i++]);
                // This value is replaced later in the method by the second LcsPlateStatus slot.
                LcsPlateStatus = Utility.Standard.Util.StringUtil.trimToEmpty(string_raw[i++]);
                CabCardNbr = (string_raw[i++]);
                FS6TNbr = (string_raw[i++]);
                OfficeId = (string_raw[i++]);
                IftaAcctNbr = (string_raw[i++]);
                TaxableM = Convert.ToDecimal(string_raw[i++]);
                OverWeightideF = (string_raw[i++]);
                TransferableRegF = (string_raw[i++]);
                TitleDocType = (string_raw[i++]);
                BatchNbr = (string_raw[i++]);
                TransactionTime = (string_raw[i++]);
                RegStsDt = (string_raw[i].Equals("")) ? DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(string_raw[i]); i++;
                GATitleInd = (string_raw[i++]);
                // The parse goes through StringUtil.ConvertToInt rather than Convert.ToInt32.
                OwnCustNbr = Utility.Standard.Util.StringUtil.ConvertToInt(string_raw[i++]);
                CmpOwnInd = (string_raw[i++]);
                GratisSrvcTransId = Convert.ToInt32(string_raw[i++]);
                GratisOwnerCustId = Convert.ToInt32(string_raw[i++]);
                GratisRgstrntInd = (string_raw[i++]);
                CviewCheckDt = (string_raw[i].Equals("")) ? DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(string_raw[i]); i++;
                CviewError = (string_raw[i++]);
                WorkstationId = (string_raw[i++]);
                VehicleVerificationDate = (string_raw[i] == "") ? DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(string_raw[i]); i++;
                SpecialPMTF = (string_raw[i++]);
                OwnerPhoneNbr = (string_raw[i++]);
                // The parse goes through StringUtil.ConvertToDecimal rather than
                // Convert.ToDecimal.
                MsrpM = Utility.Standard.Util.StringUtil.ConvertToDecimal(string_raw[i++]);
                PortLocation = string_raw[i++];
                BadgeNumber = string_raw[i++];
                PlateSubType = string_raw[i++];
                setPropertyTaxOwn(string_raw[i++]);
                setPropertyTaxTIN(Utility.Standard.Util.StringUtil.ConvertToInt(string_raw[i++]));
                // This is the second LcsPlateStatus slot. It overwrites the trimmed value set
                // earlier, without trimming.
                LcsPlateStatus = string_raw[i++];
                VICNNbr = string_raw[i++];
                SSCNbr = string_raw[i++];
                SSCDt = (string_raw[i] == "") ? DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(string_raw[i]); i++;
                MV1 = (string_raw[i++]);
                MV2 = (string_raw[i++]);
                MVIssueDt = (string_raw[i] == "") ? DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(string_raw[i]); i++;
                PMCVI = (string_raw[i++]);
                PMCVIDt = (string_raw[i] == "") ? DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(string_raw[i]); i++;
                // This is the final segment read. The index is not advanced after it.
                GrossWgtKgs = (string_raw[i] == "") ? 0 : Convert.ToInt32(string_raw[i]);
            }
			catch (Exception e) 
			{
				logger.fatal("Exception - RegistrantDto.setObject() : " + e.Message, e);
				// Properties assigned before the failure keep their new values, so the object may
				// be left partly loaded.
				throw e;
			}
			logger.debug("End - RegistrantDto.setObject()");
		}

		/// <summary>
        /// This method returns DTO object values comparison result in boolean
		/// </summary>
        /// <param name="compDto"></param>
        /// <returns></returns>
		public bool equals(RegistrantDto compDto) 
		{
            // A null argument is reported as not equal.
            if (compDto == null) return false;

            // Only the fields checked below take part in the comparison. Other fields can differ
            // and the method still returns true.
            bool isChanged = false;
            String changedValues = "";
            // Each mismatch adds a bracketed label to a list that is logged at the end. The labels
            // are used as they stand and do not always match the getter names.
            if (!Utility.Standard.Util.StringUtil.isEqual(getFactoryPrice(), compDto.getFactoryPrice()))
            {
                isChanged = true;
                changedValues += "[getFactoryPrice]";
            }
            if (!Utility.Standard.Util.StringUtil.isEqual(getLegalWgtQ(), compDto.getLegalWgtQ()))
            {
                isChanged = true;
                changedValues += "[getLegalWgtQ]";
            }
            if (!Utility.Standard.Util.StringUtil.isEqual(getOwnerName(), compDto.getOwnerName()))
            {
                isChanged = true;
                changedValues += "[getLessorNm]";
            }
            if (!Utility.Standard.Util.StringUtil.isEqual(getPurchaseMUsd(), compDto.getPurchaseMUsd()))
            {
                isChanged = true;
                changedValues += "[getPurchasePrice]";
            }
            if (!Utility.Standard.Util.StringUtil.isEqual(getPurDt(), compDto.getPurDt()))
            {
                isChanged = true;
                changedValues += "[getPurDt]";
            }
            if (!Utility.Standard.Util.StringUtil.isEqual(getRegSttsCd(), compDto.getRegSttsCd()))
            {
                isChanged = true;
                changedValues += "[getRegSttsCd]";
            }
            if (!Utility.Standard.Util.StringUtil.isEqual(getStkrType(), compDto.getStkrType()))
            {
                isChanged = true;
                changedValues += "[getStkrType]";
            }
            if (!Utility.Standard.Util.StringUtil.isEqual(getTaxIdType(), compDto.getTaxIdType()))
            {
                isChanged = true;
                changedValues += "[getTaxIdType]";
            }
            if (!Utility.Standard.Util.StringUtil.isEqual(getTin(), compDto.getTin()))
            {
                isChanged = true;
                changedValues += "[getTin]";
            }
            if (!Utility.Standard.Util.StringUtil.isEqual(getTitleJur(), compDto.getTitleJur()))
            {
                isChanged = true;
                changedValues += "[getTitleJur]";
            }
            if (!Utility.Standard.Util.StringUtil.isEqual(getTitleNo(), compDto.getTitleNo()))
            {
                isChanged = true;
                changedValues += "[getTitleNo]";
            }
            if (!Utility.Standard.Util.StringUtil.isEqual(getUnitNo(), compDto.getUnitNo()))
            {
                isChanged = true;
                changedValues += "[getUnitNo]";
            }
            if (!Utility.Standard.Util.StringUtil.isEqual(getUsdotNo(), compDto.getUsdotNo()))
            {
                isChanged = true;
                changedValues += "[getUsdotNo]";
            }
            if (!Utility.Standard.Util.StringUtil.isEqual(getWgtGrpNo(), compDto.getWgtGrpNo()))
            {
                isChanged = true;
                changedValues += "[getWgtGrpNo]";
            }
            // The list is logged even when nothing differs, in which case it is empty.
            logger.debug("Not Equals Field in RegistrantDto.equals() :" + changedValues);
            // The result is true when none of the checked fields changed.
            return !isChanged;
		}

        private string Pmcvi;
        private DateTime pMCVIDt;
        private short fleetNo;
        private short fltExpCcYy;
        private short fltExpMm;
        private string plateType;
        private string regSttsCd;
        private string stkrCcYy;
        private int grossWgtQ;
        private int legalWgtQ;
        private string ownerName;
        private string operatingAs;
        private string titleJur;
        private decimal purchaseMUsd;
        private decimal factoryPrice;
        private int tin;
        private string taxIdType;
        private int accountNo;
        private short supNo;
        private string unitNo;
        private string plateNbr;
        private string tmpAuthNbr;
        private int wgtGrpNo;
        private string titleNo;
        private int usdotNo;
        private DateTime regIssDt;
        private DateTime regEffDt;
        private DateTime tmpAuthIssDt;
        private DateTime tmpAuthEffDt;
        private DateTime tmpAuthExpDt;
        private DateTime purDt;
        private DateTime firstOperatedDt;
        private DateTime outOfStateDt;
        private DateTime dealerDt;
        private DateTime leaseDt;
        private DateTime cabCardIssDt;
        private DateTime shipmentDt;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string trlLstFeeCcYy;
        private string insuranceComName;
        private string insurancePolicyNo;
        private string propertyTaxOwn;
        private int propertyTaxTIN;
        private string overWeightideF;
        private string transferableRegF;
        private string titleDocType;
        private string safetyDuringRegYr;
        private int naincNbr;
        private DateTime stickerIssueDt;
        private DateTime permitIssueDt;
        private int lessorCvor;
        private int ownerRin;
        private decimal purchaseMCad;
        private string gratisPlateStatus;
        private int grossWgtKgs;
        private string cabCardNbr;
        private string fs6tNbr;
        private string officeId;
        private DateTime insuranceExpiryDate;
        private string iftaAcctNbr;
        private decimal taxableM;
        private string vin;
        private string vicnNbr;
        private string sscNbr;
        private string mv2;
        private string mv1;
        private DateTime sscDt;
        private DateTime mvIssueDate;
        private int grossWgtLbs;
        private DateTime insExpDt;
        private int lessorRin;
        private decimal purchCadM;
        private decimal purchUsdM;
        private string purchLoc;
        private string batchNbr;
        private string transactionTime;
        private DateTime regStsDt;
        private string gaTitleInd;
        private string cmpOwnInd;
        private int ownCustNbr;
        private DateTime vehicleVerificationDate;
        
	    /// <summary>
	    /// These fields start as "" or null instead of the type default. Null string fields are
	    /// written as "" by getString.
	    /// </summary>
	    private string plateCcYy = String.Empty;
        private string ccPermnentF = "";
        private string stkrType = "";
        private string stkrNbr = "";
        private string mcsip_level = null;
        private int RG03ErrorCode = 0;
        private string restrictedPlateType = null;
        private string workstationId = null;

        /// <summary>
        /// Registration status codes that can be compared against RegStsCd.
        /// </summary>
        public static class RegistrationStatus
        {
            public static String SUSPENDED = "SUS";
            public static String TRANSFERRED = "TRN";
        }

        /// <summary>
        /// MCSIP level codes that can be compared against MCSIP_LEVEL.
        /// </summary>
        public static class McsipLevel
        {
            public static String VEHSUSPLVL = "99X";
            public static String other = "OTH";
        }
    }
}
