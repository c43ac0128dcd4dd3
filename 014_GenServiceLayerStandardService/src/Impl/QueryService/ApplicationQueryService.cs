/*
 * Builds role-based navigation menus and passes menu and permit searches through to the tab
 * data-access object. populateMenuInformation loads a role's tabs and allowed functions and keeps
 * the tab levels that fit the requested menu kind. It makes sure a sign-off function is present
 * and lets updateURL rewrite each function's link. It then lets setFunctionTab attach functions to
 * tabs and nest tabs under their parents, and finally picks the top entries to return in a
 * CelticMap. The two search methods only delegate to the tab data-access object and wrap any
 * failure in a new Exception.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;


namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class ApplicationQueryService : IApplicationQueryService
    {
        /// <summary>
        /// These data-access objects are supplied once through the constructor and, being readonly,
        /// are never reassigned; the service holds no other per-instance state.
        /// </summary>
        readonly CdTabDao _cdTabDao;
        readonly CdFunctionDao _cdFunctionDao;
        readonly MvRoleDao _MvRoleDao;

        public ApplicationQueryService(CdTabDao cdTabDao, CdFunctionDao cdFunctionDao, MvRoleDao mvRoleDao)
        {
            this._cdTabDao = cdTabDao;
            this._cdFunctionDao = cdFunctionDao;
            this._MvRoleDao = mvRoleDao;
        }

        /**
     * This method create the Menu tabs for the given parameters.
     * 
     * 
     * @param roleName String
     * @param applicationType String
     * @param isSidebarMenu boolean
     * @return CelticMap
     * @throws Exception
     */
        public CelticMap populateMenuInformation(string roleName, string applicationType,
            bool isSidebarMenu = false, bool isWebProcessingMenu = false)
        {

            CelticMap map = new CelticHashMap();
            try
            {
                // If this lookup yields null, reading RoleId on the next line throws, and the
                // catch block below logs the error and rethrows it.
                MvRoleDto mvRoleDto = _MvRoleDao.getMvRoleDtoByName(roleName);
                List<MenuListVo> cdTabDtos = _cdTabDao.getMenuTabs(mvRoleDto.RoleId, applicationType);
                // This lookup runs on every call, but its TabId is read only when
                // isWebProcessingMenu is set, to keep level-2 tabs whose parent is this tab.
                CdTabDto webProcessingCdTabDto = _cdTabDao.getCdTabDtoByName("WEB PROCESSING", "ENT");

                if (isSidebarMenu)
                {
                    // The double negation keeps levels 0 and 1, and the OR adds level 2, so the
                    // sidebar keeps levels 0 to 2. If both flags are set, this branch wins over
                    // the web-processing one.
                    cdTabDtos = cdTabDtos.Where(a => !(a.TabLevel != 0 && a.TabLevel != 1) || a.TabLevel == 2)
                        .ToList();
                }
                else if (isWebProcessingMenu)
                {
                    cdTabDtos = cdTabDtos.Where(a => a.TabLevel == 2).ToList();
                }
                else if (!isSidebarMenu && (StringUtil.equalsIgnoreCase(applicationType, "ENT")))
                {
                    // This branch is reached only for ENT, matched case-insensitively, when
                    // neither flag is set; any other application type keeps every level.
                    cdTabDtos = cdTabDtos.Where(a => a.TabLevel == 3 || a.TabLevel == 4).ToList();
                }
                // The level of the first remaining tab is where setFunctionTab starts counting
                // down; for example, tabs [3,3,4] give 3, and an empty list gives 0.
                int tabLevel = (cdTabDtos != null && cdTabDtos.Count > 0) ? cdTabDtos[0].TabLevel : 0;
                List<CdFunctionDto> cdFunctionDtos = _cdFunctionDao.getAllowedFunctionsForRole(mvRoleDto.RoleId);

                if (cdFunctionDtos != null && cdFunctionDtos.Count > 0) //WHEN menus defined for role assigned
                {
                    // The sign-off function is "Finish" for IRP and IFTA and "SIGN OFF" otherwise.
                    // Both the function text and the application type are compared
                    // case-sensitively here, unlike the ENT test above.
                    bool isSignOffFunctionExist = cdFunctionDtos.Any(a =>
                        a.FunctionTxt == ((applicationType == "IRP" || applicationType == "IFTA") ?
                        "Finish" : "SIGN OFF"));
                    if (!isSignOffFunctionExist)
                    {
                        CdFunctionDto cdFunctionDto = _cdFunctionDao.getCdFunctionDto((applicationType == "IRP" || applicationType == "IFTA") ? "Finish" : "SIGN OFF");
                        cdFunctionDtos.Add(cdFunctionDto);
                    }
                }
                else //If there are no menu's defined for assigned role
                {
                    // A null result from the data-access object becomes an empty list, so the
                    // sign-off function can still be appended.
                    cdFunctionDtos = cdFunctionDtos ?? new List<CdFunctionDto>();
                    CdFunctionDto cdFunctionDto = _cdFunctionDao.getCdFunctionDto((applicationType == "IRP" || applicationType == "IFTA") ? "Finish" : "SIGN OFF");
                    cdFunctionDtos.Add(cdFunctionDto);
                }

                // The bool result is ignored: updateURL catches its own errors, so a failure there
                // leaves later URLs unchanged without stopping the menu build.
                updateURL(cdFunctionDtos.ToArray(), applicationType);
                // This runs after updateURL, so any function attached to a tab already holds its
                // final URL.
                setFunctionTab(tabLevel, cdTabDtos.ToArray(), cdFunctionDtos.ToArray());
                List<MenuListVo> cdTabDtoList = new List<MenuListVo>();
                for (int i = 0; i < cdTabDtos.Count; i++)
                {
                    // O/O menus keep only level-1 tabs. For other types the flags decide: the
                    // sidebar takes level-0 tabs and level-1 tabs with TabParent 0, the default
                    // menu takes level 3, and the web-processing menu takes level-2 tabs under the
                    // WEB PROCESSING tab.
                    if (applicationType == "O/O")
                    {
                        if (cdTabDtos[i].TabLevel == 1)
                            cdTabDtoList.Add(cdTabDtos[i]);
                    }
                    else
                    {
                        if (!isWebProcessingMenu & isSidebarMenu && cdTabDtos[i].TabLevel == 0)
                            cdTabDtoList.Add(cdTabDtos[i]);
                        if (!isWebProcessingMenu & isSidebarMenu && cdTabDtos[i].TabLevel == 1 && cdTabDtos[i].TabParent == 0)
                            cdTabDtoList.Add(cdTabDtos[i]);
                        if (!isWebProcessingMenu & !isSidebarMenu && cdTabDtos[i].TabLevel == 3)
                            cdTabDtoList.Add(cdTabDtos[i]);
                        if (isWebProcessingMenu && cdTabDtos[i].TabLevel == 2 && cdTabDtos[i].TabParent == webProcessingCdTabDto.TabId)
                            cdTabDtoList.Add(cdTabDtos[i]);
                    }

                }
                map.put(Constants.MAP_MENU, cdTabDtoList);
                cdTabDtos = null;

                map.setSuccessfulStatus();
            }
            catch (Exception e)
            {
                // Callers receive the exception, not this map, because the exception is rethrown
                // after it is logged.
                map.setUnSuccessfulStatus(e.Message);
                Applogger.fatal("Exception in ApplicationService.populateMenuInformation: " + e.Message, e);

                throw e;
            }
            return map;
        }

        /**
		 * Method to update the FunctionUrl for further manipulation. 
		 * 
		 */
        private bool updateURL(CdFunctionDto[] cdFunctionDtos, string applicationType)
        {

            try
            {

                // Each entry's FunctionUrl is overwritten in the array. If an exception occurs,
                // entries rewritten before it keep their new URLs, the rest keep their old ones,
                // and the method returns false.
                for (int i = 0; i < cdFunctionDtos.Length; i++)
                {
                    string functionUrl = "#";
                    string tempURL = cdFunctionDtos[i].FunctionUrl;
                    string functionName = cdFunctionDtos[i].FunctionTxt;
                    int functionId = cdFunctionDtos[i].FunctionId;
                    string functionType = cdFunctionDtos[i].Target;

                    // A blank or "#" URL becomes "#". Target is matched case-insensitively:
                    // JavaScript keeps the raw URL, while popup wraps a generated URL in the
                    // pop-up markers and adds selectContext=C; both of these clear Target. Any
                    // other target gets a generated URL.
                    if (StringUtil.isBlank(tempURL) || StringUtil.equalsIgnoreCase(tempURL, functionUrl))
                    {
                        // the URL stays "#"
                    }
                    else if (StringUtil.equalsIgnoreCase(functionType, "JavaScript"))
                    {
                        functionUrl = tempURL;
                        cdFunctionDtos[i].Target = "";
                    }
                    else if (StringUtil.equalsIgnoreCase(functionType, "popup"))
                    {
                        functionUrl = Constants.POP_UP_START +
							generateUrl(tempURL, functionName, functionId, applicationType) +
							"&selectContext=C" + Constants.POP_UP_END;
                        cdFunctionDtos[i].Target = "";

                    }
                    else
                    {
                        functionUrl = generateUrl(tempURL, functionName, functionId, applicationType);
                    }
                    cdFunctionDtos[i].FunctionUrl = functionUrl;
                }
            }
            catch (Exception e)
            {
                Applogger.debug("Exception in ApplicationServiceImpl.updateURL: " + e);
                return false;
            }


            return true;
        }

        /**
         * This method generates the new function Url with the application type
         * 
         * @param url
         * @param fTxt
         * @param fId
         * @param applicationType
         * @return String
         * @throws Exception
         */
        private string generateUrl(string url, string fTxt, int fId, string applicationType)
        {
            char andSym = '&';
            char conjunctionSym = '?';
            char injectionSym = '=';
            string sURL;
            try
            {

                // Example: url "list.aspx", fTxt "Fees", fId 12 and type "ENT" give "list.aspx?" +
                // FUNCTION_NAME_VAR + "=Fees&" + APPLICATION_TYPE + "=ENT&" + FUNCTION_ID_VAR +
                // "=12". A url that already contains '?' gets '&' as the first separator instead.
                if (StringUtil.contains(url, conjunctionSym))
                {
                    conjunctionSym = andSym;
                }

                sURL = url + conjunctionSym +
							Constants.FUNCTION_NAME_VAR + injectionSym +
							fTxt + andSym +
							Constants.APPLICATION_TYPE + injectionSym + applicationType + andSym +
							Constants.FUNCTION_ID_VAR + injectionSym +
							fId;
            }
            catch (Exception e)
            {
                Applogger.debug("Exception in ApplicationServiceImpl.generateUrl: " + e);
                // The failure is rethrown wrapped, and updateURL's catch turns it into a false
                // result.
                throw new Exception("Exception in ApplicationServiceImpl.generateUrl: " + e.Message, e);
            }
            return sURL;
        }

        /**
         * Set the function tab relationship for the given role
         * 
         * @param tabLevel
         * @param menuListVos
         * @param cdFunctionDtos 
         * @throws Exception
         */
        private bool setFunctionTab(int tabLevel, MenuListVo[] menuListVos, CdFunctionDto[] cdFunctionDtos)
        {
            bool recordCreated = true;
            try
            {
                // Each call handles only the tabs whose TabLevel equals tabLevel, then recurses
                // one level lower, so children are attached before their parent's level is
                // visited. The break on a lower level expects tabs ordered by descending TabLevel.
                // For example, with levels [3,3,2] and a start of 3, the first pass stops at the
                // 2, the next pass skips both 3s, and levels 1 and 0 find nothing.
                for (int i = 0; i < menuListVos.Length; i++)
                {
                    if (StringUtil.equals(menuListVos[i].TabName, "Work in Progress"))
                    {
                        Applogger.debug("ApplicationServiceImpl.setFunctionTab() : " + menuListVos[i]);
                    }
                    if (tabLevel > menuListVos[i].TabLevel)
                    {
                        break;
                    }
                    else if (tabLevel < menuListVos[i].TabLevel)
                    {
                        continue;
                    }

                    int tabParent = menuListVos[i].TabParent;
                    // FunctionId is nullable: a tab at the handled level without one throws here,
                    // and the catch below wraps and rethrows the error.
                    int fId = menuListVos[i].FunctionId.Value;

                    for (int j = 0; j < cdFunctionDtos.Length; j++)
                    {
                        // The first function with a matching id is attached; if none matches,
                        // FunctionDto is left as it was.
                        if (fId == cdFunctionDtos[j].FunctionId)
                        {
                            menuListVos[i].FunctionDto= cdFunctionDtos[j];
                            break;
                        }
                    }
                    for (int j = 0; j < menuListVos.Length; j++)
                    {
                        // The first tab whose TabId equals this tab's parent receives it. A tab
                        // with TabParent 0 is attached only if some tab has TabId 0.
                        if (menuListVos[j].TabId == tabParent)
                        {
                            menuListVos[j].setMenuList(menuListVos[i]);
                            break;
                        }
                    }
                }
                // The decrement comes before the test, so after level 0 is handled tabLevel
                // becomes -1 and recursion stops. The recursion depth is the starting level plus
                // one.
                if (--tabLevel == -1)
                {
                    return recordCreated;
                }
                else
                {
                    recordCreated = setFunctionTab(tabLevel, menuListVos, cdFunctionDtos);
                }
            }
            catch (Exception e)
            {
                Applogger.debug("Exception in ApplicationServiceImpl.setFunctionTab() " + e);
                recordCreated = false;
                throw new Exception("Exception in ApplicationServiceImpl.setFunctionTab() " + e.Message, e);

            }
            return recordCreated;
        }

        public List<Tuple<CdTabDto, string, string, string>> searchAvailableMenusBySearchString(int roleId, string[] searchTabArray)
        {
            Applogger.debug("Entering MvUserServiceImpl.searchAvailableMenusBySearchString()");
            List<Tuple<CdTabDto, string, string, string>> cdTabList = new List<Tuple<CdTabDto, string, string, string>>();

            try
            {

                // The empty list created above is replaced by this result, so if the data-access
                // object returns null, null is returned.
                cdTabList = _cdTabDao.searchAvailableMenusBySearchString(roleId, searchTabArray);

            }
            catch (Exception e)
            {

                Applogger.fatal("Exception in MvUserServiceImpl.searchAvailableMenusBySearchString():" + e);
                throw new Exception("Exception in MvUserServiceImpl.searchAvailableMenusBySearchString():" + e.Message, e);

            }

            Applogger.debug("Exiting MvUserServiceImpl.searchAvailableMenusBySearchString()");

            return cdTabList;
        }

        public List<CdPermitTypesDto> getDynamicPermitMenuList(DateTime currentDate, string role)
        {
            Applogger.debug("Entering MvUserServiceImpl.getDynamicPermitMenuList()");
            List<CdPermitTypesDto> cdPermitTypesDtos = new List<CdPermitTypesDto>();

            try
            {
                // As in the menu search, the empty list created above is replaced, so a null from
                // the data-access object is passed back to the caller unchanged.
                cdPermitTypesDtos = _cdTabDao.getDynamicPermitMenuList(currentDate, role);
            }
            catch (Exception e)
            {

                Applogger.fatal("Exception in MvUserServiceImpl.getDynamicPermitMenuList():" + e);
                throw new Exception("Exception in MvUserServiceImpl.getDynamicPermitMenuList():" + e.Message, e);

            }

            Applogger.debug("Exiting MvUserServiceImpl.getDynamicPermitMenuList()");
            return cdPermitTypesDtos;
        }



        /// <summary>
        /// This logger is static, so a single instance, tagged with this type, is shared by all
        /// service instances.
        /// </summary>
        static AppLogger Applogger = new AppLogger(typeof(ApplicationQueryService));

    }
}
