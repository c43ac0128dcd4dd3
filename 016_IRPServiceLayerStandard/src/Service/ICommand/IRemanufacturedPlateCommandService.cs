/*
 * Declares one operation that generates a remanufactured-plate file for a from/to date range; it
 * takes the caller's BatchResponse and returns nothing.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System;  

namespace IRPServiceLayer.Standard.Service.ICommand
{
  public interface IRemanufacturedPlateCommandService
  {
    void generateFileForRemanufacturedPlate(SessionContext context, DateTime fromDate, DateTime toDate, BatchResponse batchresponse);
  }
}
