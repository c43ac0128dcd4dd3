/*
 * Carries a rule edit form: the row being updated, a list of permit rule groups, operator and
 * join-operator lookups as string dictionaries, and the rule parameters.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.OO;

namespace Utility.Core.Models.OO.OOPermitDef;

public class EditRuleVM
{
    /// <summary>
    /// Defaults to -1 until a row id is assigned.
    /// </summary>
    private int _UpdateRawId = -1;
    private List<PermitRuleGroupVM> _PermitRuleGroupCollection = null;
    public int UpdateRawId
    {
        get
        {
            return _UpdateRawId;
        }
        set
        {
            _UpdateRawId = value;
        }
    }
    public List<PermitRuleGroupVM> PermitRuleGroupCollection 
    { 
        get
        {
            // Creating the list on first read lets callers add groups without a null check;
            // assigning null resets it, and the next read creates a fresh empty list.
            if (_PermitRuleGroupCollection == null)
            {
                _PermitRuleGroupCollection = new List<PermitRuleGroupVM>();
            }
            return _PermitRuleGroupCollection;
        }
        set
        {
            _PermitRuleGroupCollection= value;
        }
    }
    public Dictionary<string, string> ParamOperator { get; set; }
    public Dictionary<string, string> ParamJoinOperator { get; set; }
    public List<McsPermitRuleparamDto> Parameters { get; set; }
}
