/*
 * Declares fee storage and lookup for ODFeeDto, filtered mostly by fee type and base jurisdiction.
 * getFeeRate returns a double for an admin fee type, jurisdiction and effective date. Effective
 * and expiry dates change through their own update methods. The grid queries pair with count
 * methods on the same filters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface ODFeeDao
    {
        double getFeeRate(string adminFeeType, string baseJur, DateTime effDate);
        List<ODFeeDto> getRecordsByFeeType(string feetype, string baseJuris);
        void insert(ODFeeDto mcsSrvcFeeDto);
        void delete(ODFeeDto odFeeDto);
        /// <summary>
        /// lastUpdTs is a DateTime here, but a string in the DataSet and count methods for the
        /// update view.
        /// </summary>
        List<ODFeeDto> getRecordsByFeeTypeForUpdate(string feetype, string baseJuris,DateTime lastUpdTs);
        void update(ODFeeDto odFeeDto);
        /// <summary>
        /// Each date change passes the existing DTO with the new date as a separate argument, so
        /// the old and new values both reach the callee.
        /// </summary>
        void updateSrvEffectiveDate(ODFeeDto odFeeDto, DateTime newSrvcEffDt);
        void updateSrvExpiryDate(ODFeeDto odFeeDto, DateTime newSrvcExpDt);
        /// <summary>
        /// Paged and sorted; getDSRecordCountByFeeTypeForAdd takes the same feeType and baseJuris
        /// without paging.
        /// </summary>
        DataSet getDSRecordsByFeeTypeForAdd(int pageindex, int pagesize, string sortexpression, SortDirection direction, string feeType, string baseJuris);
        DataSet getDSRecordsByFeeTypeForUpdate(int pageindex, int pagesize, string sortexpression, SortDirection direction, string feeType, string baseJuris, string lastUpdTs);
        int getDSRecordCountByFeeTypeForAdd(string feeType, string baseJuris);
        int getDSRecordCountByFeeTypeForUpdate(string feeType, string baseJuris, string lastUpdTs);
    }
}
