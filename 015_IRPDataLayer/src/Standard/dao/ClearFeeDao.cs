/*
 * Declares writes and many filtered reads of ClearFeeDto rows. Most reads are keyed by account,
 * fleet, expiry year and month, and supplement number. Report-oriented reads are keyed by month,
 * year, jurisdiction or run date instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    public interface ClearFeeDao
    {
        void insertClearFee(ClearFeeDto clearFeeDto);
        void updateClearFee(ClearFeeDto clearFeeDto);
        /// <summary>
        /// This overload takes the full key including jur and VIN. The overload below takes only
        /// CRSAccountNo, fleet and a suppType string.
        /// </summary>
        List<ClearFeeDto> getClearFeeDtos(int accountNo, short fleetNo, short fltExpCCYY, short fltExpMM, short suppNbr, string jur, string VIN);
        List<ClearFeeDto> getClearFeeDtos(int CRSAccountNo, short fleetNo, string suppType);
        /// <summary>
        /// Returns an int rather than rows.
        /// </summary>
        int getClearFeeDtosForOtherSup(int CRSAccountNo, short fleetNo, short fltExpCCYY, short fltExpMM, string suppType);
        /// <summary>
        /// Returns int values rather than DTOs.
        /// </summary>
        List<int> getClearFeeDtosforWeight(int CRSAccountNo, short fleetNo, short fltExpCCYY, short fltExpMM, short suppNo);
        List<ClearFeeDto> getClearFeeDtosForReport(int month, int year, string jur);
        List<ClearFeeDto> getClearFeeDtosBySupNJur(int CRSAccountNo, short fleetNo, short fltExpCCYY, short fltExpMM, short suppNo, DateTime PayDate);
        DataSet getClearFeeDtosForVerifyReport(DateTime runDate);
        /// <summary>
        /// errorTypes is a list of strings passed as a filter alongside the run date.
        /// </summary>
        List<ClearFeeDto> getClearFeeDtosForExceptionReport(DateTime runDate, List<string> errorTypes);
        DataSet getDatasetForCSVReport(DateTime runDate);
        DataSet getDatasetForDetailsCSVReport(int month, int year);
        /// <summary>
        /// withCurrent is a bool flag passed alongside the supplement key.
        /// </summary>
        List<ClearFeeDto> getClearFeeDtosforOldorWithNewData(int CRSAccountNo, short fleetNo, short fltExpCCYY, short fltExpMM, short suppNo, bool withCurrent);
    }
}
