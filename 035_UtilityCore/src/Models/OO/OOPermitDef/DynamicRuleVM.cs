/*
 * Holds the inputs for editing a dynamic rule: the row being updated, rule parameters, the dynamic
 * code text with its parameters, an enable flag and a help declaration string.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.OO;

namespace Utility.Core.Models.OO.OOPermitDef;

public class DynamicRuleVM 
{
    /// <summary>
    /// Starts at -1 and stays there until a caller assigns a row id.
    /// </summary>
    private int _UpdateRawId = -1;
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
    public string? Parameter { get; set; }
    public List<McsPermitRuleparamDto> Parameters { get; set; }
    public string? DynamicCode { get; set; }
    public string? DynamicCodeParams { get; set; }
    public bool IsDEEnabled { get; set; }
    public string? DynamicCodeDeclarationStringForHelp { get; set; }
}
