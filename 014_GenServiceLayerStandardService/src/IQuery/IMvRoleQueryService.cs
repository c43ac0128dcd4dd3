/*
 * Declares role reads: role names for a jurisdiction, role DTOs by name, id or inquiry filters,
 * the widgets and functions of a role, and role tabs for a report.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMvRoleQueryService
    {
        List<string> getRolesinApp(string baseJuris);

        List<MvRoleDto> getMvRoleDtoListForInquiry(string roleName, string roleDesc);

        MvRoleDto getMvRoleDtoByName(string roleName);

        MvRoleDto getMvRoleDto(int roleId);

        List<MvRoleWidgetDto> getMvRoleWidgetDtoList(int roleId);

        List<MvRoleFunctionDto> getMvRoleFunctionDtoList(int roleId);

        List<MvRoleDto> getMvRoleDtoList();

        /// <summary>
        /// roleId is a string here, whereas the other role methods take an int.
        /// </summary>
        List<CdRoleTabVo> getRoleTabsForRolesFunctionsReport(string roleId);
    }
}
