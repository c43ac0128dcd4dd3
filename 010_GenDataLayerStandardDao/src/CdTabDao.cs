using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao {


    /// <summary>
    /// Menu tab contract. Tabs are keyed by an int tabId.
    /// </summary>
    public interface CdTabDao {

        /// <summary>
        ///Creates a new CdTabDto
        /// </summary>
        /// <param name="cdTabDto"></param>
        /// <exception cref="DaoException">DaoException</exception>
        void insertCdTabDto(CdTabDto cdTabDto);

        /// <summary>
        ///Retrieves the CdTabDto
        /// </summary>
        /// <param name="tabId"></param>
        /// <returns>CdTabDto</returns>
        /// <exception cref="DaoException">DaoException</exception>
        CdTabDto getCdTabDto(int tabId);

        /// <summary>
        ///Updates the given CdTabDto
        /// </summary>
        /// <param name="cdTabDto"></param>
        /// <exception cref="DaoException">DaoException</exception>
        void updateCdTabDto(CdTabDto cdTabDto);

        /// <summary>
        ///Removes the CdTabDto
        /// </summary>
        /// <param name="tabId"></param>
        /// <exception cref="DaoException">DaoException</exception>
        void deleteCdTabDto(int tabId);


        /// <summary>
        /// Returns the current highest id. A caller that adds one to it to build a new id will
        /// clash with another writer doing the same unless both run in one transaction.
        /// </summary>
        int getMaxTabId();

        /// <summary>
        /// to get list of tabs with option of search by tabName and tabDesc
        /// </summary>
        /// <returns></returns>
        List<CdTabDto> getCdTabDtoList(string tabName, string tabDesc);
        /// <summary>
        /// Lookup by name is scoped by application type, so the same name may exist under different
        /// applications.
        /// </summary>
        CdTabDto getCdTabDtoByName(string tabName, string appType);

        /// <summary>
        /// A single string argument binds here. Pass two arguments for the name/description search.
        /// </summary>
        List<CdTabDto> getCdTabDtoList(string appType);

        /// <summary>
        /// roleStr is a single string that may carry several roles. isAssigned chooses between the
        /// tabs assigned to those roles and the tabs not assigned to them.
        /// </summary>
        List<MenuListVo> searchByRolesAppType(string roleStr, string appType, bool isAssigned);

        /// <summary>
        /// tabIdStr is one string of ids, not a list. Callers must format it as the implementation
        /// expects.
        /// </summary>
        List<MenuListVo> searchByTabIds(string tabIdStr);

        List<MenuListVo> getMenuTabs(int roleId, string applicationType);
        CdTabDto getCdTabDtoByFunctionID(int functionId);
        /// <summary>
        /// Complement of searchByTabIds. It takes the same id-string format.
        /// </summary>
        List<MenuListVo> searchByNotInTabIds(string tabIdStr);
        /// <summary>
        /// Each tuple pairs a tab with three strings. Read callers to learn each item's meaning
        /// before reordering them.
        /// </summary>
        List<System.Tuple<CdTabDto, string, string, string>> searchAvailableMenusBySearchString(int roleId, string[] searchTabArray);

        /// <summary>
        /// The date is supplied by the caller, so menus can be resolved as of any day.
        /// </summary>
        List<CdPermitTypesDto> getDynamicPermitMenuList(System.DateTime currentDate, string role);
    }
}
