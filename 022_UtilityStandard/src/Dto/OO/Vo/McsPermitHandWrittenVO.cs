/*
 * Wraps a handwritten-permit DTO with display values and a list of fee rows. The copying
 * constructor takes over the base record's fields one by one, passing TotalFeeAmt through
 * StringUtil.ConvertToDecimal. PermitType and TotalFeeAmt_s are worked out from the current fields
 * on every read rather than stored. FeeDtos is not filled by the constructor and is created empty
 * on first read.
 */
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard;

namespace Utility.Standard.Dto.OO.Vo
	/// <summary>
	/// Summary description for McsPermitHandWrittenVO.
	/// </summary>

{
	public class McsPermitHandWrittenVO : McsPermitHandWrittenDto
	{
        /// <summary>
        /// Stays null until FeeDtos is read; the getter creates the list on demand.
        /// </summary>
        List<McsPermitHandWrittenFeesDto> _FeeDtos = null;

        public McsPermitHandWrittenVO(McsPermitHandWrittenDto mcsPermitHandWrittenDto)
        {
            this.Jur = mcsPermitHandWrittenDto.Jur;
            this.AccountNo = mcsPermitHandWrittenDto.AccountNo;
            this.Permitcd = mcsPermitHandWrittenDto.Permitcd;
            this.PermitNbr = mcsPermitHandWrittenDto.PermitNbr;
            this.BankCd = mcsPermitHandWrittenDto.BankCd;
            // The only value that is converted rather than assigned directly; the other fields are
            // copied as they stand.
            this.TotalFeeAmt = StringUtil.ConvertToDecimal(mcsPermitHandWrittenDto.TotalFeeAmt);
            this.IssuedBy = mcsPermitHandWrittenDto.IssuedBy;
            this.IssuedDt = mcsPermitHandWrittenDto.IssuedDt;
            this.DepositDt = mcsPermitHandWrittenDto.DepositDt;
            this.Status = mcsPermitHandWrittenDto.Status;
            this.Wgt = mcsPermitHandWrittenDto.Wgt;

            this.WorkstationId = mcsPermitHandWrittenDto.WorkstationId;
            this.CreateTs = mcsPermitHandWrittenDto.CreateTs;
            this.CreateUserId = mcsPermitHandWrittenDto.CreateUserId;
            this.LastUpdTs = mcsPermitHandWrittenDto.LastUpdTs;
            this.LastUpdUserId = mcsPermitHandWrittenDto.LastUpdUserId;
            this.OfficeId = mcsPermitHandWrittenDto.OfficeId;
        }
		#region Calculated properties

        public string PermitType
        {
            get
            {
                // Looks up Permitcd in Constants.OO.HandwrittenPermitTypes on each read, so a
                // changed Permitcd changes the result at once.
                return Constants.OO.HandwrittenPermitTypes[this.Permitcd];
            }
        }

        public string TotalFeeAmt_s
        {
            get
            {
                return StringUtil.decimalToString(this.TotalFeeAmt);
            }
        }

        #endregion	

        #region [ public methods ]

        public McsPermitHandWrittenVO()
		{
		}

        #endregion

        #region Properties

        public List<McsPermitHandWrittenFeesDto> FeeDtos
        {
            get 
            {
                // Setting FeeDtos to null does not stick: the next read replaces it with a new
                // empty list.
                if (_FeeDtos == null)
                {
                    _FeeDtos = new List<McsPermitHandWrittenFeesDto>();
                }

                return _FeeDtos; 
            }
            set { _FeeDtos = value; }
        }

        #endregion


    }
}
