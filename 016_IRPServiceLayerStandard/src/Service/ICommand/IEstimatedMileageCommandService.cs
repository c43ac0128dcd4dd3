/*
 * Declares a single int-returning insert keyed by a short year, a report mode string, an existence
 * flag and a short count of years.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IEstimatedMileageCommandService
    {
        int insertEstimatedMileages(short year, string reportMode, bool isExist, short noOfYear); 
    }
}
