/*
 * Provides database access for the CD_COUNTY table: insert, update and delete by key, several
 * lookups that return DTOs, lists, single values or DataSets, and a prefix search. Every method
 * follows the same pattern: it takes a connection from the injected _daoImpl, builds a command
 * with named parameters, runs it, and maps rows to CdCountyDto through rsToDto or reads a single
 * column. A county row is keyed by its effective date, FIPS county code and FIPS jurisdiction
 * code, and the key-based methods use all three. On failure each method logs at fatal level and
 * rethrows a wrapped exception. A finally block releases the command, reader and connection
 * whether or not the call succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;


namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements CdCountyDao on top of BasicDao, which supplies the logger, _daoImpl,
    /// _isInitialized and the SCHEMA_CD prefix used in every SQL string below.
    /// </summary>
    public class CdCountyDaoSql : BasicDao, CdCountyDao
    {
        /// <summary>
        /// The IDao passed in is the only route to the database, and every method goes through it.
        /// It creates connections, commands and parameters, and it reads typed column values from a
        /// reader. The logger is typed to this class, so log lines carry its name.
        /// </summary>
        public CdCountyDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CdCountyDaoSql));
            _isInitialized = true;
        }
		
		private static string SQL_INSERT_CD_COUNTY = @"Insert into " + SCHEMA_CD + @".CD_COUNTY
                    (CD_EFF_DT,
                     CD_EXP_DT,
                     CNTY_ABBR,
                     CNTY_NAME,
                     CREATE_TS,
                     CREATE_USERID,
                     FIPS_CNTY_CD,
                     FIPS_JUR_CD,
                     HUT_CNTY_CD,
                     LAST_UPD_TS,
                     LAST_UPD_USERID,
                     WORKSTATION_ID,
                     ADDRESS,
                     CITY,
                     POST_CD,
                     JUR,
                     VENDER_ACC)
                    values
                    (@CD_EFF_DT,@CD_EXP_DT,@CNTY_ABBR,@CNTY_NAME,@CREATE_TS,@CREATE_USERID,@FIPS_CNTY_CD,@FIPS_JUR_CD,@HUT_CNTY_CD,@LAST_UPD_TS,@LAST_UPD_USERID,@WORKSTATION_ID,@ADDRESS,@CITY,@POST_CD,@JUR,@VENDER_ACC)";
        /// <summary>
        /// Writes one new CD_COUNTY row from the DTO, binding all 17 columns, including the key
        /// columns CD_EFF_DT, FIPS_CNTY_CD and FIPS_JUR_CD. A duplicate key or any other database
        /// error reaches the catch block and is rethrown as a DaoException.
        /// </summary>
        public void insertCdCountyDto(CdCountyDto cdCountyDto)
        {
            logger.debug("Entering CdCountyDaoSql.insertCdCountyDto()");
            IDbConnection con = null;
            IDbCommand cmd = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_INSERT_CD_COUNTY);
                // The array size must equal the number of PopulateIDbDataParameter calls below. If
                // a column is added without raising 17, prms[i++] will run past the end of the
                // array.
                IDbDataParameter[] prms = _daoImpl.CreateIDbDataParameter(cmd, 17);
                
                // i advances once per bound parameter, so after the last call it equals 17. That
                // makes it easy to check against the array size.
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(prms[i++], "CD_EFF_DT", cdCountyDto.CdEffDt);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "CD_EXP_DT", cdCountyDto.CdExpDt);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "CNTY_ABBR", cdCountyDto.CntyAbbr);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "CNTY_NAME", cdCountyDto.CntyName);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "CREATE_TS", cdCountyDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "CREATE_USERID", cdCountyDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "FIPS_CNTY_CD", cdCountyDto.FipsCntyCd);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "FIPS_JUR_CD", cdCountyDto.FipsJurCd);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "HUT_CNTY_CD", cdCountyDto.HutCntyCd);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "LAST_UPD_TS", cdCountyDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "LAST_UPD_USERID", cdCountyDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "WORKSTATION_ID", cdCountyDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "ADDRESS", cdCountyDto.Address);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "CITY", cdCountyDto.City);
                // The DTO property names differ from the column names here: Postcode binds
                // POST_CD, and below VendorAccount binds VENDER_ACC.
                _daoImpl.PopulateIDbDataParameter(prms[i++], "POST_CD", cdCountyDto.Postcode);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "JUR", cdCountyDto.Jur);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "VENDER_ACC", cdCountyDto.VendorAccount);


                // The parameters take effect only after AddRange attaches them to the command.
                // Executing before this line would leave every @placeholder unbound.
                _daoImpl.AddRange(cmd, prms);
                cmd.ExecuteNonQuery();
            
            }
            catch (Exception ex)
            {
                // The log entry includes the DTO's data as rendered by
                // SerializationUtil.InvokeMethods, so a failing row can be identified from the
                // log. The original exception is kept as the inner exception of the DaoException.
                logger.fatal("Exception in CdCountyDaoSql.insertCdCountyDto()-Data[" + SerializationUtil.InvokeMethods(cdCountyDto) + "]:" + ex.Message);
                throw new DaoException("Exception in CdCountyDaoSql.insertCdCountyDto():" + ex.Message, ex);
            }
            finally
            {
                // The command is disposed before the connection is closed. Both checks guard
                // against a failure that happens before the object was created.
                if (cmd != null) cmd.Dispose();
                if (con != null) con.Close();
            }
            logger.debug("Exiting CdCountyDaoSql.insertCdCountyDto()");
        }

		/// <summary>
		/// Matches on the full three-part key, so at most one row is expected.
		/// </summary>
		private static string SQL_GET_CD_COUNTY = @"Select * from " + SCHEMA_CD + @".CD_COUNTY
                    where CD_EFF_DT =@CD_EFF_DT
                      and FIPS_CNTY_CD =@FIPS_CNTY_CD
                      and FIPS_JUR_CD =@FIPS_JUR_CD";
        /// <summary>
        /// Returns the row for the given key, or null when no row matches, because retVal is
        /// assigned only after a successful Read.
        /// </summary>
        public CdCountyDto getCdCountyDto(DateTime cdEffDt, Int32 fipsCntyCd, Int32 fipsJurCd)
        {
            logger.debug("Entering CdCountyDaoSql.getCdCountyDto()");
            // This dictionary is built only so the key values can be written to the fatal log if
            // the query fails. It is never sent to the database.
            Dictionary<String, Object> dataKeyValue = new Dictionary<String, Object>();
            dataKeyValue.Add("cdEffDt",cdEffDt);
            dataKeyValue.Add("fipsCntyCd",fipsCntyCd);
            dataKeyValue.Add("fipsJurCd",fipsJurCd);
            CdCountyDto retVal = null;
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_CD_COUNTY);
                IDbDataParameter[] prms = _daoImpl.CreateIDbDataParameter(cmd,3);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(prms[i++], "CD_EFF_DT", cdEffDt);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "FIPS_CNTY_CD", fipsCntyCd);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "FIPS_JUR_CD", fipsJurCd);
                _daoImpl.AddRange(cmd, prms);
                rs = cmd.ExecuteReader();
                // Only the first row is read and mapped. If several rows shared the key, any after
                // the first would be ignored.
                if (rs.Read())
                {
					retVal = rsToDto(rs);
                }
                
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CdCountyDaoSql.getCdCountyDto()-Data[" + SerializationUtil.GiveStringOfParas(dataKeyValue) + "]:" + ex.Message);
                throw new DaoException("Exception in CdCountyDaoSql.getCdCountyDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if(rs != null) rs.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting CdCountyDaoSql.getCdCountyDto()");
            return retVal;
        }
		
		/// <summary>
		/// The SET clause leaves out the three key columns, so an update can change every
		/// descriptive column but never the row's identity. The WHERE clause uses the key values
		/// taken from the same DTO.
		/// </summary>
		private static string SQL_UPDATE_CD_COUNTY = @"Update " + SCHEMA_CD + @".CD_COUNTY
                    set CD_EXP_DT =@CD_EXP_DT,
                        CNTY_ABBR =@CNTY_ABBR,
                        CNTY_NAME =@CNTY_NAME,
                        CREATE_TS =@CREATE_TS,
                        CREATE_USERID =@CREATE_USERID,
                        HUT_CNTY_CD =@HUT_CNTY_CD,
                        LAST_UPD_TS =@LAST_UPD_TS,
                        LAST_UPD_USERID =@LAST_UPD_USERID,
                        WORKSTATION_ID =@WORKSTATION_ID,
                        ADDRESS =@ADDRESS,
                         CITY =@CITY,
                         POST_CD =@POST_CD,
                         JUR =@JUR,
                        VENDER_ACC = @VENDER_ACC
                    where CD_EFF_DT =@CD_EFF_DT
                      and FIPS_CNTY_CD =@FIPS_CNTY_CD
                      and FIPS_JUR_CD =@FIPS_JUR_CD
        ";
        /// <summary>
        /// Overwrites the row identified by the DTO's CdEffDt, FipsCntyCd and FipsJurCd with the
        /// DTO's other fields, CREATE_TS and CREATE_USERID included. A caller that wants to keep
        /// the original creation data must copy it into the DTO first, for example by loading the
        /// row with getCdCountyDto.
        /// </summary>
        public void updateCdCountyDto(CdCountyDto cdCountyDto)
        {
            logger.debug("Entering CdCountyDaoSql.updateCdCountyDto()");
            IDbConnection con = null;
            IDbCommand cmd = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_UPDATE_CD_COUNTY);
                IDbDataParameter[] prms = _daoImpl.CreateIDbDataParameter(cmd,17);
                int i = 0;
                
                // The first 13 bindings fill the SET columns. The next four are the three WHERE
                // key columns plus VENDER_ACC, 17 in total, which matches the array size above.
                _daoImpl.PopulateIDbDataParameter(prms[i++], "CD_EXP_DT", cdCountyDto.CdExpDt);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "CNTY_ABBR", cdCountyDto.CntyAbbr);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "CNTY_NAME", cdCountyDto.CntyName);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "CREATE_TS", cdCountyDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "CREATE_USERID", cdCountyDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "HUT_CNTY_CD", cdCountyDto.HutCntyCd);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "LAST_UPD_TS", cdCountyDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "LAST_UPD_USERID", cdCountyDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "WORKSTATION_ID", cdCountyDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "ADDRESS", cdCountyDto.Address);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "CITY", cdCountyDto.City);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "POST_CD", cdCountyDto.Postcode);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "JUR", cdCountyDto.Jur);


                // These key values choose which row is updated. If they are missing or wrong in
                // the DTO, no row matches.
                _daoImpl.PopulateIDbDataParameter(prms[i++], "CD_EFF_DT", cdCountyDto.CdEffDt);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "FIPS_CNTY_CD", cdCountyDto.FipsCntyCd);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "FIPS_JUR_CD", cdCountyDto.FipsJurCd);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "VENDER_ACC", cdCountyDto.VendorAccount);


                _daoImpl.AddRange(cmd, prms);
                // The affected-row count is not read, so an update that matches no row completes
                // without error.
                cmd.ExecuteNonQuery();
                
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CdCountyDaoSql.updateCdCountyDto()-Data[" + SerializationUtil.InvokeMethods(cdCountyDto) + "]:" + ex.Message);
                throw new DaoException("Exception in CdCountyDaoSql.updateCdCountyDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (con != null) con.Close();
            }
            logger.debug("Exiting CdCountyDaoSql.updateCdCountyDto()");
        }
        
		/// <summary>
		/// Deletes by the same three-part key used by getCdCountyDto and updateCdCountyDto.
		/// </summary>
		private static string SQL_DELETE_CD_COUNTY = @"Delete from " + SCHEMA_CD + @".CD_COUNTY
                    where CD_EFF_DT =@CD_EFF_DT
                      and FIPS_CNTY_CD =@FIPS_CNTY_CD
                      and FIPS_JUR_CD =@FIPS_JUR_CD";
        /// <summary>
        /// Removes the row with the given key. As with update, the row count is discarded, so
        /// deleting a key that does not exist raises no exception.
        /// </summary>
        public void deleteCdCountyDto(DateTime cdEffDt, Int32 fipsCntyCd, Int32 fipsJurCd)
        {
            logger.debug("Entering CdCountyDaoSql.deleteCdCountyDto()");
            // Holds the key values only for the fatal log message in the catch block.
            Dictionary<String, Object> dataKeyValue = new Dictionary<String, Object>();
            dataKeyValue.Add("cdEffDt",cdEffDt);
            dataKeyValue.Add("fipsCntyCd",fipsCntyCd);
            dataKeyValue.Add("fipsJurCd",fipsJurCd);
            IDbConnection con = null;
            IDbCommand cmd = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_DELETE_CD_COUNTY);
                IDbDataParameter[] prms = _daoImpl.CreateIDbDataParameter(cmd,3);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(prms[i++], "CD_EFF_DT", cdEffDt);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "FIPS_CNTY_CD", fipsCntyCd);
                _daoImpl.PopulateIDbDataParameter(prms[i++], "FIPS_JUR_CD", fipsJurCd);
                _daoImpl.AddRange(cmd, prms);
                cmd.ExecuteNonQuery();
                
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CdCountyDaoSql.deleteCdCountyDto()-Data[" + SerializationUtil.GiveStringOfParas(dataKeyValue) + "]:" + ex.Message);
                throw new DaoException("Exception in CdCountyDaoSql.deleteCdCountyDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (con != null) con.Close();
            }
            logger.debug("Exiting CdCountyDaoSql.deleteCdCountyDto()");
        }
        
        
        /// <summary>
        /// Copies one reader row into a new CdCountyDto, reading each column by name through the
        /// _daoImpl typed getters. The caller must already have called Read on the reader. A null
        /// reader gives a null result. Every caller passes a reader that has just returned true
        /// from Read, so in practice a DTO is always built.
        /// </summary>
        private CdCountyDto rsToDto(IDataReader dr)
        {
            CdCountyDto dto = null;
            if (dr != null)
            {
                dto = new CdCountyDto();
                dto.CdEffDt = _daoImpl.getDateTimeValue(dr, "CD_EFF_DT");
                dto.CdExpDt = _daoImpl.getDateTimeValue(dr, "CD_EXP_DT");
                dto.CntyAbbr = _daoImpl.getStringValue(dr, "CNTY_ABBR");
                dto.CntyName = _daoImpl.getStringValue(dr, "CNTY_NAME");
                dto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                dto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                // FIPS_CNTY_CD, FIPS_JUR_CD, HUT_CNTY_CD and VENDER_ACC are read as integers. The
                // other columns are read as strings or DateTime values.
                dto.FipsCntyCd = _daoImpl.getIntValue(dr, "FIPS_CNTY_CD");
                dto.FipsJurCd = _daoImpl.getIntValue(dr, "FIPS_JUR_CD");
                dto.HutCntyCd = _daoImpl.getIntValue(dr, "HUT_CNTY_CD");
                dto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                dto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                dto.Address = _daoImpl.getStringValue(dr, "ADDRESS");
                dto.City = _daoImpl.getStringValue(dr, "CITY");
                dto.Postcode = _daoImpl.getStringValue(dr, "POST_CD");
                dto.Jur = _daoImpl.getStringValue(dr, "JUR");
                dto.VendorAccount = _daoImpl.getIntValue(dr, "VENDER_ACC");
            }
            return dto;
        }

        
        /// <summary>
        /// Unfiltered, so every row of every effective date and jurisdiction is returned.
        /// </summary>
        public static String GET_ALL_COUNTY = "SELECT * FROM " + SCHEMA_CD + ".CD_COUNTY";
        /// <summary>
        /// Loads the whole table into a list, one DTO per row in reader order. An empty table gives
        /// an empty list, not null. Errors are rethrown as a plain Exception rather than a
        /// DaoException.
        /// </summary>
        public List<CdCountyDto> getAllCountyDetails()
        {
            logger.debug("Entering CdCityDaoSql().getAllCountyDetails()");
            List<CdCountyDto> lstCounty = new List<CdCountyDto>();
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, GET_ALL_COUNTY);
                rs = cmd.ExecuteReader();

                while(rs.Read())
                {
                    lstCounty.Add(rsToDto(rs));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CdCityDaoSql().getAllCountyDetails():" + ex);
                throw new Exception("Exception in CdCityDaoSql().getAllCountyDetails():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) 
                    cmd.Dispose();
                if (rs != null) 
                    rs.Close();
                if (con != null) 
                    con.Close();
            }
            logger.debug("Entering CdCityDaoSql().getAllCountyDetails()");
            return lstCounty;
        }

        /// <summary>
        /// The correlated subquery keeps, for each FIPS county code, only the rows whose CD_EFF_DT
        /// equals that code's latest effective date across the whole table. The jurisdiction filter
        /// is applied after that. For example, if county code 5 has rows with effective dates D1
        /// &lt; D2, only the D2 row qualifies, and it is returned only if its FIPS_JUR_CD equals
        /// the parameter.
        /// </summary>
        public static string GET_ALL_COUNTY_BY_JUR_CD = "SELECT * FROM " + SCHEMA_CD + ".CD_COUNTY C"
            + " where CD_EFF_DT = (select max(CD_EFF_DT) from " + SCHEMA_CD + ".CD_COUNTY where FIPS_CNTY_CD = C.FIPS_CNTY_CD) and FIPS_JUR_CD = @FIPS_JUR_CD";
        /// <summary>
        /// Returns the latest-dated county rows for one jurisdiction code, mapped through rsToDto.
        /// The list is empty when nothing qualifies.
        /// </summary>
        public List<CdCountyDto> getAllCountyByJurCD(Int32 jurCd)
        {
            logger.debug("Entering CdCityDaoSql().getAllCountyByJurCD()");
            List<CdCountyDto> lstCounty = new List<CdCountyDto>();
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, GET_ALL_COUNTY_BY_JUR_CD);
                IDbDataParameter[] prms = _daoImpl.CreateIDbDataParameter(cmd, 1);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(prms[i++], "FIPS_JUR_CD", jurCd);
                _daoImpl.AddRange(cmd, prms);
                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    lstCounty.Add(rsToDto(rs));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CdCityDaoSql().getAllCountyByJurCD():" + ex);
                throw new Exception("Exception in CdCityDaoSql().getAllCountyByJurCD():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (rs != null)
                    rs.Close();
                if (con != null)
                    con.Close();
            }
            logger.debug("Entering CdCityDaoSql().getAllCountyByJurCD()");
            return lstCounty;
        }
        /// <summary>
        /// Fills a DataSet through a data adapter rather than a reader. The result holds one table
        /// with CNTY_NAME and FIPS_CNTY_CD for at most one county whose name matches exactly.
        /// </summary>
        public DataSet getCountyRelated(string county)
        {
            logger.debug("Entering CdCityDaoSql().getCountyRelated()");
            DataSet ds = new DataSet();
            // TOP 1 limits the result to a single row even when several effective-dated rows share
            // the name. The inner query supplies the two columns.
            string strSql = "SELECT TOP 1 * FROM (SELECT CN.CNTY_NAME, CN.FIPS_CNTY_CD " +
                                        "FROM " + SCHEMA_CD + ".CD_COUNTY CN  " +
                                        "WHERE CN.CNTY_NAME=@CNTY_NAME) CNTY";
            IDbConnection con = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                // The adapter's select command is created from the connection itself, not through
                // CreateIDbCommand. Its parameter is added directly to the command's Parameters
                // collection.
                IDbDataAdapter cmd = _daoImpl.CreateIDbDataAdapter();
                cmd.SelectCommand = con.CreateCommand();
                cmd.SelectCommand.CommandText = strSql;
                cmd.SelectCommand.CommandType = CommandType.Text;
                IDbDataParameter prm = cmd.SelectCommand.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(prm, "CNTY_NAME", county);
                cmd.SelectCommand.Parameters.Add(prm);
                cmd.Fill(ds);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CdCityDaoSql.getCountyRelated():" + ex.Message);
                throw new Exception("Exception in CdCityDaoSql.getCountyRelated():" + ex.Message, ex);
            }
            finally
            {
                if (con != null) con.Close();
            }
            logger.debug("Exiting CdCityDaoSql().getCountyRelated()");
            return ds;
        }
        /// <summary>
        /// Backs a prefix search: it returns up to 10 distinct county names in the given
        /// jurisdiction, sorted by name, in a one-table DataSet.
        /// </summary>
        public DataSet GetContextCountyList(String prefixText,Int32 count,String contextKey, Int32 jurCd)
        {
            logger.debug("Entering CdCityDaoSql().GetContextCountyList()");
            // The name is matched case-insensitively by upper-casing the column and uppercasing
            // the bound prefix. jurCd is an Int32 formatted into the SQL text, not bound as a
            // parameter.
            string strSql = "SELECT DISTINCT TOP 10 c.CNTY_NAME" +
                                             " FROM   " + SCHEMA_CD + ".CD_COUNTY c" +
                                             " WHERE   Upper(c.CNTY_NAME) LIKE @PREFIX_TEXT" +
                                             " AND c.FIPS_JUR_CD=" + jurCd.ToString();
            strSql = strSql + " ORDER  BY c.CNTY_NAME";
            DataSet ds = new DataSet();
            IDbConnection con = null;
            IDbDataAdapter cmd = _daoImpl.CreateIDbDataAdapter(); ;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd.SelectCommand = con.CreateCommand();
                cmd.SelectCommand.CommandText = strSql;
                cmd.SelectCommand.CommandType = CommandType.Text;
                IDbDataParameter prm = cmd.SelectCommand.CreateParameter();
                // The prefix is uppercased and trimmed, then given a trailing wildcard. For
                // example, " sa " becomes "SA%", which matches names that start with SA. An empty
                // prefix becomes "%", which matches every name in the jurisdiction. A null
                // prefixText throws inside the try block and is wrapped by the catch.
                _daoImpl.PopulateIDbDataParameter(prm, "PREFIX_TEXT", prefixText.ToUpper().Trim() + "%");
                cmd.SelectCommand.Parameters.Add(prm);
                cmd.Fill(ds);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CdCityDaoSql().GetContextCountyList():" + ex);
                throw new Exception("Exception in CdCityDaoSql().GetContextCountyList():" + ex.Message, ex);
            }
            finally
            {
                if (con != null) con.Close();
            }
            logger.debug("Exiting CdCityDaoSql().GetContextCountyList()");
            return ds;
        }
		
        /// <summary>
        /// Exact match on the name, with no case folding and no date filter, so several
        /// effective-dated rows can match.
        /// </summary>
        private static string SQL_GET_CD_COUNTY_BY_NAME = @"Select * from " + SCHEMA_CD + @".CD_COUNTY
            where CNTY_NAME =@CNTY_NAME";
        /// <summary>
        /// Returns the first matching row as a DTO, or null when none matches.
        /// </summary>
        public CdCountyDto getCdCountyDtoByName(String countyname)
        {
            logger.debug("Entering CdCountyDaoSql().getCdCountyDtoByName()");
            CdCountyDto retVal = null;
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_CD_COUNTY_BY_NAME);
                IDbDataParameter[] prms = _daoImpl.CreateIDbDataParameter(cmd, 1);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(prms[i++], "CNTY_NAME", countyname);
                _daoImpl.AddRange(cmd, prms);
                // Only DbException is caught and wrapped below. Any other exception, such as one
                // raised while mapping the row, propagates unwrapped and is not logged here.
                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    retVal = rsToDto(rs);
                }
            }
            catch (DbException dbex)
            {
                logger.fatal("Exception in CdCountyDaoSql().getCdCountyDtoByName():" + dbex);
                throw new Exception("Exception in CdCountyDaoSql().getCdCountyDtoByName():" + dbex.Message, dbex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rs != null) rs.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting CdCountyDaoSql().getCdCountyDtoByName()");
            return retVal;
        }
		
        /// <summary>
        /// Filters on the FIPS county code alone, across all jurisdictions and effective dates,
        /// with no ORDER BY.
        /// </summary>
        private static string SQL_GET_CD_COUNTY_BY_CODE = @"Select * from " + SCHEMA_CD + @".CD_COUNTY
            where FIPS_CNTY_CD =@FIPS_CNTY_CD";
        /**
         * This method is used to get the CdCountyDto By Code.
         */
        public CdCountyDto getCountyDtoByCode(Int32 code)
        {
            // Returns the first row the reader yields for the county code, or null when none
            // exists. Any failure is logged with the exception and rethrown as a plain Exception.
            logger.debug("Entering CdCountyDaoSql.getCountyDtoByCode()");
            CdCountyDto cdCountyDto = null;
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_CD_COUNTY_BY_CODE);
                IDbDataParameter[] prms = _daoImpl.CreateIDbDataParameter(cmd, 1);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(prms[i++], "FIPS_CNTY_CD", code);
                _daoImpl.AddRange(cmd, prms);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    cdCountyDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdCountyDaoSql.getCountyDtoByCode():" + e.Message, e);
                throw new Exception("Exception in CdCountyDaoSql.getCountyDtoByCode():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting CdCountyDaoSql.getCountyDtoByCode()");
            return cdCountyDto;

        }

        /// <summary>
        /// The same parameter name appears in both the outer and inner WHERE clauses. One bound
        /// FIPS_CNTY_CD value serves both, which picks the code's rows at its latest effective
        /// date.
        /// </summary>
        private static string SQL_GET_COUNTY = @"SELECT * FROM " + SCHEMA_CD + @".CD_COUNTY WHERE FIPS_CNTY_CD =@FIPS_CNTY_CD AND CD_EFF_DT IN (SELECT MAX(CD_EFF_DT) "
            + "FROM " + SCHEMA_CD + ".CD_COUNTY WHERE FIPS_CNTY_CD =@FIPS_CNTY_CD)";
        /**
            * This method is used to get the CdCountyDto By Code use for fleet.
            */
        public CdCountyDto getCountyDescForFleet(String juris, String county)
        {
            // Looks up a county by FIPS county code at its latest effective date. The code arrives
            // as a string and is bound as-is.
            logger.debug("Entering in CdCountyDaoSql.getCountyDescForFleet()");
            // Starts with an empty DTO rather than null, so a lookup that finds nothing returns a
            // blank CdCountyDto instead of null. Callers must not test the result for null to
            // detect "not found".
            CdCountyDto dto = new CdCountyDto();
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_COUNTY);
                // Builds the single-element parameter array by hand with cmd.CreateParameter
                // instead of _daoImpl.CreateIDbDataParameter. The effect is the same: one
                // parameter, then attached with AddRange.
                IDbDataParameter[] prms = new IDbDataParameter[1];
                for (int i = 0; i < 1; i++)
                {
                    prms[i] = cmd.CreateParameter();
                }
                _daoImpl.PopulateIDbDataParameter(prms[0], "FIPS_CNTY_CD", county);
                _daoImpl.AddRange(cmd, prms);
                dr = cmd.ExecuteReader();

                // If the latest date has more than one row for the code, only the first is mapped.
                if (dr.Read())
                {
                    dto = rsToDto(dr);
                }
                
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdCountyDaoSql.getCountyDescForFleet()-" + e.Message, e);
                throw new DaoException("Exception in CdCountyDaoSql.getCountyDescForFleet()-" + e.Message, e);
            }
            finally
            {
                if (dr != null) dr.Close();
                if (con != null) con.Close();
                if (con != null) con.Close();
            }
            logger.debug("Ending of CdCountyDaoSql.getCountyDescForFleet()");
            return dto;
        }
        /// <summary>
        /// Returns only the abbreviation column. The name comparison is exact, and the method below
        /// uppercases the value it binds.
        /// </summary>
        private static string GET_CNTY_ABBR_BY_CNTY_NAME = @"SELECT CNTY_ABBR
                                                            FROM   " + SCHEMA_CD + @".CD_COUNTY
WHERE CNTY_NAME =@CNTY_NAME                                                             ";
        /*
       * This method is used to get the Ddescription for the code CNTY_ABBR of CD_COUNTY table for CNTY_NAME CODE PASSED from table CD_COUNTY.
       */
        public String getCntyAbbrCdByCntyName(String countyName)
        {
            // Looks up a county abbreviation by name and returns String.Empty when nothing
            // matches. Only DbException is wrapped; other exceptions propagate as they are.
            logger.debug("Entering CodeTableDaoSql().getCntyAbbrCdByCntyName()");
            String Code = String.Empty;
            IDataReader DL = null;
            IDbConnection Con = null;
            IDbCommand cmd = null;
            try
            {
                Con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(Con, GET_CNTY_ABBR_BY_CNTY_NAME);
                Int32 i = 0;
                IDbDataParameter[] paramCollection = _daoImpl.CreateIDbDataParameter(cmd, 1);
                // The name is uppercased before binding, so the lookup matches only rows whose
                // CNTY_NAME is stored in uppercase. A null countyName throws a
                // NullReferenceException, which this catch does not handle.
                _daoImpl.PopulateIDbDataParameter(paramCollection[i++], "CNTY_NAME", countyName.ToUpper());
                _daoImpl.AddRange(cmd, paramCollection);
                DL = cmd.ExecuteReader();
                // The loop overwrites Code on each row, so when several rows share the name the
                // last row read wins. For example, rows with abbreviations A then B return B.
                while (DL.Read())
                {
                    Code = _daoImpl.getStringValue(DL, "CNTY_ABBR");
                }
            }
            catch (DbException dbEx)
            {
                logger.fatal("Exception in CodeTableDaoSql.getCntyAbbrCdByCntyName():" + dbEx.Message);
                throw new Exception("Exception in CodeTableDaoSql.getCntyAbbrCdByCntyName():" + dbEx.Message, dbEx);
            }
            finally
            {
                if (DL != null) DL.Close();
                if (cmd != null) cmd.Dispose();
                if (Con != null) Con.Close();
            }
            logger.debug("Exiting CodeTableDaoSql().getCntyAbbrCdByCntyName()");
            return Code;
        }
        /// <summary>
        /// Selects names for a FIPS county code across every jurisdiction and effective date.
        /// </summary>
        private static string GET_CNTY_NAME_BY_CNTY_CD = @"SELECT CNTY_NAME
                                                            FROM   " + SCHEMA_CD + @".CD_COUNTY
                                                            WHERE  FIPS_CNTY_CD =@FIPS_CNTY_CD 
                                                            ";
        /*
       * This method is used to get the Ddescription for the code CNTY_NAME of CD_COUNTY table for FIPS_CNTY_CD CODE PASSED from table CD_COUNTY.
       */
        public String getCntyNameByCntyCd(int countyCode)
        {
            // Returns a county name for the code, or String.Empty when no row matches.
            logger.debug("Entering CdCountyDaoSql().getCntyNameByCntyCd()");
            String Code = string.Empty;
            IDataReader DL = null;
            IDbConnection Con = null;
            IDbCommand cmd = null;
            try
            {
                Con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(Con, GET_CNTY_NAME_BY_CNTY_CD);
                Int32 i = 0;
                IDbDataParameter[] paramCollection = _daoImpl.CreateIDbDataParameter(cmd,1);
                _daoImpl.PopulateIDbDataParameter(paramCollection[i++], "FIPS_CNTY_CD",countyCode);
                _daoImpl.AddRange(cmd, paramCollection);
                DL = cmd.ExecuteReader();
                // The last row read sets the result. With rows "X" then "Y" the method returns
                // "Y".
                while (DL.Read())
                {
                    Code = _daoImpl.getStringValue(DL, "CNTY_NAME");
                }
            }

            catch (DbException dbEx)
            {
                logger.fatal("Exception in CdCountyDaoSql.getCntyNameByCntyCd():" + dbEx.Message);
                throw new Exception("Exception in CdCountyDaoSql.getCntyNameByCntyCd():" + dbEx.Message, dbEx);
            }
            finally
            {
                if (DL != null) DL.Close();
                 if (cmd != null) cmd.Dispose();
                if (Con != null) Con.Close();
            }
            logger.debug("Exiting CdCountyDaoSql().getCntyNameByCntyCd()");
            return Code;
        }
        /// <summary>
        /// This query filters on FIPS_JUR_CD, the jurisdiction code, even though the method
        /// parameter below is named countyCode.
        /// </summary>
        private static string GET_CNTY_NAME_BY_CNTY_CD1 = @"SELECT CNTY_NAME
                                                            FROM   " + SCHEMA_CD + @".CD_COUNTY
                                                            WHERE  FIPS_JUR_CD  =@FIPS_JUR_CD 
                                                            ";
        /*
       * This method is used to get the Ddescription for the code CNTY_NAME of CD_COUNTY table for FIPS_JUR_CD CODE PASSED from table CD_COUNTY.
       */
        public String getCntyNameByCntyCd1(int countyCode)
        {
            // Returns one county name from the rows of the given jurisdiction. A jurisdiction
            // usually holds many counties, and the name returned is whichever row the reader
            // yields last. String.Empty is returned when there are none.
            logger.debug("Entering CdCountyDaoSql().getCntyNameByCntyCd1()");
            String Code = string.Empty;
            IDataReader DL = null;
            IDbConnection Con = null;
            IDbCommand cmd = null;
            try
            {
                Con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(Con, GET_CNTY_NAME_BY_CNTY_CD1);
                Int32 i = 0;
                IDbDataParameter[] paramCollection = _daoImpl.CreateIDbDataParameter(cmd,1);
                // The countyCode argument is bound to the FIPS_JUR_CD parameter, so callers must
                // pass a jurisdiction code.
                _daoImpl.PopulateIDbDataParameter(paramCollection[i++], "FIPS_JUR_CD",countyCode);
                _daoImpl.AddRange(cmd, paramCollection);
                DL = cmd.ExecuteReader();
                while (DL.Read())
                {
                    Code = _daoImpl.getStringValue(DL, "CNTY_NAME");
                }
            }

            catch (DbException dbEx)
            {
                logger.fatal("Exception in CdCountyDaoSql.getCntyNameByCntyCd1():" + dbEx.Message);
                throw new Exception("Exception in CdCountyDaoSql.getCntyNameByCntyCd1():" + dbEx.Message, dbEx);
            }
            finally
            {
                if (DL != null) DL.Close();
                 if (cmd != null) cmd.Dispose();
                if (Con != null) Con.Close();
            }
            logger.debug("Exiting CdCountyDaoSql().getCntyNameByCntyCd1()");
            return Code;
        }
        /// <summary>
        /// Reverse of getCntyNameByCntyCd: maps an exact county name to its FIPS county code.
        /// </summary>
        private static string GET_CNTY_CD_BY_CNTY_NAME = @"SELECT FIPS_CNTY_CD
                                                            FROM   " + SCHEMA_CD + @".CD_COUNTY
                                                            WHERE  CNTY_NAME =@CNTY_NAME 
                                                            ";
        /*
       * This method is used to get the Ddescription for the code FIPS_CNTY_CD of CD_COUNTY table for CNTY_NAME CODE PASSED from table CD_COUNTY.
       */
        public Int32 getCntyCdByCntyName(String countyName)
        {
            logger.debug("Entering CdCountyDaoSql().getCntyCdByCntyName()");
            // 0 is the result when no row matches, so callers cannot tell "not found" apart from a
            // stored code of 0.
            Int32 code = 0;
            IDataReader DL = null;
            IDbConnection Con = null;
            IDbCommand cmd = null;
            try
            {
                Con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(Con, GET_CNTY_CD_BY_CNTY_NAME);
                int i = 0;
                IDbDataParameter[] paramCollection = _daoImpl.CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(paramCollection[i++],"CNTY_NAME", countyName);
                _daoImpl.AddRange(cmd, paramCollection);
                DL = cmd.ExecuteReader();
                // The last row read sets the code. If a name appears under two jurisdictions with
                // different codes, the second row's code is returned.
                while (DL.Read())
                {
                    code = _daoImpl.getIntValue(DL, "FIPS_CNTY_CD");
                }
            }

            catch (DbException dbEx)
            {
                logger.fatal("Exception in CdCountyDaoSql.getCntyCdByCntyName():" + dbEx.Message);
                throw new Exception("Exception in CdCountyDaoSql.getCntyCdByCntyName():" + dbEx.Message, dbEx);
            }
            finally
            {
                if (DL != null) DL.Close();
                 if (cmd != null) cmd.Dispose();
                if (Con != null) Con.Close();
            }

            logger.debug("Exiting CdCountyDaoSql().getCntyCdByCntyName()");
            return code;
        }
        /// <summary>
        /// Looks up the name by HUT_CNTY_CD, a separate numeric code column that is also loaded
        /// into HutCntyCd by rsToDto.
        /// </summary>
        private static string GET_CNTY_NAME_BY_HUT_CNTY_CD = @"SELECT CNTY_NAME
                                                            FROM   " + SCHEMA_CD + @".CD_COUNTY
                                                            WHERE  HUT_CNTY_CD =@HUT_CNTY_CD 
                                                            ";
        /*
       * This method is used to get the Ddescription for the code CNTY_NAME of CD_COUNTY table for HUT_CNTY_CD CODE PASSED from table CD_COUNTY.
       */
        public String getCntyNameByHutCntyCd(int countyCode)
        {
            // Returns the county name for the HUT county code, or String.Empty when none matches.
            // Only database exceptions are wrapped.
            logger.debug("Entering CdCountyDaoSql().getCntyNameByHutCntyCd()");
            String Code = string.Empty;
            IDataReader DL = null;
            IDbConnection Con = null;
            IDbCommand cmd = null;
            try
            {
                Con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(Con, GET_CNTY_NAME_BY_HUT_CNTY_CD);
                Int32 i = 0;
                IDbDataParameter[] paramCollection = _daoImpl.CreateIDbDataParameter(cmd,1);
                _daoImpl.PopulateIDbDataParameter(paramCollection[i++], "HUT_CNTY_CD",countyCode);
                _daoImpl.AddRange(cmd, paramCollection);
                DL = cmd.ExecuteReader();
                // When the code matches several rows, the name from the last row read is returned.
                while (DL.Read())
                {
                    Code = _daoImpl.getStringValue(DL, "CNTY_NAME");
                }
            }

            catch (DbException dbEx)
            {
                logger.fatal("Exception in CdCountyDaoSql.getCntyNameByHutCntyCd():" + dbEx.Message);
                throw new Exception("Exception in CdCountyDaoSql.getCntyNameByHutCntyCd():" + dbEx.Message, dbEx);
            }
            finally
            {
                if (DL != null) DL.Close();
                 if (cmd != null) cmd.Dispose();
                if (Con != null) Con.Close();
            }
            logger.debug("Exiting CdCountyDaoSql().getCntyNameByHutCntyCd()");
            return Code;
        }
    }

}
