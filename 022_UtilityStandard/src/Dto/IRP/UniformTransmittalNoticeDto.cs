/*
 * Collects the values for one uniform transmittal notice line. These are the account and fleet
 * identifiers, physical address, names, invoice and last payment date, and the current and
 * original mileage, percent and fee figures. Each property simply stores and returns its field.
 * Nothing computes differences between the original and current figures, and nothing checks them.
 */
namespace Utility.Standard.Dto.IRP
{
    public class UniformTransmittalNoticeDto
    {
        /// <summary>
        /// Unlike the other transmittal DTOs in this namespace, this one has no OfficeId or update
        /// audit fields.
        /// </summary>
        private int accountNo;
        private short fleetNo;
        private short fleetExpYear;
        private short fleetExpMonth;
        private short supNo;
        private string phyAddrLineOne;
        private string juris;
        private string phyAddrLineTwo;
        private string phyAddrCity;
        private string phyAddrCountyCd;
        private string phyAddrzip;
        private string phyAddJur;
        private string flDbaName;
        private string registrantName;
        private string invoiceNbr;
        private string lastPaymentDate;
        /// <summary>
        /// DetailMileage is a string while OriginalMileage is an int, so comparing them needs a
        /// conversion outside this class; for example, "1200" must be parsed before it can equal
        /// 1200.
        /// </summary>
        private string detailMileage;
        private decimal creditM;
        /// <summary>
        /// The 0 and 0.0M initializers match the types' defaults. creditM and auditPercent have
        /// none but also start at 0.
        /// </summary>
        private decimal irpFeeM = 0.0M;
        private decimal amountPaid = 0.0M;
        private decimal auditPercent;
        private int originalMlg = 0;
        private decimal originalPercent = 0.0M;
        private decimal originalFees = 0.0M;
        /// <summary>
        /// CorUid starts at 0, so an unset value cannot be told apart from an assigned 0.
        /// </summary>
        private int corUid = 0;

        public decimal AuditPercent
        {
            set => this.auditPercent = value;
                get  =>  this.auditPercent;
        }

	public decimal AmountPaid 
	{
		set  =>  this.amountPaid = value;
		get  =>  this.amountPaid;
	}

	public int AccountNo 
	{
		set  =>  this.accountNo = value;
		get  =>  this.accountNo;
	}

	public decimal CreditM 
	{
		set  =>  this.creditM = value;
		get  =>  this.creditM;
	}

	public string DetailMileage 
	{
		set  =>  this.detailMileage = value;
		get  =>  this.detailMileage;
	}

	public string FlDbaName 
	{
		set  =>  this.flDbaName = value;
		get  =>  this.flDbaName;
	}

	public string RegistrantName 
	{
		set  =>  this.registrantName = value;
		get  =>  this.registrantName;
	}

	public short FleetExpMonth 
	{
		set  =>  this.fleetExpMonth = value;
		get  =>  this.fleetExpMonth;
	}

	public short FleetExpYear 
	{
		set  =>  this.fleetExpYear = value;
		get  =>  this.fleetExpYear;
	}

	public short FleetNo 
	{
		set  =>  this.fleetNo = value;
		get  =>  this.fleetNo;
	}

	public string InvoiceNbr 
	{
		set  =>  this.invoiceNbr = value;
		get  =>  this.invoiceNbr;
	}

	public decimal IrpFeeM 
	{
		set  =>  this.irpFeeM = value;
		get  =>  this.irpFeeM;
	}

	public string Juris 
	{
		set  =>  this.juris = value;
		get  =>  this.juris;
	}

	public string LastPaymentDate 
	{
		set  =>  this.lastPaymentDate = value;
		get  =>  this.lastPaymentDate;
	}

	public string PhyAddrCity 
	{
		set  =>  this.phyAddrCity = value;
		get  =>  this.phyAddrCity;
	}

	public string PhyAddrCountyCd 
	{
		set  =>  this.phyAddrCountyCd = value;
		get  =>  this.phyAddrCountyCd;
	}

	public string PhyAddrLineOne 
	{
		set  =>  this.phyAddrLineOne = value;
		get  =>  this.phyAddrLineOne;
	}

	public string PhyAddrLineTwo 
	{
		set  =>  this.phyAddrLineTwo = value;
		get  =>  this.phyAddrLineTwo;
	}

	public string PhyAddrZip 
	{
		set  =>  this.phyAddrzip = value;
		get  =>  this.phyAddrzip;
	}

	public string PhyAddrJur 
	{
		set  =>  this.phyAddJur = value;
		get  =>  this.phyAddJur;
	}

	public short SupNo 
	{
		set  =>  this.supNo = value;
		get  =>  this.supNo;
	}

	/// <summary>
	/// The OriginalMileage property wraps the field originalMlg; the two names differ but hold the
	/// same value.
	/// </summary>
	public int OriginalMileage 
	{
		set  =>  this.originalMlg = value;
		get  =>  this.originalMlg;
	}

	public decimal OriginalPercent 
	{
		set  =>  this.originalPercent = value;
		get  =>  this.originalPercent;
	}

	public decimal OriginalFees 
	{
		set  =>  this.originalFees = value;
		get  =>  this.originalFees;
	} 		

	public int CorUid 
	{
		set  =>  this.corUid = value;
		get  =>  this.corUid;
	}        
}
}
