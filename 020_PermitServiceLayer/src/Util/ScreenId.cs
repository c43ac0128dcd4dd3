using GenUtil.Util.OO;

namespace PermitServiceLayer.Util
{
    /// <summary>
    /// The permit screens whose special-field edits the special vehicle configuration page runs,
    /// by their ids in ODOWConstants.PermitDefPropertyID: the rule-set parameters are those of the
    /// permit screen (301), the special fields are kept on the SVC screen (306), and an amendment
    /// is checked with the axle screen's edits (307) (guess: no caller names that screen).
    /// </summary>
    public enum ScreenId
    {
        SPECIAL_CONDITION_RULESET_PARAMETERS = ODOWConstants.PermitDefPropertyID.PERMIT_SCREEN,
        SPECIAL_FIELD_MANAGEMENT = ODOWConstants.PermitDefPropertyID.SVC_SCREEN,
        SPECIAL_FIELD_AMENDMENT = ODOWConstants.PermitDefPropertyID.AXLE_SCREEN
    }
}
