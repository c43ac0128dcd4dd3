using System;

namespace Utility.Standard.Dto.Errorcorrection
{
    /// <summary>
    /// One row of the audit fee adjustment grid, as text.
    /// </summary>
    [Serializable]
    public class FeeAdjustmentVo
    {
        public string AdjReason { get; set; }

        public string Jur { get; set; }

        public string Distance { get; set; }

        public string DistPercentage { get; set; }

        public string FeeDue { get; set; }

        public string Comment { get; set; }
    }
}
