namespace OdFeeDllProject.dto
{
    /// <summary>
    /// One row of MCS_PERMIT_DEF_FEE: a fee attached to a permit definition, either a fixed
    /// ADM_FEE or a FEE_CAL_LOGIC expression. The columns and accessors are those of
    /// PermitDefFeeDto.
    /// </summary>
    public class FeesPermitDefFeeDto : PermitDefFeeDto
    {
    }
}
