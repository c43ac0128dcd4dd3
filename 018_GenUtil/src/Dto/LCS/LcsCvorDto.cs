/*
 * Holds one carrier record's CVOR details as text descriptions and statuses, yes/no indicators and
 * dates, keyed by the integer Rin. Each property reads and writes its own backing field directly
 * without validation. DateTime and bool are value types, so an object whose fields were never set
 * reports DateTime.MinValue for every date and false for every indicator. A reader therefore
 * cannot tell an unset value from a stored one without a separate convention.
 */
using System;

namespace GenUtil.Dto.LCS
{
    public class LcsCvorDto
    {
        #region Member Variables

        /// <summary>
        /// Rin reads 0 when no value has been assigned.
        /// </summary>
        private int rin;

        private string safetyRatingDesc;

        private string statusCvorDesc;

        private string sanctionDesc;

        private string sanctionStatus;

        private string typeOperatorDesc;

        private bool mvisInd;

        private bool recAuthInd;

        private bool dangGoodsInd;

        /// <summary>
        /// InitialCertDt and the other DateTime fields below hold DateTime.MinValue until set, so a
        /// missing date shows up as that value.
        /// </summary>
        private DateTime initialCertDt;

        private bool avionInd;

        private bool noltaInd;

        private bool mtoContractsInd;

        private bool specContractsInd;

        /// <summary>
        /// SafetyRating is kept apart from SafetyRatingDesc, and setting one does not change the
        /// other.
        /// </summary>
        private  string safetyRating;

        /// <summary>
        /// SafetyPending is text while SafetyPendingDt is a DateTime, and the two are set
        /// independently.
        /// </summary>
        private string safetyPending;

        private  DateTime safetyPendingDt;

        /// <summary>
        /// CvorStatus and StatusCvorDesc are separate fields, so a status code and its description
        /// can disagree if only one of them is updated.
        /// </summary>
        private string cvorStatus;

        private  DateTime lastCertIssueDt;

        /// <summary>
        /// Backs the CertExpDt property, whose name differs in case from this field.
        /// </summary>
        private  DateTime certExpdt;

        private string certSerialNbr;

        #endregion

        #region Member Variables Get and Set

        public string CertSerialNbr
        {
            get { return certSerialNbr; }
            set { certSerialNbr = value; }
        }

        public DateTime CertExpDt
        {
            get { return certExpdt; }
            set { certExpdt = value; }
        }

        public DateTime LastCertIssueDt
        {
            get { return lastCertIssueDt; }
            set { lastCertIssueDt = value; }
        }

        public string CvorStatus
        {
            get { return cvorStatus; }
            set { cvorStatus = value; }
        }

        public DateTime SafetyPendingDt
        {
            get { return safetyPendingDt; }
            set { safetyPendingDt = value; }
        }

        public string SafetyPending
        {
            get { return safetyPending; }
            set { safetyPending = value; }
        }
        public string SafetyRating
        {
            get { return safetyRating; }
            set { safetyRating = value; }
        }

        public bool SpecContractsInd
        {
            get { return specContractsInd; }
            set { specContractsInd = value; }
        }

        public bool MtoContractsInd
        {
            get { return mtoContractsInd; }
            set { mtoContractsInd = value; }
        }

        public bool NoltaInd
        {
            get { return noltaInd; }
            set { noltaInd = value; }
        }

        public bool AvionInd
        {
            get { return avionInd; }
            set { avionInd = value; }
        }

        public DateTime InitialCertDt
        {
            get { return initialCertDt; }
            set { initialCertDt = value; }
        }

        public bool DangGoodsInd
        {
            get { return dangGoodsInd; }
            set { dangGoodsInd = value; }
        }

        public bool RecAuthInd
        {
            get { return recAuthInd; }
            set { recAuthInd = value; }
        }

        public bool MvisInd
        {
            get { return mvisInd; }
            set { mvisInd = value; }
        }

        public string TypeOperatorDesc
        {
            get { return typeOperatorDesc; }
            set { typeOperatorDesc = value; }
        }

        public string SanctionStatus
        {
            get { return sanctionStatus; }
            set { sanctionStatus = value; }
        }

        public string SanctionDesc
        {
            get { return sanctionDesc; }
            set { sanctionDesc = value; }
        }

        public string StatusCvorDesc
        {
            get { return statusCvorDesc; }
            set { statusCvorDesc = value; }
        }

        public string SafetyRatingDesc
        {
            get { return safetyRatingDesc; }
            set { safetyRatingDesc = value; }
        }

        public int Rin
        {
            get { return rin; }
            set { rin = value; }
        }

        #endregion

    }
    }
