/*
 * Declares menu queries: building the menu map for a role and application type, with optional
 * sidebar and web-processing flags, searching reachable menus by strings, and listing permit menus
 * by date.
 */
using System;
using Utility.Standard.Vo.Enterprise;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IApplicationQueryService
    {
        CelticMap populateMenuInformation(string roleName, string applicationType, bool isSidebarMenu = false, bool isWebProcessingMenu = false);
        List<Tuple<CdTabDto, string, string, string>> searchAvailableMenusBySearchString(int roleId, string[] searchTabArray);
        List<CdPermitTypesDto> getDynamicPermitMenuList(DateTime currentDate, string role);
    }
}
