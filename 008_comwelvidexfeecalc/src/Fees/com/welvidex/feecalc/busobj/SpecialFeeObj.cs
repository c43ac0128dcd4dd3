/*
 * Plain data holder with no logic: each member is a public auto-property, so strings default to
 * null and numbers to zero until set.
 */
namespace Fees.com.welvidex.feecalc.busobj {

	public class SpecialFeeObj {
		public int AccountNo { get; set; }

		public short FleetNo { get; set; }

		public short FleetExpYear { get; set; }
		
		public short FleetExpMonth { get; set; }
		
		public int CorUid { get; set;}
		
		public short SuppNo { get; set;}
		
		public int VehId { get; set;}

		public string Jur { get; set;}
		
		public string FeeType { get; set;}
		
		public decimal IrpFeeM { get; set;}
		
		public decimal CreditM { get; set;}
	}
}
