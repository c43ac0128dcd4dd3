/*
 * Adds a delete flag, false by default, to the serializable permit rule DTO.
 */
using System;

namespace GenUtil.Dto.OO.Vo
{
    [Serializable]
    public class PermitRuleDtoVO : McsPermitRuleDto
    {
        private bool deleteChk = false;

        public bool DeleteChk
        {
            get { return deleteChk; }
            set { deleteChk = value; }
        }
    }
}
