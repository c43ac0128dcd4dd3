/*
 * Declares one initialisation step over a list of IfMileageDto that returns a BatchResponse. It
 * also takes totalDetail by ref, a list of seven-field tuples (an int, an Int16 and five strings),
 * so the caller's list variable itself may be replaced.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IIFTAMileageCommandService
    {
        BatchResponse intialiseIFTAMileage(List<IfMileageDto> ifMileageDtos,
                                                  SessionContext context, BatchLogger logger,
                                                 ref List<Tuple<int, Int16, string, string, string, string, string>> totalDetail,
                                                 int year);
    }
}
