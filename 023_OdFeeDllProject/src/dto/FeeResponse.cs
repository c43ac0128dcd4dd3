using System.Collections.Generic;

namespace OdFeeDllProject.dto
{
    /// <summary>
    /// The fees worked out for a request, one amount per fee type code.
    /// </summary>
    public class FeeResponse
    {
        private Dictionary<string, decimal> feeMByFeeType = new Dictionary<string, decimal>();

        public Dictionary<string, decimal> FeeMByFeeType
        {
            get { return feeMByFeeType; }
            set { feeMByFeeType = value; }
        }
    }
}
