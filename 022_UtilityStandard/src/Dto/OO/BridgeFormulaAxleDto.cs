/*
 * Holds one axle's data as auto-properties: weights and distances as decimal, identifiers and
 * group numbers as int.
 */
namespace Utility.Standard.Dto.OO
{
    public class BridgeFormulaAxleDto
    {
        public int AxleUid { get; set; }
        public decimal SpecifiedAxleWeight { get; set; }
        public decimal InterAxleSpacing { get; set; }
        public decimal TotalDistance { get; set; }
        public int AxleGroup { get; set; }
        public int AxlePortion { get; set; }
    }
}
