/*
 * Carries one row of a county mileage report for a single account: identity numbers, registrant
 * and DBA names, an address with jurisdiction and county code, fleet dates and decal count,
 * mileage and fuel totals, rank and stratum, and an MPG factor. Each member is a plain get/set
 * property over its own field. None of them is validated, given a default or derived from another.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IFTA
{
    public class IfCountyMilesReportVO
    {
        private int can;
        private string registrantName;
        private string flDbaName;
        private int tin;
        private int totalMiles;
        private string accStatInd;
        private string addrLine1;
        private string addrLine2;
        private string city;
        private string jur;
        private string zip;
        private string countyCode;
        private DateTime lastAuditDate;
        private int fleetNbr;
        private int flExpCcyy;
        private DateTime flEffDate;
        private int noOfDecals;
        private int totalIFTAMiles;
        private int totalGallons;
        private string rank;
        private string stratum;
        private DateTime flLiabilityDate;
        private decimal mpgFactor;

        /// <summary>
        /// Created with each instance and tied to this type for log output.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(IfCountyMilesReportVO));

        public int Can { get { return this.can; } set { this.can = value; } }

        public string RegistrantName { get { return registrantName; } set { this.registrantName = value; } }
        public string FlDbaName { get { return this.flDbaName; } set { this.flDbaName = value; } }
        public int Tin { get { return this.tin; } set { this.tin = value; } }

        public int TotalMiles { get { return this.totalMiles; } set { this.totalMiles = value; } }

        public string AccStatInd { get { return this.accStatInd; } set { this.accStatInd = value; } }
        public string AddrLine1 { get { return this.addrLine1; } set { this.addrLine1 = value; } }
        public string AddrLine2 { get { return this.addrLine2; } set { this.addrLine2 = value; } }
        public string City { get { return this.city; } set { this.city = value; } }

        public string Jur { get { return this.jur; } set { this.jur = value; } }

        public string Zip { get { return this.zip; } set { this.zip = value; } }
        public string CountyCode { get { return this.countyCode; } set { this.countyCode = value; } }

        /// <summary>
        /// DateTime fields that are never assigned read as DateTime.MinValue, and int totals as 0,
        /// because no defaults are set here; a reader sees those values rather than an empty
        /// marker.
        /// </summary>
        public DateTime LastAuditDate { get { return this.lastAuditDate; } set { this.lastAuditDate = value; } }

        public int FleetNbr { get { return this.fleetNbr; } set { this.fleetNbr = value; } }

        public int FlExpCcyy { get { return this.flExpCcyy; } set { this.flExpCcyy = value; } }

        public DateTime FlEffDate { get { return this.flEffDate; } set { this.flEffDate = value; } }

        public int NoOfDecals { get { return this.noOfDecals; } set { this.noOfDecals = value; } }

        /// <summary>
        /// Kept separate from TotalMiles; nothing here links the two totals or computes either one.
        /// </summary>
        public int TotalIFTAMiles { get { return this.totalIFTAMiles; } set { this.totalIFTAMiles = value; } }

        public int TotalGallons { get { return this.totalGallons; } set { this.totalGallons = value; } }

        public string Rank { get { return this.rank; } set { this.rank = value; } }
        public string Stratum { get { return this.stratum; } set { this.stratum = value; } }
        public DateTime FlLiabilityDate { get { return this.flLiabilityDate; } set { this.flLiabilityDate = value; } }

        /// <summary>
        /// Stored as a decimal while the miles and gallons are ints, so a fractional factor keeps
        /// its exact decimal digits; it is not computed from TotalIFTAMiles and TotalGallons here.
        /// </summary>
        public decimal MPGFactor { get { return this.mpgFactor; } set { this.mpgFactor = value; } }
    }
}
