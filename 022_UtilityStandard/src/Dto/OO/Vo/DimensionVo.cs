/*
 * Gathers height, width, length and weight into one value through its constructors. A bridge DTO
 * and a restriction DTO have their overall values copied as they stand, while an envelope DTO
 * yields, per dimension, the smaller of its overall and effective values. The parameterless
 * constructor leaves all four at 0.
 */
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO.Vo
{
    public class DimensionVo
    {
        public decimal Height { get; set; }
        public decimal Width { get; set; }
        public decimal Length { get; set; }
        public decimal Weight { get; set; }

        public DimensionVo()
        { }

        public DimensionVo(McsPermitBridgeDto bridge)
        {
            this.Height = bridge.OverallHeight;
            this.Width = bridge.OverallWidth;
            this.Length = bridge.OverallLength;
            this.Weight = bridge.OverallWeight;
        }

        public DimensionVo(McsPrmtRestrictionDto restriction)
        {
            this.Height = restriction.OverAllHeight;
            this.Width = restriction.OverAllWidth;
            this.Length = restriction.OverAllLength;
            this.Weight = restriction.OverAllWeight;
        }

        /// <summary>
        /// For each dimension the lesser value wins; for example OverAllHeight 4.5 and
        /// EffOverAllHeight 4.2 give Height 4.2, and when the two are equal the effective value is
        /// taken.
        /// </summary>
        public DimensionVo(Utility.Standard.Dto.Routing.McsPrmtEnvelopeDto segmentOrEnvelope)
        {
            Height = (segmentOrEnvelope.OverAllHeight < segmentOrEnvelope.EffOverAllHeight) ? segmentOrEnvelope.OverAllHeight : segmentOrEnvelope.EffOverAllHeight;
            Width = (segmentOrEnvelope.OverAllWidth < segmentOrEnvelope.EffOverAllWidth) ? segmentOrEnvelope.OverAllWidth : segmentOrEnvelope.EffOverAllWidth;
            Length = (segmentOrEnvelope.OverAllLength < segmentOrEnvelope.EffOverAllLength) ? segmentOrEnvelope.OverAllLength : segmentOrEnvelope.EffOverAllLength;
            Weight = (segmentOrEnvelope.OverAllWeight < segmentOrEnvelope.EffOverAllWeight) ? segmentOrEnvelope.OverAllWeight : segmentOrEnvelope.EffOverAllWeight;
        }
    }
}
