/*
 * Serves jurisdiction reference data to callers through a read-only query layer. Most methods pass
 * straight through to the injected CdJurDao, and one passes through to CdJurAddrDao. Each of these
 * logs a debug entry and exit line and rethrows any failure as a plain Exception that names the
 * method and keeps the original as InnerException. A few methods do more than pass through:
 * getJurisdictionsCountryList, getPhyJur, getJur and getBaseJur build on the full list from
 * getAllJurisdiction, turning it into a JSON-style code-to-country map or into select-list items.
 * The only shared state is the static logger and the two DAOs set in the constructor, so calls
 * need no particular order.
 */
using GenDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.QueryService

{
    public class CdJurQueryService : GenServiceLayer.Standard.Service.IQuery.ICdJurQueryService
    {
        #region Constructors and Destructors

        /// <summary>
        /// One logger is shared by every instance because it is static. Its messages carry the
        /// "CdJurServiceImpl" prefix rather than this class's name, so search the logs for that
        /// text.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(CdJurQueryService));

        /// <summary>
        /// Holds the source for every jurisdiction lookup except the address lookup. It is set once
        /// in the constructor and never reassigned.
        /// </summary>
        private readonly CdJurDao _CdJurDao;

        /// <summary>
        /// Used only by fetchCdAddrJurDtoforJurandType.
        /// </summary>
        private readonly CdJurAddrDao _CdJurAddrDao;

        /// <summary>
        /// The DAOs are stored without a null check. A null DAO shows up at the first call that
        /// uses it: the NullReferenceException is raised inside that method's try block, so the
        /// caller receives it wrapped in the generic Exception.
        /// </summary>
        public CdJurQueryService(CdJurDao cdJurDao, CdJurAddrDao cdJurAddrDao)
        {
            _CdJurDao = cdJurDao;
            _CdJurAddrDao = cdJurAddrDao;
        }

        #endregion Constructors and Destructors

        #region Methods

        /// <summary>
        ///     To fetch list of CD Jurisdiction
        /// </summary>
        /// <returns>returns a list of CD Jurisdictions</returns>
        public List<CdJurDto> getAllJurisdiction()
        {
            // Every DAO-backed method follows the same entry-log, call, exit-log pattern. The exit
            // line is written only on success, because the catch block always rethrows.
            Applogger.debug("Entering CdJurServiceImpl.getAllJurisdiction()");

            // Starts as null and receives whatever the DAO returns. An empty or null result is
            // passed to the caller unchanged, with no defaulting.
            List<CdJurDto> cdJurDtos = null;
            try
            {
                cdJurDtos = _CdJurDao.getAllJurisdictions();
            }
            catch (Exception e)
            {
                // The failure is logged at fatal level with the exception attached, and then
                // rethrown. A caller that also logs will therefore record it twice.
                Applogger.fatal("Exception in CdJurServiceImpl.getAllJurisdiction():" + e.Message, e);
                // Rethrowing as a base Exception hides the original type from callers' catch
                // clauses, so they must inspect InnerException. For example, a DAO error with
                // message "timeout" surfaces as "Exception in
                // CdJurServiceImpl.getAllJurisdiction():timeout".
                throw new Exception("Exception in CdJurServiceImpl.getAllJurisdiction():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getAllJurisdiction()");
            return cdJurDtos;
        }

        /// <summary>
        /// Returns an array rather than a List. The array is whatever the DAO built; this method
        /// does no filtering or sorting of its own.
        /// </summary>
        public CdJurDto[] getAllJurisMaxWeight()
        {
            Applogger.debug("Entering CdJurServiceImpl.getAllJurisMaxWeight()");

            CdJurDto[] cdJurDtos = null;
            try
            {
                cdJurDtos = _CdJurDao.getAllJurisMaxWeight();
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getAllJurisMaxWeight():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getAllJurisMaxWeight():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getAllJurisMaxWeight()");
            return cdJurDtos;
        }

        public CdJurDto[] getAllUsJurisdiction()
        {
            Applogger.debug("Entering CdJurServiceImpl.getAllUsJurisdiction()");

            CdJurDto[] array = null;
            try
            {
                array = _CdJurDao.getAllUsJurisdiction();
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getAllUsJurisdiction():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getAllUsJurisdiction():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getAllUsJurisdiction()");
            return array;
        }

        public CdJurDto[] getAllCanadianJurisdiction()
        {
            Applogger.debug("Entering CdJurServiceImpl.getAllCanadianJurisdiction()");

            CdJurDto[] array = null;
            try
            {
                array = _CdJurDao.getAllCanadianJurisdiction();
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getAllCanadianJurisdiction():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getAllCanadianJurisdiction():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getAllCanadianJurisdiction()");
            return array;
        }

        public CdJurDto[] getIRPJurisdiction()
        {
            Applogger.debug("Entering CdJurServiceImpl.getIRPJurisdiction()");

            CdJurDto[] array = null;
            try
            {
                array = _CdJurDao.getIRPJurisdiction();
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getIRPJurisdiction():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getIRPJurisdiction():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getIRPJurisdiction()");
            return array;
        }

        /// <summary>
        /// jurCode is passed unchanged. This method does no trimming, case folding or empty check,
        /// so matching rules are the DAO's.
        /// </summary>
        public string getIrpJurName(string jurCode)
        {
            Applogger.debug("Entering CdJurServiceImpl.getIrpJurName()");

            string irpjurname = null;
            try
            {
                irpjurname = _CdJurDao.getIrpJurName(jurCode);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getIrpJurName():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getIrpJurName():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getIrpJurName()");
            return irpjurname;
        }

        public CdJurDto[] getNonIRPJurisdiction()
        {
            Applogger.debug("Entering CdJurServiceImpl.getNonIRPJurisdiction()");

            CdJurDto[] array = null;
            try
            {
                array = _CdJurDao.getNonIRPJurisdiction();
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getNonIRPJurisdiction():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getNonIRPJurisdiction():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getNonIRPJurisdiction()");
            return array;
        }

        /// <summary>
        /// countryCode reaches the DAO as given. The returned strings come from the DAO; nothing
        /// here checks for duplicates or sorts them.
        /// </summary>
        public List<string> getJurisByCountryCode(string countryCode)
        {
            Applogger.debug("Entering CdJurServiceImpl.getJurisByCountryCode()");

            List<string> juris = null;
            try
            {
                juris = _CdJurDao.getJurisByCountryCode(countryCode);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getJurisByCountryCode():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getJurisByCountryCode():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getJurisByCountryCode()");
            return juris;
        }

        public List<string> getJurisForNonIRP() 
        {
            Applogger.debug("Entering CdJurServiceImpl.getJurisForNonIRP()");

            List<string> juris = null;
            try
            {
                juris = _CdJurDao.getJurisForNonIRP();
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getJurisForNonIRP():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getJurisForNonIRP():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getJurisForNonIRP()");
            return juris;
        }

        public string[] getJurListForTransmittalReport()
        {
            Applogger.debug("Entering CdJurServiceImpl.getJurListForTransmittalReport()");

            string[] jurList = null;
            try
            {
                jurList = _CdJurDao.getJurListForTransmittalReport();
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getJurListForTransmittalReport():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getJurListForTransmittalReport():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getJurListForTransmittalReport()");
            return jurList;
        }

        /// <summary>
        /// Looks up one jurisdiction by code. When nothing matches, the result is whatever the DAO
        /// returns for a miss, and this layer adds no not-found exception.
        /// </summary>
        public CdJurDto getJurisDtoByJurisCode(string jurisCode) 
        {
            Applogger.debug("Entering CdJurServiceImpl.getJurisDtoByJurisCode()");

            CdJurDto cdJurDto = null;
            try
            {
                cdJurDto = _CdJurDao.getJurisDtoByJurisCode(jurisCode);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getJurisDtoByJurisCode():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getJurisDtoByJurisCode():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getJurisDtoByJurisCode()");
            return cdJurDto;
        }

        /// <summary>
        /// The effective date is passed through as-is, so any time-of-day or time-zone component
        /// reaches the DAO unchanged.
        /// </summary>
        public CdJurDto getJurisDtoByJurisCodeAndEffDate(string jurisCode, DateTime  weightEffDate)
        {
            Applogger.debug("Entering CdJurServiceImpl.getJurisDtoByJurisCodeAndEffDate()");

            CdJurDto cdJurDto = null;
            try
            {
                cdJurDto =  _CdJurDao.getJurisDtoByJurisCodeAndEffDate(jurisCode, weightEffDate);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getJurisDtoByJurisCodeAndEffDate():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getJurisDtoByJurisCodeAndEffDate():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getJurisDtoByJurisCodeAndEffDate()");
            return cdJurDto;
        }

        /// <summary>
        /// Sits alongside getJurisDtoByJurisCode and getPermitJurisDtoByJurisCode. Each of the
        /// three calls its own DAO method with the same code argument.
        /// </summary>
        public CdJurDto getIftaJurisDtoByJurisCode(string jurisCode) 
        {
            Applogger.debug("Entering CdJurServiceImpl.getIftaJurisDtoByJurisCode()");

            CdJurDto cdJurDto = null;
            try
            {
                cdJurDto = _CdJurDao.getIftaJurisDtoByJurisCode(jurisCode);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getIftaJurisDtoByJurisCode():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getIftaJurisDtoByJurisCode():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getIftaJurisDtoByJurisCode()");
            return cdJurDto;
        }

        public CdJurDto getPermitJurisDtoByJurisCode(string jurisCode)
        {
            Applogger.debug("Entering CdJurServiceImpl.getPermitJurisDtoByJurisCode()");

            CdJurDto cdJurDto = null;
            try
            {
                cdJurDto = _CdJurDao.getPermitJurisDtoByJurisCode(jurisCode);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getPermitJurisDtoByJurisCode():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getPermitJurisDtoByJurisCode():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getPermitJurisDtoByJurisCode()");
            return cdJurDto;
        }

        /// <summary>
        /// Returns the DAO's raw country code string. getJurisdictionsCountryList instead works
        /// from CountryCodeInd on the DTOs.
        /// </summary>
        public string getCountryCodeOfJuris(string juris)
        {
            Applogger.debug("Entering CdJurServiceImpl.getCountryCodeOfJuris()");

            string countryCode = null;
            try
            {
                countryCode = _CdJurDao.getCountryCodeOfJuris(juris);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getCountryCodeOfJuris():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getCountryCodeOfJuris():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getCountryCodeOfJuris()");
            return countryCode;
        }

        /// <summary>
        /// Only jur and type reach the address DAO.
        /// </summary>
        public CdJurAddrDto fetchCdAddrJurDtoforJurandType(string jur, string type, string AppType)
        {
            Applogger.debug("Entering CdJurServiceImpl.fetchCdAddrJurDtoforJurandType()");

            CdJurAddrDto cdJurAddrDto = null;
            try
            {
                cdJurAddrDto = _CdJurAddrDao.fetchCdAddrJurDtoforJurandType(jur, type);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.fetchCdAddrJurDtoforJurandType():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.fetchCdAddrJurDtoforJurandType():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.fetchCdAddrJurDtoforJurandType()");
            return cdJurAddrDto;
        }

        public CdJurDto[] getIftaJurisdiction()
        {
            Applogger.debug("Entering CdJurServiceImpl.getIftaJurisdiction()");

            CdJurDto[] cdJurDto = null;
            try
            {
                cdJurDto = _CdJurDao.getIftaJurisdiction();
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getIftaJurisdiction():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getIftaJurisdiction():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getIftaJurisdiction()");
            return cdJurDto;
        }

        public CdJurDto[] getPermitJurisdiction()
        {
            Applogger.debug("Entering CdJurServiceImpl.getPermitJurisdiction()");

            CdJurDto[] cdJurDto = null;
            try
            {
                cdJurDto = _CdJurDao.getPermitJurisdiction();
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getPermitJurisdiction():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getPermitJurisdiction():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getPermitJurisdiction()");
            return cdJurDto;
        }

        public CdJurDto[] getIftaNonClearingHouseJurisdiction()
        {
            Applogger.debug("Entering CdJurServiceImpl.getIftaNonClearingHouseJurisdiction()");

            CdJurDto[] cdJurDtos = null;
            try
            {
                cdJurDtos = _CdJurDao.getIftaNonClearingHouseJurisdiction();
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getIftaNonClearingHouseJurisdiction():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getIftaNonClearingHouseJurisdiction():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getIftaNonClearingHouseJurisdiction()");
            return cdJurDtos;
        }

        /// <summary>
        /// Jur and appType are forwarded together, so the DAO decides how the two combine to narrow
        /// the list.
        /// </summary>
        public CdJurDto[] getJurisdictionList(string Jur, string appType)
        {
            Applogger.debug("Entering CdJurServiceImpl.getJurisdictionList()");

            CdJurDto[] cdJurDtos = null;
            try
            {
                cdJurDtos = _CdJurDao.getJurisdictionList(Jur, appType);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getJurisdictionList():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getJurisdictionList():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getJurisdictionList()");
            return cdJurDtos;
        }

        /// <summary>
        /// TotalCount is passed by ref, so the DAO writes the total row count straight into the
        /// caller's variable, ready for paging with CurrentIndex and Count. The sort text and
        /// direction are forwarded without any check here.
        /// </summary>
        public DataSet searchJurHistoryForTree(string Jur, string SortText, 
                                                SortDirection SortDirection, int CurrentIndex, 
                                                int Count, ref int TotalCount, string appType)
        {
            Applogger.debug("Entering in  CdJurServiceImpl.searchJurHistoryForTree()");

            DataSet jurHistoryDataSet = null;

            try
            {
                jurHistoryDataSet = _CdJurDao.searchJurHistoryForTree(Jur, SortText, SortDirection, 
                                                                        CurrentIndex, Count, ref TotalCount, appType);
            }
            catch (Exception e)
            {
                // The wording of this method's log and rethrow messages differs from the other
                // methods, which matters when matching log text.
                Applogger.fatal("Exception in fetching CdJurServiceImpl().searchJurHistoryForTree() from database." + e.Message, e);
                throw new Exception("Exception while CdJurServiceImpl.searchJurHistoryForTree() from database." + e.Message, e);
            }
            Applogger.debug("Ending CdJurServiceImpl.searchJurHistoryForTree()");
            return jurHistoryDataSet;
        }

        /// <summary>
        /// jurSrvcTs selects a record by timestamp in the DAO. The getCdJurDtoForIfta and
        /// getCdJurDtoForPermit variants take the same pair of arguments.
        /// </summary>
        public CdJurDto getCdJurDto(string jur, DateTime jurSrvcTs)
        {
            Applogger.debug("Entering CdJurServiceImpl.getCdJurDto()");

            CdJurDto cdJurDto = null;
            try
            {
                cdJurDto = _CdJurDao.getCdJurDto(jur, jurSrvcTs);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getCdJurDto():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getCdJurDto():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getCdJurDto()");
            return cdJurDto;
        }


        /// <summary>
        /// Same result shape as getAllJurisMaxWeight, but limited by the weight effective date
        /// handed to the DAO.
        /// </summary>
        public CdJurDto[] getAllJurisMaxWeightBasedOnEffDate(DateTime WeightEffectiveDate)
        {
            Applogger.debug("Entering CdJurServiceImpl.getAllJurisMaxWeightBasedOnEffDate()");

            CdJurDto[] cdJurDtos = null;
            try
            {
                cdJurDtos = _CdJurDao.getAllJurisMaxWeightBasedOnEffDate(WeightEffectiveDate);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getAllJurisMaxWeightBasedOnEffDate():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getAllJurisMaxWeightBasedOnEffDate():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getAllJurisMaxWeightBasedOnEffDate()");
            return cdJurDtos;
        }

        /// <summary>
        /// Calls a different DAO method from getIRPJurisdiction, even though both return CdJurDto
        /// arrays.
        /// </summary>
        public CdJurDto[] getIRPJurisdictions()
        {
            Applogger.debug("Entering CdJurServiceImpl.getIRPJurisdictions()");

            CdJurDto[] cdJurDtos = null;
            try
            {
                cdJurDtos = _CdJurDao.getIRPJurisdictions();
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getIRPJurisdictions():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getIRPJurisdictions():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getIRPJurisdictions()");
            return cdJurDtos;
        }

        /// <summary>
        /// Builds the text of a JSON object that maps each jurisdiction code to "US", "CA" or "MX",
        /// chosen from CountryCodeInd "U", "C" or "M". Rows with any other indicator are left out.
        /// No logging or exception wrapping is added here, so failures come through
        /// getAllJurisdiction's wrapper.
        /// </summary>
        public string getJurisdictionsCountryList()
        {
            // Always triggers a fresh DAO read through getAllJurisdiction. Nothing is cached
            // between calls.
            var jurisdictions = getAllJurisdiction();
            StringBuilder sb = new StringBuilder();
            foreach (var jurisdiction in jurisdictions)
            {
                // The indicator comparisons use ordinal, case-sensitive equality, so "u" would not
                // match. The code value is appended as-is between quotes.
                if (jurisdiction.CountryCodeInd == "U")
                {
                    sb.Append("\"" + jurisdiction.Jur + "\"");
                    sb.Append(":");
                    sb.Append("\"US\"");
                    sb.Append(",");

                }
                else if (jurisdiction.CountryCodeInd == "C")
                {
                    sb.Append("\"" + jurisdiction.Jur + "\"");
                    sb.Append(":");
                    sb.Append("\"CA\"");
                    sb.Append(",");
                }
                else if (jurisdiction.CountryCodeInd == "M")
                {
                    sb.Append("\"" + jurisdiction.Jur + "\"");
                    sb.Append(":");
                    sb.Append("\"MX\"");
                    sb.Append(",");
                }
            }
            // A sentinel entry whose key and value are both empty is always appended with its own
            // trailing comma. This guarantees the string ends in a comma that the Remove call can
            // strip, even when no jurisdiction matched.
            sb.Append("\"\"");
            sb.Append(":");
            sb.Append("\"\"");
            sb.Append(",");
            // Drops the final comma. For example, code X with indicator "U" and code Y with "C"
            // give X:US, Y:CA, and then the empty sentinel pair. An empty list gives an object
            // holding only the sentinel pair.
            sb = sb.Remove(sb.Length - 1, 1);
            return "{" + sb.ToString() + "}";
        }

        /// <summary>
        /// Convenience overload that adds no blank entry to the list.
        /// </summary>
        public List<SelectListItemVo> getPhyJur()
        {
            return getPhyJur(false);
        }
        /// <summary>
        /// Builds physical-jurisdiction select items. The list is optionally limited to the
        /// configured allowed codes, and the base jurisdiction is moved to the top.
        /// </summary>
        public List<SelectListItemVo> getPhyJur(bool allowBlank)
        {

            List<CdJurDto> jurs = this.getAllJurisdiction();


            // When this setting is off, every jurisdiction from getAllJurisdiction is offered.
            if (Constants.OnlyAllowBaseJurForPhysicalJur)
            {
                // Keeps only rows whose Jur exactly matches an entry in AllowedPhyscialJur. The ==
                // comparison is case-sensitive, unlike the helper used in getBaseJur.
                jurs = jurs.Where(a => Constants.AllowedPhyscialJur.Any(b => a.Jur == b)).ToList();

            }
          // Sorting descending on a bool puts true first, so the base jurisdiction leads. LINQ's
          // OrderByDescending is stable, so the other rows keep the DAO's order. If the base code
          // is absent, the list is simply left in DAO order.
          jurs = jurs.OrderByDescending(a => a.Jur == Constants.UtilSettings.BaseJuris).ToList();
            // The list is converted to an array for the AppUtil helper, which builds items without
            // showing the code. allowBlank is passed along so the helper decides whether a blank
            // item appears.
            List<SelectListItemVo> items = Constants.AppUtil.getJurisdictionSelectListItemsWithOutCode(jurs.ToArray(), allowBlank);
            return items;
        }



        /// <summary>
        /// Convenience overload that adds no blank entry to the list.
        /// </summary>
        public List<SelectListItemVo> getJur()
        {
            return getJur(false);
        }
        /// <summary>
        /// Puts the base jurisdiction first, followed by all the others in DAO order. No
        /// allowed-list filter is applied here.
        /// </summary>
        public List<SelectListItemVo> getJur(bool allowBlank)
        {

            List<CdJurDto> jurs = this.getAllJurisdiction();
            // Single throws InvalidOperationException if the base jurisdiction is missing or
            // appears more than once. That exception is not wrapped, unlike DAO failures, whereas
            // getPhyJur tolerates a missing base.
            CdJurDto baseJurDto = jurs.Single(m => m.Jur == Constants.UtilSettings.BaseJuris);
            // Removes the base row so it does not appear twice once it has been put at the head.
            jurs = jurs.Where(m => m.Jur != Constants.UtilSettings.BaseJuris).ToList();

            List<CdJurDto> l = new List<CdJurDto>();
            // The list is empty at this point, so inserting at index 0 has the same effect as Add
            // and makes the base row the first item.
            l.Insert(0, baseJurDto);
            l.AddRange(jurs);

            // Items are built without showing the code, the same as in getPhyJur, so both methods
            // render in the same style.
            List<SelectListItemVo> items = Constants.AppUtil.getJurisdictionSelectListItemsWithOutCode(l.ToArray(), allowBlank);
            return items;
        }

        /// <summary>
        /// Offers only the allowed physical jurisdictions, with their codes shown. There is no
        /// blank option and no base-first ordering, and the OnlyAllowBaseJurForPhysicalJur setting
        /// is not checked.
        /// </summary>
        public List<SelectListItemVo> getBaseJur()
        {

            List<CdJurDto> jurs = this.getAllJurisdiction();
            // Matches through StringUtil.equalsIgnoreCaseOr against the same AllowedPhyscialJur
            // list that getPhyJur compares with ==, so the two methods can differ for codes whose
            // letter case differs.
            jurs = jurs.Where(a => StringUtil.equalsIgnoreCaseOr(a.Jur, Constants.AllowedPhyscialJur)).ToList();

            // Uses the with-code variant of the AppUtil helper, unlike getPhyJur and getJur.
            List<SelectListItemVo> items = Constants.AppUtil.getJurisdictionSelectListItemsWithCode(jurs.ToArray());
            return items;
        }

        /// <summary>
        /// Same shape as getCdJurDto, but calls the IFTA-specific DAO lookup with the same
        /// jurisdiction code and timestamp.
        /// </summary>
        public CdJurDto getCdJurDtoForIfta(string jur, DateTime jurSrvcTs) {
            Applogger.debug("Entering CdJurServiceImpl.getCdJurDtoForIfta()");

            CdJurDto cdJurDto = null;
            try
            {
                cdJurDto = _CdJurDao.getCdJurDtoForIfta(jur, jurSrvcTs);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getCdJurDtoForIfta():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getCdJurDtoForIfta():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getCdJurDtoForIfta()");
            return cdJurDto;
        }

        /// <summary>
        /// Same shape as getCdJurDto, but calls the permit-specific DAO lookup. Failures are
        /// wrapped with this method's name so they can be told apart in logs.
        /// </summary>
        public CdJurDto getCdJurDtoForPermit(string jur, DateTime jurSrvcTs)
        {
            Applogger.debug("Entering CdJurServiceImpl.getCdJurDtoForPermit()");

            CdJurDto cdJurDto = null;
            try
            {
                cdJurDto = _CdJurDao.getCdJurDtoForPermit(jur, jurSrvcTs);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.getCdJurDtoForPermit():" + e.Message, e);
                throw new Exception("Exception in CdJurServiceImpl.getCdJurDtoForPermit():" + e.Message, e);
            }
            Applogger.debug("Exiting CdJurServiceImpl.getCdJurDtoForPermit()");
            return cdJurDto;
        }
        #endregion Methods

    }
}
