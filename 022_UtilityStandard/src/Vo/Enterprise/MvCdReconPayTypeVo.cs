/*
 * Extends MvCdReconPayTypeDto with four extra members: UserAmount, AdjReasonDesc, a DenominationVo
 * list and a nested list of base DTOs. Each is a plain get/set wrapper over a private field, with
 * no validation or derived values.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace Utility.Standard.Vo.Enterprise
{
    public class MvCdReconPayTypeVo : MvCdReconPayTypeDto
    {
        private decimal userAmount;
        private string adjReasonDesc;
        private List<DenominationVo> denominationList;
        public decimal UserAmount
        {
            get { return userAmount; }
            set { userAmount = value; }
        }
        /// <summary>
        /// This list starts empty, so a new instance can be appended to without a null check.
        /// DenominationList has no initializer and reads null until it is assigned.
        /// </summary>
        private List<MvCdReconPayTypeDto> mvCdReconPayTypeDtoList = new List<MvCdReconPayTypeDto>();
        public List<MvCdReconPayTypeDto> MvCdReconPayTypeDtoList
        {
            get { return mvCdReconPayTypeDtoList; }
            set { mvCdReconPayTypeDtoList = value; }
        }

        public string AdjReasonDesc
        {
            get { return adjReasonDesc; }
            set { adjReasonDesc = value; }
        }

        public List<DenominationVo> DenominationList
        {
            get { return denominationList; }
            set { denominationList = value; }
        }
    }
}
