/*
 * Holds one audit record: identifiers, an audit date and a start/end period, fuel type, taxpayer
 * and auditor names, two decimal difference rates, a logical-delete marker, and update and
 * creation audit fields. It only stores values. Every property reads and writes its own private
 * field with no checks, conversion or serialization, so any validation or mapping happens in the
 * code that fills it.
 */
#region
using System;
using Utility.Standard.Util;
#endregion

namespace Utility.Standard.Dto.IFTA
{
    /// <summary>
    /// Summary description for IfAuditDto.
    /// </summary>
    public class IfAuditDto
    {
        /// <summary>
        /// The empty constructor leaves strings null, numbers zero and every DateTime at
        /// DateTime.MinValue. Callers tell an unset date from a real one by comparing it with
        /// MinValue.
        /// </summary>
        public IfAuditDto() { }
        private int _TOKENID;
        private int _CAN;
        private DateTime _AuditDate;
        private string _LICENSE;
        /// <summary>
        /// Nothing here ties the period together: AuditEndDate may be set earlier than
        /// AuditStartDate, or either one may be left at MinValue.
        /// </summary>
        private DateTime _AuditStartDate;
        private DateTime _AuditEndDate;
        private string _FuelType;
        private string _TaxPayer;
        private string _Auditor;
        /// <summary>
        /// Both rates are stored exactly as given, with no rounding or range check, and decimal
        /// keeps their scale.
        /// </summary>
        private decimal _DistanceDecimalDiffRate;
        private decimal _FuelDecimalDiffRate;
        /// <summary>
        /// LogicalDel is a free string; no set of allowed values is enforced here.
        /// </summary>
        private string _LogicalDel;
        private DateTime _LastUpdTs;
        private string _LastUpdUserID;
        /// <summary>
        /// These four fields use the shorter one-line properties at the end of the class and, like
        /// the rest, start null or at MinValue.
        /// </summary>
        private string workstationId;
        private string officeId;
        private DateTime createTs;
        private string createUserid;

        public int TOKENID
        {
            get
            {
                return _TOKENID;
            }

            set
            {
                _TOKENID = value;
            }
        }

        public int CAN
        {
            get
            {
                return _CAN;
            }

            set
            {
                _CAN = value;
            }
        }

        public DateTime AuditDate
        {
            get
            {
                return _AuditDate;
            }

            set
            {
                _AuditDate = value;
            }
        }

        public string LICENSE
        {
            get
            {
                return _LICENSE;
            }

            set
            {
                _LICENSE = value;
            }
        }

        public DateTime AuditStartDate
        {
            get
            {
                return _AuditStartDate;
            }

            set
            {
                _AuditStartDate = value;
            }
        }

        public DateTime AuditEndDate
        {
            get
            {
                return _AuditEndDate;
            }

            set
            {
                _AuditEndDate = value;
            }
        }

        public string FuelType
        {
            get
            {
                return _FuelType;
            }

            set
            {
                _FuelType = value;
            }
        }

        public string TaxPayer
        {
            get
            {
                return _TaxPayer;
            }

            set
            {
                _TaxPayer = value;
            }
        }

        public string Auditor
        {
            get
            {
                return _Auditor;
            }

            set
            {
                _Auditor = value;
            }
        }

        public Decimal DistanceDecimalDiffRate
        {
            get
            {
                return _DistanceDecimalDiffRate;
            }

            set
            {
                _DistanceDecimalDiffRate = value;
            }
        }

        public Decimal FuelDecimalDiffRate
        {
            get
            {
                return _FuelDecimalDiffRate;
            }

            set
            {
                _FuelDecimalDiffRate = value;
            }
        }

        public string LogicalDel
        {
            get
            {
                return _LogicalDel;
            }

            set
            {
                _LogicalDel = value;
            }
        }

        public DateTime LastUpdTs
        {
            get
            {
                return _LastUpdTs;
            }

            set
            {
                _LastUpdTs = value;
            }
        }

        public string LastUpdUserID
        {
            get
            {
                return _LastUpdUserID;
            }

            set
            {
                _LastUpdUserID = value;
            }
        }
        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }
        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }
    }
}
