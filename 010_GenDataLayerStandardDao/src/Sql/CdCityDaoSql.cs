/*
 * Provides data access for the CD_CITY table through an IDao helper that supplies connections,
 * commands, parameters, data adapters and typed column readers. The insert, get, update and delete
 * methods each take a connection, bind a parameterized statement from the static SQL strings, run
 * it and close the connection in a finally block. The get method maps the first row through
 * rsToDto. Two further queries return DataSets: one joins city, postal, jurisdiction and county
 * tables for a single combined row, the other lists distinct city names by prefix. Every method
 * logs entry and exit and rethrows failures wrapped in a new Exception carrying the method name.
 */
namespace GenDataLayer.Standard.Dao.Sql
{

    using System;
    using System.Data;
    using System.Collections.Generic;
    using Utility.Standard.DataLayer.Abstract;
    using Utility.Standard.Dto.Enterprise;
    using Utility.Standard.Interface;
    using Utility.Standard.Util;
	
	
	/// <summary>
	/// This class is a generated Data Access Object implementation for the CD_CITY table.
	/// </summary>	
	public class CdCityDaoSql : BasicDao, CdCityDao
	{
        
        #region SQL Statements

		/// <summary>
		/// Column list and value placeholders are in the same order. Adding a column means adding
		/// it to both lists, raising the parameter count of 12 in insertCdCityDto and reading it in
		/// rsToDto. The schema prefix is concatenated in when the static fields are initialized, so
		/// later changes to SCHEMA_CD are not seen by these strings.
		/// </summary>
		private static string SQL_INSERT_CD_CITY = "Insert into " + SCHEMA_CD +".CD_CITY\r\n"
                     + "            (CD_EFF_DT,\r\n"
                     + "             CD_EXP_DT,\r\n"
                     + "             CITY,\r\n"
                     + "             CITY_CD_UID,\r\n"
                     + "             CREATE_TS,\r\n"
                     + "             CREATE_USERID,\r\n"
                     + "             JUR,\r\n"
                     + "             LAST_UPD_TS,\r\n"
                     + "             LAST_UPD_USERID,\r\n"
                     + "             LAT,\r\n"
                     + "             LON,\r\n"
                     + "             WORKSTATION_ID)\r\n"
                     + "            values\r\n"
                     + "            (@CD_EFF_DT,@CD_EXP_DT,@CITY,@CITY_CD_UID,@CREATE_TS,@CREATE_USERID,@JUR,@LAST_UPD_TS,@LAST_UPD_USERID,@LAT,@LON,@WORKSTATION_ID)";

		/// <summary>
		/// The row is selected by all three columns CD_EFF_DT, CITY_CD_UID and JUR. Because it uses
		/// Select *, rsToDto depends on the result carrying every column name it reads.
		/// </summary>
		private static string SQL_GET_CD_CITY = "Select * from " + SCHEMA_CD +".CD_CITY\r\n"
                     + "            where CD_EFF_DT =@CD_EFF_DT\r\n"
                     + "              and CITY_CD_UID =@CITY_CD_UID\r\n"
                     + "              and JUR =@JUR";

		/// <summary>
		/// The three key columns appear only in the where clause, so an update can never change
		/// them; moving a record to another effective date or jurisdiction needs a delete and an
		/// insert. CREATE_TS and CREATE_USERID are in the set list, so they are overwritten with
		/// whatever the DTO carries.
		/// </summary>
		private static string SQL_UPDATE_CD_CITY = "Update " + SCHEMA_CD +".CD_CITY\r\n"
                     + "            set CD_EXP_DT =@CD_EXP_DT,\r\n"
                     + "                CITY =@CITY,\r\n"
                     + "                CREATE_TS =@CREATE_TS,\r\n"
                     + "                CREATE_USERID =@CREATE_USERID,\r\n"
                     + "                LAST_UPD_TS =@LAST_UPD_TS,\r\n"
                     + "                LAST_UPD_USERID =@LAST_UPD_USERID,\r\n"
                     + "                LAT =@LAT,\r\n"
                     + "                LON =@LON,\r\n"
                     + "                WORKSTATION_ID =@WORKSTATION_ID\r\n"
                     + "            where CD_EFF_DT =@CD_EFF_DT\r\n"
                     + "              and CITY_CD_UID =@CITY_CD_UID\r\n"
                     + "              and JUR =@JUR\r\n";

		/// <summary>
		/// Removes only rows matching all three key values; a key with no row deletes nothing and
		/// raises no error.
		/// </summary>
		private static string SQL_DELETE_CD_CITY = "Delete from " + SCHEMA_CD +".CD_CITY\r\n"
                     + "            where CD_EFF_DT =@CD_EFF_DT\r\n"
                     + "              and CITY_CD_UID =@CITY_CD_UID\r\n"
                     + "              and JUR =@JUR";
		#endregion

		#region Constructors
		/// <summary>
		/// Every method obtains its connection, commands and parameters through this IDao, so it
		/// decides the database provider and how connections are supplied.
		/// </summary>
		public CdCityDaoSql(IDao daoImpl)
		{
            _daoImpl = daoImpl;
			logger = new AppLogger(typeof(CdCityDaoSql));
			_isInitialized = true;
		}
		#endregion

		#region insertCdCityDto()
		/// <summary>
		///	Insert a record in CD_CITY
		/// <param name="cdCityDto">DTO</param>
		/// </summary> 
		public void insertCdCityDto(CdCityDto cdCityDto)
		{
            logger.debug("Entering CdCityDaoSql.insertCdCityDto()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
			
			try {							
				// Each method takes its own connection and closes it before returning, so separate
				// calls share no connection.
				conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_CD_CITY);
                // The array size must equal the number of PopulateIDbDataParameter calls below,
                // which index it with count++ from 0 to 11. A smaller size throws
                // IndexOutOfRangeException, which is then wrapped by the catch.
                IDbDataParameter[] token = _daoImpl.CreateIDbDataParameter(cmd, 12);
                int count = 0;
				_daoImpl.PopulateIDbDataParameter(token[count++], "CD_EFF_DT", cdCityDto.CdEffDt);
				_daoImpl.PopulateIDbDataParameter(token[count++], "CD_EXP_DT", cdCityDto.CdExpDt);
				_daoImpl.PopulateIDbDataParameter(token[count++], "CITY", cdCityDto.City);
				_daoImpl.PopulateIDbDataParameter(token[count++], "CITY_CD_UID", cdCityDto.CityCdUid);
				_daoImpl.PopulateIDbDataParameter(token[count++], "CREATE_TS", cdCityDto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(token[count++], "CREATE_USERID", cdCityDto.CreateUserid);
				_daoImpl.PopulateIDbDataParameter(token[count++], "JUR", cdCityDto.Jur);
				_daoImpl.PopulateIDbDataParameter(token[count++], "LAST_UPD_TS", cdCityDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(token[count++], "LAST_UPD_USERID", cdCityDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(token[count++], "LAT", cdCityDto.Lat);
				_daoImpl.PopulateIDbDataParameter(token[count++], "LON", cdCityDto.Lon);
				_daoImpl.PopulateIDbDataParameter(token[count++], "WORKSTATION_ID", cdCityDto.WorkstationId);
                _daoImpl.AddRange(cmd, token);
                // The affected-row count is discarded. A rejected insert, such as one with a
                // duplicate key, surfaces only as an exception from the provider, which the catch
                // below wraps.
                cmd.ExecuteNonQuery();
			
			}
			catch(Exception e) {
			    logger.fatal("Exception in CdCityDaoSql.insertCdCityDto():" + e.Message);
				// The original exception is kept as the inner exception, and the method name is
				// prefixed to the message so logs and callers can tell which operation failed.
				throw new Exception("Exception in CdCityDaoSql.insertCdCityDto():" + e.Message, e);
			}
			finally {	
				// This runs on success and failure alike, so the connection is closed even when
				// the statement throws. The null checks cover a failure that happens before the
				// connection or command was created.
				if (cmd != null) cmd.Dispose();
				if (conn != null) conn.Close();
			}		
			logger.debug("Exiting CdCityDaoSql.insertCdCityDto()");			
		}
		#endregion

		#region getCdCityDto()
		/// <summary>
		///	Get from CD_CITY using primary key(s).
		/// <param name="cdEffDt"> date</param>
		/// <param name="cityCdUid"> int</param>
		/// <param name="jur"> string</param>
		/// </summary> 
		public CdCityDto getCdCityDto(DateTime cdEffDt, int cityCdUid, string jur)
		{
			logger.debug("Entering CdCityDaoSql.getCdCityDto()");
			CdCityDto cdCityDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
			IDataReader rs = null;
			
			try {							
				conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_CD_CITY);
                IDbDataParameter[] token = _daoImpl.CreateIDbDataParameter(cmd, 3);
                int count = 0;
				_daoImpl.PopulateIDbDataParameter(token[count++], "CD_EFF_DT", cdEffDt);
				_daoImpl.PopulateIDbDataParameter(token[count++], "CITY_CD_UID", cityCdUid);
				_daoImpl.PopulateIDbDataParameter(token[count++], "JUR", jur);
                _daoImpl.AddRange(cmd, token);
                rs = cmd.ExecuteReader();
                // Only the first row is mapped. When no row matches, cdCityDto stays null and null
                // is returned to the caller.
                if (rs.Read()){	
					cdCityDto = rsToDto(rs);
				}
			}
			catch(Exception e) {
			    logger.fatal("Exception in CdCityDaoSql.getCdCityDto():" + e.Message);
				throw new Exception("Exception in CdCityDaoSql.getCdCityDto():" + e.Message, e);
			}
			finally {	
				if (cmd != null) cmd.Dispose();
				if (rs != null) rs.Close();
				if (conn != null) conn.Close();
			}
			logger.debug("Exiting CdCityDaoSql.getCdCityDto()");
			return cdCityDto;
		}
		#endregion

		#region updateCdCityDto()
		/// <summary>
		///	Update a record in CD_CITY
		/// <param name="cdCityDto">DTO</param>
		/// </summary> 
		public void updateCdCityDto(CdCityDto cdCityDto)
		{
			
			logger.debug("Entering CdCityDaoSql.updateCdCityDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
			
			try {							
				conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_CD_CITY);
                // Twelve parameters again: the nine set values come first, followed by the three
                // key values, in the same order their placeholders appear in SQL_UPDATE_CD_CITY.
                IDbDataParameter[] token = _daoImpl.CreateIDbDataParameter(cmd, 12);
                int count = 0;
				_daoImpl.PopulateIDbDataParameter(token[count++], "CD_EXP_DT", cdCityDto.CdExpDt);
				_daoImpl.PopulateIDbDataParameter(token[count++], "CITY", cdCityDto.City);
				_daoImpl.PopulateIDbDataParameter(token[count++], "CREATE_TS", cdCityDto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(token[count++], "CREATE_USERID", cdCityDto.CreateUserid);
				_daoImpl.PopulateIDbDataParameter(token[count++], "LAST_UPD_TS", cdCityDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(token[count++], "LAST_UPD_USERID", cdCityDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(token[count++], "LAT", cdCityDto.Lat);
				_daoImpl.PopulateIDbDataParameter(token[count++], "LON", cdCityDto.Lon);
				_daoImpl.PopulateIDbDataParameter(token[count++], "WORKSTATION_ID", cdCityDto.WorkstationId);
				_daoImpl.PopulateIDbDataParameter(token[count++], "CD_EFF_DT", cdCityDto.CdEffDt);
				_daoImpl.PopulateIDbDataParameter(token[count++], "CITY_CD_UID", cdCityDto.CityCdUid);
				_daoImpl.PopulateIDbDataParameter(token[count++], "JUR", cdCityDto.Jur);
                _daoImpl.AddRange(cmd, token);
                // A key with no matching row is not an error; the statement updates nothing and
                // the method returns normally.
                cmd.ExecuteNonQuery();
			}
			catch(Exception e) {
			    logger.fatal("Exception in CdCityDaoSql.updateCdCityDto():" + e.Message);
				throw new Exception("Exception in CdCityDaoSql.updateCdCityDto():" + e.Message, e);
			}
			finally {
				if (cmd != null) cmd.Dispose();
				if (conn != null) conn.Close();
			}
			logger.debug("Exiting CdCityDaoSql.updateCdCityDto()");
			
			
		}
		#endregion

		#region deleteCdCityDto()
		/// <summary>
		///	Delete a record CD_CITY.
		/// <param name="cdEffDt">DateTime</param>
		/// <param name="cityCdUid">int</param>
		/// <param name="jur">string</param>
		/// </summary> 
		public void deleteCdCityDto(DateTime cdEffDt, int cityCdUid, string jur)
		{
			logger.debug("Entering CdCityDaoSql.deleteCdCityDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
			try {							
				conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_CD_CITY);
                IDbDataParameter[] token = _daoImpl.CreateIDbDataParameter(cmd, 3);
                int count = 0;
				_daoImpl.PopulateIDbDataParameter(token[count++], "CD_EFF_DT", cdEffDt);
				_daoImpl.PopulateIDbDataParameter(token[count++], "CITY_CD_UID", cityCdUid);
				_daoImpl.PopulateIDbDataParameter(token[count++], "JUR", jur);
                _daoImpl.AddRange(cmd, token);
                cmd.ExecuteNonQuery();
			}
			catch(Exception e) {
			    logger.fatal("Exception in CdCityDaoSql.deleteCdCityDto():" + e.Message);
				throw new Exception("Exception in CdCityDaoSql.deleteCdCityDto():" + e.Message, e);
			}
			finally {	
				if (cmd != null) cmd.Dispose();
				if (conn != null) conn.Close();
			}
			
			
			logger.debug("Exiting CdCityDaoSql.deleteCdCityDto()");
			
			
		}
		#endregion

		#region rsToDto()
		/// <summary>
		///	Private convenience method to populate a DTO from a result set.
		/// <param name="dr">IDataReader</param>
		/// </summary> 
		private CdCityDto rsToDto(IDataReader dr)
		{
			CdCityDto cdCityDto = null;
			// A null reader yields a null DTO rather than an exception; the only caller passes a
			// reader already advanced by Read.
			if (dr != null) {	
				cdCityDto = new CdCityDto();
				// Each column is read by name through the IDao typed getters, so the DTO
				// properties must accept the DateTime, string, int and decimal values those
				// getters return.
				cdCityDto.CdEffDt = _daoImpl.getDateTimeValue(dr, "CD_EFF_DT");
				cdCityDto.CdExpDt = _daoImpl.getDateTimeValue(dr, "CD_EXP_DT");
				cdCityDto.City = _daoImpl.getStringValue(dr, "CITY");
				cdCityDto.CityCdUid = _daoImpl.getIntValue(dr, "CITY_CD_UID");
				cdCityDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
				cdCityDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
				cdCityDto.Jur = _daoImpl.getStringValue(dr, "JUR");
				cdCityDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
				cdCityDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
				cdCityDto.Lat = _daoImpl.getDecimalValue(dr, "LAT");
				cdCityDto.Lon = _daoImpl.getDecimalValue(dr, "LON");
				cdCityDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
			
			}
			return cdCityDto;
		}
        #endregion


        public DataSet getCityRelated(String city, String jur)
        {
            logger.debug("Entering CdCityDaoSql().getCityRelated()");
            DataSet ds = new DataSet();
            // The jurisdiction's FIPS code is looked up in Constants.GetJurFipsCodeDic and
            // concatenated into the SQL text, while city and jurisdiction are bound as parameters.
            // Because this string is built before the try block, a failure in that lookup is
            // neither logged nor wrapped like the other errors. The inner query joins city to
            // postal rows by CITY_CD_UID and JUR, postal rows to counties by county code, and
            // CD_JUR by JUR; the outer TOP 1 keeps a single row.
            String strSql = "SELECT TOP 1 * FROM (select c.city,p.postal_cd,c.JUR,cn.CNTY_NAME,J.COUNTRY_CODE_IND,cn.FIPS_CNTY_CD from " + BasicDao.SCHEMA_CD + ".CD_CITY c," + BasicDao.SCHEMA_CD + ".CD_POSTAL_CITY p," + BasicDao.SCHEMA_CD + ".CD_JUR J," + BasicDao.SCHEMA_CD + ".CD_COUNTY cn "
                            + " where c.city =@CITY and p.JUR = @JUR "
                            + "and p.CITY_CD_UID=c.CITY_CD_UID  and c.JUR=p.JUR and p.CNTY_CD=cn.FIPS_CNTY_CD and J.JUR=p.JUR and cn.FIPS_JUR_CD="
                            + Constants.GetJurFipsCodeDic[jur].ToString()
                            + ") a";

            IDbConnection conn = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                IDbDataAdapter adapter = _daoImpl.CreateIDbDataAdapter();
                // The select command is created directly from the connection rather than through
                // CreateIDbCommand, then parameterized through the IDao helpers like the other
                // methods.
                adapter.SelectCommand = conn.CreateCommand();
                adapter.SelectCommand.CommandText = strSql;
                adapter.SelectCommand.CommandType = CommandType.Text;
                IDbDataParameter[] token = _daoImpl.CreateIDbDataParameter(adapter.SelectCommand, 2);
                _daoImpl.PopulateIDbDataParameter(token[0], "CITY", (object)city);
                _daoImpl.PopulateIDbDataParameter(token[1], "JUR", (object)jur);
                _daoImpl.AddRange(adapter.SelectCommand, token);
                // Fill puts the result into ds. The DataSet is returned even when nothing matches,
                // so callers have to check its tables for rows.
                adapter.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdCityDaoSql.getCityRelated():" + e.Message);
                throw new Exception("Exception in CdCityDaoSql.getCityRelated():" + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting CdCityDaoSql().getCityRelated()");
            return ds;
        }



        public DataSet GetContextCityList(String prefixText, int count, String contextKey, String jur)
        {
            logger.debug("Entering CdCityDaoSql().GetContextCityList()");
            // count goes straight into TOP, so count 10 gives SELECT DISTINCT TOP 10 c.CITY.
            // DISTINCT is needed because the join to CD_POSTAL_CITY yields one row for each
            // matching postal row of a city.
            String selectClause = "SELECT DISTINCT TOP " + count.ToString() + " c.CITY\r\n"
                                                        + "                                             FROM   " + SCHEMA_CD + ".CD_CITY c,\r\n"
                                                        + "                                                    " + SCHEMA_CD + ".CD_POSTAL_CITY z\r\n"
                                                        + "                                             WHERE \r\nc.CITY_CD_UID = z.CITY_CD_UID\r\n"
                                                        + "                                                    AND c.JUR = z.JUR\r\n"
                                                        + "\r\n"
                                                        + "                                                    AND Upper(c.CITY) LIKE @PREFIX + '%'\r\n"
                                                        + "                                                    And C.JUR=@JUR";
            // A blank contextKey means no postal-code filter. A non-blank one is compared with
            // z.POSTAL_CD, narrowing the list to cities linked to that code.
            bool hasContextKey = StringUtil.isNotBlank(contextKey);
            if (hasContextKey)
            {
                selectClause += " AND z.POSTAL_CD =@POSTAL_CD";
            }
            // ORDER BY is appended after the optional filter so it always ends the statement.
            selectClause += " ORDER  BY c.CITY";

            DataSet ds = new DataSet();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDbDataAdapter adapter = _daoImpl.CreateIDbDataAdapter();
            string strSelectSql = selectClause;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, strSelectSql);
                // The parameter count follows hasContextKey so the array has exactly one slot per
                // placeholder: 2 without a postal code and 3 with one.
                IDbDataParameter[] token = _daoImpl.CreateIDbDataParameter(cmd, hasContextKey ? 3 : 2);
                _daoImpl.PopulateIDbDataParameter(token[0],"JUR",(object)jur);
                // Uppercasing the prefix and comparing it with Upper(c.CITY) makes the match
                // case-insensitive, so ' spr' becomes 'SPR' and matches Springfield. A null
                // prefixText throws here and is wrapped by the catch below. Any % or _ in the
                // prefix acts as a LIKE wildcard.
                _daoImpl.PopulateIDbDataParameter(token[1], "PREFIX", (object)prefixText.ToUpper().Trim());
                if (hasContextKey)
                {
                    _daoImpl.PopulateIDbDataParameter(token[2], "POSTAL_CD", (object)contextKey.Trim());
                }
                cmd.CommandText = strSelectSql;
                cmd.CommandType = CommandType.Text;
                _daoImpl.AddRange(cmd, token);
                adapter.SelectCommand = cmd;
                adapter.Fill(ds);
            }
            catch (Exception e)
            {
                // Concatenating e itself logs the exception's full text including its stack trace,
                // whereas the other methods log only the message.
                logger.fatal("Exception in CdCityDaoSql().GetContextCityList():" + e);
                throw new Exception("Exception in CdCityDaoSql().GetContextCityList():" + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting CdCityDaoSql().GetContextCityList()");
            return ds;
        }

    }
}
