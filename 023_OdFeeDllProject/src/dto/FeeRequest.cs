using System;

namespace OdFeeDllProject.dto
{
    /// <summary>
    /// What a permit fee is worked out from: the permit code and transaction, the date the fees
    /// are taken at, the load's dimensions against the legal ones, the route distance and the
    /// number of permits and faxes.
    /// </summary>
    public class FeeRequest
    {
        public string BaseJuris { get; set; }
        public string PermitCode { get; set; }
        /// <summary>
        /// Transaction code of the session (for example RPT, HPT or CPT).
        /// </summary>
        public string Function { get; set; }
        public DateTime FeeEffDt { get; set; }

        public double LegalHeight { get; set; }
        public double LegalWidth { get; set; }
        public double LegalLength { get; set; }
        public double LegalWeight { get; set; }

        public double Height { get; set; }
        public double Width { get; set; }
        public double Length { get; set; }
        /// <summary>
        /// Overall (group) weight of the load.
        /// </summary>
        public double Weight { get; set; }

        public double TotalDistance { get; set; }
        public int NoOfPermits { get; set; }
        /// <summary>
        /// "Y" when the gross weight is within the Highway Traffic Act limits.
        /// </summary>
        public string WeightHTA_F { get; set; }
        public int FaxCount { get; set; }
    }
}
