/*
 * Wraps a list of rule groups, empty at start, as a public field in a serializable root object.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Utility.Standard.Dto.OO.Vo
{
	[Serializable]
    public class TempSerializablePermitRuleGroupVo
    {       
        public List<PermitRuleGroupVo> PermitRuleGroupVos = new List<PermitRuleGroupVo>();
    }
}
