using System;
using System.Collections.Generic;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto;
using GenUtil.Util;
using GenUtil.Dto.vo;

namespace GenServiceLayer.service
{
    /// <summary>
    /// This interface defines services that service CD_TAB database table.
    /// @version 4.1 
    /// @since MC20.1
    /// </summary>
    public interface CdTabService
    {

        void insertCdTabDto(CdTabDto cdTabDto);


        /// <summary>
        /// This overload filters by tab name and description. The one below filters by application
        /// type.
        /// </summary>
        List<CdTabDto> getCdTabDtoList(string tabName, string tabDesc);


        /// <summary>
        /// A tab is identified by name together with application type, so the same name can exist
        /// under different types.
        /// </summary>
        CdTabDto getCdTabDtoByName(string tabName, string appType);

        void updateCdTabDto(CdTabDto cdTabDto);

        /// <summary>
        /// This method returns all the existing tabs in the CD_TAB table
        /// </summary>
        /// <param name="appType"></param>
        List<CdTabDto> getCdTabDtoList(string appType);

        /// <summary>
        /// This takes a batch of tab ids and returns menu entries rather than raw tab DTOs.
        /// </summary>
        List<MenuListVo> getTabList(int[] tabIds);

        CdTabDto getCdTabDto(int tabId);

        /// <summary>
        /// This method returns the list of Tab menus
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="applicationType"></param>
        /// <returns></returns>
        /// <exception cref="ServiceLayerException"></exception>
        List<MenuListVo> getMenuTabs(int roleId, String applicationType);
        /// <summary>
        /// Deletion takes the session context as well as the tab, so the implementation has the
        /// acting user available.
        /// </summary>
        void DeleteTab(CdTabDto cdTabDto, SessionContext context);
        /// <summary>
        /// This looks up a tab by the function it belongs to.
        /// </summary>
        CdTabDto getCdTabDtoByFunctionID(int functionId);
    }
}
