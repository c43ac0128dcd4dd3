namespace PermitServiceLayer.Util
{
    /// <summary>
    /// Special-field screens, by the ids the pages give their special-field controls: 301 the
    /// permit's general fields (the rule-set parameters), 306 the special vehicle configuration
    /// page, where the special fields are kept, and 307 its amendment.
    /// </summary>
    public enum ScreenId
    {
        SPECIAL_CONDITION_RULESET_PARAMETERS = 301,
        SPECIAL_FIELD_MANAGEMENT = 306,
        SPECIAL_FIELD_AMENDMENT = 307
    }
}
