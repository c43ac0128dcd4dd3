/*
 * Declares ad hoc query support. It lists AdHocDto entries for a user with a super-user flag,
 * fetches one by nickname, and runs a query string into a DataSet capped by a count. It also
 * validates the proceed, save and export actions.
 */
using Utility.Standard.Dto.OO;
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IAdHocQueryService
    {

        List<AdHocDto> fetchAdHocDtos(string userId, Boolean isSupperUser);
        DataSet fetchUserQuery(string query, int count);
        AdHocDto fetchAdHocDtoByNickName(string nickName, string userId, Boolean isSupperUser);
        AppErrors validateProceedBtn(AdHocVo model);
        AppErrors validateSaveBtn(AdHocVo model, SessionContext irpSessionContext);
        AppErrors validateExportToExcelBtn(AdHocVo model);
    }
}
