using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// Data access for the AAVT deposits (MCS_AAVT_DEPOSIT): the members AAVTManagementCommandService and
    /// AAVTManagementQueryService call.
    /// </summary>
    public interface McsAavtDepositDao
    {
        void insertMcsAavtDepositDto(McsAavtDepositDto mcsAavtDepositDto);
        McsAavtDepositDto getMcsAavtDepositDto(int uid1);
        int getBatchNo(string month, string year, string jur);
        DataSet getDsAavtDepositFor(Dictionary<string, Object> Params, int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount);
    }
}
