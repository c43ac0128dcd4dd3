/*
 * Serves location reference data by handing each query to CdLocationDao; two methods add their own
 * work on top of the data. Every public method has the same shape: a debug entry log, one DAO call
 * inside a try block, a fatal log and a new Exception wrapping the original on failure, then a
 * debug exit log and the DAO result returned unchanged, null included. getCdLocationDescNewWithhif
 * scans the full location list to build an id-name string. The filtered getCdLocationDtoList
 * overload rewrites each row's office type through ICodeTableQueryService in the caller's
 * language. Calls share no state beyond the injected dependencies and the static logger.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

/// <summary>
///Service Name :   CdLocationServiceImpl
///
///Component ID : K7CCodeTable
///
///Base Trace ID : K7CCT-G0-200
/// </summary>
namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    
    /// <summary>
    /// The only state is the three readonly references set in the constructor, so the methods may
    /// be called in any order.
    /// </summary>
    public class CdLocationQueryService:ICdLocationQueryService
    {
        #region Declarations
        /// <summary>
        /// Answers every location query, and each public method makes exactly one call on it.
        /// </summary>
        private readonly CdLocationDao _CdLocationDao;
        /// <summary>
        /// Used only by the filtered getCdLocationDtoList overload, which turns office type codes
        /// into descriptions.
        /// </summary>
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IUtilSettings utilSettings;

        /// <summary>
        /// Static, so all instances share one logger; the log texts below name
        /// CdLocationServiceImpl rather than this class, so search the logs under that name.
        /// </summary>
        private static AppLogger  Applogger = new AppLogger(typeof(CdLocationQueryService));
        #endregion

        #region Constructor
        /// <summary>
        /// Stores the dependencies without null checks; a null DAO shows up only when a method
        /// first uses it, as a NullReferenceException wrapped by that method's catch.
        /// </summary>
        public CdLocationQueryService(
            CdLocationDao cdLocationDao,
            ICodeTableQueryService codeTableQueryService, 
            IUtilSettings utilSettings)
        {
            _CdLocationDao = cdLocationDao;
            _CodeTableQueryService = codeTableQueryService;
            this.utilSettings = utilSettings;

        }
        #endregion

        #region Interface Implementation

        #region getCdLocationDtoList
        /// <summary>
        /// Method Description		: This method returns the list of all locations.
        /// </summary>
        /// <param name="offType"></param>
        /// <returns>List<CdLocationDto></returns>
        public List<CdLocationDto> getCdLocationDtoList(string offType="F")
        {
            Applogger.debug("Entering CdLocationServiceImpl.getCdLocationDtoList()");
            // The empty list is replaced by the DAO result on success and is never returned on
            // failure, so callers get exactly what the DAO returns.
            List<CdLocationDto> cdLocationDtoList= new List<CdLocationDto>();
            try 
	        {
                cdLocationDtoList = _CdLocationDao.getCdLocationDtoList();
	        }
	        catch (Exception e)
	        {
                Applogger.fatal("Exception in CdLocationServiceImpl.getCdLocationDtoList():" + e);
                // Rethrows as a plain Exception that carries the original as InnerException, so a
                // caller catching a specific exception type from the DAO will not match it here.
                throw new Exception("Exception in CdLocationServiceImpl.getCdLocationDtoList():" + e.Message, e);
	        }
            Applogger.debug("Exiting CdLocationServiceImpl.getCdLocationDtoList()");
            return cdLocationDtoList;
        }
        #endregion

        #region getCdLocationDto
        /// <summary>
        /// Method Description		: This method returns the location for the given location id.
        /// </summary>
        /// <param name="locId"></param>
        /// <returns>CdLocationDto</returns>
        public CdLocationDto getCdLocationDto(string locId)
        {
            Applogger.debug("Entering CdLocationServiceImpl.getCdLocationDto()");
            CdLocationDto cdLocationDtoList = null ;       
            try 
	        {
                // Returns the DAO result with no null check, so a locId that matches nothing
                // yields whatever the DAO returns for it.
                cdLocationDtoList = _CdLocationDao.getCdLocationDto(locId);
	        }
	        catch (Exception e)
	        {
                Applogger.fatal("Exception in CdLocationServiceImpl.getCdLocationDto():" + e);
                throw new Exception("Exception in CdLocationServiceImpl.getCdLocationDto():" + e.Message, e);
	        }
            Applogger.debug("Exiting CdLocationServiceImpl.getCdLocationDto()");
            return cdLocationDtoList;
        }
        #endregion

        #region fetchCdLocation
        /// <summary>
        /// Method Description     : Get cdLocation list in a particular date range
        /// </summary>
        /// <param name="cdffDt"></param>
        /// <param name="cdExpDt"></param>
        public List<CdLocationDto> fetchCdLocation(DateTime cdffDt, DateTime cdExpDt)
        {
            Applogger.debug("Entering CdLocationServiceImpl.fetchCdLocation()");
            List<CdLocationDto> cdLocationlist = null;
            try
            {
                // Both dates go straight to the DAO; this layer does not check which one is
                // earlier.
                cdLocationlist = _CdLocationDao.fetchCdLocation(cdffDt, cdExpDt);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdLocationServiceImpl.fetchCdLocation():" + e);
                throw new Exception("Exception in CdLocationServiceImpl.fetchCdLocation():" + e.Message, e);
            }
            Applogger.debug("Exiting CdLocationServiceImpl.fetchCdLocation()");
            return cdLocationlist;
        }
        #endregion

        #region getCdLocationGivenLocId
        /// <summary>
        /// Gets the cdLocation for a service location id at the given date
        /// </summary>
        /// <param name="locId"></param>
        /// <param name="date"></param>
        public CdLocationDto getCdLocationGivenLocId(string locId, DateTime date)
        {
            Applogger.debug("Entering CdLocationServiceImpl.getCdLocationGivenLocId()");
            CdLocationDto cdLocationlist = null;
            try
            {
                // The DAO takes the date first and the location id second, the reverse of this
                // method's parameter order.
                cdLocationlist = _CdLocationDao.getCdLocation(date, locId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdLocationServiceImpl.getCdLocationGivenLocId():" + e);
                throw new Exception("Exception in CdLocationServiceImpl.getCdLocationGivenLocId():" + e.Message, e);
            }
            Applogger.debug("Exiting CdLocationServiceImpl.getCdLocationGivenLocId()");
            return cdLocationlist;
        }
        #endregion

        #region getCdLocationGivenUserId
        /// <summary>
        /// Method to get locations list for a user id
        /// </summary>
        /// <param name="userId"></param>
        public List<CdLocationDto> getCdLocationGivenUserId(string userId)
        {
             Applogger.debug("Entering CdLocationServiceImpl.getCdLocationGivenUserId()");
             List<CdLocationDto> cdLocationlist = null;
            try
            {
                // Passes userId through unchanged; a null or blank id is not screened here.
                cdLocationlist = _CdLocationDao.getCdLocationGivenUserId(userId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdLocationServiceImpl.getCdLocationGivenUserId():" + e);
                throw new Exception("Exception in CdLocationServiceImpl.getCdLocationGivenUserId():" + e.Message, e);
            }
            Applogger.debug("Exiting CdLocationServiceImpl.getCdLocationGivenUserId()");
            return cdLocationlist;
        }
        #endregion

        #region getCdLocationDescNewWithhif
        /// <summary>
        /// Method to get cd description name with hyphen
        /// </summary>
        /// <param name="ServiceLocationId"></param>
        public string getCdLocationDescNewWithhif(string ServiceLocationId)
        {
            Applogger.debug("Entering in CdLocationServiceImpl.ggetCdLocationDescNewWithhif()");
            List<CdLocationDto> cdLocationdst = new List<CdLocationDto>();
            string description = "";
            try
            {
                // Loads every location and filters in memory instead of querying by id, so the
                // cost grows with the size of the location list.
                cdLocationdst = _CdLocationDao.getCdLocationDtoList();
                // An empty list skips the loop and leaves description as the empty string; a null
                // list throws on Count and is wrapped by the catch.
                if (cdLocationdst.Count > 0)
                {
                    foreach (CdLocationDto locdesc in cdLocationdst)
                    {
                        // Both sides are trimmed before an exact, case-sensitive string
                        // comparison, so padded ids still match; a null ServiceLocationId throws
                        // here and is wrapped.
                        if (locdesc.LocId.ToString().Trim() == ServiceLocationId.Trim())
                        {
                            // Joins the trimmed id, a hyphen and the trimmed name: for LocId "12 "
                            // and LocName "Main Office " the result is "12-Main Office". Because
                            // of the break, only the first matching row is used.
                            description = locdesc.LocId.ToString().Trim() + "-" + locdesc.LocName.Trim();
                            break;
                        }

                    }
                }
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in fetching CdLocationServiceImpl.ggetCdLocationDescNewWithhif() from database." + e.Message, e);
                throw new Exception("Exception in CdLocationServiceImpl.ggetCdLocationDescNewWithhif():" + e.Message, e);
            }
            Applogger.debug("Exiting CdLocationServiceImpl.ggetCdLocationDescNewWithhif()");
            return description;
        }
        #endregion

        #region getLocId
        /// <summary>
        /// getLocId
        /// </summary>
        /// <param name="ServiceLocationName"></param>
        public string getLocId(string ServiceLocationName)
        {
            Applogger.debug("Entering in CdLocationServiceImpl.getLocId()");
            string description = string.Empty;
            try
            {
                // Passes the name straight to the DAO and returns its string unchanged, so a name
                // that matches nothing yields whatever the DAO returns for it.
                description = _CdLocationDao.getLocId(ServiceLocationName);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in fetching CdLocationServiceImpl.getLocId() from database." + e.Message, e);
                throw new Exception("Exception in CdLocationServiceImpl.getLocId():" + e.Message, e);
            }
            Applogger.debug("Exiting CdLocationServiceImpl.getLocId()");
            return description;
        }
        #endregion


        #region getCdLocationDtoList

        /// <summary>
        /// Method to get all the locations
        /// </summary>
        public List<CdLocationDto> getCdLocationDtoList(String locId, String locName, String county, string officeType, int countyCode, SessionContext context)
        {
            Applogger.debug("Entering CdLocationServiceImpl.getCdLocationDtoList()");
            List<CdLocationDto> cdLocationDto = new List<CdLocationDto>();
            try
            {

                // All five filters go straight to the DAO, which decides how empty values or a
                // zero countyCode are treated.
                cdLocationDto = _CdLocationDao.getCdLocationList(locId, locName, county, officeType, countyCode);
                // Makes one code-table call per row, so the cost grows with the result size, and a
                // failure on any row aborts the whole call through the catch.
                foreach (CdLocationDto dto in cdLocationDto)
                {
                    // context is read for every row, so a null context throws here once the list
                    // has at least one row; an empty list never reaches this line.
                    string offTypeName = _CodeTableQueryService.getCodeTableDescWithHyphen("OFFC_TYPES", dto.OffType, context.UserLanguagePref);
                    // Replaces the code in place with the returned description, so afterwards
                    // OffType no longer holds the raw code and must not be passed back where a
                    // code is expected.
                    dto.OffType = offTypeName;
                }

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdLocationServiceImpl.getCdLocationDtoList():" + e);
                throw new Exception("Exception in CdLocationServiceImpl.getCdLocationDtoList():" + e.Message, e);
            }
            Applogger.debug("Exiting CdLocationServiceImpl.getCdLocationDtoList()");
            return cdLocationDto;
        }
        #endregion

        #region getPermitLocationDataSet
        /// <summary>
        /// Method to get permit location for the given user
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="userName"></param>
        /// <param name="currentIndex"></param>
        /// <param name="sortExpression"></param>
        /// <param name="sortDirection"></param>
        /// <param name="count"></param>
        /// <param name="totalCount"></param>
        public DataSet getPermitLocationDataSet(string userId, string userName, int currentIndex, 
                                            string sortExpression, SortDirection sortDirection, 
                                            int count, ref int totalCount)
        {
            Applogger.debug("Entering CdLocationServiceImpl.getPermitLocationDataSet()");
            DataSet cdLocations = null ;
            try
            {

                // totalCount is passed by reference, so any value the DAO writes to it reaches the
                // caller, even if the DAO then throws.
                cdLocations = _CdLocationDao.getPermitLocationDataSet(userId, userName, currentIndex, sortExpression, sortDirection, count, ref totalCount);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdLocationServiceImpl.getPermitLocationDataSet():" + e);
                throw new Exception("Exception in CdLocationServiceImpl.getPermitLocationDataSet():" + e.Message, e);
            }
            Applogger.debug("Exiting CdLocationServiceImpl.getPermitLocationDataSet()");
            return cdLocations;
        }
        #endregion

        #endregion

        /// <summary>
        /// Sits outside the interface-implementation region but follows the same log, delegate and
        /// wrap pattern, returning the DAO's list unchanged.
        /// </summary>
        public List<CdOBPSrvcLocDto> getCdOBPServiceLocationDtoList()
        {
            Applogger.debug("Entering CdLocationServiceImpl.getCdOBPServiceLocationDtoList()");
            List<CdOBPSrvcLocDto> list = new List<CdOBPSrvcLocDto>();
            try
            {

                list = _CdLocationDao.getCdOBPServiceLocationDtoList();
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdLocationServiceImpl.getCdOBPServiceLocationDtoList():" + e);
                throw new Exception("Exception in CdLocationServiceImpl.getCdOBPServiceLocationDtoList():" + e.Message, e);
            }
            Applogger.debug("Exiting CdLocationServiceImpl.getCdOBPServiceLocationDtoList()");
            return list;
        }
    }
}
