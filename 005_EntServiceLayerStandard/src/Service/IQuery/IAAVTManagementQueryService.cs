/*
 * Declares deposit record queries: one by id, a batch number from month, year and jur strings, and
 * a paged, sorted DataSet search with the total returned through ref totalCount.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IAAVTManagementQueryService
    {
        McsAavtDepositDto getMcsAavtDepositDto(int uid1);
        int getBatchNo(string month, string year, string jur);

        DataSet getDsAavtDepositFor(Dictionary<string, Object> Params, int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount);

    }
}
