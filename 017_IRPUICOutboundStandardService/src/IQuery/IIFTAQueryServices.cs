/*
 * Declares IFTA reads: an account lookup by can, and mileage totals for a year passed as Int16.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;


namespace IRPUICOutbound.Standard.Service.IQuery
{
 public interface IIFTAQueryServices
    {
        #region Public Methods

        IfClientDto getCANAccount(int can);
        List<IfMileageDto> getTotalMileagesForMaxAmend(Int16 year);

        #endregion Public Methods
    }
}
