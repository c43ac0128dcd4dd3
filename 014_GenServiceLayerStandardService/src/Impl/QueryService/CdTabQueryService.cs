/*
 * Serves tab, menu and pay type reference data by handing each query to CdTabDao or CdPayTypeDao.
 * Each method makes one DAO call inside a try block, logs a fatal message and rethrows a new
 * Exception wrapping the original on failure, and returns the DAO result. Every method except
 * getMenuTabs also writes debug entry and exit logs. getTabList and getTabNotInList first turn the
 * id array into one string for the DAO, and the two pay type methods copy PayTypeDescF into
 * PayTypeDesc when the caller's language preference is "F". Calls share no state besides the
 * injected dependencies.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

/// <summary>
///Service Name :   CdTabServiceImpl
///
///Component ID : K7CCodeTable
///
///Base Trace ID : K7CCT-G0-300
/// </summary>
namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// State is limited to the readonly references set in the constructor and a static logger, so
    /// the methods may be called in any order.
    /// </summary>
    public class CdTabQueryService : ICdTabQueryService
    {
        #region Declarations
        /// <summary>
        /// Handles every tab and menu query in this class.
        /// </summary>
        private readonly CdTabDao _cdTabDao;
        /// <summary>
        /// Used only by the two pay type methods.
        /// </summary>
        private readonly CdPayTypeDao _CdPayTypeDao;
        private readonly IUtilSettings utilSettings;

        /// <summary>
        /// The log texts below name CdTabServiceImpl or CodeTableServiceImpl rather than this
        /// class, so search the logs under those names.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof (CdTabQueryService));
        #endregion

        #region Constructor

        /// <summary>
        /// Stores the dependencies without null checks; a missing DAO fails only when a method
        /// first uses it, and the error then comes out wrapped in that method's Exception.
        /// </summary>
        public CdTabQueryService(
            CdTabDao cdTabDao,
            CdPayTypeDao cdPayTypeDao,
            IUtilSettings utilSettings)
        {
            _cdTabDao = cdTabDao;
            _CdPayTypeDao = cdPayTypeDao;
            this.utilSettings = utilSettings;
        }
        #endregion

        #region Interface Implementation

        #region getCdTabDtoList

        /// <param name="tabName"></param>
        /// <param name="tabDesc"></param>
        /// <returns>List[CdTabDto]</returns>
        public List<CdTabDto> getCdTabDtoList(string tabName, string tabDesc)
        {
            Applogger.debug("Entering CdTabServiceImpl.getCdTabDtoList()");
            List<CdTabDto> cdTabDtoList= new List<CdTabDto>(); 
            try 
	        {
                // Both filters go to the DAO unchanged, which decides how a null or empty tabName
                // or tabDesc narrows the result.
                cdTabDtoList = _cdTabDao.getCdTabDtoList(tabName, tabDesc);
	        }
	        catch (Exception e)
	        {
                Applogger.fatal("Exception in CdTabServiceImpl.getCdTabDtoList():" + e);
                // The new Exception carries the original as InnerException, so a caller catching a
                // specific DAO exception type will not match it here.
                throw new Exception("Exception in CdTabServiceImpl.getCdTabDtoList():" + e.Message, e);
	        }
            Applogger.debug("Exiting CdTabServiceImpl.getCdTabDtoList()");
            return cdTabDtoList;
        }
        #endregion

        #region getCdTabDtoByName

        /// <param name="tabName"></param>
        ///  <param name="appType"></param>
        public CdTabDto getCdTabDtoByName(string tabName, string appType)
        {
            Applogger.debug("Entering CdTabServiceImpl.getCdTabDtoByName()");
            CdTabDto cdTabDto= null;
            try
            {
                // Returned unchanged, with no null check for a name and application type that
                // match nothing.
                cdTabDto = _cdTabDao.getCdTabDtoByName(tabName, appType);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdTabServiceImpl.getCdTabDtoByName():" + e);
                throw new Exception("Exception in CdTabServiceImpl.getCdTabDtoByName():" + e.Message, e);
            }
            Applogger.debug("Exiting CdTabServiceImpl.getCdTabDtoByName()");
            return cdTabDto;
        }
        #endregion

        #region getCdTabDtoList

        /// <summary>
        /// Method Description		: This method returns the tabs for the given application type.
        /// </summary>
        /// <param name="appType"></param>
        /// <returns>List<CdTabDto></returns>
        public List<CdTabDto> getCdTabDtoList( string appType)
        {
            // This overload uses the same log texts as the two-argument getCdTabDtoList, so the
            // log cannot tell the two apart.
            Applogger.debug("Entering CdTabServiceImpl.getCdTabDtoList()");
            List<CdTabDto> cdTabDtoList = null;
            try
            {
                cdTabDtoList = _cdTabDao.getCdTabDtoList(appType);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdTabServiceImpl.getCdTabDtoList():" + e);
                throw new Exception("Exception in CdTabServiceImpl.getCdTabDtoList():" + e.Message, e);
            }
            Applogger.debug("Exiting CdTabServiceImpl.getCdTabDtoList()");
            return cdTabDtoList;
        }
	#endregion

        #region getTabList

        /// <summary>
        /// Method Description		: This method will get the Tabs in Tab Object and dia populated to tabs screen.
        /// </summary>
        /// <param name="tabIds"></param>
        /// <returns>List<MenuListVo></returns>
        public List<MenuListVo> getTabList(int[] tabIds)
        {
            Applogger.debug("Entering CdTabServiceImpl.getTabList()");
            List<MenuListVo> tabListDtoList = new List<MenuListVo>();
            try
            {
                // StringUtil.getCommaSeparatedStringFromArray joins the ids into one string before
                // the DAO sees them; a null array is handled however that helper handles it, and
                // any exception it throws is wrapped by the catch.
                tabListDtoList = _cdTabDao.searchByTabIds(StringUtil.getCommaSeparatedStringFromArray(tabIds));
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdTabServiceImpl.getTabList():" + e);
                throw new Exception("Exception in CdTabServiceImpl.getTabList():" + e.Message, e);
            }
            Applogger.debug("Exiting CdTabServiceImpl.getTabList()");
            return tabListDtoList;
        }
        #endregion
        #region getTabNotInList
        /// <summary>
        /// Method Description		: This method will get the Tabs not in the given ids in Tab Object and dia populated to tabs screen.
        /// </summary>
        /// <param name="tabIds"></param>
        /// <returns>List<MenuListVo></returns>
        public List<MenuListVo> getTabNotInList(int[] tabIds)
        {
            Applogger.debug("Entering CdTabServiceImpl.getTabNotInList()");
            List<MenuListVo> tabListDtoList = new List<MenuListVo>();
            try
            {
             
                // Same string conversion as getTabList, but the string goes to searchByNotInTabIds
                // instead of searchByTabIds.
                tabListDtoList = _cdTabDao.searchByNotInTabIds(StringUtil.getCommaSeparatedStringFromArray(tabIds));
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdTabServiceImpl.getTabNotInList():" + e);
                throw new Exception("Exception in CdTabServiceImpl.getTabNotInList():" + e.Message, e);
            }
            Applogger.debug("Exiting CdTabServiceImpl.getTabNotInList()");
            return tabListDtoList;
        }
        #endregion

        #region getCdTabDto
        /// <summary>
        /// Method Description		: This method returns the tab for the given tab id.
        /// </summary>
        /// <param name="tabId"></param>
        /// <returns>CdTabDto</returns>
        public CdTabDto getCdTabDto(int tabId)
        {
            Applogger.debug("Entering CdTabServiceImpl.getCdTabDto()");
            CdTabDto tabDto = null ;
            try 
	        {
                // Returned unchanged, including null, with no check on tabId.
                tabDto = _cdTabDao.getCdTabDto(tabId);
	        }
	        catch (Exception e)
	        {
                Applogger.fatal("Exception in CdTabServiceImpl.getCdTabDto():" + e);
                throw new Exception("Exception in CdTabServiceImpl.getCdTabDto():" + e.Message, e);
	        }
            Applogger.debug("Exiting CdTabServiceImpl.getCdTabDto()");
            return tabDto;
        }

        #endregion

        #region getMenuTabs
        /// <summary>
        /// Method to get the menu tabs
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="applicationType"></param>
        public List<MenuListVo> getMenuTabs(int roleId, string applicationType)
        {
          
            // Unlike the other methods here, this one writes no debug entry or exit log, so only
            // failures appear in the log.
            List<MenuListVo> listVo = new List<MenuListVo> ();
            try
            {
                listVo = _cdTabDao.getMenuTabs(roleId,  applicationType);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdTabServiceImpl.getMenuTabs() " + e);
                // The exception message uses the text getCdTabDTo while the fatal log above uses
                // getMenuTabs, so one failure shows up under both names.
                throw new Exception("Exception in CdTabServiceImpl.getCdTabDTo():" + e.Message, e);
              
            }
            return listVo;
        }
        #endregion

        #region getCdTabDtoByFunctionID
        /// <summary>
        /// Gets the CdTabDto for the given functionId
        /// </summary>
        /// <param name="functionId"></param>
        /// <returns> CdTabDto</returns>
        public CdTabDto getCdTabDtoByFunctionID(int functionId)
        {
            Applogger.debug("Entering CdTabServiceImpl.getCdTabDtoByFunctionID()");
            CdTabDto dto = null ;
            try 
	        {
                // Returned unchanged, including null.
                dto = _cdTabDao.getCdTabDtoByFunctionID(functionId);
	        }
	        catch (Exception e)
	        {
                Applogger.fatal("Exception in CdTabServiceImpl.getCdTabDtoByFunctionID():" + e);
                throw new Exception("Exception in CdTabServiceImpl.getCdTabDtoByFunctionID():" + e.Message, e);
	        }
            Applogger.debug("Exiting CdTabServiceImpl.getCdTabDtoByFunctionID()");
            return dto;

        }
        #endregion

        #region getPayTypeDtos
        /// <summary>
        /// Returns all pay types with the description text chosen from the caller's language
        /// preference; the rows returned by the DAO are modified in place before they are returned.
        /// </summary>
        public List<CdPayTypeDto> getPayTypeDtos(SessionContext context)
        {
            Applogger.debug("Entering CodeTableServiceImpl.List<CdPayTypeDto>getPayTypeDtos()");
            List<CdPayTypeDto> payTypeDtoList = null;
            // Starts as "E"; a null context or a blank UserLanguagePref keeps this default.
            string languageFlag = "E";
            try
            {
                if (context != null && StringUtil.isNotBlank(context.UserLanguagePref))
                {
                    languageFlag = context.UserLanguagePref;
                }

                payTypeDtoList = _CdPayTypeDao.getpayTypeDtos();

                // Only "F" triggers the swap; any other preference, such as "E", leaves
                // PayTypeDesc as the DAO returned it.
                if (StringUtil.isEqual(languageFlag, "F"))
                {
                    // Copies PayTypeDescF over PayTypeDesc for every row, so a row with
                    // PayTypeDescF "X" comes back with PayTypeDesc "X". A null list from the DAO
                    // throws here and is wrapped by the catch.
                    payTypeDtoList.ForEach(y => y.PayTypeDesc = y.PayTypeDescF);
                }
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.List<CdPayTypeDto>getPayTypeDtos():" + e);
                throw new Exception("Exception in CodeTableServiceImpl.List<CdPayTypeDto>getPayTypeDtos():" + e.Message, e);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.List<CdPayTypeDto>getPayTypeDtos()");
            return payTypeDtoList;

        }

        /// <summary>
        /// Method to get the List of CdPayTypeDto without order by description
        /// </summary>
        /// <returns>List<CdPayTypeDto></returns>
        public List<CdPayTypeDto> getPayTypeDtosWithoutOrderBy(SessionContext context)
        {
            Applogger.debug("Entering CodeTableServiceImpl.List<CdPayTypeDto>getPayTypeDtosWithoutOrderBy()");
            List<CdPayTypeDto> payTypeDtoList = null;
            string languageFlag = "E";
            try
            {
                if (context != null && StringUtil.isNotBlank(context.UserLanguagePref))
                {
                    languageFlag = context.UserLanguagePref;
                }

                // Matches getPayTypeDtos except that the list comes from
                // getpayTypeWithoutOrderByDtos, so the rows keep whatever order that DAO call
                // gives.
                payTypeDtoList = _CdPayTypeDao.getpayTypeWithoutOrderByDtos();

                if (StringUtil.isEqual(languageFlag, "F"))
                {
                    // The same in-place swap as in getPayTypeDtos; keep the two methods' language
                    // rules in step if either one changes.
                    payTypeDtoList.ForEach(y => y.PayTypeDesc = y.PayTypeDescF);
                }
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.List<CdPayTypeDto>getPayTypeDtosWithoutOrderBy():" + e);
                throw new Exception("Exception in CodeTableServiceImpl.List<CdPayTypeDto>getPayTypeDtosWithoutOrderBy():" + e.Message, e);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.List<CdPayTypeDto>getPayTypeDtosWithoutOrderBy()");
            return payTypeDtoList;

        }
        #endregion
        #endregion

    }
}
