/*
 * Derives read-only year and month from FleetExpireDate; an unset date, DateTime.MinValue, yields
 * year 1 and month 1.
 */
namespace Utility.Standard.Dto.IRP
{
    public partial class McsCviewDriver28Dto
    {
        /// <summary>Year of FleetExpireDate.</summary>
        public short FleetExpCCYY
        {
            get { return (short)FleetExpireDate.Year; }
        }

        /// <summary>Month of FleetExpireDate.</summary>
        public short FleetExpMM
        {
            get { return (short)FleetExpireDate.Month; }
        }
    }
}
