/*
 * Holds a reconciliation form's user amount, pay-type rows, adjustment reason and denominations as
 * plain get/set properties.
 */
using System.Collections.Generic;
using Utility.Core.Models.Payment;
using Utility.Standard.Dto.Enterprise;

namespace Utility.Standard.Vo.Enterprise
{
    public class MvCdReconPayTypeVoVM
    {
        /// <summary>
        /// Starts as an empty list, so callers can add rows at once; DenominationList below starts
        /// null instead.
        /// </summary>
        private List<MvCdReconPayTypeDto> mvCdReconPayTypeDtoList = new List<MvCdReconPayTypeDto>();

        private decimal userAmount;

        public decimal UserAmount
        {
            get => userAmount;
            set => userAmount = value;
        }

        public List<MvCdReconPayTypeDto> MvCdReconPayTypeDtoList
        {
            get => mvCdReconPayTypeDtoList;
            set => mvCdReconPayTypeDtoList = value;
        }

        private string adjReasonDesc;

        public string AdjReasonDesc
        {
            get => adjReasonDesc;
            set => adjReasonDesc = value;
        }

        /// <summary>
        /// Null until assigned; check before iterating.
        /// </summary>
        private List<Denomination> denominationList;
        public List<Denomination> DenominationList
        {
            get => denominationList;
            set => denominationList = value;
        }
    }
}
