namespace OdFeeDllProject.dto
{
    /// <summary>
    /// One row of CD_PERMIT_FEE_TYPE (fee type code, category F/D, operation, descriptions and GL
    /// account); the members are those of GenUtil.Dto.OO.CdPermitFeeTypeDto.
    /// </summary>
    public class CdPermitFeeTypeDto : GenUtil.Dto.OO.CdPermitFeeTypeDto
    {
    }
}
