namespace PermitGenUtil.Util
{
    /// <summary>
    /// Positions in one "NAME=VALUE" rule of a special field's FieldValidations once it is split
    /// on '='.
    /// </summary>
    public enum IOneOhPermitRuleParams
    {
        SPLIT_NAME = 0,
        SPLIT_VALUE = 1
    }
}
