/*
 * Holds one vehicle's values within a transmittal: identifiers, weights, axle and seat counts,
 * descriptive indicators, a set of decimal money amounts, and audit stamps. Every property stores
 * and returns its field as given, with no validation and no derived totals. TotAppVehFee,
 * TotErrCorrAmt and TotAuditAmt are set by callers, not summed from the other amounts here.
 * Several fields carry explicit 0 or 0.0M initializers, which match the defaults C# already gives
 * them, so an unset amount reads as zero.
 */
using System;
namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// DTO class corresponds to to TRANSMITTAL_VEHICLE table
    /// </summary>
    public class TransmittalVehicleDto
    {

        private int accountNo;
        private short fleetNo;
        private short fleetExpYear;
        private short fleetExpMonth;
        private short supNo;
        private int vehId;
        /// <summary>
        /// Weights are whole numbers. GrossWgt and OldGrossWgt are independent fields: nothing here
        /// compares them or updates OldGrossWgt when GrossWgt changes, and negative values are
        /// accepted.
        /// </summary>
        private int unladenWgt = 0;
        private int grossWgt = 0;
        private int oldGrossWgt = 0;
        /// <summary>
        /// ModelCcYy is kept as a string, so a year such as "2015" is neither parsed nor
        /// range-checked.
        /// </summary>
        private string modelCcYy;
        /// <summary>
        /// These short fields cap at 32767. A larger int can only be assigned through an explicit
        /// cast, which by default wraps around; for example, (short)40000 becomes -25536.
        /// </summary>
        private short axles;
        private short combinedAxles;
        private short seats;
        private string modelMakeInd;
        /// <summary>
        /// CreditM, ExcessCreditM, VehFullM and HstRstM have no initializer but still start at 0,
        /// the same as the explicitly initialized amounts.
        /// </summary>
        private decimal creditM;
        private decimal excessCreditM;
        private decimal purchM = 0.0M;
        private string bodyStyleInd;
        private string srvcType;
        private string juris;
        /// <summary>
        /// This field backs the CalrarioFlag property; the field and property names differ, so when
        /// tracing uses, search for both.
        /// </summary>
        private string coloaradoFlag;
        /// <summary>
        /// PurchaseDate is a string rather than a DateTime, so no date format is enforced on it.
        /// </summary>
        private string purchaseDate;
        private decimal vehFullM;
        private string fuelTypeInd;
        private decimal factoryPriceM = 0.0M;
        private decimal irpFeeM = 0.0M;
        private decimal hstRstM;
        private decimal totAppVehFee = 0.0M;
        private decimal totErrCorrAmt = 0.0M;
        private decimal totAuditAmt = 0.0M;
        private string officeId;
        private DateTime Last_Upd_Ts;
        private String Last_Upd_UserID;
        private String workStationId;

        public decimal TotAuditAmt
        {
            set => this.totAuditAmt = value;
            get => this.totAuditAmt;
        }

        public decimal TotErrCorrAmt
        {
            set => this.totErrCorrAmt = value;
            get => this.totErrCorrAmt;
        }

        public decimal TotAppVehFee
        {
            set => this.totAppVehFee = value;
            get => this.totAppVehFee;
        }

        public int AccountNo
        {
            set => this.accountNo = value;
            get => this.accountNo;
        }

        public short Axles
        {
            set => this.axles = value;
            get => this.axles;
        }

        public string BodyStyleInd
        {
            set => this.bodyStyleInd = value;
            get => this.bodyStyleInd;
        }

        public string CalrarioFlag
        {
            set => this.coloaradoFlag = value;
        get  =>  this.coloaradoFlag;
    }

    public short CombinedAxles
    {
        set => this.combinedAxles = value;
        get => this.combinedAxles;
    }

    public decimal CreditM
    {
        set => this.creditM = value;
        get => this.creditM;
    }

    public decimal ExcessCreditM
    {
        set => this.excessCreditM = value;
        get => this.excessCreditM;
    }

    public decimal FactoryPriceM
    {
        set => this.factoryPriceM = value;
        get => this.factoryPriceM;
    }

    public short FleetExpMonth
    {
        set => this.fleetExpMonth = value;
        get => this.fleetExpMonth;
    }

    public short FleetExpYear
    {
        set => this.fleetExpYear = value;
        get => this.fleetExpYear;
    }

    public short FleetNo
    {
        set => this.fleetNo = value;
        get => this.fleetNo;
    }

    public string FuelTypeInd
    {
        set => this.fuelTypeInd = value;
        get => this.fuelTypeInd;
    }

    public int GrossWgt
    {
        set => this.grossWgt = value;
        get => this.grossWgt;
    }

    public decimal IrpFeeM
    {
        set => this.irpFeeM = value;
        get => this.irpFeeM;
    }

    public string Juris
    {
        set => this.juris = value;
        get => this.juris;
    }

    public string ModelCcYy
    {
        set => this.modelCcYy = value;
        get => this.modelCcYy;
    }

    public string ModelMakeInd
    {
        set => this.modelMakeInd = value;
        get => this.modelMakeInd;
    }

    public int OldGrossWgt
    {
        set => this.oldGrossWgt = value;
        get => this.oldGrossWgt;
    }

    public string PurchaseDate
    {
        set => this.purchaseDate = value;
        get => this.purchaseDate;
    }

    public decimal PurchM
    {
        set => this.purchM = value;
        get => this.purchM;
    }

    public short Seats
    {
        set => this.seats = value;
        get => this.seats;
    }

    public string SrvcType
    {
        set => this.srvcType = value;
        get => this.srvcType;
    }

    public short SupNo
    {
        set => this.supNo = value;
        get => this.supNo;
    }

    public int UnladenWgt
    {
        set => this.unladenWgt = value;
        get => this.unladenWgt;
    }

    public decimal VehFullM
    {
        set => this.vehFullM = value;
        get => this.vehFullM;
    }

    /// <summary>
    /// VehId defaults to 0, so a new object reports 0 until a caller assigns it.
    /// </summary>
    public int VehId
    {
        set => this.vehId = value;
            get => this.vehId;
        }

	    public decimal HstRstM 
	    {
		    set  =>  this.hstRstM = value;
		    get  =>  this.hstRstM;
	    }

	    public string OfficeId 
	    {
		    set  =>  this.officeId = value;
		    get  =>  this.officeId;
	    }

      /// <summary>
      /// This class never stamps the audit values, so LAST_UPD_TS stays DateTime.MinValue and the
      /// user and workstation IDs stay null unless a caller sets them.
      /// </summary>
      public DateTime LAST_UPD_TS
      {
	        set  =>  this.Last_Upd_Ts = value;
	        get  =>  this.Last_Upd_Ts;
      }

      public String LAST_UPD_USERID
      {
	        set  =>  this.Last_Upd_UserID = value;
	        get  =>  this.Last_Upd_UserID;
      }

      public String WorkStationId
      {
	        set  =>  this.workStationId = value;
	        get  =>  this.workStationId;
      }
}
}
