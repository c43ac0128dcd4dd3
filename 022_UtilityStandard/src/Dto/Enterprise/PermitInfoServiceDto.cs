/*
 * Carries an account number and permit details as plain auto-properties with no logic; string
 * members are nullable and dates default to MinValue.
 */
namespace Utility.Standard.Dto.Enterprise
{
	public class PermitInfoServiceDto
	{
		public int AccountNbr { get; set; }
		public string? BadgeNbr { get; set; }
		public string? PermitLocation { get; set; }
		public string? Vin { get; set; }
		public string? PermitNbr { get; set; }
		public string? PermitType { get; set; }
		public System.DateTime PermitEffDt { get; set; }
		public System.DateTime PermitExpDt { get; set; }
	}
}
