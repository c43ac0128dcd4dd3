using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    /// This class is designed to set up a contract for interact with database for tabs.
    /// </summary>
    public interface ICdTabQueryService
    {
        /// <summary>
        /// This method fetches the CdTabDto based on the tabName and tabDesc.
        /// </summary>
        /// <param name="tabName"> String tabName</param>
        /// <param name="tabDesc"> String tabDesc</param>
        /// <returns> List of CdTabDtos </returns>
        List<CdTabDto> getCdTabDtoList(string tabName, string tabDesc);

        /// <summary>
        /// This method fetches the CdTabDto based on the tabName.
        /// </summary>
        /// <param name="tabName"> String tabName</param>
        /// <returns> CdTabDto </returns>
        CdTabDto getCdTabDtoByName(string tabName, string appType);

        /// <summary>
        /// Gets the Tabs based on AppType ...
        /// </summary>
        /// <param name="appType"></param>
        /// <returns></returns>
        List<CdTabDto> getCdTabDtoList(string appType);

        /// <summary>
        /// Returns the list of items from cd_tab for selling to the role
        /// </summary>
        /// <param name="tabIds"></param>
        /// <returns></returns>
        List<MenuListVo> getTabList(int[] tabIds);

        /// <summary>
        /// Returns the list of items from cd_tab that are not in the number array passed in
        /// </summary>
        /// <param name="tabIds"></param>
        /// <returns></returns>
        List<MenuListVo> getTabNotInList(int[] tabIds);
        /// <summary>
        /// This method fetches the CdTabDto based on the tabId.
        /// </summary>
        /// <param name="tabId"> Integer tabId</param>
        /// <returns> CdTabDto </returns>
        CdTabDto getCdTabDto(int tabId);

        /// <summary>
        /// This method returns the allowed tabs for a given application type starting at the current webMethod.
        /// </summary>
        /// <param name="roleId"> Integer roleId</param>
        /// <param name="applicationType"> String applicationType</param>
        /// <returns> List of CdTabDtos </returns>
        List<MenuListVo> getMenuTabs(int roleId, string applicationType);

        /// <summary>
        /// This method fetches the CdTabDto based on the FunctionID.
        /// </summary>
        /// <param name="functionId"> Integer FunctionId</param>
        /// <returns> CdTabDto for the passed function parameter </returns>
        CdTabDto getCdTabDtoByFunctionID(int functionId);
        /// <summary>
        /// This method populates the grid for cd_PAY_TYPE CodeTable
        /// </summary>
        /// <returns></returns>
        List<CdPayTypeDto> getPayTypeDtos(SessionContext context);

        /// <summary>
        /// Gets all the pay Types and also has another overload that takes in the session. 
        /// </summary>
        /// <returns>List<CdPayTypeVo></returns>
        List<CdPayTypeDto> getPayTypeDtosWithoutOrderBy(SessionContext context);
    }
}
