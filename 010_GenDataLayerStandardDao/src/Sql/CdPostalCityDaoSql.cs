/*
 * Reads and writes rows of the CD_POSTAL_CITY table, which links a postal code and effective date
 * to a city and county within a jurisdiction, and answers lookups that join it to the city, county
 * and jurisdiction tables. Every public method follows the same path: get a connection from the
 * injected IDao, build a command from a SQL string, fill parameters through IDao helpers, execute,
 * then dispose or close in a finally block. No connection or transaction is shared between calls,
 * so each call commits on its own. Any failure is logged at fatal level and rethrown as a plain
 * Exception with a method-tagged message and the original as inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;


using Utility.Standard.DataLayer;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using GenDataLayer.Standard.Dao;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements CdPostalCityDao on top of BasicDao; the fields _daoImpl, logger, _isInitialized
    /// and the SCHEMA_CD prefix used below are not declared here and come from the base class.
    /// </summary>
    public class CdPostalCityDaoSql : BasicDao, CdPostalCityDao
    {
        #region Constructors
 
         /// <summary>
         /// Stores the IDao that supplies connections, commands, parameters and typed column
         /// readers, so every method below depends on daoImpl being non-null.
         /// </summary>
         public CdPostalCityDaoSql (IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CdPostalCityDaoSql));
            // Marks the instance ready only after _daoImpl and logger are set.
            _isInitialized = true;
        }

        #endregion

        #region public methods
        
        /// <summary>
        /// Inserts one row whose ten column values are all taken from the DTO; callers must fill
        /// the key fields CdEffDt, CityCdUid and PostalCd as well as the audit fields, because
        /// nothing here defaults them.
        /// </summary>
        public void insertCdPostalCityDto(CdPostalCityDto cdPostalCityDto)
        {
            logger.debug("Entering CdPostalCityDaoSql.insertCdPostalCityDto()");
          	
            IDbConnection conn = null;
            IDbCommand sqlCommand = null;
            try
			{
                conn = _daoImpl.getDatabaseConnection();
                
                sqlCommand = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_CD_POSTAL_CITY);
                
                // The count passed here is kept equal to the number of PopulateIDbDataParameter
                // calls below; if it were smaller, array[i++] would run past the end of the array.
                IDbDataParameter[] array = _daoImpl.CreateIDbDataParameter(sqlCommand,10);
                int i=0;
               		
                // Each parameter name matches a placeholder in SQL_INSERT_CD_POSTAL_CITY, and the
                // calls follow the column order of that statement.
                _daoImpl.PopulateIDbDataParameter(array[i++], "CD_EFF_DT", cdPostalCityDto.CdEffDt);
					_daoImpl.PopulateIDbDataParameter(array[i++], "CITY_CD_UID", cdPostalCityDto.CityCdUid);
					_daoImpl.PopulateIDbDataParameter(array[i++], "CNTY_CD", cdPostalCityDto.CntyCd);
					_daoImpl.PopulateIDbDataParameter(array[i++], "CREATE_TS", cdPostalCityDto.CreateTs);
					_daoImpl.PopulateIDbDataParameter(array[i++], "CREATE_USERID", cdPostalCityDto.CreateUserid);
					_daoImpl.PopulateIDbDataParameter(array[i++], "JUR", cdPostalCityDto.Jur);
					_daoImpl.PopulateIDbDataParameter(array[i++], "LAST_UPD_TS", cdPostalCityDto.LastUpdTs);
					_daoImpl.PopulateIDbDataParameter(array[i++], "LAST_UPD_USERID", cdPostalCityDto.LastUpdUserid);
					_daoImpl.PopulateIDbDataParameter(array[i++], "POSTAL_CD", cdPostalCityDto.PostalCd);
					_daoImpl.PopulateIDbDataParameter(array[i++], "WORKSTATION_ID", cdPostalCityDto.WorkstationId);
						
                // Parameters are attached only after all are filled, so the command never runs
                // with a partial set.
                _daoImpl.AddRange(sqlCommand,array);              
				sqlCommand.ExecuteNonQuery();                   
            }
			catch(Exception e)
			{
                // The database error text is carried into both the log entry and the new exception
                // message.
                logger.fatal("Exception in CdPostalCityDaoSql.insertCdPostalCityDto():" + e.Message);
                throw new Exception("Exception in CdPostalCityDaoSql.insertCdPostalCityDto():" + e.Message, e);
            }
			finally
			{
				// The command is disposed before the connection is closed, and each is checked for
				// null because either step may have failed before assignment.
				if(sqlCommand != null)
                    sqlCommand.Dispose();
                if(conn != null)
                    conn.Close();
			}
			// Reached only on success; after an exception the exit message is not logged.
			logger.debug("Exiting CdPostalCityDaoSql.insertCdPostalCityDto()");
        }
        
        /// <summary>
        /// Looks up a single row by its three key columns, CD_EFF_DT, CITY_CD_UID and POSTAL_CD,
        /// and returns null when no row matches.
        /// </summary>
        public CdPostalCityDto getCdPostalCityDto(DateTime cdEffDt, int cityCdUid, string postalCd)
        {
            logger.debug("Entering CdPostalCityDaoSql.getCdPostalCityDto()");
            CdPostalCityDto dto = null;

            IDbConnection sqlConnection = null;
            IDbCommand sqlCommand = null;

            IDataReader sqlReader = null;
            try
			{                
                sqlConnection = _daoImpl.getDatabaseConnection();               

                sqlCommand = _daoImpl.CreateIDbCommand(sqlConnection, SQL_GET_CD_POSTAL_CITY);
                IDbDataParameter[] array = _daoImpl.CreateIDbDataParameter(sqlCommand,3);
                
                int i=0;

                _daoImpl.PopulateIDbDataParameter(array[i++], "CD_EFF_DT", cdEffDt);
					_daoImpl.PopulateIDbDataParameter(array[i++], "CITY_CD_UID", cityCdUid);
					_daoImpl.PopulateIDbDataParameter(array[i++], "POSTAL_CD", postalCd);
                				
                _daoImpl.AddRange(sqlCommand,array);              
                sqlReader = sqlCommand.ExecuteReader();
                
                // Only the first row is read; if the key ever matched several rows, the rest would
                // be ignored.
                if (sqlReader.Read())
                {                    
                    // The reader is still open here, so rsToDto reads the current row before the
                    // finally block closes it.
                    dto = rsToDto(sqlReader);
                }
            }
			catch(Exception e)
			{                
                logger.fatal("Exception in CdPostalCityDaoSql.getCdPostalCityDto():" + e.Message);
                throw new Exception("Exception in CdPostalCityDaoSql.getCdPostalCityDto():" + e.Message, e);
            }
			finally
			{
                if(sqlCommand != null)
                    sqlCommand.Dispose();
                // The reader is closed before the connection it reads from.
                if(sqlReader != null)
                    sqlReader.Close();				                
                if (sqlConnection != null)
                    sqlConnection.Close();				
			}
			logger.debug("Exiting CdPostalCityDaoSql.getCdPostalCityDto()");
            return dto;
        }

        /// <summary>
        /// Overwrites the non-key columns of the row found by CdEffDt, CityCdUid and PostalCd;
        /// those three key values cannot be changed through this method, and if no row matches,
        /// nothing is updated and no error is raised.
        /// </summary>
        public void updateCdPostalCityDto(CdPostalCityDto cdPostalCityDto)
        {
            logger.debug("Entering CdPostalCityDaoSql.updateCdPostalCityDto()");
            
            IDbConnection conn = null;
            IDbCommand sqlCommand = null;

            try
			{           
                conn = _daoImpl.getDatabaseConnection();
                sqlCommand = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_CD_POSTAL_CITY);
                
                IDbDataParameter[] array = _daoImpl.CreateIDbDataParameter(sqlCommand,10);
                int i=0;
                // Parameters are added in the order their placeholders appear in
                // SQL_UPDATE_CD_POSTAL_CITY: the seven SET columns first, then the three WHERE key
                // columns.
                _daoImpl.PopulateIDbDataParameter(array[i++], "CNTY_CD", cdPostalCityDto.CntyCd);
					_daoImpl.PopulateIDbDataParameter(array[i++], "CREATE_TS", cdPostalCityDto.CreateTs);
					_daoImpl.PopulateIDbDataParameter(array[i++], "CREATE_USERID", cdPostalCityDto.CreateUserid);
					_daoImpl.PopulateIDbDataParameter(array[i++], "JUR", cdPostalCityDto.Jur);
					_daoImpl.PopulateIDbDataParameter(array[i++], "LAST_UPD_TS", cdPostalCityDto.LastUpdTs);
					_daoImpl.PopulateIDbDataParameter(array[i++], "LAST_UPD_USERID", cdPostalCityDto.LastUpdUserid);
					_daoImpl.PopulateIDbDataParameter(array[i++], "WORKSTATION_ID", cdPostalCityDto.WorkstationId);
					_daoImpl.PopulateIDbDataParameter(array[i++], "CD_EFF_DT", cdPostalCityDto.CdEffDt);
					_daoImpl.PopulateIDbDataParameter(array[i++], "CITY_CD_UID", cdPostalCityDto.CityCdUid);
					_daoImpl.PopulateIDbDataParameter(array[i++], "POSTAL_CD", cdPostalCityDto.PostalCd);
									
                _daoImpl.AddRange(sqlCommand,array);              
				sqlCommand.ExecuteNonQuery();                                       
            }
			catch(Exception e)
			{
                logger.fatal("Exception in CdPostalCityDaoSql.updateCdPostalCityDto():" + e.Message);
                throw new Exception("Exception in CdPostalCityDaoSql.updateCdPostalCityDto():" + e.Message, e);
            }
			finally
			{          
                if(sqlCommand != null)
                    sqlCommand.Dispose();
                if (conn != null)
                    conn.Close();               
			}
			logger.debug("Exiting CdPostalCityDaoSql.updateCdPostalCityDto()");
        }

        /// <summary>
        /// Removes the row with the given effective date, city id and postal code; a key that
        /// matches nothing deletes nothing and does not throw.
        /// </summary>
        public void deleteCdPostalCityDto(DateTime cdEffDt, int cityCdUid, string postalCd)
        {
            logger.debug("Entering CdPostalCityDaoSql.deleteCdPostalCityDto()");
            IDbConnection conn = null;
            IDbCommand sqlCommand = null;

            try
			{             
                conn = _daoImpl.getDatabaseConnection();
                sqlCommand = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_CD_POSTAL_CITY);
                
                IDbDataParameter[] array = _daoImpl.CreateIDbDataParameter(sqlCommand,3);
                int i=0;
               		_daoImpl.PopulateIDbDataParameter(array[i++], "CD_EFF_DT", cdEffDt);
					_daoImpl.PopulateIDbDataParameter(array[i++], "CITY_CD_UID", cityCdUid);
					_daoImpl.PopulateIDbDataParameter(array[i++], "POSTAL_CD", postalCd);
						
                _daoImpl.AddRange(sqlCommand,array);              
				sqlCommand.ExecuteNonQuery();                   
            }
			catch(Exception e)
			{
                logger.fatal("Exception in CdPostalCityDaoSql.deleteCdPostalCityDto():" + e.Message);
                throw new Exception("Exception in CdPostalCityDaoSql.deleteCdPostalCityDto():" + e.Message, e);
            }
			finally
			{
                if(sqlCommand != null)
                    sqlCommand.Dispose();
                if(conn != null)
                    conn.Close();
			}
			logger.debug("Exiting CdPostalCityDaoSql.deleteCdPostalCityDto()");
        }

        #endregion

        #region private methods

        /// <summary>
        /// Maps the current reader row to a new DTO through the IDao typed getters, returning null
        /// only when the reader itself is null; each column named here has to be present in the
        /// result, which SELECT * provides.
        /// </summary>
        private CdPostalCityDto rsToDto(IDataReader dr)
        {
            CdPostalCityDto dto = null;
            if(dr != null)
            {
                dto = new CdPostalCityDto();
                dto.CdEffDt = _daoImpl.getDateTimeValue(dr,"CD_EFF_DT");
					dto.CityCdUid = _daoImpl.getIntValue(dr,"CITY_CD_UID");
					dto.CntyCd = _daoImpl.getIntValue(dr,"CNTY_CD");
					dto.CreateTs = _daoImpl.getDateTimeValue(dr,"CREATE_TS");
					dto.CreateUserid = _daoImpl.getStringValue(dr,"CREATE_USERID");
					dto.Jur = _daoImpl.getStringValue(dr,"JUR");
					dto.LastUpdTs = _daoImpl.getDateTimeValue(dr,"LAST_UPD_TS");
					dto.LastUpdUserid = _daoImpl.getStringValue(dr,"LAST_UPD_USERID");
					dto.PostalCd = _daoImpl.getStringValue(dr,"POSTAL_CD");
					dto.WorkstationId = _daoImpl.getStringValue(dr,"WORKSTATION_ID");
				
            }
            return dto;
        }

        /// <summary>
        /// This method takes in a zipcode and jurisdiction, then opens a database connection and
        /// executes the sql query. It returns the city, county and jurisdiction data related to the zip.
        /// </summary>
        public DataSet getZipRelated(String ZipCd, string jur)
        {
            logger.debug("Entering CdPostalCityDaoSql().getZipRelated()");
            DataSet ds = new DataSet();
            // The query joins postal code to city by id and jurisdiction, to county by FIPS county
            // code, and to the jurisdiction row, and keeps at most one row through TOP 1. ZIP and
            // JUR are bound as parameters, but the jurisdiction FIPS code is looked up from
            // Constants.GetJurFipsCodeDic by jur and written straight into the SQL text.
            String sql = "select TOP 1 * from (select p.postal_cd,c.city,cn.CNTY_NAME,j.jur,j.COUNTRY_CODE_IND,cn.FIPS_CNTY_CD from " + SCHEMA_CD + ".CD_POSTAL_CITY p," + SCHEMA_CD + ".CD_CITY c," + SCHEMA_CD + ".CD_COUNTY cn," + SCHEMA_CD + ".CD_JUR j where p.POSTAL_CD = @ZIP and p.JUR= @JUR and c.CITY_CD_UID=p.CITY_CD_UID and c.JUR=p.JUR and cn.FIPS_CNTY_CD = p.CNTY_CD and j.JUR= p.JUR and cn.FIPS_JUR_CD=" + Constants.GetJurFipsCodeDic[jur].ToString() +
                         ") a";

            IDbConnection sqlConnection = null;
            try
            {
                sqlConnection = _daoImpl.getDatabaseConnection();
                // The adapter's select command is created on the open connection and not through
                // CreateIDbCommand, so CommandText and CommandType are set by hand.
                IDbDataAdapter adapter = _daoImpl.CreateIDbDataAdapter();

                adapter.SelectCommand = sqlConnection.CreateCommand();
                adapter.SelectCommand.CommandText = sql;
                adapter.SelectCommand.CommandType = CommandType.Text;

                IDbDataParameter[] array = _daoImpl.CreateIDbDataParameter(adapter.SelectCommand, 2);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(array[i++], "ZIP", ZipCd);
                _daoImpl.PopulateIDbDataParameter(array[i++], "JUR", jur);
                _daoImpl.AddRange(adapter.SelectCommand, array);

                // Fill puts the result into the DataSet's first table, which holds zero rows when
                // the zip is unknown and otherwise one row with postal_cd, city, CNTY_NAME, jur,
                // COUNTRY_CODE_IND and FIPS_CNTY_CD.
                adapter.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdCityDaoSql().getZipRelated():" + e);
                throw new Exception("Exception in CdCityDaoSql().getZipRelated():" + e.Message, e);
            }
            finally
            {
                if (sqlConnection != null)
                    sqlConnection.Close();
            }
            logger.debug("Exiting CdPostalCityDaoSql().getZipRelated()");
            return ds;
        }

        /// <summary>
        /// This method returns list of Zips for that city used for Autopopulate of user's input
        /// </summary>
        public DataSet GetContextZipList(String prefixText, int count, String contextKey, string jur)
        {
            logger.debug("Entering CdCityDaoSql().GetContextZipList()");
            // Builds a LIKE pattern that matches any postal code starting with the typed text; for
            // example prefixText " k1a " becomes "K1A%". prefixText must not be null, because
            // ToUpper is called on it directly.
            String prefix = prefixText.ToUpper().Trim() + "%";
            // count is written straight into the TOP clause, so it limits the number of distinct
            // postal codes returned; the query always filters on jurisdiction and prefix.
            String query = "SELECT DISTINCT TOP " + count + @" z.POSTAL_CD
                                            FROM  " + SCHEMA_CD + @".CD_POSTAL_CITY z,
                                                   " + SCHEMA_CD + @".CD_CITY c
                                            WHERE  c.CITY_CD_UID = z.CITY_CD_UID
                                                   AND c.JUR = z.JUR and c.JUR=@JUR
                                                   AND z.POSTAL_CD LIKE @PREFIX";

            // contextKey holds the city name; when it is blank, codes from every city in the
            // jurisdiction are offered.
            bool hasCity = StringUtil.isNotBlank(contextKey);
            if (hasCity)
            {
                // The city filter is added before ORDER BY, because ORDER BY must stay the last
                // clause of the statement.
                query += " AND Upper(c.CITY)=@CITY";
            }
            // Sorting puts the suggestions in ascending postal code order, so TOP keeps the lowest
            // matching codes.
            query += " ORDER  BY z.POSTAL_CD";

            DataSet ds = new DataSet();
            IDbConnection sqlConnection = null;
            IDbCommand sqlCommand = null;
            IDbDataAdapter adapter = _daoImpl.CreateIDbDataAdapter();
            try
            {
                sqlConnection = _daoImpl.getDatabaseConnection();
                sqlCommand = _daoImpl.CreateIDbCommand(sqlConnection, query);
                // The parameter count follows the same hasCity choice that shaped the SQL, so the
                // number of parameters always matches the placeholders present.
                IDbDataParameter[] array = _daoImpl.CreateIDbDataParameter(sqlCommand, hasCity ? 3 : 2);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(array[i++], "JUR", jur);
                _daoImpl.PopulateIDbDataParameter(array[i++], "PREFIX", prefix);
                if (hasCity)
                    _daoImpl.PopulateIDbDataParameter(array[i++], "CITY", contextKey.ToUpper().Trim());

                // The same query text passed to CreateIDbCommand is set again here, along with the
                // command type, before the adapter uses the command.
                sqlCommand.CommandText = query;
                sqlCommand.CommandType = CommandType.Text;

                _daoImpl.AddRange(sqlCommand, array);

                adapter.SelectCommand = sqlCommand;
                adapter.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdCityDaoSql().GetContextZipList():" + e);
                throw new Exception("Exception in CdCityDaoSql().GetContextZipList():" + e.Message, e);
            }
            finally
            {
                if (sqlConnection != null)
                    sqlConnection.Close();
            }
            logger.debug("Exiting CdCityDaoSql().GetContextZipList()");
            return ds;
        }

        /// <summary>
        /// This method checks the validity of the zip, city and county combination
        /// within the jurisdiction. If true is returned, the combination is valid.
        /// </summary>
        public bool checkZipCountyAndCityValidity(String zip, String city, String county, String jurisdiction)
        {
            logger.debug("Entering CdCityDaoSql().checkZipCountyAndCityValidity()");

            // Null or empty zips skip trimming and are passed to the query as they are.
            if (!String.IsNullOrEmpty(zip))
            {

                // Cuts the zip to at most 7 characters for Canadian jurisdictions and at most 5
                // otherwise. For example, "12345-6789" becomes "12345", while a 3-character zip
                // stays unchanged because Math.Min keeps the length in range.
                if (Constants.IsCanadianJurisdiction)
                {
                    zip = zip.Substring(0, Math.Min(7, zip.Length));
                }
                else
                {
                    zip = zip.Substring(0, Math.Min(5, zip.Length));
                }

            }

            // The city subquery matches by name alone and does not check jurisdiction; the
            // jurisdiction check applies only to the postal-city row.
            String query = @"SELECT Count(*)
                                                      FROM   " + SCHEMA_CD + @".CD_POSTAL_CITY
                                                      WHERE  POSTAL_CD = @ZIP
                                                             AND CITY_CD_UID IN(SELECT C.CITY_CD_UID
                                                                                FROM    " + SCHEMA_CD + @".CD_CITY C
                                                                                WHERE  CITY = @CITY)
                                                             AND JUR = @JUR
                                                             AND CNTY_CD IN (SELECT FIPS_CNTY_CD FROM " + SCHEMA_CD + @".CD_COUNTY WHERE CNTY_NAME=@CNTY_CD)";
            IDbConnection sqlConnection = null;
            IDbCommand sqlCommand = null;
            bool valid = false;
            try
            {
                sqlConnection = _daoImpl.getDatabaseConnection();
                sqlCommand = _daoImpl.CreateIDbCommand(sqlConnection, query);
                IDbDataParameter[] array = _daoImpl.CreateIDbDataParameter(sqlCommand, 4);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(array[i++], "ZIP", zip);
                _daoImpl.PopulateIDbDataParameter(array[i++], "CITY", city);
                _daoImpl.PopulateIDbDataParameter(array[i++], "JUR", jurisdiction);
                _daoImpl.PopulateIDbDataParameter(array[i++], "CNTY_CD", county);

                _daoImpl.AddRange(sqlCommand, array);
                // ExecuteScalar returns the single COUNT(*) value, which Convert.ToInt32 turns
                // into an int.
                int count = Convert.ToInt32(sqlCommand.ExecuteScalar());

                // Any positive count counts as valid, so duplicate matching rows give the same
                // true result as a single one.
                if (count > 0)
                    valid = true;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdCityDaoSql().checkZipCountyAndCityValidity():" + e);
                throw new Exception("Exception in CdCityDaoSql().checkZipCountyAndCityValidity():" + e.Message, e);
            }
            finally
            {
                if (sqlConnection != null)
                    sqlConnection.Close();
            }
            logger.debug("Exiting CdCityDaoSql().checkZipCountyAndCityValidity()");
            return valid;
        }

        /// <summary>
        /// This method checks the validity of the zip and city combination
        /// within the jurisdiction. If true is returned, the combination is valid.
        /// </summary>
        public bool checkZipAndCityValidity(String zip, String city, String jurisdiction)
        {
            logger.debug("Entering CdCityDaoSql().checkZipAndCityValidity()");

            String query = @"SELECT Count(*)
                                                      FROM   " + SCHEMA_CD + @".CD_POSTAL_CITY
                                                      WHERE  POSTAL_CD = @ZIP
                                                             AND CITY_CD_UID IN(SELECT C.CITY_CD_UID
                                                                                FROM    " + SCHEMA_CD + @".CD_CITY C
                                                                                WHERE  CITY = @CITY)
                                                             AND JUR = @JUR";
            IDbConnection sqlConnection = null;
            IDbCommand sqlCommand = null;
            bool valid = false;
            try
            {
                sqlConnection = _daoImpl.getDatabaseConnection();
                sqlCommand = _daoImpl.CreateIDbCommand(sqlConnection, query);
                IDbDataParameter[] array = _daoImpl.CreateIDbDataParameter(sqlCommand, 3);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(array[i++], "ZIP", zip);
                _daoImpl.PopulateIDbDataParameter(array[i++], "CITY", city);
                _daoImpl.PopulateIDbDataParameter(array[i++], "JUR", jurisdiction);

                _daoImpl.AddRange(sqlCommand, array);
                // A count of zero, meaning no postal-city row for that zip, city name and
                // jurisdiction, leaves valid false.
                int count = Convert.ToInt32(sqlCommand.ExecuteScalar());

                if (count > 0)
                    valid = true;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdCityDaoSql().checkZipAndCityValidity():" + e);
                throw new Exception("Exception in CdCityDaoSql().checkZipAndCityValidity():" + e.Message, e);
            }
            finally
            {
                if (sqlConnection != null)
                    sqlConnection.Close();
            }
            logger.debug("Exiting CdCityDaoSql().checkZipAndCityValidity()");
            return valid;
        }
        #endregion

        #region sql statements

        /// <summary>
        /// These SQL strings are static and built once, when the type is initialized, from
        /// SCHEMA_CD; their @ placeholder names have to match the names given to
        /// PopulateIDbDataParameter in the methods above.
        /// </summary>
        private static string SQL_INSERT_CD_POSTAL_CITY = "Insert into " + SCHEMA_CD + @".CD_POSTAL_CITY
            (CD_EFF_DT,
             CITY_CD_UID,
             CNTY_CD,
             CREATE_TS,
             CREATE_USERID,
             JUR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             POSTAL_CD,
             WORKSTATION_ID)
            values
            (@CD_EFF_DT,@CITY_CD_UID,@CNTY_CD,@CREATE_TS,@CREATE_USERID,@JUR,@LAST_UPD_TS,@LAST_UPD_USERID,@POSTAL_CD,@WORKSTATION_ID)";

        /// <summary>
        /// SELECT * is relied on by rsToDto, which reads the columns of this result by name.
        /// </summary>
        private static string SQL_GET_CD_POSTAL_CITY = "Select * from " + SCHEMA_CD + @".CD_POSTAL_CITY
            where CD_EFF_DT =@CD_EFF_DT
              and CITY_CD_UID =@CITY_CD_UID
              and POSTAL_CD =@POSTAL_CD";

        /// <summary>
        /// The SET list leaves out the three key columns, which appear only in the WHERE clause, so
        /// an update can never move a row to a different key.
        /// </summary>
        private static string SQL_UPDATE_CD_POSTAL_CITY = "Update " + SCHEMA_CD + @".CD_POSTAL_CITY
            set CNTY_CD =@CNTY_CD,
                CREATE_TS =@CREATE_TS,
                CREATE_USERID =@CREATE_USERID,
                JUR =@JUR,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                WORKSTATION_ID =@WORKSTATION_ID
            where CD_EFF_DT =@CD_EFF_DT
              and CITY_CD_UID =@CITY_CD_UID
              and POSTAL_CD =@POSTAL_CD
";

        /// <summary>
        /// Matches on the same three key columns as the get and update statements, so at most the
        /// row with that exact key is removed.
        /// </summary>
        private static string SQL_DELETE_CD_POSTAL_CITY = "Delete from " + SCHEMA_CD + @".CD_POSTAL_CITY
            where CD_EFF_DT =@CD_EFF_DT
              and CITY_CD_UID =@CITY_CD_UID
              and POSTAL_CD =@POSTAL_CD";

        #endregion
    }
}
