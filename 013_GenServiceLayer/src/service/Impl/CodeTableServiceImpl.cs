/*
 * Serves code-table lookup values to the web layer. Each row is found by a table name and a code
 * and carries two descriptions, and results come back as DTOs, description strings, dropdown
 * ListItems or code-to-description dictionaries. The DTO and list methods call the DAO on every
 * call. The dictionary-based methods (getAllCodeTables, getCodeTableDtosByListOfTableName, the
 * three-argument getCodeTableDesc and getCodeTableDescWithHyphen) go through getCodeTableCache,
 * which keeps the dictionaries of listed tables in the ASP.NET application cache. The language
 * comes from an explicit argument or from the session's UserLanguagePref. Failures are logged at
 * fatal level and rethrown wrapped, with the original exception kept as the inner one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using GenDataLayer.Dao;
using GenUtil;
using GenUtil.Dto;
using GenUtil.Util;
using static GenUtil.Util.Constants;

namespace GenServiceLayer.service.Impl
{
    /// <summary>
    /// The only per-instance state is the DAO reference. The cache lives in HttpRuntime.Cache, so
    /// cached tables are shared by every instance in the application domain.
    /// </summary>
    public class CodeTableServiceImpl : CodeTableService
    {
        /// <summary>
        /// Set once in the constructor. GetCDCodeSFScreenSection and
        /// getLoadTypesforSingleTripFromPermitDef do not use it and ask GenDaoFactory for a DAO
        /// again on each call.
        /// </summary>
        private CodeTableDao codeTableDao;

        /// <summary>
        /// Shared by all instances. Most methods log entry and exit at debug level and failures at
        /// fatal level.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(CodeTableServiceImpl));
        /// <summary>
        /// Tables whose code-to-description dictionaries getCodeTableCache stores in the
        /// application cache. A table not named here is read from the database on every dictionary
        /// lookup. For a listed table, rows edited in the database afterwards are not seen until
        /// the configuration file behind the cache dependency changes or the application domain
        /// restarts.
        /// </summary>
        private static string[] tablesForCache = { "ACCSTS",
                                                   "ACSLVL",
                                                   "AUDBATCH",
                                                   "BATCSTAT",
                                                   "BDYSTYL",
                                                   "BLDOCTYP",
                                                   "COLOUR",
                                                   "COMMCLS",
                                                   "DELRSNS",
                                                   "DELTYPE",
                                                   "DOCSTAT",
                                                   "ENTBATCH",
                                                   "ENTCLSTS",
                                                   "ENTMDULE",
                                                   "FLTSTS",
                                                   "FLTTYPE",
                                                   "FUELTYPE",
                                                   "IACCSTS",
                                                   "INETCD",
                                                   "LEDREP",
                                                   "RESNCODE",
                                                   "RFNDSTS",
                                                   "RFNDTYPE",
                                                   "SUPPSTS",
                                                   "SUPPTYPE",
                                                   "LANGPREF"
                                                 };

        /// <summary>
        /// Every instance built this way holds its own DAO reference for its lifetime.
        /// </summary>
        public CodeTableServiceImpl()
        {
            codeTableDao = GenDaoFactory.getCodeTableDao();
        }
        // Get Codtable stuff
        public ArrayList getFieldOptionsFor(string field)
        {
            logger.debug("Entering in CodeTableServiceImpl.getFieldOptionsFor()");
            ArrayList arrayList = new ArrayList();
            try
            {
                // The empty list created above is replaced by whatever the DAO returns, so a null
                // from the DAO reaches the caller as null.
                arrayList = codeTableDao.getOptionsFor(field);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CodeTableServiceImpl().getFieldOptionsFor() from database." + ex.Message, ex);
                // Any DAO failure is logged and rethrown as BusinessException with the original as
                // its inner exception, so the caller never gets a partial list.
                throw new BusinessException("Exception while fetching CodeTableServiceImpl.getFieldOptionsFor() from database." + ex.Message, ex);
            }
            logger.debug("Exiting CodeTableServiceImpl.getFieldOptionsFor()");
            return arrayList;
        }

        // Get Codtable desc
        public CodeTableDto getCodeTableDesc(string tableName, string tableCd)
        {
            logger.debug("Entering in CodeTableServiceImpl.getCodeTableDesc()");
            CodeTableDto codeTableDto = null;
            try
            {
                // Returns the DAO's DTO unchanged, null included, and bypasses the cache. The
                // three-argument getCodeTableDesc below reads the cached dictionary instead and
                // returns a string.
                codeTableDto = codeTableDao.getCodeTableDesc(tableName, tableCd);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CodeTableServiceImpl().getCodeTableDesc() from database." + ex.Message, ex);
                throw new BusinessException("Exception while fetching CodeTableServiceImpl.getCodeTableDesc() from database." + ex.Message, ex);
            }
            logger.debug("Exiting CodeTableServiceImpl.getCodeTableDesc()");
            return codeTableDto;
        }

        // Get Codtable cd
        public CodeTableDto getCodeTableCd(string tableName, string tableE)
        {
            logger.debug("Entering in CodeTableServiceImpl.getCodeTableCd()");
            CodeTableDto codeTableDto = null;
            try
            {
                // Hands the tableE argument to the DAO's getCodeTableCd and returns its DTO
                // unchanged, null included.
                codeTableDto = codeTableDao.getCodeTableCd(tableName, tableE);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CodeTableServiceImpl().getCodeTableCd() from database." + ex.Message, ex);
                throw new BusinessException("Exception while fetching CodeTableServiceImpl.getCodeTableCd() from database." + ex.Message, ex);
            }
            logger.debug("Exiting CodeTableServiceImpl.getCodeTableCd()");
            return codeTableDto;
        }

        // By Table F
        public CodeTableDto getCodeTableByTableF(string tableName, string tableF)
        {
            logger.debug("Entering CodeTableServiceImpl.getCodeTableByTableF()");
            CodeTableDto codeTableDto = null;
            try
            {
                codeTableDto = codeTableDao.getCodeTableByTableF(tableName, tableF);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CodeTableServiceImpl.getCodeTableByTableF():" + ex);
                // Failures here are wrapped in a plain Exception rather than BusinessException, so
                // catch blocks that filter on BusinessException will not see them.
                throw new Exception("Exception in CodeTableServiceImpl.getCodeTableByTableF():" + ex.Message, ex);
            }
            logger.debug("Exiting CodeTableServiceImpl.getCodeTableByTableF()");
            return codeTableDto;
        }

        // Get All Codtable 
        public List<CodeTableDto> getAllCodeTable(string tableName)
        {
            logger.debug("Entering in CodeTableServiceImpl.getAllCodeTable()");
            List<CodeTableDto> codeTableList = new List<CodeTableDto>();
            try
            {
                // Reads every row for tableName straight from the DAO on each call. The plural
                // getAllCodeTables serves the same table through getCodeTableCache instead.
                codeTableList = codeTableDao.getAllFromCodeTable(tableName);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CodeTableServiceImpl().getAllCodeTable() from database." + ex.Message, ex);
                throw new BusinessException("Exception while fetching CodeTableServiceImpl.getAllCodeTable() from database." + ex.Message, ex);
            }
            logger.debug("Exiting CodeTableServiceImpl.getAllCodeTable()");
            return codeTableList;
        }

        ////Get Codtable desc New as per user selected langPref
        public string getCodeTableDescNew(string tableName, string tableCd)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            // Takes the preference from the session context with no null checks. Unlike the
            // one-argument dictionary methods, there is no fallback to E when no session exists.
            return getCodeTableDescNew(tableName, tableCd, sessionContext.UserLanguagePref);
        }

        public string getCodeTableDescNew(string tableName, string tableCd, string UserLanguagePref)
        {
            logger.debug("Entering in CodeTableServiceImpl.getCodeTableDescNew()");

            CodeTableDto codeTableDto = null;
            string result = "";
            try
            {
                codeTableDto = codeTableDao.getCodeTableDesc(tableName, tableCd);
                // When no row matches, the empty string initialised above is returned rather than
                // the code.
                if (codeTableDto != null)
                {
                    // The comparison is exact and case-sensitive. Only "F" picks TableF, and any
                    // other value, "f" included, picks TableE. Both descriptions are trimmed, so a
                    // TableE of "Active   " returns "Active". A null preference throws inside the
                    // try and surfaces as BusinessException.
                    result = UserLanguagePref.Equals("F") ? codeTableDto.getTableF().Trim() : codeTableDto.getTableE().Trim();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CodeTableServiceImpl().getCodeTableDescNew() from database." + ex.Message, ex);
                throw new BusinessException("Exception while fetching CodeTableServiceImpl.getCodeTableDescNew() from database." + ex.Message, ex);
            }
            logger.debug("Exiting CodeTableServiceImpl.getCodeTableDescNew()");
            return result;
        }

        ////Get Codtable desc New as per user selected langPref
        public string getCodeTableDescNewWithhif(string tableName, string tableCd)
        {
            logger.debug("Entering in CodeTableServiceImpl.getCodeTableDescNewWithhif()");

            CodeTableDto codeTableDto = null;
            string result = "";
            try
            {
                SessionContext sessionContext = UtilSettings.SessionContext;
                codeTableDto = codeTableDao.getCodeTableDesc(tableName, tableCd);
                if (codeTableDto != null)
                {
                    // Builds "code - description" with the description trimmed, so tableCd "AC"
                    // with TableE "Active " gives "AC - Active". A missing row gives the empty
                    // string, not the bare code.
                    result = tableCd + " - "
                        + (sessionContext.UserLanguagePref.Equals("F") ? codeTableDto.getTableF().Trim()
                                                                       : codeTableDto.getTableE().Trim()
                       );
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CodeTableServiceImpl().getCodeTableDescNewWithhif() from database." + ex.Message, ex);
                throw new BusinessException("Exception while fetching CodeTableServiceImpl.getCodeTableDescNewWithhif() from database." + ex.Message, ex);
            }
            logger.debug("Exiting CodeTableServiceImpl.getCodeTableDescNewWithhif()");
            return result;
        }

        // Get Codtable List Items
        public List<ListItem> getCodeTableListItems(string tableName)
        {
            logger.debug("Entering CodeTableServiceImpl.getCodeTableListItems()");
            List<ListItem> items = new List<ListItem>();
            try
            {
                SessionContext sessionContext = UtilSettings.SessionContext;
                // Items keep the DAO's row order.
                List<CodeTableDto> codeTableList = codeTableDao.getAllFromCodeTable(tableName);
                foreach (CodeTableDto codeTableDto in codeTableList)
                {
                    // The session preference is checked on every row. Any value other than an
                    // exact "F" yields the TableE text.
                    if (sessionContext.UserLanguagePref.Equals("F"))
                    {
                        // The text shows "code - description" and the value is the bare code, so a
                        // selected value can be passed straight back into the code lookups.
                        // Descriptions are not trimmed here, unlike in getCodeTableDescNew.
                        items.Add(new ListItem(codeTableDto.TableCode + " - " + codeTableDto.TableF, codeTableDto.TableCode));
                    }
                    else
                    {
                        items.Add(new ListItem(codeTableDto.TableCode + " - " + codeTableDto.TableE, codeTableDto.TableCode));
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CodeTableServiceImpl.getCodeTableListItems():" + ex);
                throw new Exception("Exception in CodeTableServiceImpl.getCodeTableListItems():" + ex.Message, ex);
            }
            logger.debug("Exiting CodeTableServiceImpl.getCodeTableListItems()");
            return items;
        }

        // Get Codtable List Items without Code
        public List<ListItem> getCodeTableListItemsWoCode(string tableName)
        {
            logger.debug("Entering getCodeTableListItemsWoCode.getCodeTableListItems()");
            List<ListItem> items = new List<ListItem>();
            try
            {
                SessionContext sessionContext = UtilSettings.SessionContext;
                List<CodeTableDto> codeTableList = codeTableDao.getAllFromCodeTable(tableName);
                foreach (CodeTableDto codeTableDto in codeTableList)
                {
                    if (sessionContext.UserLanguagePref.Equals("F"))
                    {
                        // The text is the description alone, but the value is still the code, so
                        // the selected value is the same as for getCodeTableListItems.
                        items.Add(new ListItem(codeTableDto.TableF, codeTableDto.TableCode));
                    }
                    else
                    {
                        items.Add(new ListItem(codeTableDto.TableE, codeTableDto.TableCode));
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in getCodeTableListItemsWoCode.getCodeTableListItems():" + ex);
                throw new Exception("Exception in getCodeTableListItemsWoCode.getCodeTableListItems():" + ex.Message, ex);
            }
            logger.debug("Exiting getCodeTableListItemsWoCode.getCodeTableListItems()");
            return items;
        }


        public List<CodeTableDto> GetCDCodeSFScreenSection(string ScreenCode)
        {
            logger.debug("Entering CodeTableServiceImpl.GetCDCodeSFScreenSection()");
            List<CodeTableDto> codeTableDtoList = new List<CodeTableDto>();
            try
            {
                // Uses a fresh DAO from the factory instead of the codeTableDao field and passes
                // the list through unchanged.
                codeTableDtoList = GenDaoFactory.getCodeTableDao().GetCDCodeSFScreenSection(ScreenCode);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CodeTableServiceImpl.GetCDCodeSFScreenSection():" + ex);
                throw new Exception("Exception in CodeTableServiceImpl.GetCDCodeSFScreenSection():" + ex.Message, ex);
            }
            logger.debug("Exiting CodeTableServiceImpl.GetCDCodeSFScreenSection()");
            return codeTableDtoList;
        }


        ////Get CDCODE for Load type for single trip from permitDef
        public List<CodeTableDto> getLoadTypesforSingleTripFromPermitDef(string baseJuris, string permitCode, int propId, int PermitSeqNbr, string tableName)
        {
            logger.debug("Entering in CodeTableServiceImpl.getLoadTypesforSingleTripFromPermitDef()");
            List<CodeTableDto> codeTableDtoList = new List<CodeTableDto>();
            try
            {
                // All five arguments reach the DAO unchanged. No language selection is applied to
                // the returned DTOs.
                codeTableDtoList = GenDaoFactory.getCodeTableDao()
                                             .getLoadTypesforSingleTripFromPermitDef(baseJuris, permitCode, propId, PermitSeqNbr, tableName);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CodeTableServiceImpl().getLoadTypesforSingleTripFromPermitDef() from database." + ex.Message, ex);
                throw new Exception("Exception while CodeTableServiceImpl.getLoadTypesforSingleTripFromPermitDef() from database." + ex.Message, ex);
            }
            logger.debug("Ending CodeTableServiceImpl.getLoadTypesforSingleTripFromPermitDef()");
            return codeTableDtoList;
        }


        ////Overloaded Method to Get Codtable desc New as per user selected langPref for list of table names
        public Dictionary<string, Dictionary<string, string>> getCodeTableDtosByListOfTableName(List<string> tableNames)
        {
            logger.debug("Entering in CodeTableServiceImpl.getCodeTableDtosByListOfTableName()");
            Dictionary<string, Dictionary<string, string>> dctValueToCodeTableDtoListMapper = new Dictionary<string, Dictionary<string, string>>();
            try
            {
                // Defaults to E. It switches to the session preference only when the request, its
                // session, the session context and a non-blank preference all exist, so this
                // overload also works where there is no HTTP request.
                string userLanguageProf = "E";
                if (HttpContext.Current != null && HttpContext.Current.Session != null
                    && UtilSettings.SessionContext != null
                    && StringUtil.isNotBlank(UtilSettings.SessionContext.UserLanguagePref))
                {
                    userLanguageProf = UtilSettings.SessionContext.UserLanguagePref;
                }
                dctValueToCodeTableDtoListMapper = getCodeTableDtosByListOfTableName(tableNames, userLanguageProf);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CodeTableServiceImpl().getCodeTableDtosByListOfTableName()-Data[" + ex.Message, ex);
                throw new BusinessException("Exception while fetching CodeTableServiceImpl.getCodeTableDtosByListOfTableName()" + ex.Message, ex);
            }
            logger.debug("Exiting CodeTableServiceImpl.getCodeTableDtosByListOfTableName()");
            return dctValueToCodeTableDtoListMapper;
        }

        ////Overloaded Method to  Get Codtable desc New as per userLanguagepref for list of table names
        public Dictionary<string, Dictionary<string, string>> getCodeTableDtosByListOfTableName(List<string> tableNames,
                                                                                                                        string UserLanguagePreference)
        {
            logger.debug("Entering in CodeTableServiceImpl.getCodeTableDtosByListOfTableName()");
            Dictionary<string, Dictionary<string, string>> dctValueToCodeTableDtoListMapper = new Dictionary<string, Dictionary<string, string>>();
            try
            {
                // A null or empty list yields an empty dictionary rather than an error.
                if (tableNames != null && tableNames.Count > 0)
                {
                    for (int counter = 0; counter < tableNames.Count; counter++)
                    {
                        // Each table goes through getAllCodeTables, so listed tables are answered
                        // from the cache and each unlisted table costs one database query.
                        Dictionary<string, string> dctTableCodeToDesc = getAllCodeTables(tableNames[counter], UserLanguagePreference);
                        // Dictionary.Add throws on a repeated table name. For example, ["COLOUR",
                        // "COLOUR"] fails on the second pass, and the whole call surfaces as
                        // BusinessException with no partial result.
                        dctValueToCodeTableDtoListMapper.Add(tableNames[counter], dctTableCodeToDesc);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CodeTableServiceImpl().getCodeTableDtosByListOfTableName()-Data[" + ex.Message, ex);
                throw new BusinessException("Exception while fetching CodeTableServiceImpl.getCodeTableDtosByListOfTableName()" + ex.Message, ex);
            }
            logger.debug("Exiting CodeTableServiceImpl.getCodeTableDtosByListOfTableName()");
            return dctValueToCodeTableDtoListMapper;
        }

        /// <summary>
        /// Get waht you enter as Table Name
        /// </summary>
        /// <param name="tableName">CodeTable.TableName</param>
        /// <returns>return Tablecode, TableDesc in dictionary </returns>
        public Dictionary<string, string> getAllCodeTables(string tableName)
        {
            logger.debug("Entering in CodeTableServiceImpl.getAllCodeTables()");
            Dictionary<string, string> dctTableCodeToDesc = new Dictionary<string, string>();
            try
            {
                // Same fallback as getCodeTableDtosByListOfTableName: E unless an HTTP session
                // supplies a non-blank preference.
                string userLanguageProf = "E";
                if (HttpContext.Current != null && HttpContext.Current.Session != null
                    && UtilSettings.SessionContext != null
                    && StringUtil.isNotBlank(UtilSettings.SessionContext.UserLanguagePref))
                {
                    userLanguageProf = UtilSettings.SessionContext.UserLanguagePref;
                }
                dctTableCodeToDesc = getAllCodeTables(tableName, userLanguageProf);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CodeTableServiceImpl().getAllCodeTables() from database." + ex.Message, ex);
                throw new BusinessException("Exception while fetching CodeTableServiceImpl.getAllCodeTables() from database." + ex.Message, ex);
            }
            logger.debug("Exiting CodeTableServiceImpl.getAllCodeTables()");
            return dctTableCodeToDesc;
        }

        /// <summary>
        /// Get Dictionary has TableCode and Desc (preference based)  
        /// </summary>
        /// <param name="tableName"> Pass to get for table</param>
        /// <param name="UserLanguagePreference">E or F</param>
        /// <returns></returns>
        public Dictionary<string, string> getAllCodeTables(string tableName, string UserLanguagePreference)
        {
            logger.debug("Entering in CodeTableServiceImpl.getAllCodeTables()");
            Dictionary<string, string> dctTableCodeToDesc = new Dictionary<string, string>();
            try
            {
                // The dictionary returned here can be the cached instance itself, so it is only
                // read and copied into a new dictionary. Changes a caller makes to the returned
                // copy never reach the cache.
                Dictionary<string, Tuple<string, string>> resultCache = getCodeTableCache(tableName);
                if (resultCache != null)
                {
                    foreach (KeyValuePair<string, Tuple<string, string>> item in resultCache)
                    {
                        // Item1 is used for the ENGLISH constant and trimmed, and Item2 for the
                        // FRENCH constant without trimming. A preference matching neither constant
                        // adds no entries, so the caller gets an empty dictionary instead of an
                        // English fallback.
                        if (StringUtil.equalsIgnoreCase(UserLanguagePreference, LanguagePreferences.ENGLISH))
                        {
                            dctTableCodeToDesc.Add(item.Key, item.Value.Item1.Trim());
                        }
                        else if (StringUtil.equalsIgnoreCase(UserLanguagePreference, LanguagePreferences.FRENCH))
                        {
                            dctTableCodeToDesc.Add(item.Key, item.Value.Item2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CodeTableServiceImpl().getAllCodeTables() from database." + ex.Message, ex);
                throw new BusinessException("Exception while fetching CodeTableServiceImpl.getAllCodeTables() from database." + ex.Message, ex);
            }
            logger.debug("Exiting CodeTableServiceImpl.getAllCodeTables()");
            return dctTableCodeToDesc;
        }

        /// <summary>
        /// getCodeTableCache
        /// </summary>
        /// <param name="tableName"> tablename</param>
        /// <returns>Dictionary of code, E,F</returns>
        private Dictionary<string, Tuple<string, string>> getCodeTableCache(string tableName)
        {
            logger.debug("Entering CodeTableServiceImpl.getCodeTableCache()");

            Dictionary<string, Tuple<string, string>> dctTableCodeToDesc = null;
            try
            {
                // bAddToCache means the table is listed in tablesForCache, and bQueryToDatabase
                // means no cached copy was found. A listed table already cached returns that copy
                // with no query. A listed table not yet cached is queried and stored. An unlisted
                // table is queried every time and never stored.
                bool bAddToCache = false;
                bool bQueryToDatabase = false;
                // The key is "CD-" plus the table name as passed, for example "CD-COLOUR" for
                // tableName "COLOUR".
                string cacheName = "CD-" + tableName;

                if (StringUtil.equalsIgnoreCaseOr(tableName, tablesForCache))
                {
                    bAddToCache = true;
                    if (System.Web.HttpRuntime.Cache[cacheName] != null)
                    {
                        // This is the same object for every caller in the application domain.
                        // Callers must only read it, as getAllCodeTables and the three-argument
                        // getCodeTableDesc do.
                        dctTableCodeToDesc = (Dictionary<string, Tuple<string, string>>)System.Web.HttpRuntime.Cache[cacheName];
                    }
                    else
                    {
                        bQueryToDatabase = true;
                    }
                }
                else
                {
                    bQueryToDatabase = true;
                }

                if (bQueryToDatabase)
                {
                    // The DAO's dictionary maps each code to a pair of descriptions. The callers
                    // here read Item1 for English and Item2 for French.
                    dctTableCodeToDesc = codeTableDao.getCodeTableDictionary(tableName);
                    if (bAddToCache)
                    {
                        // Stored with no absolute or sliding expiry, so the entry stays until the
                        // dependency file changes, the cache scavenges it or the application
                        // domain restarts. The path is AppDomainAppPath joined with ConfigFile
                        // after removing "~" and turning '/' into '\\'; a value like
                        // "~/App_Data/codes.config" becomes AppDomainAppPath +
                        // "\\App_Data\\codes.config". Cache.Add keeps an existing entry under the
                        // same key, so when two requests miss at once, the first stored dictionary
                        // stays. The removal callback does nothing.
                        System.Web.HttpRuntime.Cache.Add(cacheName,
                                                                    dctTableCodeToDesc,
                                                                    new System.Web.Caching.CacheDependency(System.Web.HttpRuntime.AppDomainAppPath
                                                                                                               + UtilSettings.ConfigFile.Replace("~", string.Empty).Replace('/', '\\')),
                                                                    System.Web.Caching.Cache.NoAbsoluteExpiration,
                                                                    System.Web.Caching.Cache.NoSlidingExpiration,
                                                                    System.Web.Caching.CacheItemPriority.Normal,
                                                                    delegate (string key, object val, System.Web.Caching.CacheItemRemovedReason reason)
                                                                    { return; }
                                                                    );
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CodeTableServiceImpl.getCodeTableCache():" + ex.Message, ex);
                // Wrapped as a plain Exception. The public callers then wrap it again in their own
                // exception type, so the DAO error sits two levels down in InnerException.
                throw new Exception("Exception in CodeTableServiceImpl.getCodeTableCache():" + ex.Message, ex);
            }
            logger.debug("Exiting CodeTableServiceImpl.getCodeTableCache()");
            return dctTableCodeToDesc;

        }

        // Get Codtable desc
        public string getCodeTableDescWithHyphen(string tableName, string tableCd, string userLanguagePreference)
        {
            logger.debug("Entering in CodeTableServiceImpl.getCodeTableDescWithHyphen()");

            string result = "";
            try
            {
                string desc = getCodeTableDesc(tableName, tableCd, userLanguagePreference);
                // A code absent from a cached table comes back from getCodeTableDesc as the code
                // itself, so "X" gives "X - X". A found description such as "Closed" gives "X -
                // Closed". A blank result, as from a preference matching neither language, gives
                // just "X".
                result = StringUtil.isNotBlank(desc) ? getHyphenatedDescription(tableCd, desc) : tableCd;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CodeTableServiceImpl().getCodeTableDescWithHyphen() from database." + ex.Message, ex);
                throw new Exception("Exception while fetching CodeTableServiceImpl.getCodeTableDescWithHyphen() from database." + ex.Message, ex);
            }
            logger.debug("Exiting CodeTableServiceImpl.getCodeTableDescWithHyphen()");
            return result;
        }

        /// <summary>
        /// Get CodeTableDesc 
        /// </summary>
        /// <param name="tableName">CodeTable.TableName</param>
        /// <param name="tableCd">CodeTable.TableCode</param>
        /// <param name="UserLanguagePreference">E or F</param>
        /// <returns></returns>
        public string getCodeTableDesc(string tableName, string tableCd, string UserLanguagePreference)
        {
            logger.debug("Entering in CodeTableServiceImpl.getCodeTableDesc()");
            string result = "";
            try
            {
                // Unlike the two-argument getCodeTableDesc, this goes through getCodeTableCache. A
                // listed table is looked up in memory, while an unlisted table loads its whole
                // dictionary from the database even for one code.
                Dictionary<string, Tuple<string, string>> resultCache = getCodeTableCache(tableName);
                if (resultCache != null)
                {
                    // Descriptions are returned untrimmed in both languages, unlike
                    // getAllCodeTables, which trims English. A missing code returns the code
                    // itself. A preference matching neither constant, or a null dictionary, leaves
                    // the empty string. A null tableCd makes ContainsKey throw, which surfaces as
                    // Exception.
                    if (StringUtil.equalsIgnoreCase(UserLanguagePreference, LanguagePreferences.ENGLISH))
                    {
                        if (resultCache.ContainsKey(tableCd))
                        {
                            result = resultCache[tableCd].Item1;
                        }
                        else
                        { result = tableCd; }
                    }
                    else if (StringUtil.equalsIgnoreCase(UserLanguagePreference, LanguagePreferences.FRENCH))
                    {
                        if (resultCache.ContainsKey(tableCd))
                        {
                            result = resultCache[tableCd].Item2;
                        }
                        else
                        { result = tableCd; }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CodeTableServiceImpl().getCodeTableDesc() from database." + ex.Message, ex);
                throw new Exception("Exception while fetching CodeTableServiceImpl.getCodeTableDesc() from database." + ex.Message, ex);
            }
            logger.debug("Exiting CodeTableServiceImpl.getCodeTableDesc()");
            return result;
        }

        /// <summary>
        /// Shared formatter for the "code - description" shape used by getCodeTableDescWithHyphen;
        /// for example, ("AC", "Active") gives "AC - Active".
        /// </summary>
        private static string getHyphenatedDescription(string tableCd, string result)
        {
            return tableCd + " - " + result;
        }
    }
}
