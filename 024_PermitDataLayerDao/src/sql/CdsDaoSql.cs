/*
 * Reads and writes reference code tables: jurisdictions, counties, cities, zip/city/county links,
 * filing quarters, holidays and comments. Every public method works the same way. It opens a fresh
 * connection through an inherited helper, builds a command from one of the SQL text fields, binds
 * named parameters, runs the command, and maps any rows into DTOs. It then closes the connection
 * in a finally block. The class keeps no state between calls beyond the shared logger and the SQL
 * text fields, so the methods can be called in any order. Failures are logged with their inputs
 * and rethrown wrapped, mostly as DaoException.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    /// <summary> This class gives CD Details.
    /// </summary>
    public class CdsDaoSql : BasicDaoSql, CdsDao
    {

        #region Private Members

		/// <summary>
		/// One static logger is shared by every instance. Methods log a debug entry on entry and
		/// exit, and a fatal entry carrying the input values before they rethrow.
		/// </summary>
		private static AppLogger logger = new AppLogger(typeof(CdsDaoSql));
 
        /// <summary>
        /// Counts the county rows whose description equals the argument. IsValidCounty turns any
        /// count above zero into true. Neither side is trimmed or upper-cased, so the comparison
        /// follows the stored text and the database collation.
        /// </summary>
        public string SQL_IS_VALID_COUNTY = "select count(*) from coo.CD_CNTY_DET where CNTY_DESC = @CNTY_DESC";
        /// <summary>
        /// Holiday lookup keyed on jurisdiction, holiday date and effective date together. It is
        /// used by the three-argument GetCdHolidayDto, which needs all three to match.
        /// </summary>
        private static string SQL_GET_CD_HOLIDAY_DTO = "SELECT * FROM dbo.[CD_HOLIDAY] WHERE JUR=@JUR AND HOLIDAY_DT=@HOLIDAY_DT AND EFF_DT=@EFF_DT";
        /// <summary>
        /// The same lookup without the effective date, so several rows can match. The two-argument
        /// GetCdHolidayDto keeps only the first row read, and with no ORDER BY the database decides
        /// which row that is.
        /// </summary>
        private static string SQL_GET_CD_HOLIDAY_DTO2 = "SELECT * FROM dbo.[CD_HOLIDAY] WHERE JUR=@JUR AND HOLIDAY_DT=@HOLIDAY_DT ";

        /// <summary>
        /// Base query for filing quarters. GetQuaters appends a RETURN_YEAR condition to this text
        /// only when the requested year is nonzero.
        /// </summary>
        private string GetQuatersCommandString = "select * from CD_QTR";

        /// <summary>
        /// Inserts one holiday row. The nine @ names here must match the nine names that
        /// InsertCdHolidayDto populates, and that method sizes its parameter array to exactly nine.
        /// </summary>
        private static string SQL_INSERT_HOLIDAY =
    " INSERT INTO dbo .CD_HOLIDAY (JUR,HOLIDAY_DT,EFF_DT,HOLIDAY_TYPE,HOLIDAY_DESC,CREATE_TS,CREATE_USERID,LAST_UPD_TS,LAST_UPD_USERID)\r\n        VALUES (@JUR,@HOLIDAY_DT,@EFF_DT,@HOLIDAY_TYPE,@HOLIDAY_DESC,@CREATE_TS,@CREATE_USERID,@LAST_UPD_TS,@LAST_UPD_USERID) ";
        #endregion
        /// <summary>
        /// The stored JUR is trimmed before comparing, so padded codes in the table still match.
        /// The incoming code is compared as given, so callers must pass it without surrounding
        /// spaces.
        /// </summary>
        private string GET_JURIS = " SELECT * FROM CD_IF_JUR WHERE LTRIM(RTRIM(JUR)) = @JUR ";

        /// <summary>
        /// Distinct return years from the quarter table, read by GetYear. With no ORDER BY, the
        /// list comes back in whatever order the database produces.
        /// </summary>
        private string GetYearsCommandString = "select distinct RETURN_YEAR from CD_QTR";
        #region Public Methods
        public CdsDaoSql()
        {
        }

        /// <summary>
        /// Returns true when at least one link row ties the zip to the city and, optionally, the
        /// county. Zip is trimmed on both sides. City and county are trimmed and upper-cased on
        /// both sides, so case and padding don't matter. Example: zip " 12345", city "anytown",
        /// county "" gives a query with no county clause, binding ZIP "12345" and CITY_DESC
        /// "ANYTOWN".
        /// </summary>
        public Boolean CheckAddValidity(String zip, String city, String county)
        {
            logger.debug("Entering in CdsDaoDb2sp.CheckAddValidity()");
            DbConnection conn = null;
            DbCommand cs = null;
            // j is read only after the try block completes normally. Every failure inside the try
            // ends in the throw from the catch, so the compiler treats j as assigned.
            int j;
            // These values are gathered only so that the fatal log entry can show what was asked
            // for when the query fails.
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("zip", zip);
            paras.Add("city", city);
            paras.Add("county", county);
            try
            {
                String queryForCounty = "select count(*) from cd_cnty_city_zip z inner join cd_city_det c on z.city_cd=c.city_cd inner join cd_cnty_det co on z.cnty_cd=co.cnty_cd";
                conn = getDatabaseConnection();
                // Zip and city conditions are always present. Because of the joins, only zips with
                // both a city row and a county row are counted.
                queryForCounty = queryForCounty + " where ltrim(rtrim(z.zip))= @ZIP  and upper(ltrim(rtrim(c.city_desc))) = @CITY_DESC ";
                // A blank or all-space county drops the county condition, so only zip and city
                // must agree. A null county throws here, inside the try, so the caller receives it
                // as DaoException.
                if (county.Trim() != "")
                {
                    queryForCounty = queryForCounty + " and upper(ltrim(rtrim(co.cnty_desc)))= @CNTY_DESC ";
                }
                // The command is created only after the final SQL text is assembled, because the
                // optional county clause changes that text.
                cs = CreateDBCommand(conn, queryForCounty);
                DbParameter[] paraArray = CreateDBParameter(cs, 3);
                PopulateDBParameter(paraArray[0], "ZIP", zip.Trim());
                PopulateDBParameter(paraArray[1], "CITY_DESC", city.Trim().ToUpper());
                // The county value is trimmed and upper-cased the same way as the SQL side, so "
                // Kings " compares as "KINGS".
                PopulateDBParameter(paraArray[2], "CNTY_DESC", county.Trim().ToUpper());
                cs.Parameters.AddRange(paraArray);
                // ExecuteScalar returns the single COUNT(*) value. Convert.ToInt32 turns it into
                // the count that is tested against zero below.
                j = Convert.ToInt32(cs.ExecuteScalar());
            }
            catch (Exception e)
            {
                logger.fatal("Excepton in CdsDaoDb2sp.CheckAddValidity()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(paras) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : CdsDaoDb2sp.CheckAddValidity() : " + e.Message, e);
            }
            finally
            {
                // conn stays null when getDatabaseConnection itself threw. The null check keeps
                // the finally block from raising a second exception over the original one.
                if (conn != null)
                {
                    if (conn.State != System.Data.ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                }
            }
            logger.debug("Ending of CdsDaoDb2sp.CheckAddValidity() ");
            // Any positive count, for example 3 matching link rows, gives true. Only a count of
            // zero gives false.
            if (j == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Returns true when SQL_IS_VALID_COUNTY finds at least one row. The county text is bound
        /// unchanged, with no trimming or case change.
        /// </summary>
        public Boolean IsValidCounty(String county)
        {
            logger.debug("Entering in CdsDaoDb2sp.IsValidCounty()");
            DbConnection conn = null;
            DbCommand cs = null;
            int j;
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("county", county);
            try
            {
                conn = getDatabaseConnection();
                cs = CreateDBCommand(conn, SQL_IS_VALID_COUNTY);
                DbParameter[] paraArray = CreateDBParameter(cs, 1);
                PopulateDBParameter(paraArray[0], "CNTY_DESC", county);
                cs.Parameters.AddRange(paraArray);
                // ExecuteScalar yields the COUNT(*) value. A value of 1 or more makes the method
                // return true.
                j = Convert.ToInt32(cs.ExecuteScalar());
            }
            catch (Exception e)
            {
                logger.fatal("Excepton in CdsDaoDb2sp.IsValidCounty()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(paras) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : CdsDaoDb2sp.IsValidCounty() : " + e.Message, e);
            }
            finally
            {
                // Runs on success and after the catch has rethrown, so the connection is released
                // on both paths. The null check covers a failure inside getDatabaseConnection.
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending of CdsDaoDb2sp.IsValidCounty()");
            if (j == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        ///<summary>  It Gets table as HolidayDto
        ///where:
        ///<param>  Jur Jur.
        ///</param>
        ///<param>  Holiday Holiday.
        ///</param>
        ///</summary>
        public PermitCdHolidayDto GetCdHolidayDto(String jur, DateTime holiday, DateTime currentdate)
        {
            logger.debug("Entering in CdsDaoDb2sp.GetCdHolidayDto() ");
            PermitCdHolidayDto holidayDto = null;
            DbConnection conn = null;
            DbCommand command = null;
            DbDataReader dr = null;
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("jur", jur);
            paras.Add("holiday", holiday);
            paras.Add("currentdate", currentdate);
            try
            {
                // All three keys must match exactly. A holiday entered with a different effective
                // date is not found by this overload.
                conn = getDatabaseConnection();
                command = CreateDBCommand(conn, SQL_GET_CD_HOLIDAY_DTO);
                DbParameter[] paraArray = CreateDBParameter(command, 3);
                PopulateDBParameter(paraArray[0], "JUR", jur);
                PopulateDBParameter(paraArray[1], "HOLIDAY_DT", holiday);
                PopulateDBParameter(paraArray[2], "EFF_DT", currentdate);
                command.Parameters.AddRange(paraArray);
                dr = command.ExecuteReader();

                // Only the first row is mapped. holidayDto stays null when the reader has no rows,
                // and that null is how callers learn there is no holiday for the key.
                if (dr.Read())
                {
                    holidayDto = rsToCdHolidayDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton in CdsDaoDb2sp.GetCdHolidayDto()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(paras) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : CdsDaoDb2sp.GetCdHolidayDto() : " + e.Message, e);
            }
            finally
            {
                // Runs on success and after the rethrow in the catch. The null check covers a
                // failure while opening the connection.
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Ending of CdsDaoDb2sp.GetCdHolidayDto()");
            return holidayDto;
        }


		///<summary>  It Gets table as HolidayDto
        ///where:
        ///<param>  Jur Jur.
        ///</param>
        ///<param>  Holiday Holiday.
        ///</param>
        ///</summary>
        public PermitCdHolidayDto GetCdHolidayDto(String jur, DateTime holiday)
        {
            logger.debug("Entering in CdsDaoDb2sp.GetCdHolidayDto()");
            PermitCdHolidayDto holidayDto = null;
            DbConnection conn = null;
            DbCommand command = null;
            DbDataReader dr = null;
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("jur", jur);
            paras.Add("holiday", holiday);
            try
            {
                conn = getDatabaseConnection();
                // The effective date is not part of the key, so any row for this jurisdiction and
                // date qualifies.
                command = CreateDBCommand(conn, SQL_GET_CD_HOLIDAY_DTO2);
                DbParameter[] paraArray = CreateDBParameter(command, 2);
                PopulateDBParameter(paraArray[0], "JUR", jur);
                PopulateDBParameter(paraArray[1], "HOLIDAY_DT", holiday);
                command.Parameters.AddRange(paraArray);
                dr = command.ExecuteReader();

                // Only the first row is mapped. Null is returned when nothing matches, so callers
                // must test for it.
                if (dr.Read())
                {
                    holidayDto = rsToCdHolidayDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton in CdsDaoDb2sp.GetCdHolidayDto()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(paras) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : CdsDaoDb2sp.GetCdHolidayDto() : " + e.Message, e);
            }
            finally
            {
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Ending of CdsDaoDb2sp.GetCdHolidayDto()");
            return holidayDto;
        }


		///<summary>  It Inserts into.
        ///@see DaoException
        ///where:
        ///<param>  CdHolidayDto CdHolidayDto.
        ///</param>
        ///</summary>
        public void InsertCdHolidayDto(PermitCdHolidayDto CdHolidayDto)
        {
            logger.debug("Entering CdsDaoDb2sp.InsertCdHolidayDto()");
            DbConnection conn = null;
            DbCommand cs = null;
            try
            {
                // Comment and holiday methods share the same pattern: open the connection, create
                // the command, bind parameters, execute, and dispose in finally.
                conn = getDatabaseConnection();
                cs = CreateDBCommand(conn, SQL_INSERT_HOLIDAY);
                // Nine slots are filled in the same sequence as the column list, with index++
                // advancing one slot per call. Adding a column means raising this count and adding
                // one PopulateDBParameter call. Otherwise the run ends in an
                // IndexOutOfRangeException or leaves an empty slot.
                DbParameter[] paraArray = CreateDBParameter(cs, 9);
                int index = 0;
                PopulateDBParameter(paraArray[index++], "JUR", CdHolidayDto.getJur());
                PopulateDBParameter(paraArray[index++], "HOLIDAY_DT", CdHolidayDto.getHolidayDt());
                PopulateDBParameter(paraArray[index++], "EFF_DT", CdHolidayDto.getEffDt());
                PopulateDBParameter(paraArray[index++], "HOLIDAY_TYPE", CdHolidayDto.getHolidayType());
                PopulateDBParameter(paraArray[index++], "HOLIDAY_DESC", CdHolidayDto.getHolidayDesc());
                PopulateDBParameter(paraArray[index++], "CREATE_TS", CdHolidayDto.getCreateTs());
                PopulateDBParameter(paraArray[index++], "CREATE_USERID", CdHolidayDto.getCreateUserId());
                PopulateDBParameter(paraArray[index++], "LAST_UPD_TS", CdHolidayDto.getLastUpdTs());
                PopulateDBParameter(paraArray[index++], "LAST_UPD_USERID", CdHolidayDto.getLastUpdUserId());
                cs.Parameters.AddRange(paraArray);
                // The affected-row count is not checked. A duplicate key or constraint violation
                // surfaces as a DbException and is caught below.
                cs.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Only DbException is caught here. A null DTO (NullReferenceException) or an
                // overrun of the parameter array reaches the caller unwrapped rather than as
                // DaoException.
                logger.fatal("Exception in CdsDaoDb2sp.InsertCdHolidayDto()-Data[" + GenUtil.Util.StringUtil.InvokeMethods(CdHolidayDto) + "]" + e.Message, e);
                throw new DaoException("Exception in CdsDaoDb2sp.InsertCdHolidayDto():" + e.Message, e);
            }
            finally
            {
                // The command is disposed before the connection is closed. Each null check allows
                // for a failure before that object was created.
                if (cs != null)
                {
                    cs.Dispose();
                }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Exiting CdsDaoDb2sp.InsertCdHolidayDto()");
        }

		///<summary>
        /// rs rs.
        /// CdHolidayDto CdHolidayDto.
        ///</summary>
        private PermitCdHolidayDto rsToCdHolidayDto(DbDataReader rs)
        {
            // Maps the reader's current row. The caller must already have called Read and received
            // true. Both GetCdHolidayDto overloads and getCdHolidayDtos use this method, so a
            // CD_HOLIDAY column change is made here once. NULL handling is whatever getStringValue
            // and getDateTimeValue do.
            return new PermitCdHolidayDto()
            {
                Jur = getStringValue(rs, "JUR"),
                HolidayDt = getDateTimeValue(rs, "HOLIDAY_DT"),
                EffDt = getDateTimeValue(rs, "EFF_DT"),
                HolidayType = getStringValue(rs, "HOLIDAY_TYPE"),
                HolidayDesc = getStringValue(rs, "HOLIDAY_DESC"),
                CreateTs = getDateTimeValue(rs, "CREATE_TS"),
                CreateUserId = getStringValue(rs, "CREATE_USERID"),
                LastUpdTs = getDateTimeValue(rs, "LAST_UPD_TS"),
                LastUpdUserId = getStringValue(rs, "LAST_UPD_USERID"),
            };
        }


        public List<CdQuaterDto> GetQuaters(int year)
        {
            logger.debug("Entering in CdsDaoDb2sp.GetQuaters()");
            List<CdQuaterDto> dtoList = new List<CdQuaterDto>();
            DbConnection conn = null;
            DbCommand cs = null;
            DbDataReader dr = null;
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("year", year);
            try
            {
                // Example: year 2021 produces "select * from CD_QTR where RETURN_YEAR=
                // @RETURN_YEAR ". Year 0 leaves the text unfiltered and returns the quarters of
                // every year.
                string sqlQuery = GetQuatersCommandString;
                if (year != 0)
                {
                    sqlQuery = sqlQuery + " where RETURN_YEAR= @RETURN_YEAR ";
                }
                conn = getDatabaseConnection();
                cs = CreateDBCommand(conn, sqlQuery);
                // One parameter is always bound. When year is 0 the SQL text has no @RETURN_YEAR,
                // so the bound value does not filter anything.
                DbParameter[] paraArray = CreateDBParameter(cs, 1);
                int i = 0;
                PopulateDBParameter(paraArray[i++], "RETURN_YEAR", year);
                cs.Parameters.AddRange(paraArray);
                dr = cs.ExecuteReader();
                // Builds one DTO per row. An empty table, or a year with no quarters, yields an
                // empty list rather than null.
                while (dr.Read())
                {
                    CdQuaterDto dto = new CdQuaterDto();
                    // Text columns go through Convert.ToString, which yields "" for DBNull.
                    // RETURN_YEAR goes through Convert.ToInt32, which throws on DBNull, so one row
                    // with a null year fails the whole call as DaoException.
                    dto.QuaterNo = Convert.ToString(dr["QTR_NBR"]);
                    dto.ReturnYear = Convert.ToInt32(dr["RETURN_YEAR"]);
                    dto.BeginMonthDay = Convert.ToString(dr["QTRBEG_MM_DD"]);
                    dto.EndMonthDay = Convert.ToString(dr["QTREND_MM_DD"]);
                    dto.DueMonthDay = Convert.ToString(dr["QTRDUE_MM_DD"]);
                    // LAST_UPD_TS is the only column checked explicitly for NULL. A NULL becomes
                    // DateTime.MinValue, which callers can test as the no-value marker.
                    dto.LastUpdTs = dr["LAST_UPD_TS"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dr["LAST_UPD_TS"]);
                    dto.LastUserId = Convert.ToString(dr["LAST_UPD_USERID"]);
                    dtoList.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton in CdsDaoDb2sp.GetQuaters()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(paras) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : CdsDaoDb2sp.GetQuaters() : " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    if (conn.State != System.Data.ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                }
            }
            logger.debug("Ending of CdsDaoDb2sp.GetQuaters()");
            return dtoList;
        }

        public IfCdIfJurDto GetJuris(string jurCode)
        {
            logger.debug("Entering in CdsDaoDb2sp.GetJuris()");
            IfCdIfJurDto dto = null;
            DbConnection conn = null;
            DbCommand cs = null;
            DbDataReader dr = null;
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("jurCode", jurCode);
            try
            {
                conn = getDatabaseConnection();
                cs = CreateDBCommand(conn, GET_JURIS);
                DbParameter[] paraArray = CreateDBParameter(cs, 1);
                // The code is bound untrimmed and compared with the trimmed stored JUR, as
                // described for GET_JURIS.
                PopulateDBParameter(paraArray[0], "JUR", jurCode);
                cs.Parameters.AddRange(paraArray);
                dr = cs.ExecuteReader();

                // Each row replaces dto, so when several stored codes trim to the same value the
                // last row read wins. With no match the method returns null.
                while (dr.Read())
                {
                    dto = new IfCdIfJurDto();
                    // GetString and GetInt32 do not accept NULL, and GetInt32 requires an integer
                    // column. A NULL address line or TIN therefore throws, and the catch turns it
                    // into DaoException.
                    dto.setJuriCode(dr.GetString(dr.GetOrdinal("JUR")));
                    dto.setJurisdiction(dr.GetString(dr.GetOrdinal("JUR_NAME")));
                    dto.setBaseJuriFlag(dr.GetString(dr.GetOrdinal("BASE_JUR_F")));
                    dto.setIftaJuriFlag(dr.GetString(dr.GetOrdinal("IFTA_JUR_F")));
                    dto.setIftaJuraddrlineOne(dr.GetString(dr.GetOrdinal("JUR_ADDR_LINE1")));
                    dto.setIftaJuraddrlineTwo(dr.GetString(dr.GetOrdinal("JUR_ADDR_LINE2")));
                    dto.setIftaJurCity(dr.GetString(dr.GetOrdinal("JUR_CITY")));
                    dto.setIftaJurZip(dr.GetString(dr.GetOrdinal("JUR_ZIP")));
                    dto.setIftaJurConatactName(dr.GetString(dr.GetOrdinal("JUR_CONTACT_NAME")));
                    dto.setIftaJurDeptName(dr.GetString(dr.GetOrdinal("JUR_DEPARTMENT_NAME")));
                    // TIN is read as a 32-bit integer, unlike the city and county TINs elsewhere
                    // in this class, which are read as text.
                    dto.setIftaJurTin(dr.GetInt32(dr.GetOrdinal("TIN")));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton in CdsDaoDb2sp.GetJuris()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(paras) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : CdsDaoDb2sp.GetJuris()-" + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending of CdsDaoDb2sp.GetJuris()");
            return dto;
        }

        public List<Int16> GetYear()
        {
            logger.debug("Entering in CdsDaoDb2sp.GetYear()");
            List<Int16> yearList = new List<Int16>();
            DbConnection conn = null;
            DbDataReader rset = null;
            string query = GetYearsCommandString;
            try
            {
                conn = getDatabaseConnection();
                // The query takes no parameters, so the command is created and executed in one
                // expression. Only the connection is closed in finally.
                rset = CreateDBCommand(conn, query).ExecuteReader();
                while (rset.Read())
                {
                    // Convert.ToInt16 throws OverflowException above 32767 and
                    // InvalidCastException for NULL. Either one surfaces as DaoException.
                    yearList.Add(Convert.ToInt16(rset["RETURN_YEAR"]));
                }
            }
            catch (Exception e)
            {
                // This fatal entry carries no exception detail or input data. The cause travels
                // only inside the wrapped DaoException.
                logger.fatal("Exception in CdsDaoDb2sp.GetYear()");
                throw new DaoException("Exception : CdsDaoDb2sp.GetYear() : " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    if (conn.State != System.Data.ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                }
            }
            logger.debug("Ending of CdsDaoDb2sp.GetYear()");
            return yearList;
        }

        /// <summary>
        /// Base query for city details. GetCityCntyCd adds a CITY_DESC condition only for a
        /// non-empty description.
        /// </summary>
        private string GET_CD_CITY_DET = "select * from CD_CITY_DET";

        public CdCityDetDto GetCityCntyCd(String cityDesc)
        {
            logger.debug("Entering in CdsDaoDb2sp.GetCityCntyCd()");
            CdCityDetDto cityDetDto = null;
            DbConnection conn = null;
            DbCommand cs = null;
            DbDataReader dr = null;
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("cityDesc", cityDesc);
            try
            {
                conn = getDatabaseConnection();
                string sqlQuery = GET_CD_CITY_DET;
                // An empty string leaves the query unfiltered, so every city row is read and the
                // DTO from the last row is returned. A non-empty value must equal CITY_DESC as
                // given, with no trimming.
                if (cityDesc != "")
                {
                    sqlQuery = sqlQuery + " where CITY_DESC=@CityDesc";
                }
                cs = CreateDBCommand(conn, sqlQuery);
                // One parameter is always bound, including when the unfiltered text does not
                // reference @CityDesc.
                DbParameter[] paraArray = CreateDBParameter(cs, 1);
                PopulateDBParameter(paraArray[0], "CityDesc", cityDesc);
                cs.Parameters.AddRange(paraArray);
                dr = cs.ExecuteReader();
                // Each row replaces cityDetDto, so duplicates give the last row read. No rows
                // leaves the result null.
                while (dr.Read())
                {
                    cityDetDto = new CdCityDetDto();
                    // Every column is checked for NULL. NULL text becomes "" and NULL dates become
                    // DateTime.MinValue, so the DTO never carries DBNull and callers test for
                    // those values instead.
                    cityDetDto.setJur((dr["JUR"] == System.DBNull.Value) ? "" : Convert.ToString(dr["JUR"]));
                    cityDetDto.setCntyCd((dr["CNTY_CD"] == System.DBNull.Value) ? "" : Convert.ToString(dr["CNTY_CD"]));
                    cityDetDto.setCityCd((dr["CITY_CD"] == System.DBNull.Value) ? "" : Convert.ToString(dr["CITY_CD"]));
                    cityDetDto.setEffDt((dr["EFF_DT"] == System.DBNull.Value) ? System.DateTime.MinValue : Convert.ToDateTime(dr["EFF_DT"]));
                    cityDetDto.setCityDesc((dr["CITY_DESC"] == System.DBNull.Value) ? "" : Convert.ToString(dr["CITY_DESC"]));
                    cityDetDto.setCityTin((dr["CITY_TIN"] == System.DBNull.Value) ? "" : Convert.ToString(dr["CITY_TIN"]));
                    cityDetDto.setAddrLine1((dr["ADDR_LINE1"] == System.DBNull.Value) ? "" : Convert.ToString(dr["ADDR_LINE1"]));
                    cityDetDto.setAddrLine2((dr["ADDR_LINE2"] == System.DBNull.Value) ? "" : Convert.ToString(dr["ADDR_LINE2"]));
                    cityDetDto.setContactName((dr["CONTACT_NAME"] == System.DBNull.Value) ? "" : Convert.ToString(dr["CONTACT_NAME"]));
                    cityDetDto.setContactPhone((dr["CONTACT_PHONE"] == System.DBNull.Value) ? "" : Convert.ToString(dr["CONTACT_PHONE"]));
                    cityDetDto.setContactPhoneExt((dr["CONTACT_PHONE_EXT"] == System.DBNull.Value) ? "" : Convert.ToString(dr["CONTACT_PHONE_EXT"]));
                    cityDetDto.setContactFax((dr["CONTACT_FAX"] == System.DBNull.Value) ? "" : Convert.ToString(dr["CONTACT_FAX"]));
                    cityDetDto.setContactEmail((dr["CONTACT_EMAIL"] == System.DBNull.Value) ? "" : Convert.ToString(dr["CONTACT_EMAIL"]));
                    cityDetDto.setBankRoutNbr((dr["BANK_ROUT_NBR"] == System.DBNull.Value) ? "" : Convert.ToString(dr["BANK_ROUT_NBR"]));
                    cityDetDto.setBankAcNbr((dr["BANK_AC_NBR"] == System.DBNull.Value) ? "" : Convert.ToString(dr["BANK_AC_NBR"]));
                    cityDetDto.setBankAcName((dr["BANK_AC_NAME"] == System.DBNull.Value) ? "" : Convert.ToString(dr["BANK_AC_NAME"]));
                    cityDetDto.setBankAcType((dr["BANK_AC_TYPE"] == System.DBNull.Value) ? "" : Convert.ToString(dr["BANK_AC_TYPE"]));
                    cityDetDto.setLastUpdTs((dr["LAST_UPD_TS"] == System.DBNull.Value) ? System.DateTime.MinValue : Convert.ToDateTime(dr["LAST_UPD_TS"]));
                    cityDetDto.setLastUpdUserId((dr["LAST_UPD_USERID"] == System.DBNull.Value) ? "" : Convert.ToString(dr["LAST_UPD_USERID"]));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton in CdsDaoDb2sp.GetCityCntyCd()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(paras) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : CdsDaoDb2sp.GetCityCntyCd() : " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    if (conn.State != System.Data.ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                }
            }
            logger.debug("Ending in CdsDaoDb2sp.GetCityCntyCd()");
            return cityDetDto;
        }

        /// <summary>
        /// Base query for county details. GetCntyCd appends a CNTY_DESC condition only when a
        /// description is supplied.
        /// </summary>
        private String GET_CD_COUNTY_DET = "select * from CD_CNTY_DET";

        public CdCountyDetDto GetCntyCd(String countyDesc)
        {
            logger.debug("Entering in CdsDaoDb2sp.GetCntyCd()");
            CdCountyDetDto cdCountyDetDto = null;
            DbConnection conn = null;
            DbCommand cs = null;
            DbDataReader dr = null;
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("countyDesc", countyDesc);
            try
            {
                conn = getDatabaseConnection();
                String cityDescQuery = GET_CD_COUNTY_DET;
                // Both null and "" drop the filter, so the last row of the whole table is
                // returned. The test uses the raw value while the bound value is trimmed: "  "
                // keeps the filter and searches for CNTY_DESC = '', and " Kings " filters on
                // "Kings".
                if (countyDesc != null && countyDesc != "")
                {
                    cityDescQuery = cityDescQuery + " where CNTY_DESC= @CNTY_DESC ";
                }
                cs = CreateDBCommand(conn, cityDescQuery);
                DbParameter[] paraArray = CreateDBParameter(cs, 1);
                // Null is mapped to "" so the parameter is never given a null value, and non-null
                // input is trimmed before binding.
                PopulateDBParameter(paraArray[0], "CNTY_DESC", countyDesc == null ? "" : countyDesc.Trim());
                cs.Parameters.AddRange(paraArray);
                dr = cs.ExecuteReader();
                // Each row replaces the DTO, so the last matching row is returned, or null when no
                // row matches.
                while (dr.Read())
                {
                    cdCountyDetDto = new CdCountyDetDto();
                    // NULL text columns become "" and NULL dates become DateTime.MinValue, the
                    // same convention GetCityCntyCd uses.
                    cdCountyDetDto.setJur((dr["JUR"] == System.DBNull.Value) ? "" : Convert.ToString(dr["JUR"]));
                    cdCountyDetDto.setCntyCd((dr["CNTY_CD"] == System.DBNull.Value) ? "" : Convert.ToString(dr["CNTY_CD"]));
                    cdCountyDetDto.setEffDt((dr["EFF_DT"] == System.DBNull.Value) ? System.DateTime.MinValue : Convert.ToDateTime(dr["EFF_DT"]));
                    cdCountyDetDto.setCntyDesc((dr["CNTY_DESC"] == System.DBNull.Value) ? "" : Convert.ToString(dr["CNTY_DESC"]));
                    cdCountyDetDto.setCntyTin((dr["CNTY_TIN"] == System.DBNull.Value) ? "" : Convert.ToString(dr["CNTY_TIN"]));
                    cdCountyDetDto.setAddrLine1((dr["ADDR_LINE1"] == System.DBNull.Value) ? "" : Convert.ToString(dr["ADDR_LINE1"]));
                    cdCountyDetDto.setAddrLine2((dr["ADDR_LINE2"] == System.DBNull.Value) ? "" : Convert.ToString(dr["ADDR_LINE2"]));
                    cdCountyDetDto.setContactName((dr["CONTACT_NAME"] == System.DBNull.Value) ? "" : Convert.ToString(dr["CONTACT_NAME"]));
                    cdCountyDetDto.setContactPhone((dr["CONTACT_PHONE"] == System.DBNull.Value) ? "" : Convert.ToString(dr["CONTACT_PHONE"]));
                    cdCountyDetDto.setContactPhoneExt((dr["CONTACT_PHONE_EXT"] == System.DBNull.Value) ? "" : Convert.ToString(dr["CONTACT_PHONE_EXT"]));
                    cdCountyDetDto.setContactFax((dr["CONTACT_FAX"] == System.DBNull.Value) ? "" : Convert.ToString(dr["CONTACT_FAX"]));
                    cdCountyDetDto.setContactEmail((dr["CONTACT_EMAIL"] == System.DBNull.Value) ? "" : Convert.ToString(dr["CONTACT_EMAIL"]));
                    cdCountyDetDto.setBankRoutNbr((dr["BANK_ROUT_NBR"] == System.DBNull.Value) ? "" : Convert.ToString(dr["BANK_ROUT_NBR"]));
                    cdCountyDetDto.setBankAcNbr((dr["BANK_AC_NBR"] == System.DBNull.Value) ? "" : Convert.ToString(dr["BANK_AC_NBR"]));
                    cdCountyDetDto.setBankAcName((dr["BANK_AC_NAME"] == System.DBNull.Value) ? "" : Convert.ToString(dr["BANK_AC_NAME"]));
                    cdCountyDetDto.setBankAcType((dr["BANK_AC_TYPE"] == System.DBNull.Value) ? "" : Convert.ToString(dr["BANK_AC_TYPE"]));
                    cdCountyDetDto.setLastUpdTs((dr["LAST_UPD_TS"] == System.DBNull.Value) ? System.DateTime.MinValue : Convert.ToDateTime(dr["LAST_UPD_TS"]));
                    cdCountyDetDto.setLastUpdUserId((dr["LAST_UPD_USERID"] == System.DBNull.Value) ? "" : Convert.ToString(dr["LAST_UPD_USERID"]));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton in CdsDaoDb2sp.GetCntyCd()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(paras) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : CdsDaoDb2sp.GetCntyCd() : " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    if (conn.State != System.Data.ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                }
            }
            logger.debug("Ending of CdsDaoDb2sp.GetCntyCd()");
            return cdCountyDetDto;
        }

        #region CD_COMMENT

        /// <summary>
        /// insertCdCommentDto
        /// </summary>
        private static string SQL_INSERT_CD_COMMENT = "Insert into dbo.CD_COMMENT\r\n            (APPLICATION_TYPE,\r\n             CD_DESC,\r\n             CD_EFF_DT,\r\n             CD_EXP_DT,\r\n             COMMENT_TYPE,\r\n             CREATE_TS,\r\n             CREATE_USERID,\r\n             DEL_ALLOWED,\r\n             HIST_F,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             WORKSTATION_ID)\r\n            values\r\n            (@APPLICATION_TYPE,\r\n             @CD_DESC,\r\n             @CD_EFF_DT,\r\n             @CD_EXP_DT,\r\n             @COMMENT_TYPE,\r\n             @CREATE_TS,\r\n             @CREATE_USERID,\r\n             @DEL_ALLOWED,\r\n             @HIST_F,\r\n             @LAST_UPD_TS,\r\n             @LAST_UPD_USERID,\r\n             @WORKSTATION_ID)";

        /// 
        /// getCdCommentDto
        ///  
        private static string SQL_GET_CD_COMMENT = "Select * from dbo.CD_COMMENT\r\n            where APPLICATION_TYPE = @APPLICATION_TYPE ";

        /// 
        /// updateCdCommentDto
        ///  
        private static string SQL_UPDATE_CD_COMMENT = "Update dbo.CD_COMMENT\r\n            set CD_DESC = @CD_DESC,\r\n                CD_EFF_DT = @CD_EFF_DT,\r\n                CD_EXP_DT = @CD_EXP_DT,\r\n                CREATE_TS = @CREATE_TS,\r\n                CREATE_USERID = @CREATE_USERID,\r\n                DEL_ALLOWED = @DEL_ALLOWED,\r\n                HIST_F = @HIST_F,\r\n                LAST_UPD_TS = @LAST_UPD_TS,\r\n                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n                WORKSTATION_ID = @WORKSTATION_ID\r\n            where APPLICATION_TYPE = @APPLICATION_TYPE\r\n              and COMMENT_TYPE = @COMMENT_TYPE\r\n";

		///<summary>
        /// cdCommentDto cdCommentDto.
        ///</summary>
        public void insertCdCommentDto(CdCommentDto cdCommentDto)
        {
            logger.debug("Entering CdCommentDaoSql.insertCdCommentDto()");
            DbConnection conn = null;
            DbCommand cs = null;
            try
            {
                conn = getDatabaseConnection();
                cs = CreateDBCommand(conn, SQL_INSERT_CD_COMMENT);
                // Twelve slots match the twelve @ names in SQL_INSERT_CD_COMMENT. They are filled
                // in the same sequence as the column list.
                DbParameter[] paraArray = CreateDBParameter(cs, 12);
                int index = 0;
                PopulateDBParameter(paraArray[index++], "APPLICATION_TYPE", cdCommentDto.getApplicationType());
                PopulateDBParameter(paraArray[index++], "CD_DESC", cdCommentDto.getCdDesc());
                PopulateDBParameter(paraArray[index++], "CD_EFF_DT", cdCommentDto.getCdEffDt());
                PopulateDBParameter(paraArray[index++], "CD_EXP_DT", cdCommentDto.getCdExpDt());
                PopulateDBParameter(paraArray[index++], "COMMENT_TYPE", cdCommentDto.getCommentType());
                PopulateDBParameter(paraArray[index++], "CREATE_TS", cdCommentDto.getCreateTs());
                PopulateDBParameter(paraArray[index++], "CREATE_USERID", cdCommentDto.getCreateUserid());
                PopulateDBParameter(paraArray[index++], "DEL_ALLOWED", cdCommentDto.getDelAllowed());
                PopulateDBParameter(paraArray[index++], "HIST_F", cdCommentDto.getHistF());
                PopulateDBParameter(paraArray[index++], "LAST_UPD_TS", cdCommentDto.getLastUpdTs());
                PopulateDBParameter(paraArray[index++], "LAST_UPD_USERID", cdCommentDto.getLastUpdUserid());
                PopulateDBParameter(paraArray[index++], "WORKSTATION_ID", cdCommentDto.getWorkstationId());
                cs.Parameters.AddRange(paraArray);
                // The affected-row count is ignored. A key or constraint violation arrives as a
                // DbException.
                cs.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Only DbException is wrapped. A null DTO or an array overrun reaches the caller
                // as the original exception.
                logger.fatal("Exception in CdCommentDaoSql.insertCdCommentDto()-Data[" + GenUtil.Util.StringUtil.InvokeMethods(cdCommentDto) + "]" + e.Message, e);
                throw new DaoException("Exception in CdCommentDaoSql.insertCdCommentDto():" + e.Message, e);
            }
            finally
            {
                if (cs != null)
                {
                    cs.Dispose();
                }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Exiting CdCommentDaoSql.insertCdCommentDto()");
        }

		///<summary>
        /// applicationType applicationType.
        /// commentType commentType.
        ///</summary>
        public List<CdCommentDto> getCdCommentDto(String applicationType, String commentType)
        {
            logger.debug("Entering CdCommentDaoSql.getCdCommentDto()");
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("applicationType", applicationType);
            paras.Add("commentType", commentType);
            CdCommentDto cdCommentDto = null;
            DbConnection conn = null;
            DbCommand cs = null;
            DbDataReader dbReader = null;
            List<CdCommentDto> resultList = new List<CdCommentDto>();
            try
            {
                conn = getDatabaseConnection();
                String query = SQL_GET_CD_COMMENT;
                // The count starts at 1 for APPLICATION_TYPE and becomes 2 when a comment type is
                // given. Example: ("X", "") binds one parameter and returns every comment type for
                // X. ("X", "N") binds two and returns only type N.
                int Number_Of_Parameters = 1;
                // A null commentType throws NullReferenceException here. That is not a
                // DbException, so it reaches the caller unwrapped. A blank or all-space value
                // means no comment-type filter.
                if (commentType.Trim() != "")
                {
                    query = query + " and COMMENT_TYPE = @COMMENT_TYPE";
                    Number_Of_Parameters++;
                }
                cs = CreateDBCommand(conn, query);
                DbParameter[] paraArray = CreateDBParameter(cs, Number_Of_Parameters);
                int index = 0;
                PopulateDBParameter(paraArray[index++], "APPLICATION_TYPE", applicationType);
                // This repeats the earlier test so that the number of populated slots equals the
                // array length. If the two conditions diverged, a slot would be left empty or the
                // index would overrun. The value is bound untrimmed.
                if (commentType.Trim() != "")
                {
                    PopulateDBParameter(paraArray[index++], "COMMENT_TYPE", commentType);
                }
                cs.Parameters.AddRange(paraArray);
                dbReader = cs.ExecuteReader();
                while (dbReader.Read())
                {
                    // rsToDto returns null only for a null reader, so with a live reader every row
                    // is added. No rows gives an empty list, never null.
                    cdCommentDto = rsToDto(dbReader);
                    if (cdCommentDto != null)
                    {
                        resultList.Add(cdCommentDto);
                    }
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in CdCommentDaoSql.getCdCommentDto()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(paras) + "]" + e.Message, e);
                throw new DaoException("Exception in CdCommentDaoSql.getCdCommentDto():" + e.Message, e);
            }
            finally
            {
                if (cs != null)
                {
                    cs.Dispose();
                }
                // Here the reader is closed explicitly after the command is disposed and before
                // the connection is closed.
                if (dbReader != null) { dbReader.Close(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Exiting CdCommentDaoSql.getCdCommentDto()");
            return resultList;
        }

		///<summary>
        /// cdCommentDto cdCommentDto.
        ///</summary>
        public void updateCdCommentDto(CdCommentDto cdCommentDto)
        {
            logger.debug("Entering CdCommentDaoSql.updateCdCommentDto()");
            DbConnection conn = null;
            DbCommand cs = null;
            try
            {
                conn = getDatabaseConnection();
                cs = CreateDBCommand(conn, SQL_UPDATE_CD_COMMENT);
                // Twelve slots match the ten SET columns plus the two WHERE keys in
                // SQL_UPDATE_CD_COMMENT.
                DbParameter[] paraArray = CreateDBParameter(cs, 12);
                int index = 0;
                // Slots are filled in a different sequence from the SET list, with the two keys
                // last. Binding therefore relies on the parameter names matching the @ names, not
                // on their positions.
                PopulateDBParameter(paraArray[index++], "CD_DESC", cdCommentDto.getCdDesc());
                PopulateDBParameter(paraArray[index++], "CD_EFF_DT", cdCommentDto.getCdEffDt());
                PopulateDBParameter(paraArray[index++], "CD_EXP_DT", cdCommentDto.getCdExpDt());
                PopulateDBParameter(paraArray[index++], "CREATE_TS", cdCommentDto.getCreateTs());
                PopulateDBParameter(paraArray[index++], "CREATE_USERID", cdCommentDto.getCreateUserid());
                PopulateDBParameter(paraArray[index++], "DEL_ALLOWED", cdCommentDto.getDelAllowed());
                PopulateDBParameter(paraArray[index++], "HIST_F", cdCommentDto.getHistF());
                PopulateDBParameter(paraArray[index++], "LAST_UPD_TS", cdCommentDto.getLastUpdTs());
                PopulateDBParameter(paraArray[index++], "LAST_UPD_USERID", cdCommentDto.getLastUpdUserid());
                PopulateDBParameter(paraArray[index++], "WORKSTATION_ID", cdCommentDto.getWorkstationId());
                // APPLICATION_TYPE and COMMENT_TYPE are the WHERE keys, so they select rows and
                // are never changed. Every row sharing both values is overwritten. The
                // affected-row count is ignored, so no match updates nothing and raises no error.
                PopulateDBParameter(paraArray[index++], "APPLICATION_TYPE", cdCommentDto.getApplicationType());
                PopulateDBParameter(paraArray[index++], "COMMENT_TYPE", cdCommentDto.getCommentType());
                cs.Parameters.AddRange(paraArray);
                cs.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Only DbException is wrapped here. A null DTO reaches the caller as
                // NullReferenceException.
                logger.fatal("Exception in CdCommentDaoSql.updateCdCommentDto()-Data[" + GenUtil.Util.StringUtil.InvokeMethods(cdCommentDto) + "]" + e.Message, e);
                throw new DaoException("Exception in CdCommentDaoSql.updateCdCommentDto():" + e.Message, e);
            }
            finally
            {
                if (cs != null)
                {
                    cs.Dispose();
                }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Exiting CdCommentDaoSql.updateCdCommentDto()");
        }

		///<summary>
        /// dr dr.
        ///</summary>
        private CdCommentDto rsToDto(DbDataReader dr)
        {
            // Reads the reader's current row into a comment DTO. Null comes back only when the
            // reader itself is null. Column NULL handling is whatever getStringValue and
            // getDateTimeValue do.
            CdCommentDto dto = null;
            if (dr != null)
            {
                dto = new CdCommentDto();
                dto.setApplicationType(getStringValue(dr, "APPLICATION_TYPE"));
                dto.setCdDesc(getStringValue(dr, "CD_DESC"));
                dto.setCdEffDt(getDateTimeValue(dr, "CD_EFF_DT"));
                dto.setCdExpDt(getDateTimeValue(dr, "CD_EXP_DT"));
                dto.setCommentType(getStringValue(dr, "COMMENT_TYPE"));
                dto.setCreateTs(getDateTimeValue(dr, "CREATE_TS"));
                dto.setCreateUserid(getStringValue(dr, "CREATE_USERID"));
                dto.setDelAllowed(getStringValue(dr, "DEL_ALLOWED"));
                dto.setHistF(getStringValue(dr, "HIST_F"));
                dto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                dto.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
                dto.setWorkstationId(getStringValue(dr, "WORKSTATION_ID"));
            }
            return dto;
        }

        #endregion

        #region CD_HOLIDAY

        /// <summary>
        /// getCdHolidayDtos
        /// </summary>
        private static string SQL_SELECT_CD_Holiday = "SELECT * FROM dbo.CD_HOLIDAY WHERE JUR=@JUR";

        /// <summary>
        /// updateCdHolidayDto
        /// </summary>
        private static string SQL_UPDATE_CD_HOLIDAY = " Update dbo .CD_HOLIDAY set EFF_DT=@EFF_DT, HOLIDAY_DESC=@HOLIDAY_DESC, LAST_UPD_TS=@LAST_UPD_TS, \r\n          LAST_UPD_USERID=@LAST_UPD_USERID,  HOLIDAY_TYPE=@HOLIDAY_TYPE, CREATE_TS=@CREATE_TS, CREATE_USERID=@CREATE_USERID\r\n          where JUR=@JUR AND HOLIDAY_DT = @HOLIDAY_DT ";

        /// <summary>
        /// deleteCdHoliday
        /// </summary>
        private static string SQL_DELETE_CD_HOLIDAY = " Delete dbo .CD_HOLIDAY where JUR=@JUR AND HOLIDAY_DT = @HOLIDAY_DT ";

		///<summary>
        /// jur jur.
        ///</summary>
        public List<PermitCdHolidayDto> getCdHolidayDtos(String jur)
        {
            logger.debug("Entering CdHolidayDao.getCdHolidayDtos()");
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("jur", jur);
            List<PermitCdHolidayDto> cdHolidayDtos = new List<PermitCdHolidayDto>();
            DbConnection conn = null;
            DbCommand cs = null;
            DbDataReader rs = null;
            try
            {
                // Returns every holiday row for the jurisdiction, across all holiday dates and
                // effective dates. When none exist the list is empty.
                conn = getDatabaseConnection();
                cs = CreateDBCommand(conn, SQL_SELECT_CD_Holiday);
                DbParameter[] paraArray = CreateDBParameter(cs, 1);

                // populate the parameter for the prepared statement
                PopulateDBParameter(paraArray[0], "JUR", jur);
                cs.Parameters.AddRange(paraArray);
                // execute the query
                rs = cs.ExecuteReader();
                // Each row goes through rsToCdHolidayDto, the same mapping the single-row holiday
                // lookups use.
                while (rs.Read())
                {
                    cdHolidayDtos.Add(rsToCdHolidayDto(rs));
                }

            }
            catch (Exception e)
            {
                // log and rethrow as a application exception
                logger.fatal("Exception occured in CdHolidayDao.getCdHolidayDtos()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(paras) + "]" + e.Message, e);
                // This method wraps failures in a plain Exception rather than DaoException, so
                // callers that catch only DaoException will not catch this one.
                throw new Exception("Exception : CdHolidayDao.getCdHolidayDtos() : " + e.Message, e);
            }
            finally
            {
                if (cs != null) { cs.Cancel(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Exiting CdHolidayDao.getCdHolidayDtos()");
            return cdHolidayDtos;
        }

		///<summary>  It Updates.
        ///@see DaoException
        ///where:
        ///<param>  CdHolidayDto CdHolidayDto.
        ///</param>
        ///</summary>
        public void UpdateCdHolidayDto(PermitCdHolidayDto cdHolidayDto)
        {
            logger.debug("Entering CdsDaoDb2sp.UpdateCdHolidayDto()");
            DbConnection conn = null;
            DbCommand cs = null;
            try
            {
                conn = getDatabaseConnection();
                cs = CreateDBCommand(conn, SQL_UPDATE_CD_HOLIDAY);
                // Nine values are bound. JUR and HOLIDAY_DT are the WHERE keys. EFF_DT is in the
                // SET list, so every row for that jurisdiction and date receives the same
                // effective date.
                DbParameter[] paraArray = CreateDBParameter(cs, 9);
                int index = 0;
                PopulateDBParameter(paraArray[index++], "JUR", cdHolidayDto.getJur());
                PopulateDBParameter(paraArray[index++], "HOLIDAY_DT", cdHolidayDto.getHolidayDt());
                PopulateDBParameter(paraArray[index++], "EFF_DT", cdHolidayDto.getEffDt());
                PopulateDBParameter(paraArray[index++], "HOLIDAY_DESC", cdHolidayDto.getHolidayDesc());
                PopulateDBParameter(paraArray[index++], "LAST_UPD_TS", cdHolidayDto.getLastUpdTs());
                PopulateDBParameter(paraArray[index++], "LAST_UPD_USERID", cdHolidayDto.getLastUpdUserId());
                PopulateDBParameter(paraArray[index++], "HOLIDAY_TYPE", cdHolidayDto.getHolidayType());
                PopulateDBParameter(paraArray[index++], "CREATE_TS", cdHolidayDto.getCreateTs());
                PopulateDBParameter(paraArray[index++], "CREATE_USERID", cdHolidayDto.getCreateUserId());
                cs.Parameters.AddRange(paraArray);
                // The affected-row count is ignored. A key that matches no row updates nothing and
                // raises no error.
                cs.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Only DbException is wrapped. A null DTO reaches the caller as
                // NullReferenceException.
                logger.fatal("Exception in CdsDaoDb2sp.UpdateCdHolidayDto()-Data[" + GenUtil.Util.StringUtil.InvokeMethods(cdHolidayDto) + "]" + e.Message, e);
                throw new DaoException("Exception in CdsDaoDb2sp.UpdateCdHolidayDto():" + e.Message, e);
            }
            finally
            {
                if (cs != null)
                {
                    cs.Dispose();
                }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Exiting CdsDaoDb2sp.UpdateCdHolidayDto()");
        }

		///<summary>
        /// cdHolidayDto cdHolidayDto.
        ///</summary>
        public void DeleteCdHolidayDto(PermitCdHolidayDto cdHolidayDto)
        {
            logger.debug("Entering CdHolidayDao.DeleteCdHolidayDto()");
            DbConnection conn = null;
            DbCommand cs = null;
            try
            {
                conn = getDatabaseConnection();
                cs = CreateDBCommand(conn, SQL_DELETE_CD_HOLIDAY);
                // Only the jurisdiction and holiday date are read from the DTO. Every row with
                // those two values is deleted, whatever its effective date.
                DbParameter[] paraArray = CreateDBParameter(cs, 2);
                int index = 0;
                PopulateDBParameter(paraArray[index++], "JUR", cdHolidayDto.getJur());
                PopulateDBParameter(paraArray[index++], "HOLIDAY_DT", cdHolidayDto.getHolidayDt());
                cs.Parameters.AddRange(paraArray);
                // The affected-row count is ignored, so deleting a holiday that does not exist
                // completes without error.
                cs.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Only DbException is wrapped into DaoException. Other failures, such as a null
                // DTO, pass through unchanged.
                logger.fatal("Exception in CdHolidayDao.DeleteCdHolidayDto()-Data[" + GenUtil.Util.StringUtil.InvokeMethods(cdHolidayDto) + "]" + e.Message, e);
                throw new DaoException("Exception in CdHolidayDao.DeleteCdHolidayDto():" + e.Message, e);
            }
            finally
            {
                if (cs != null)
                {
                    cs.Dispose();
                }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Exiting CdHolidayDao.DeleteCdHolidayDto()");
        }
        #endregion

        #endregion
    }
}
