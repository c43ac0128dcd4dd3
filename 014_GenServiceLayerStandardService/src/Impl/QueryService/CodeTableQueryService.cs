using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.License;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Implements ICodeTableQueryService; each call works only on locals and on the DAOs and
    /// services handed to the constructor, so one instance can serve many callers as far as this
    /// class's own state goes.
    /// </summary>
    public class CodeTableQueryService : ICodeTableQueryService
    {
        /// <summary>
        /// A single static logger is shared by all instances; the entry and exit debug lines it
        /// writes name the method each time, so a failure can be located from the log alone.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(CodeTableQueryService));
        /// <summary>
        /// Table names whose dictionaries getCodeTableCache keeps in the cache manager; the name
        /// passed in is matched against this array through StringUtil.equalsIgnoreCaseOr. Any table
        /// not listed is reloaded from CodeTableDao on every call, so adding a name here is the
        /// only step needed to start caching it. The override-reason entry is taken from
        /// CdTableNames.OVERRIDE_REASON_CD instead of being written as a literal.
        /// </summary>
        private static string[] tablesForCache = { "ACCSTS",
            "ACSLVL",
            "AUDBATCH",
            "BATCSTAT",
            "BDYSTYL",
            "BDYTYPE",
            "BLDOCTYP",
            "CARRTYP",
            "CMVFLTTYPE",
            "COLOUR",
            "COMMCLS",
            "DELPLST",
            "DELRSNS",
            "DELTYPE",
            "DOCSTAT",
            "ENTBATCH",
            "ENTCLSTS",
            "ENTMDULE",
            "Escrow",
            "ESCSTAT",
            "FLTAPTYP",
            "FLTSTS",
            "FLTTYPE",
            "FLTTYPEI",
            "FUELTYPE",
            "IACCSTS",
            "INETCD",
            "IRPTTYPE",
            "LEDREP",
            "VEHMAKE",
            "MAXGWT",
            Utility.Standard.Util.CdTableNames.OVERRIDE_REASON_CD,
            "REGTYP",
            "RESNCODE",
            "RFNDSTS",
            "RFNDTYPE",
            "SALESTAX",
            "SUPPSTS",
            "SUPPTYPE",
            "YES&NO",
            "IFBATDEMOP",
            "IFTABATCH",
            "IFBATACCOP",
            "RESREASON",
            "LANGPREF"};

        /// <summary>
        /// Serves the generic code tables and also the database-name, inventory, staging-rate and
        /// insurer queries further down; it is the DAO most methods in this class rely on.
        /// </summary>
        private readonly CodeTableDao _CodeTableDao;
        private readonly CdTabDao _CdTabDao;
        private readonly CdSrvcFeeTypeDao _CdSrvcFeeTypeDao;
        private readonly CdTVRCodeDao _CdTVRCodeDao;
        private readonly CdCityDao _CdCityDao;
        private readonly CdCountyDao _CdCountyDao;
        private readonly CdPostalCityDao _CdPostalDao;
        private readonly CdAppDao _CdAppDao;
        private readonly CdGlCodeDao _CdGlCodeDao;
        private readonly CdJurDao _CdJurDao;
        private readonly CdPayTypeDao _CdPayTypeDao;
        private readonly CdBanksDao _CdBanksDao;
        /// <summary>
        /// Pay-type lists are fetched through this service, not through _CdPayTypeDao, which only
        /// serves the single-record getCdPayTypeDto overloads.
        /// </summary>
        private readonly ICdTabQueryService _CdTabQueryService;
        private readonly IUtilSettings utilSettings;
        private readonly ICacheManager cacheManager;


        /// <summary>
        /// Stores each dependency exactly as given, with no null checks, so a null dependency only
        /// shows up when a method that uses it runs. In most methods that failure then surfaces as
        /// the wrapped exception from the catch block.
        /// </summary>
        public CodeTableQueryService(CodeTableDao codeTableDao, CdTabDao cdTabDao, CdSrvcFeeTypeDao cdSrvcFeeTypeDao, CdCityDao cdCityDao,
            CdCountyDao cdCountyDao, CdPostalCityDao cdPostalDao, CdAppDao cdAppDao, CdGlCodeDao cdGlCodeDao, CdJurDao cdJurDao, CdPayTypeDao cdPayTypeDao, CdBanksDao cdBanksDao, ICdTabQueryService cdTabQueryService,
            IUtilSettings utilSettings, ICacheManager cacheManager, CdTVRCodeDao cdTVRCodeDao)
        {
            _CodeTableDao = codeTableDao;
            _CdTabDao = cdTabDao;
            _CdSrvcFeeTypeDao = cdSrvcFeeTypeDao;
            _CdCityDao = cdCityDao;
            _CdCountyDao = cdCountyDao;
            _CdPostalDao = cdPostalDao;
            _CdAppDao = cdAppDao;
            _CdJurDao = cdJurDao;
            _CdGlCodeDao = cdGlCodeDao;
            _CdPayTypeDao = cdPayTypeDao;
            _CdBanksDao = cdBanksDao;
            _CdTabQueryService = cdTabQueryService;
            this.utilSettings = utilSettings;
            this.cacheManager = cacheManager;
            _CdTVRCodeDao = cdTVRCodeDao;
        }

        /// <summary>
        /// Method to retrieve full list of records for the provided table name.
        /// This method will be using the cache
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private Dictionary<string, Tuple<string, string>> getCodeTableCache(string tableName)
        {
            // Entry and exit are logged at debug level; when an exception is thrown, the exit line
            // below is never written.
            Applogger.debug("Entering CodeTableServiceImpl.getCodeTableCache()");

            Dictionary<string, Tuple<string, string>> result = null;

            try
            {
                // isCodeTableDictCached marks the table as cache-eligible and decides whether a
                // freshly loaded result is written back. buildCodeTableResults marks that the DAO
                // must be queried, either because the table is not eligible or because the cache
                // had no entry.
                bool isCodeTableDictCached = false;
                bool buildCodeTableResults = false;

                // The key joins the cache pattern with tableName exactly as passed, with no case
                // change, so two spellings of one eligible name, such as "COLOUR" and "Colour",
                // are kept under two different key strings.
                string codeTableKey = Utility.Standard.Util.Constants.CacheKey.CachePattern.CodeTablePattern + tableName;

                // Only eligible names read the cache at all; every other name falls to the else
                // branch and goes straight to the DAO.
                if (StringUtil.equalsIgnoreCaseOr(tableName, tablesForCache))
                {
                    isCodeTableDictCached = true;
                    //verify if the Dict already exists in cache
                    if (cacheManager.GetData<Dictionary<string, Tuple<string, string>>>(codeTableKey) != null)
                    {
                        // The cache is read twice, once for the null test and once for the value.
                        // An entry whose value is null counts as a miss, so the table is reloaded
                        // from the DAO.
                        result = cacheManager.GetData<Dictionary<string, Tuple<string, string>>>(codeTableKey);
                    }
                    else
                    {
                        buildCodeTableResults = true;
                    }
                }
                else
                {
                    buildCodeTableResults = true;
                }

                if (buildCodeTableResults)
                {
                    // Runs for non-listed tables on every call and for listed tables only on a
                    // miss. Whatever the DAO returns, null included, becomes the result, and the
                    // public callers test for null before using it.
                    result = _CodeTableDao.getCodeTableDictionary(tableName);

                    //update the cache only frequently used tables
                    if (isCodeTableDictCached)
                    {
                        // Write-back happens only after the DAO call returns, so a failed query
                        // leaves the cache as it was and the exception goes to the catch below
                        // instead.
                        cacheManager.SetData<Dictionary<string, Tuple<string, string>>>(codeTableKey, result);
                    }
                }
            }
            catch (Exception exception)
            {
                // The log entry and the new exception repeat the same text, and the original
                // exception is kept as InnerException so its stack trace survives the rethrow.
                Applogger.fatal("Exception in CodeTableServiceImpl.getCodeTableCache():" + exception.Message, exception);
                throw new Exception("Exception in CodeTableServiceImpl.getCodeTableCache():" + exception.Message, exception);
            }
            finally
            {
                //Do Nothing
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getCodeTableCache()");
            return result;
        }

        /// <summary>
        /// Method to retreive the description of the provided code from the provided table name
        /// </summary>
        /// <param name="tableName"></param>The table name from which data to be retreived
        /// <returns></returns>string
        public string getCodeTableDesc(string tableName, string tableCd, string UserLanguagePreference)
        {
            Applogger.debug("Entering in CodeTableServiceImpl.getCodeTableDesc()");

            // The empty string set here is what comes back when the table dictionary is null, or
            // when UserLanguagePreference matches neither the ENGLISH nor the FRENCH constant.
            string result = "";

            try
            {
                //get from the cache
                Dictionary<string, Tuple<string, string>> codeTableDict = getCodeTableCache(tableName);

                if (codeTableDict != null)
                {
                    // A code missing from the table falls back to the code itself, so an unknown
                    // "ABC" returns "ABC". A null tableCd makes ContainsKey throw
                    // ArgumentNullException, which the catch below wraps.
                    if (StringUtil.equalsIgnoreCase(UserLanguagePreference, Utility.Standard.Util.Constants.LanguagePreferences.ENGLISH))
                    {
                        if (codeTableDict.ContainsKey(tableCd))
                            result = codeTableDict[tableCd].Item1;
                        else
                            result = tableCd;
                    }
                    else if (StringUtil.equalsIgnoreCase(UserLanguagePreference, Utility.Standard.Util.Constants.LanguagePreferences.FRENCH))
                    {
                        // Descriptions are returned exactly as stored, with no Trim.
                        // getAllCodeTable, by contrast, trims the English text, so the two paths
                        // can differ by padding for the same code.
                        if (codeTableDict.ContainsKey(tableCd))
                            result = codeTableDict[tableCd].Item2;
                        else
                            result = tableCd;
                    }
                }
            }
            catch (Exception exception)
            {
                // getCodeTableCache already wraps its own failures, so a DAO error arrives here
                // wrapped and is wrapped a second time. The final message therefore contains both
                // method names.
                Applogger.fatal("Exception in fetching CodeTableServiceImpl().getCodeTableDesc() from database." + exception.Message, exception);
                throw new Exception("Exception while fetching CodeTableServiceImpl.getCodeTableDesc() from database." + exception.Message, exception);
            }
            finally
            {
                //NOP
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getCodeTableDesc()");
            return result;
        }

        /// <summary>
        /// Method to retrieve all Code table values for the provided tablename 
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>Dictionary<string, string> the key represents the CodeTable Code and the value represents the CodeTable Description.
        public Dictionary<string, string> getAllCodeTable(string tableName, string UserLanguagePreference)
        {
            Applogger.debug("Entering in CodeTableServiceImpl.getAllCodeTable()");

            // Created up front so callers always get a non-null dictionary. It stays empty when
            // the table dictionary is null or the language is unsupported.
            Dictionary<string, string> result = new Dictionary<string, string>();

            try
            {
                //get the data from the cache
                Dictionary<string, Tuple<string, string>> codeTableDict = getCodeTableCache(tableName);

                //convert the Tuple to a Dictionary
                if (codeTableDict != null)
                {
                    // The language is checked again for every entry. A preference other than the
                    // two constants adds nothing and leaves an empty dictionary. Keys are copied
                    // unchanged from a dictionary, so they are already distinct and Add cannot hit
                    // a duplicate here.
                    foreach (KeyValuePair<string, Tuple<string, string>> pair in codeTableDict)
                    {
                        if (StringUtil.equalsIgnoreCase(UserLanguagePreference, Utility.Standard.Util.Constants.LanguagePreferences.ENGLISH))
                        {
                            // English text is trimmed, so a stored "Red   " comes back as "Red"; a
                            // null Item1 would throw NullReferenceException at this point. French
                            // text is copied as stored, with no Trim.
                            result.Add(pair.Key, pair.Value.Item1.Trim());
                        }
                        else if (StringUtil.equalsIgnoreCase(UserLanguagePreference, Utility.Standard.Util.Constants.LanguagePreferences.FRENCH))
                        {
                            result.Add(pair.Key, pair.Value.Item2);
                        }

                    }
                }

            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in fetching CodeTableServiceImpl().getAllCodeTable() from database." + exception.Message, exception);
                throw new Exception("Exception while fetching CodeTableServiceImpl.getAllCodeTable() from database." + exception.Message, exception);
            }
            finally
            {
                //NOP
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getAllCodeTable()");
            return result;
        }

        /// <summary>
        /// Method to fetch All CDTables to map code and description
        /// </summary>
        /// <param name="tableNames"></param>
        /// <returns></returns>
        public Dictionary<string, Dictionary<string, string>> getCodeTableDtosByListOfTableName(List<string> tableNames, SessionContext context)
        {
            Applogger.debug("Entering in CodeTableServiceImpl.getCodeTableDtosByListOfTableName()");

            Dictionary<string, Dictionary<string, string>> result = new Dictionary<string, Dictionary<string, string>>();
            try
            {
                // The language falls back to the literal "E" when the context is null or its
                // preference is blank. That value is passed unchanged to the string overload, so
                // it must match one of the language constants tested in getAllCodeTable; otherwise
                // every table comes back empty.
                string Lang = "E";
                if (context != null && StringUtil.isNotBlank(context.UserLanguagePref))
                {
                    Lang = context.UserLanguagePref;
                }
                result = getCodeTableDtosByListOfTableName(tableNames, Lang);
            }
            catch (Exception exception)
            {
                // The string overload wraps its own failures, so an error seen here has already
                // been wrapped at least twice by the time it is wrapped again.
                Applogger.fatal("Exception in fetching CodeTableServiceImpl().getCodeTableDtosByListOfTableName()-Data[" + exception.Message, exception);
                throw new Exception("Exception while fetching CodeTableServiceImpl.getCodeTableDtosByListOfTableName()" + exception.Message, exception);
            }
            finally
            {
                //NOP
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getCodeTableDtosByListOfTableName()");
            return result;
        }

        /// <summary>
        /// Method to fetch All CDTables to map code and description
        /// </summary>
        /// <param name="tableNames"></param>
        /// <returns></returns>
        public Dictionary<string, Dictionary<string, string>> getCodeTableDtosByListOfTableName(List<string> tableNames, string UserLanguagePreference)
        {
            Applogger.debug("Entering in CodeTableServiceImpl.getCodeTableDtosByListOfTableName()");

            Dictionary<string, Dictionary<string, string>> result = new Dictionary<string, Dictionary<string, string>>();
            try
            {
                // A null or empty list returns an empty outer dictionary without any cache or DAO
                // access.
                if (tableNames != null && tableNames.Count > 0)
                {
                    for (int i = 0; i < tableNames.Count; i++)
                    {
                        // Each name gets its own getAllCodeTable call: listed tables may come from
                        // the cache, and the rest cost one database query per name. A name that
                        // appears twice in the list makes result.Add throw ArgumentException,
                        // which ends the whole call and discards the tables already collected.
                        Dictionary<string, string> results = getAllCodeTable(tableNames[i], UserLanguagePreference);
                        result.Add(tableNames[i], results);
                    }
                }
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in fetching CodeTableServiceImpl().getCodeTableDtosByListOfTableName()-Data[" + exception.Message, exception);
                throw new Exception("Exception while fetching CodeTableServiceImpl.getCodeTableDtosByListOfTableName()" + exception.Message, exception);
            }
            finally
            {

            }
            Applogger.debug("Exiting CodeTableServiceImpl.getCodeTableDtosByListOfTableName()");
            return result;
        }

        /// <summary>
        /// Method to retreive the description of the provided code from the provided table name and display as {code} - {description}
        /// </summary>
        /// <param name="tableName"></param>The table name from which data to be retreived
        /// <returns></returns>string
        public string getCodeTableDescWithHyphen(string tableName, string tableCd, string userLanguagePreference)
        {
            Applogger.debug("Entering in CodeTableServiceImpl.getCodeTableDescWithHyphen()");

            string result = "";

            try
            {
                // The lookup already falls back to the code for unknown codes and to "" for an
                // unsupported language; the test on the next line tells those two cases apart from
                // a real description.
                string desc = getCodeTableDesc(tableName, tableCd, userLanguagePreference);
                // description derived with the code
                result = (StringUtil.isNotBlank(desc) && !string.Equals(desc, tableCd)) ? getHyphenatedDescription(tableCd, desc) : tableCd;
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in fetching CodeTableServiceImpl().getCodeTableDescWithHyphen() from database." + exception.Message, exception);
                throw new Exception("Exception while fetching CodeTableServiceImpl.getCodeTableDescWithHyphen() from database." + exception.Message, exception);
            }
            finally
            {
                //NOP
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getCodeTableDescWithHyphen()");
            return result;
        }


        /// <summary>
        /// This method returns the code and the description joined by a hyphen
        /// </summary>
        /// <param name="tableCd"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private static String getHyphenatedDescription(string tableCd, string result)
        {
            return tableCd + " - " + result;
        }

        /// <summary>
        ///  Method to fetch the list of Service Fee type dtos
        /// </summary>
        /// <returns></returns>List<CdSrvcFeeTypeDto>
        public List<CdSrvcFeeTypeDto> getCdSrvcFeeTypeDtoList()
        {
            Applogger.debug("Entering CodeTableServiceImpl.getCdSrvcFeeTypeDtoList()");

            List<CdSrvcFeeTypeDto> result = new List<CdSrvcFeeTypeDto>();
            try
            {
                // The empty list created above is replaced by the DAO's own return value, so a
                // null from the DAO reaches the caller as null.
                result = _CdSrvcFeeTypeDao.getCdSrvcFeeTypeDtoList();
            }
            catch (Exception exception)
            {
                // Here the whole exception is concatenated into the log message through its
                // ToString, rather than passed as a separate argument as in the code-table methods
                // above.
                Applogger.fatal("Exception in CodeTableServiceImpl.getCdSrvcFeeTypeDtoList():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.getCdSrvcFeeTypeDtoList():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getCdSrvcFeeTypeDtoList()");
            return result;
        }

        /// <summary>
        ///  Method to fetch the Service Fee type dto for the given service fee Admin Fee Type
        /// </summary>
        /// <param name="feetype"></param>
        /// <returns></returns>SrvcFeeTypeDto
        public CdSrvcFeeTypeDto FetchRecordByAdminFeeType(string feetype)
        {
            Applogger.debug("Entering CodeTableServiceImpl.FetchRecordByAdminFeeType()");

            CdSrvcFeeTypeDto result = null;
            try
            {
                // Returns the DAO's record for the admin fee type, or whatever the DAO returns
                // when nothing matches; the initial null is only a placeholder before the call.
                result = _CdSrvcFeeTypeDao.FetchRecordByAdminFeeType(feetype);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.FetchRecordByAdminFeeType():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.FetchRecordByAdminFeeType():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.FetchRecordByAdminFeeType()");
            return result;
        }

        /// <summary>
        /// Calls a different DAO query than getCdSrvcFeeTypeDtoList. What separates the two result
        /// sets is decided inside CdSrvcFeeTypeDao, not here.
        /// </summary>
        public List<CdSrvcFeeTypeDto> getAllCdSrvcFeeTypeDtoList()
        {
            Applogger.debug("Entering in CodeTableServiceImpl.getAllCdSrvcFeeTypeDtoList()");
            List<CdSrvcFeeTypeDto> result = new List<CdSrvcFeeTypeDto>();
            try
            {
                result = _CdSrvcFeeTypeDao.getAllCdSrvcFeeTypeDtoList();
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in fetching CodeTableServiceImpl().getAllCdSrvcFeeTypeDtoList() from database." + exception.Message, exception);
                throw new Exception("Exception while CodeTableServiceImpl.getAllCdSrvcFeeTypeDtoList() from database." + exception.Message, exception);
            }
            Applogger.debug("Ending CodeTableServiceImpl.getAllCdSrvcFeeTypeDtoList()");
            return result;
        }

        /// <summary>
        /// Returns the DAO's list as is; the new list assigned first is only returned if the DAO
        /// returns that same object, which never happens in this method's flow.
        /// </summary>
        public List<CdTVRCodeDto> getAllCdTvrCodeDtoList()
        {
            Applogger.debug("Entering in CodeTableServiceImpl.getAllCdTvrCodeDtoList()");

            List<CdTVRCodeDto> result = new List<CdTVRCodeDto>();
            try
            {
                result = _CdTVRCodeDao.getAllCdTvrCodeDtoList();
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in fetching CodeTableServiceImpl().getAllCdTvrCodeDtoList() from database." + exception.Message, exception);
                throw new Exception("Exception while CodeTableServiceImpl.getAllCdTvrCodeDtoList() from database." + exception.Message, exception);
            }

            Applogger.debug("Ending CodeTableServiceImpl.getAllCdTvrCodeDtoList()");
            return result;
        }

        /// <summary>
        /// Returns the DAO's boolean for the year, month and code triple. A false result always
        /// comes from the DAO, because a failure throws instead of falling back to the initial
        /// false.
        /// </summary>
        public bool getCdTvrCodeDto(int tvrYear, string tvrMonth, string tvrCode)
        {
            Applogger.debug("Entering in CodeTableServiceImpl.getCdTvrCodeDto()");

            bool result = false;
            try
            {
                result = _CdTVRCodeDao.getCdTvrCodeDto(tvrYear, tvrMonth, tvrCode);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in fetching CodeTableServiceImpl().getCdTvrCodeDto() from database." + exception.Message, exception);
                throw new Exception("Exception while CodeTableServiceImpl.getCdTvrCodeDto() from database." + exception.Message, exception);
            }
            Applogger.debug("Ending CodeTableServiceImpl.getCdTvrCodeDto()");
            return result;
        }

        /// <summary>
        /// The default-constructed dto is replaced by the DAO's return value, so when the DAO finds
        /// nothing the caller gets whatever the DAO returns, not an empty dto.
        /// </summary>
        public CdTVRCodeDto getCdTvrCodeDtoDetails(int tvrYear, string tvrMonth, string tvrCode)
        {
            Applogger.debug("Entering in CodeTableServiceImpl.getCdTvrCodeDtoDetails()");

            CdTVRCodeDto result = new CdTVRCodeDto();
            try
            {
                result = _CdTVRCodeDao.getCdTvrCodeDtoDetails(tvrYear, tvrMonth, tvrCode);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in fetching CodeTableServiceImpl().getCdTvrCodeDtoDetails() from database." + exception.Message, exception);
                throw new Exception("Exception while CodeTableServiceImpl.getCdTvrCodeDtoDetails() from database." + exception.Message, exception);
            }
            Applogger.debug("Ending CodeTableServiceImpl.getCdTvrCodeDtoDetails()");
            return result;
        }

        /// <summary>
        /// Fetch the dto
        /// </summary>
        /// <param name="feeType"></param>
        /// <returns></returns>
        public CdSrvcFeeTypeDto getCdSrvcTransDto(string feeType)
        {
            Applogger.debug("Entering CodeTableServiceImpl.getCdSrvcTransDto()");

            CdSrvcFeeTypeDto result = null;
            try
            {
                // Uses the DAO's getCdSrvcFeeTypeDto query, which is a different DAO call from the
                // FetchRecordByAdminFeeType query even though both take one fee-type string.
                result = _CdSrvcFeeTypeDao.getCdSrvcFeeTypeDto(feeType);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.getCdSrvcTransDto():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.getCdSrvcTransDto():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getCdSrvcTransDto()");
            return result;
        }

        /// <summary>
        /// This method returns county and zip based on provided jurisdiction and city name 
        /// </summary>
        /// <param name="city"></param>
        /// <param name="jur"></param>
        /// <returns></returns>
        public string[] getCityRelated(string city, string jur)
        {
            Applogger.debug("Entering CdTableServiceImpl.getCityRelated()");


            // The new DataSet is replaced by the DAO's. A null DataSet or one with no tables
            // throws on Tables[0], and the catch wraps that error.
            DataSet result = new DataSet();
            List<String> resultList = new List<String>();

            try
            {
                result = _CdCityDao.getCityRelated(city, jur);
                // Only the first row is read. When there is no row the array is empty, so callers
                // must check Length before indexing. The six entries follow the DAO query's column
                // order, positions 0 to 5, each trimmed.
                if (result.Tables[0].Rows.Count != 0)
                {
                    resultList.Add(result.Tables[0].Rows[0][0].ToString().Trim());
                    resultList.Add(result.Tables[0].Rows[0][1].ToString().Trim());
                    resultList.Add(result.Tables[0].Rows[0][2].ToString().Trim());
                    resultList.Add(result.Tables[0].Rows[0][3].ToString().Trim());
                    // Column 4 is mapped rather than copied: a blank value gives "", a trimmed "U"
                    // gives "US", and any other non-blank value, such as "C" or "X", gives "CA".
                    // The comparison is case-sensitive, so a lowercase "u" also yields "CA".
                    resultList.Add((StringUtil.isNotBlank(result.Tables[0].Rows[0][4].ToString())) ? ((result.Tables[0].Rows[0][4].ToString().Trim() == "U") ? "US" : "CA") : string.Empty);
                    resultList.Add(result.Tables[0].Rows[0][5].ToString().Trim());
                }
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CdTableServiceImpl.getCityRelated():" + exception);
                throw new Exception("Exception in CdTableServiceImpl.getCityRelated():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CdTableServiceImpl.getCityRelated()");
            return resultList.ToArray();
        }

        /// <summary>
        /// This method returns city and county based on provided jurisdiction and zip code
        /// </summary>
        /// <param name="zipCd"></param>
        /// <param name="jur"></param>
        /// <returns></returns>
        public string[] getZipRelated(string zipCd, string jur)
        {
            Applogger.debug("Entering CdTableServiceImpl.getZipRelated()");

            List<String> resultList = new List<String>();
            DataSet result = new DataSet();
            List<String> resultReturn = new List<String>();
            try
            {
                result = _CdPostalDao.getZipRelated(zipCd, jur);


                // Same shape as getCityRelated: an empty array when no row is found, otherwise six
                // trimmed values from the first row in the DAO's column order.
                if (result.Tables[0].Rows.Count != 0)
                {
                    resultReturn.Add(result.Tables[0].Rows[0][0].ToString().Trim());
                    resultReturn.Add(result.Tables[0].Rows[0][1].ToString().Trim());
                    resultReturn.Add(result.Tables[0].Rows[0][2].ToString().Trim());
                    resultReturn.Add(result.Tables[0].Rows[0][3].ToString().Trim());
                    // Uses the same column-4 mapping as getCityRelated: blank gives "", "U" gives
                    // "US", and anything else gives "CA".
                    resultReturn.Add((StringUtil.isNotBlank(result.Tables[0].Rows[0][4].ToString())) ? ((result.Tables[0].Rows[0][4].ToString().Trim() == "U") ? "US" : "CA") : string.Empty);
                    resultReturn.Add(result.Tables[0].Rows[0][5].ToString().Trim());

                }
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CdTableServiceImpl.getZipRelated():" + exception);
                throw new Exception("Exception in CdTableServiceImpl.getZipRelated():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CdTableServiceImpl.getZipRelated()");
            return resultReturn.ToArray();
        }
        /// <summary>
        /// Returns the trimmed first column of each row the county DAO finds for the prefix, count,
        /// context key and numeric jurisdiction code, in the order the DAO returns them.
        /// </summary>
        public string[] GetContextCountyList(string prefixText, int count, string contextKey, int jurCd)
        {
            Applogger.debug("Entering CdTableServiceImpl.GetContextCountyList()");
            List<String> countySearchList = new List<String>();

            try
            {
                // A count of zero becomes 10 before the query. Negative counts are passed to the
                // DAO unchanged.
                if (count == 0)
                {
                    count = 10;
                }

                // A null prefix, or exactly the literal "xyz" (case-sensitive Equals), returns an
                // empty array before any query. This early return inside the try skips the exit
                // debug log.
                if ((prefixText == null) || (prefixText.Equals("xyz")))
                {

                    return new string[] { };
                }

                DataSet allCountyTable = _CdCountyDao.GetContextCountyList(prefixText, count, contextKey, jurCd);

                // A null DataSet yields an empty array, but a DataSet with no tables throws on
                // Tables[0] and is wrapped.
                if (allCountyTable != null)
                {
                    foreach (DataRow dr in allCountyTable.Tables[0].Rows)
                    {
                        countySearchList.Add(dr[0].ToString().Trim());
                    }
                }
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CdTableServiceImpl.GetContextCountyList():" + exception);
                throw new Exception("Exception in CdTableServiceImpl.GetContextCountyList():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CdTableServiceImpl.GetContextCountyList()");
            return countySearchList.ToArray();
        }

        /// <summary>
        /// This method returns city name and zip code based on provided county name
        /// </summary>
        /// <param name="county"></param>
        /// <returns></returns>
        public string[] getCountyRelated(string county)
        {
            Applogger.debug("Entering CdTableServiceImpl.getCountyRelated()");

            List<String> resultSetList = new List<String>();

            try
            {
                // The county is passed to the DAO as given. Only the first row's first two columns
                // are returned, trimmed; no row gives an empty array.
                DataSet allCountyTable = _CdCountyDao.getCountyRelated(county);
                if (allCountyTable.Tables[0].Rows.Count != 0)
                {
                    resultSetList.Add(allCountyTable.Tables[0].Rows[0][0].ToString().Trim());
                    resultSetList.Add(allCountyTable.Tables[0].Rows[0][1].ToString().Trim());

                }
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CdTableServiceImpl.getCountyRelated():" + exception);
                throw new Exception("Exception in CdTableServiceImpl.getCountyRelated():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CdTableServiceImpl.getCountyRelated()");
            return resultSetList.ToArray();
        }

        /// <summary>
        /// This method returns List of city based on the prefext text provided
        /// </summary>
        /// <param name="prefixText"></param>
        /// <param name="count"></param>
        /// <param name="contextKey"></param>
        /// <returns></returns>
        public string[] GetContextCityList(string prefixText, int count, string contextKey, string jur)
        {
            Applogger.debug("Entering CdTableServiceImpl.GetContextCityList()");

            List<String> citySearchList = new List<String>();

            try
            {
                // Same defaults as GetContextCountyList: a zero count becomes 10, and a null or
                // "xyz" prefix returns an empty array at once. The jurisdiction is a string here,
                // not an int.
                if (count == 0)
                {
                    count = 10;
                }

                if ((prefixText == null) || (prefixText.Equals("xyz")))
                {

                    return new string[] { };
                }

                DataSet allCityTable = _CdCityDao.GetContextCityList(prefixText, count, contextKey, jur);

                if (allCityTable != null)
                {
                    // The first column of every returned row is trimmed and kept in DAO order.
                    // Duplicates are not removed here.
                    foreach (DataRow dr in allCityTable.Tables[0].Rows)
                    {
                        citySearchList.Add(dr[0].ToString().Trim());
                    }
                }
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CdTableServiceImpl.GetContextCityList():" + exception);
                throw new Exception("Exception in CdTableServiceImpl.GetContextCityList():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CdTableServiceImpl.GetContextCityList()");
            return citySearchList.ToArray();
        }
        /// <summary>
        /// This method returns List of zip codes based on the prefext text provided
        /// </summary>
        /// <param name="prefixText"></param>
        /// <param name="count"></param>
        /// <param name="contextKey"></param>
        /// <returns></returns>
        public string[] GetContextZipList(string prefixText, int count, string contextKey, string jur)
        {
            Applogger.debug("Entering CdTableServiceImpl.GetContextZipList()");

            List<String> zipSearchList = new List<String>();

            try
            {
                // Same defaults as the other context list methods: a zero count becomes 10, and a
                // null or "xyz" prefix returns an empty array.
                if (count == 0)
                {
                    count = 10;
                }

                if ((prefixText == null) || (prefixText.Equals("xyz")))
                {

                    return new string[] { };
                }

                // Prefixes longer than five characters are cut to their first five, so "123456789"
                // is queried as "12345"; shorter prefixes go through unchanged. The cut comes
                // after the null check, so Length is never read on null.
                if (prefixText.Length > 5)
                    prefixText = prefixText.Substring(0, 5);

                DataSet allZipTable = _CdPostalDao.GetContextZipList(prefixText, count, contextKey, jur);

                if (allZipTable != null)
                {
                    foreach (DataRow dr in allZipTable.Tables[0].Rows)
                    {
                        zipSearchList.Add(dr[0].ToString().Trim());
                    }
                }
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CdTableServiceImpl.GetContextZipList():" + exception);
                throw new Exception("Exception in CdTableServiceImpl.GetContextZipList():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CdTableServiceImpl.GetContextZipList()");
            return zipSearchList.ToArray();
        }
        /// <summary>
        /// This method checks the zip and city and county validity
        /// </summary>
        /// <param name="zip"></param>
        /// <param name="city"></param>
        /// <param name="county"></param>
        /// <param name="jurisdiction"></param>
        /// <returns></returns>
        public bool checkZipCountyAndCityValidity(string zip, string city, string county, string jurisdiction)
        {
            Applogger.debug("Entering CdTableServiceImpl.checkZipCountyAndCityValidity()");

            bool result = false;

            try
            {
                // Each argument that StringUtil.isBlank reports as blank is replaced by
                // string.Empty, so the DAO never receives null. Non-blank values are passed
                // untrimmed, so " 12345" reaches the DAO with its leading space.
                result = _CdPostalDao.checkZipCountyAndCityValidity((StringUtil.isBlank(zip)) ? string.Empty : zip, (StringUtil.isBlank(city)) ? string.Empty : city, (StringUtil.isBlank(county)) ? string.Empty : county, (StringUtil.isBlank(jurisdiction)) ? string.Empty : jurisdiction);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CdTableServiceImpl.checkZipCountyAndCityValidity():" + exception);
                throw new Exception("Exception in CdTableServiceImpl.checkZipCountyAndCityValidity():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CdTableServiceImpl.checkZipCountyAndCityValidity()");
            return result;
        }


        /// <summary>
        /// This method checks the zip and city  validity
        /// </summary>
        /// <param name="zip"></param>
        /// <param name="city"></param>
        /// <param name="jurisdiction"></param>
        /// <returns></returns>
        public bool checkZipAndCityValidity(string zip, string city, string jurisdiction)
        {
            Applogger.debug("Entering CdTableServiceImpl.checkZipAndCityValidity()");

            bool result = false;

            try
            {
                // Same blank-to-empty rule as checkZipCountyAndCityValidity, with no county
                // argument. The boolean is the DAO's answer, since errors throw instead of
                // returning false.
                result = _CdPostalDao.checkZipAndCityValidity((StringUtil.isBlank(zip)) ? string.Empty : zip, (StringUtil.isBlank(city)) ? string.Empty : city, (StringUtil.isBlank(jurisdiction)) ? string.Empty : jurisdiction);

            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CdTableServiceImpl.checkZipAndCityValidity():" + exception);
                throw new Exception("Exception in CdTableServiceImpl.checkZipAndCityValidity():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CdTableServiceImpl.checkZipAndCityValidity()");
            return result;
        }

        /// <summary>
        /// Returns the assigned and unassigned functions for the selected assumed roles
        /// </summary>
        /// <param name="selectedAssumeRole"></param>
        /// <returns></returns>
        public CelticMap getFunctionsForAssumeRole(Int32[] selectedAssumeRole)
        {
            Applogger.debug("Entering CodeTableServiceImpl.getFunctionsForAssumeRole()");

            // The result is a CelticHashMap holding two lists under fixed keys; both lists start
            // empty and are filled by the two passes below.
            CelticMap result = new CelticHashMap();
            List<MenuComponent> assignedTabs = new List<MenuComponent>();
            List<MenuComponent> unAssignedTabs = new List<MenuComponent>();
            try
            {
                // The selected role IDs are joined into one comma-separated string by StringUtil,
                // and that same string is reused for every DAO call below.
                string selectedRoleIds = StringUtil.getCommaSeparatedStringFromArray(selectedAssumeRole);
                // First pass: the apps linked to the selected roles. Each one is asked for the
                // menu entries assigned to those roles (flag true). An app with no such entries is
                // left out, so every component in assignedTabs has at least one entry.
                List<CdAppDto> assignedApps = _CdAppDao.searchByRoleIds(selectedRoleIds);

                // Assigned Tabs
                foreach (CdAppDto appDto in assignedApps)
                {
                    List<MenuListVo> assignedMenuList = _CdTabDao.searchByRolesAppType(selectedRoleIds, appDto.AppId,true);
                    if (assignedMenuList.Count > 0)
                    {
                        MenuComponent menuComponent = new MenuComponent();
                        menuComponent.AppType = appDto.AppId;
                        menuComponent.AppTypeDesc = appDto.AppDesc;
                        menuComponent.MenuList = assignedMenuList;
                        assignedTabs.Add(menuComponent);
                    }
                }
                // Unassigned Tabs
                List<CdAppDto> appDtos = _CdAppDao.searchByRoleIds("");
                foreach (CdAppDto appDto in appDtos)
                {
                    List<MenuListVo> unAssignedMenuList = _CdTabDao.searchByRolesAppType(selectedRoleIds, appDto.AppId.Trim(), false);
                    if (unAssignedMenuList.Count > 0)
                    {
                        MenuComponent menuComponent = new MenuComponent();
                        menuComponent.AppType = appDto.AppId;
                        menuComponent.AppTypeDesc = appDto.AppDesc;
                        menuComponent.MenuList = unAssignedMenuList;
                        unAssignedTabs.Add(menuComponent);
                    }
                }

                // Callers read the two lists by these exact keys. Both keys are present whenever
                // the method returns normally, even when a list is empty.
                result.put("ASSIGNED_TAB", assignedTabs);
                result.put("UNASSIGNED_TAB", unAssignedTabs);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.getFunctionsForAssumeRole():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.getFunctionsForAssumeRole():" + exception.Message, exception);
            }
            finally
            {
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getFunctionsForAssumeRole()");
            return result;

        }

        /// <summary>
        /// Returns all the PayTypeDtos
        /// </summary>
        /// <returns></returns>
        public List<CdPayTypeDto> getPayTypeDtos(SessionContext context)
        {
            Applogger.debug("Entering CodeTableServiceImpl.List<CdPayTypeDto>getPayTypeDtos()");

            List<CdPayTypeDto> result = null;
            try
            {
                // Passes the session context straight to ICdTabQueryService; a null list from that
                // service is returned as null.
                result = _CdTabQueryService.getPayTypeDtos(context);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.List<CdPayTypeDto>getPayTypeDtos():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.List<CdPayTypeDto>getPayTypeDtos():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.List<CdPayTypeDto>getPayTypeDtos()");
            return result;

        }

        /// <summary>
        /// Returns all the PayTypeDtos
        /// </summary>
        /// <returns></returns>
        public List<CdPayTypeDto> getPayTypeDtosWithoutOrderBy(SessionContext context)
        {
            Applogger.debug("Entering CodeTableServiceImpl.List<CdPayTypeDto>getPayTypeDtosWithoutOrderBy()");

            List<CdPayTypeDto> result = null;
            try
            {
                // Same delegation as getPayTypeDtos, through the service's unordered variant; any
                // ordering is left to that service.
                result = _CdTabQueryService.getPayTypeDtosWithoutOrderBy(context);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.List<CdPayTypeDto>getPayTypeDtosWithoutOrderBy():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.List<CdPayTypeDto>getPayTypeDtosWithoutOrderBy():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.List<CdPayTypeDto>getPayTypeDtosWithoutOrderBy()");
            return result;

        }

        /// <summary>
        /// Returns CdPayTypeDto for the given payType and effDate
        /// </summary>
        /// <param name="payType"></param>
        /// <param name="effDate"></param>
        /// <returns></returns>
        public CdPayTypeDto getCdPayTypeDto(string payType, DateTime effDate)
        {
            Applogger.debug("Entering CodeTableServiceImpl.getCdPayTypeDto()");

            CdPayTypeDto result = null;
            try
            {
                // The DAO overload takes effDate before payType, the reverse of this method's
                // parameter order.
                result = _CdPayTypeDao.getCdPayTypeDto(effDate, payType);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.getCdPayTypeDto():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.getCdPayTypeDto():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getCdPayTypeDto()");
            return result;
        }

        /// <summary>
        /// Returns CdPayTypeDto for the given payType
        /// </summary>
        /// <param name="payType"></param>
        /// <returns></returns>
        public CdPayTypeDto getCdPayTypeDto(string payType)
        {
            Applogger.debug("Entering CodeTableServiceImpl.getCdPayTypeDto()");
            CdPayTypeDto result = null;
            try
            {
                // Without a date, which record matches the pay type is decided entirely by the DAO
                // query.
                result = _CdPayTypeDao.getCdPayTypeDto(payType);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.getCdPayTypeDto():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.getCdPayTypeDto():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getCdPayTypeDto()");
            return result;
        }
        
        /// <summary>
        /// Gives code, hyphen and name with no spaces, so "AB" with the name "Alpha" gives
        /// "AB-Alpha", unlike the " - " separator in getHyphenatedDescription. A blank name returns
        /// the code alone. There is no logging or try/catch, so DAO exceptions reach the caller
        /// unwrapped.
        /// </summary>
        public string getJurisDescription(string juris)
        {
            string name = _CdJurDao.getIrpJurName(juris);
            return (StringUtil.isNotBlank(name)) ? juris + "-" + name : juris;
        }


        /// <summary>
        /// Method to retrieve database query is connected to from web.config
        /// </summary>
        /// <returns></returns>
        public string GetDatabase()
        {
            Applogger.debug("Entering CodeTableServiceImpl.GetDatabase()");
            string msg = string.Empty;
            try
            {
                // Returns the string CodeTableDao reports. The initial string.Empty is never
                // returned on failure, because failures rethrow.
                msg = _CodeTableDao.GetDatabase();
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.GetDatabase():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.GetDatabase():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.GetDatabase()");
            return msg;
        }
        /// <summary>
        /// Method to retrieve database query is connected to from web.config
        /// </summary>
        /// <returns></returns>
        public string GetCodeTableDatabase()
        {
            Applogger.debug("Entering CodeTableServiceImpl.GetCodeTableDatabase()");
            string msg = string.Empty;
            try
            {
                // Same pattern as GetDatabase, through the DAO's code-table variant.
                msg = _CodeTableDao.GetCodeTableDatabase();
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.GetCodeTableDatabase():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.GetCodeTableDatabase():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.GetCodeTableDatabase()");
            return msg;
        }

        /// <summary>
        ///Method to retrieve database query is connected to from web.config
        /// </summary>
        /// <returns></returns>
        public string GetTranscationDatabase()
        {
            Applogger.debug("Entering CodeTableServiceImpl.GetTranscationDatabase()");
            string msg = string.Empty;
            try
            {
                // Same pattern as GetDatabase, through the DAO's transaction variant.
                msg = _CodeTableDao.GetTranscationDatabase();
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.GetTranscationDatabase():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.GetTranscationDatabase():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.GetTranscationDatabase()");
            return msg;
        }

        /// <summary>
        /// Method to retrieve database query is connected to from web.config
        /// </summary>
        /// <returns></returns>
        public string GetCViewDatabase1()
        {
            Applogger.debug("Entering CodeTableServiceImpl.GetCViewDatabase1()");
            string msg = string.Empty;
            try
            {
                // Same pattern as GetDatabase, through the DAO's first view variant.
                msg = _CodeTableDao.GetCViewDatabase1();
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.GetCViewDatabase1():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.GetCViewDatabase1():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.GetCViewDatabase1()");
            return msg;
        }

        /// <summary>
        /// Method to retrieve database query is connected to from web.config
        /// </summary>
        /// <returns></returns>
        public string GetCViewDatabase2()
        {
            Applogger.debug("Entering CodeTableServiceImpl.GetCViewDatabase2()");
            string msg = string.Empty;
            try
            {
                // Same pattern as GetDatabase, through the DAO's second view variant.
                msg = _CodeTableDao.GetCViewDatabase2();
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.GetCViewDatabase2():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.GetCViewDatabase2():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.GetCViewDatabase2()");
            return msg;
        }

        public List<CodeTableDto> GetCDCodeSFScreenSection(string ScreenCode)
        {
            Applogger.debug("Entering CodeTableServiceImpl.GetCDCodeSFScreenSection()");

            List<CodeTableDto> result = new List<CodeTableDto>();

            try
            {
                // The screen code is passed through as is; the returned list is whatever the DAO
                // builds, with no filtering here.
                result = _CodeTableDao.GetCDCodeSFScreenSection(ScreenCode);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.GetCDCodeSFScreenSection():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.GetCDCodeSFScreenSection():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.GetCDCodeSFScreenSection()");

            return result;
        }
        /// <summary>
        /// Method to fetch the load types for a single trip permit from the permit definition
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public List<CodeTableDto> getLoadTypesforSingleTripFromPermitDef(string baseJuris, string permitCode, int propId, int PermitSeqNbr, string tableName)
        {
            Applogger.debug("Entering in CodeTableServiceImpl.getLoadTypesforSingleTripFromPermitDef()");

            List<CodeTableDto> result = new List<CodeTableDto>();

            try
            {
                // All five arguments go straight to the DAO in the same order. tableName is a
                // parameter of that query, not a lookup through getCodeTableCache, so nothing here
                // is cached.
                result = _CodeTableDao.getLoadTypesforSingleTripFromPermitDef(baseJuris, permitCode, propId, PermitSeqNbr, tableName);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in fetching CodeTableServiceImpl().getLoadTypesforSingleTripFromPermitDef() from database." + exception.Message, exception);
                throw new Exception("Exception while CodeTableServiceImpl.getLoadTypesforSingleTripFromPermitDef() from database." + exception.Message, exception);
            }

            Applogger.debug("Ending CodeTableServiceImpl.getLoadTypesforSingleTripFromPermitDef()");
            return result;
        }

        public List<CodeTableDto> getAllFromCodeTable(string tableName)
        {
            Applogger.debug("Entering in CodeTableServiceImpl.getAllFromCodeTable()");

            List<CodeTableDto> result = new List<CodeTableDto>();

            try
            {
                // Returns full CodeTableDto rows straight from the DAO, bypassing
                // getCodeTableCache, so even names listed in tablesForCache reach the database on
                // each call.
                result = _CodeTableDao.getAllFromCodeTable(tableName);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in fetching CodeTableServiceImpl().getAllFromCodeTable() from database." + exception.Message, exception);
                throw new Exception("Exception while CodeTableServiceImpl.getAllFromCodeTable() from database." + exception.Message, exception);
            }

            Applogger.debug("Ending CodeTableServiceImpl.getAllFromCodeTable()");
            return result;
        }

        public CodeTableDto getCodeTableCd(string tableName, string tableE)
        {
            Applogger.debug("Entering in CodeTableServiceImpl.getCodeTableCd()");

            CodeTableDto result = null;
            try
            {
                // Queries the DAO on every call, apart from the dictionary cache. The second
                // argument is passed as the DAO's search value and the single dto it returns comes
                // back as is.
                result = _CodeTableDao.getCodeTableCd(tableName, tableE);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in fetching CodeTableServiceImpl().getCodeTableCd() from database." + exception.Message, exception);
                throw new Exception("Exception while fetching CodeTableServiceImpl.getCodeTableCd() from database." + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getCodeTableCd()");
            return result;
        }

        public CodeTableDto getCodeTableDtoByCode(string tableName, string tablecd)
        {
            Applogger.debug("Entering in CodeTableServiceImpl.getCodeTableDtoByCode()");

            CodeTableDto result = null;
            try
            {
                // Also a direct DAO query; unlike getCodeTableDesc, an unknown code does not fall
                // back to the code string but yields whatever the DAO returns.
                result = _CodeTableDao.getCodeTableDtoByCode(tableName, tablecd);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in fetching CodeTableServiceImpl().getCodeTableDtoByCode() from database." + exception.Message, exception);
                throw new Exception("Exception while fetching CodeTableServiceImpl.getCodeTableDtoByCode() from database." + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getCodeTableDtoByCode()");
            return result;
        }

        /// <summary>
        /// Method to fetch CodeTable Dto by TableF.
        /// </summary>
        /// <param name="tableName">string</param>
        /// <param name="tableF">string</param>
        public CodeTableDto getCodeTableByTableF(string tableName, string tableF)
        {
            Applogger.debug("Entering CodeTableServiceImpl.getCodeTableByTableF()");
            CodeTableDto result = null;
            try
            {
                // Direct DAO lookup by table name and the tableF value, independent of the cached
                // dictionaries.
                result = _CodeTableDao.getCodeTableByTableF(tableName, tableF);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.getCodeTableByTableF():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.getCodeTableByTableF():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getCodeTableByTableF()");
            return result;
        }

        /// <summary>
        /// Method to fetch the list of banks.
        /// </summary>
        public List<CdBanksDto> getCdBanksList()
        {
            Applogger.debug("Entering CodeTableServiceImpl.getCdBanksList()");
            List<CdBanksDto> result = new List<CdBanksDto>();
            try
            {
                // The list is whatever getAllBanksList returns; the empty list assigned first is
                // replaced by that result.
                result = _CdBanksDao.getAllBanksList();
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.getCdBanksList():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.getCdBanksList():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getCdBanksList()");
            return result;
        }

        public CdGlCodeDto getCdGlCodeByFeeType(string feeType)
        {
            Applogger.debug("Entering CodeTableServiceImpl.getCdGlCodeByFeeType()");
            CdGlCodeDto result = new CdGlCodeDto();
            try
            {
                // The default-constructed dto is replaced by the DAO's result, so callers get
                // exactly what the DAO returns for the fee type.
                result = _CdGlCodeDao.getCdGlCodeByFeeType(feeType);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.getCdGlCodeByFeeType():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.getCdGlCodeByFeeType():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getCdGlCodeByFeeType()");
            return result;
        }

        /// <summary>
        /// Method to fetch all effective CdGlCodeDtos
        /// </summary>
        /// <returns></returns>
        public List<CdGlCodeDto> getAllEffectiveCdGlCodeDtos(DateTime currentDate)
        {
            Applogger.debug("Entering CodeTableServiceImpl.getAllEffectiveCdGlCodeDtos()");
            List<CdGlCodeDto> result = null;
            try
            {
                // currentDate comes from the caller and is not read from the clock here, so the
                // DAO's effective-date filter uses whatever date is passed.
                result = _CdGlCodeDao.getAllEffectiveCdGlCodeDtos(currentDate);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.getAllEffectiveCdGlCodeDtos():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.getAllEffectiveCdGlCodeDtos():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getAllEffectiveCdGlCodeDtos()");
            return result;
        }

        public CdInventoryDto getCdInventoryDto(string appType, string inventoryType)
        {
            Applogger.debug("Entering CodeTableServiceImpl.getCdInventoryDto()");
            CdInventoryDto result = null;
            try
            {
                // The two-argument overload filters by app type and inventory type; the
                // one-argument overload below filters by inventory type alone.
                result = _CodeTableDao.getCdInventoryDto(appType, inventoryType);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.getCdInventoryDto():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.getCdInventoryDto():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getCdInventoryDto()");
            return result;
        }

        public List<CdInventoryDto> getCdInventoryDtoList()
        {
            Applogger.debug("Entering in CodeTableServiceImpl.getCdInventoryDtoList()");

            List<CdInventoryDto> result = new List<CdInventoryDto>();

            try
            {
                // Returns the DAO's list unchanged, with no filtering or ordering here.
                result = _CodeTableDao.getCdInventoryDtoList();
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.getCdInventoryDtoList():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.getCdInventoryDtoList():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getCdInventoryDtoList()");

            return result;
        }

        public CdInventoryDto getCdInventoryDto(string inventoryType)
        {
            Applogger.debug("Entering CodeTableServiceImpl.getCdInventoryDto()");
            CdInventoryDto result = null;
            try
            {
                // Single-key lookup; which record wins when several share the inventory type is
                // decided by the DAO.
                result = _CodeTableDao.getCdInventoryDto(inventoryType);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.getCdInventoryDto():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.getCdInventoryDto():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getCdInventoryDto()");
            return result;
        }

        public List<McsIrStagFeeCalcDto> getStagRateFeeCalcDtos()
        {
            Applogger.debug("Entering CodeTableServiceImpl.getStagRateFeeCalcDtos()");
            List<McsIrStagFeeCalcDto> result = null;
            try
            {
                // Returns the DAO's list, which stays null here only if the DAO returns null.
                result = _CodeTableDao.getStagRateFeeCalcDtos();
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.getStagRateFeeCalcDtos():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.getStagRateFeeCalcDtos():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getStagRateFeeCalcDtos()");
            return result;
        }

        public List<McsIrStagRateDto> getStagRateDtosForFeeChangeId(string feeChangeId, DateTime feeEffDate)
        {
            Applogger.debug("Entering CodeTableServiceImpl.getStagRateDtosForFeeChangeId()");
            List<McsIrStagRateDto> result = null;
            try
            {
                // Both the fee-change id and the effective date are passed to the DAO unchanged.
                result = _CodeTableDao.getStagRateDtosForFeeChangeId(feeChangeId, feeEffDate);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.getStagRateDtosForFeeChangeId():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.getStagRateDtosForFeeChangeId():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getStagRateDtosForFeeChangeId()");
            return result;
        }

        /// <summary>
        /// Method to retreive list of SelectListItemVo used in the UI in the form of the drop down
        /// </summary>
        /// <param name="tableName"></param>The table name from which data to be retreived
        /// <returns></returns>List<SelectListItemVo>
        public List<SelectListItemVo> getCodeTableSelectListItems(string tableName, SessionContext sessionContext)
        {
            Applogger.debug("Entering CodeTableServiceImpl.getCodeTableSelectListItems()");

            List<SelectListItemVo> result = new List<SelectListItemVo>();

            try
            {
                // The language defaults to the literal "E" unless the session has a non-blank
                // preference. The session itself is also handed to the three-argument overload.
                string langpref = "E";
                if (sessionContext != null && StringUtil.isNotBlank(sessionContext.UserLanguagePref))
                {
                    langpref = sessionContext.UserLanguagePref;
                }
                result = getCodeTableSelectListItems(tableName, langpref, sessionContext);
            }
            catch (Exception exception)
            {
                // The overload wraps its own errors, so an exception caught here is wrapped a
                // second time.
                Applogger.fatal("Exception in CodeTableServiceImpl.getCodeTableSelectListItems():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.getCodeTableSelectListItems():" + exception.Message, exception);
            }
            finally
            {

            }
            Applogger.debug("Exiting CodeTableServiceImpl.getCodeTableSelectListItems()");
            return result;
        }

        /// <summary>
        /// Method to retreive list of SelectListItemVo used in the UI in the form of the drop down
        /// </summary>
        /// <param name="tableName"></param>The table name from which data to be retreived
        /// <returns></returns>List<SelectListItemVo>
        public List<SelectListItemVo> getCodeTableSelectListItems(string tableName, string UserLanguagePreference, SessionContext sessionContext)
        {
            Applogger.debug("Entering CodeTableServiceImpl.getCodeTableSelectListItems()");

            List<SelectListItemVo> result = new List<SelectListItemVo>();

            try
            {
                string Lang = "E";
                if (sessionContext != null)
                {
                    Lang = sessionContext.UserLanguagePref;
                }
                // The UserLanguagePreference argument sets the language of the texts. Items follow
                // the enumeration order of the dictionary from getAllCodeTable, and an unsupported
                // preference gives an empty list.
                Dictionary<string, string> codeTables = getAllCodeTable(tableName, UserLanguagePreference);

                foreach (KeyValuePair<string, string> codeTablePair in codeTables)
                {
                    // For key "RED" and description "Red" the item has Text "RED - Red" and Value
                    // "RED", so the stored value is always the bare code.
                    SelectListItemVo value = new SelectListItemVo()
                    {
                        Text = getHyphenatedDescription(codeTablePair.Key, codeTablePair.Value),
                        Value = codeTablePair.Key
                    };
                    result.Add(value);
                }
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.getCodeTableSelectListItems():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.getCodeTableSelectListItems():" + exception.Message, exception);
            }
            finally
            {

            }
            Applogger.debug("Exiting CodeTableServiceImpl.getCodeTableSelectListItems()");
            return result;
        }

        public List<CdLicInsuranceCompanyDto> getInsuranceComapnyNameDto()
        {
            Applogger.debug("Entering CodeTableServiceImpl.getInsuranceComapnyNameDto()");
            List<CdLicInsuranceCompanyDto> result = new List<CdLicInsuranceCompanyDto>();
            try
            {
                // Returns the DAO's list of insurance company dtos as is.
                result = _CodeTableDao.getInsuranceComapnyNameDto();
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.getInsuranceComapnyNameDto():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.getInsuranceComapnyNameDto():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.getInsuranceComapnyNameDto()");
            return result;
        }

        /// <summary>
        /// Method to get the list of InsurerName
        /// </summary>
        /// <param name="prefixText"></param>
        /// <param name="count"></param>
        /// <returns> string[] </returns>
        public string[] GetInsurerName(string prefixText, int count)
        {
            Applogger.debug("Entering CodeTableServiceImpl.GetInsurerName()");
            List<string> insurers = new List<string>();
            try
            {
                // The DAO result is copied with ToList; a null sequence from the DAO makes ToList
                // throw ArgumentNullException, which is wrapped. count is passed as given, with
                // none of the zero-to-10 default used by the context list methods.
                insurers = _CodeTableDao.GetInsurerName(prefixText, count).ToList();
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in CodeTableServiceImpl.GetInsurerName():" + exception);
                throw new Exception("Exception in CodeTableServiceImpl.GetInsurerName():" + exception.Message, exception);
            }
            Applogger.debug("Exiting CodeTableServiceImpl.GetInsurerName()");
            return insurers.ToArray();
        }

        /// <summary>
        /// This method returns code with description
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="userLanguagePreference"></param>
        /// <param name="formTypeInd"></param>
        /// <returns></returns>
        public string getCodeWithDescription(string tableName, string UserLanguagePreference,string formTypeInd)
        {
            var result = string.Empty;

            // Has no try/catch of its own; failures arrive already wrapped by getAllCodeTable.
            Dictionary<string, string> codeTables = getAllCodeTable(tableName, UserLanguagePreference);

            if (StringUtil.IsNotNull(codeTables))
            {
                // Picks the first entry whose key contains formTypeInd as a substring (ordinal,
                // case-sensitive), in the dictionary's enumeration order. With keys "A1" and "B12"
                // and formTypeInd "1", the result is whichever of the two is enumerated first. A
                // null formTypeInd makes Contains throw ArgumentNullException, unwrapped here.
                KeyValuePair<string, string> codeValue = codeTables.Where(i=>i.Key.Contains(formTypeInd)).Select(i => new KeyValuePair<string, string>(i.Key, i.Value)).FirstOrDefault();
                // With no match, FirstOrDefault gives a default KeyValuePair whose Key is null, so
                // the result stays string.Empty. A match renders "key - value", the same layout
                // getHyphenatedDescription produces.
                if (StringUtil.IsNotNull(codeValue.Key))
                    result = string.Format("{0} - {1}", codeValue.Key, codeValue.Value);
            }
            return result;
        }
    }
}
