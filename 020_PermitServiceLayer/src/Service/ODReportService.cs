using System;
using System.Data.Common;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;


namespace PermitServiceLayer.Service
{
    /// <summary>
    /// The interface class for the DataService
    /// </summary>
    public interface ODReportService
    {
        /// <summary>
        /// Builds the report for one account number.
        /// </summary>
        ODReportDto getReport(Int32 accountNbr);
    }
}
