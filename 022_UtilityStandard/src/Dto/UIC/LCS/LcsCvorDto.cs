/*
 * Holds one carrier's status data as plain fields behind get/set properties with no logic: text
 * codes and descriptions, Boolean flags and DateTime dates. DateTime and Boolean are value types,
 * so an unset date reads DateTime.MinValue and an unset flag reads false. A reader therefore
 * cannot tell missing data from a real value using this class alone.
 */
using System;

namespace Utility.Standard.Dto.UIC.LCS
{
    public class LcsCvorDto
    {
        /// <summary>
        /// Rin defaults to 0 when it is never set.
        /// </summary>
        private int rin;
        /// <summary>
        /// The description strings are stored separately from the values they sit beside, such as
        /// safetyRating and cvorStatus; nothing here keeps a value and its description in step.
        /// </summary>
        private string safetyRatingDesc;
        private string statusCvorDesc;
        private string sanctionDesc;
        private string sanctionStatus;
        private string typeOperatorDesc;
        /// <summary>
        /// Indicator flags default to false, so a false flag may mean either a real no or that the
        /// source never set it.
        /// </summary>
        private Boolean mvisInd;
        private Boolean recAuthInd;
        private Boolean dangGoodsInd;
        /// <summary>
        /// This is a non-nullable DateTime, so callers checking for an absent date must compare
        /// against DateTime.MinValue rather than null.
        /// </summary>
        private DateTime initialCertDt;
        private Boolean avionInd;
        private Boolean noltaInd;
        private Boolean mtoContractsInd;
        private Boolean specContractsInd;
        private string safetyRating;
        /// <summary>
        /// safetyPending is a string and safetyPendingDt is a separate date; they are set
        /// independently, so nothing keeps the marker and its date consistent.
        /// </summary>
        private string safetyPending;
        private DateTime safetyPendingDt;
        private string cvorStatus;
        private DateTime lastCertIssueDt;
        private DateTime certExpdt;
        private string certSerialNbr;

        public int Rin
        {
            get { return rin; }
            set { rin = value; }
        }

        public string SafetyRatingDesc
        {
            get { return safetyRatingDesc; }
            set { safetyRatingDesc = value; }
        }

        public string StatusCvorDesc
        {
            get { return statusCvorDesc; }
            set { statusCvorDesc = value; }
        }

        public string SanctionDesc
        {
            get { return sanctionDesc; }
            set { sanctionDesc = value; }
        }

        public string SanctionStatus
        {
            get { return sanctionStatus; }
            set { sanctionStatus = value; }
        }

        public string TypeOperatorDesc
        {
            get { return typeOperatorDesc; }
            set { typeOperatorDesc = value; }
        }

        public Boolean MvisInd
        {
            get { return mvisInd; }
            set { mvisInd = value; }
        }

        public Boolean RecAuthInd
        {
            get { return recAuthInd; }
            set { recAuthInd = value; }
        }

        public Boolean DangGoodsInd
        {
            get { return dangGoodsInd; }
            set { dangGoodsInd = value; }
        }

        public DateTime InitialCertDt
        {
            get { return initialCertDt; }
            set { initialCertDt = value; }
        }

        public Boolean AvionInd
        {
            get { return avionInd; }
            set { avionInd = value; }
        }

        public Boolean NoltaInd
        {
            get { return noltaInd; }
            set { noltaInd = value; }
        }

        public Boolean MtoContractsInd
        {
            get { return mtoContractsInd; }
            set { mtoContractsInd = value; }
        }

        public Boolean SpecContractsInd
        {
            get { return specContractsInd; }
            set { specContractsInd = value; }
        }

        public string SafetyRating
        {
            get { return safetyRating; }
            set { safetyRating = value; }
        }

        public string SafetyPending
        {
            get { return safetyPending; }
            set {safetyPending = value; }
        }

        public DateTime SafetyPendingDt
        {
            get { return safetyPendingDt; }
            set { safetyPendingDt = value; }
        }

        public string CvorStatus
        {
            get { return cvorStatus; }
            set { cvorStatus = value; }
        }

        public DateTime LastCertIssueDt
        {
            get { return  lastCertIssueDt; }
            set {  lastCertIssueDt = value; }
        }

        /// <summary>
        /// The public name CertExpDt differs in case from the backing field certExpdt; callers only
        /// see the property.
        /// </summary>
        public DateTime CertExpDt
        {
            get {return certExpdt; }
            set {certExpdt = value; }

        }

        /// <summary>
        /// Kept as text, so its value is returned exactly as it was set.
        /// </summary>
        public string CertSerialNbr
        {
            get { return certSerialNbr; }
            set { certSerialNbr = value; }
        }
    }
}
