/*
 * Declares a single read that returns every CdPermitLoadTypeDto; it takes no filter.
 */
using GenUtil.Dto.OO;
using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
    public interface CdPermitLoadTypeService
    {

        List<CdPermitLoadTypeDto> getPermitLoadType();

    }
}
