/*
 * Adds a DeleteChk flag, false by default, to the permit rule DTO it extends.
 */
using System;

namespace Utility.Standard.Dto.OO.Vo
{
    [Serializable]
    public class PermitRuleDtoVO : McsPermitRuleDto
    {
        private bool deleteChk;
        public bool DeleteChk
        {
            get { return deleteChk; }
            set { deleteChk = value; }
        }
    }
}
