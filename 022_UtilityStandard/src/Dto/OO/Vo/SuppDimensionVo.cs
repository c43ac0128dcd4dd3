/*
 * Adds to DimensionVo the supplement's AccountNbr, PermitCd, PermitCcYy, SuppSeqNbr, SuppNo and
 * PermitMm, a status string and effective and expiry dates, all as auto-properties with no logic.
 */
using System;
using Utility.Standard.Dto.OO;

namespace Utility.Standard.Dto.OO.Vo
{
    public class SuppDimensionVo : DimensionVo
    {
        #region Property Members
        public int AccountNbr
        {
            get;
            set;
        }
        public string PermitCd
        {
            get;
            set;
        }
        public short PermitCcYy
        {
            get;
            set;
        }
        public int SuppSeqNbr
        {
            get;
            set;
        }
        public short SuppNo
        {
            get;
            set;
        }
        public short PermitMm
        {
            get;
            set;
        }
        public string SuppStatus
        {
            get;
            set;
        }
        /// <summary>
        /// Unset dates read as DateTime.MinValue, not null.
        /// </summary>
        public DateTime PermitEffDate
        {
            get;
            set;
        }
        public DateTime PermitExpDate
        {
            get;
            set;
        }
        #endregion
    }
}
