using System;
using System.Collections.Generic;

using GenUtil.Dto.Enterprise;
using GenUtil.Dto.vo;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// CdTabDaoSql interface.
    /// </summary>	
    public interface CdTabDao
    {
        //inserts CdTabDto
        void insertCdTabDto(CdTabDto cdTabDto);

        // gets CdTabDto
        CdTabDto getCdTabDto(int tabId);

        // updates CdTabDto
        void updateCdTabDto(CdTabDto cdTabDto);

        // deletes CdTabDto
        void deleteCdTabDto(int tabId);

        /// <summary>
        /// This method gets the Max Tab Id.
        /// </summary>
        /// <returns>Int</returns>
        int getMaxTabId();

        /// <summary>
        /// This method gets a list of CdTab from tabName and tabDesc
        /// </summary>
        /// <param name="tabName">Tab Name</param>
        /// <param name="tabDesc">Tab Desc</param>
        /// <returns>CdTab list</returns>
        List<CdTabDto> getCdTabDtoList(string tabName, string tabDesc);


        /// <summary>
        /// This method gets the CdTab for a given tabName and appType.
        /// </summary>
        /// <param name="tabName">tab name</param>
        /// <param name="appType">App Type</param>
        /// <returns>CdTabDto</returns>
        CdTabDto getCdTabDtoByName(string tabName, string appType);


        /// <summary>
        /// This method gets the CdTabs for a given appType.
        /// </summary>
        /// <param name="appType">App Type</param>
        /// <returns>List of CdTabDto</returns>
        List<CdTabDto> getCdTabDtoList(string appType);
        /// <summary>
        /// Roles arrive as one string rather than a list, so the implementation determines their
        /// format and separator; isAssigned selects between assigned and unassigned menu entries.
        /// </summary>
        List<MenuListVo> searchByRolesAppType(string roleStr, string appType, bool isAssigned);
        /// <summary>
        /// Tab ids are passed as a single string, so callers must build it in the format the
        /// implementation expects.
        /// </summary>
        List<MenuListVo> searchByTabIds(string tabIdStr);

        /// <summary>
        /// This method gets a list of CdTab base on Role and appplication
        /// </summary>
        /// <param name="roleId">Role ID</param>
        /// <param name="applicationType">App Type</param>
        /// <returns>List of MenuListVo</returns>
        List<MenuListVo> getMenuTabs(int roleId, string applicationType);

        /// <summary>
        /// This method gets the CdTabDto for a given functionId.
        /// </summary>
        /// <param name="functionId">Function ID</param>
        /// <returns>CdTabDto</returns>
        CdTabDto getCdTabDtoByFunctionID(Int32 functionId);
    }
}
