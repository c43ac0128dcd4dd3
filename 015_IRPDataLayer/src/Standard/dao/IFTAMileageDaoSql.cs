/*
 * Reads and writes yearly IFTA mileage rows in the MCS_IF_MLG table, one row per TIN, registration
 * year and jurisdiction code. Each row holds quarterly total and taxable mileage plus audit
 * columns. The read methods run a parameterised SELECT and map each row through rsToDto. The write
 * methods bind all sixteen values through setStatement. InsertMileageDtosNew does an upsert per
 * DTO on one connection: it probes for the key and then runs either the full update or the full
 * insert. Every database call goes through the IDao supplied to the constructor, and each public
 * method opens its own connection and closes it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;

namespace IRPDataLayer.Standard.Dao
{
    public class IFTAMileageDaoSql : BasicDao, IFTAMileageDao
    {

        /// <summary>
        /// Full insert of all sixteen columns, built once when the type initialises. The @-names
        /// must match the names setStatement binds, so a column added here also needs a parameter
        /// there and a larger array size.
        /// </summary>
        private static string SQL_INSERT_IFTA_MLG = "INSERT INTO " + IftaSCHEMA_TRANS + ".MCS_IF_MLG" +
                                                   @"
                                                       (TIN
                                                       ,REG_YEAR_CCYY
                                                       ,JUR_CD
                                                       ,CAN
                                                       ,Q1_MLG_TOTAL
                                                       ,Q2_MLG_TOTAL
                                                       ,Q3_MLG_TOTAL
                                                       ,Q4_MLG_TOTAL
                                                       ,LAST_UPD_TS
                                                       ,LAST_UPD_USERID
                                                       ,OFFICE_ID
                                                       ,WORKSTATION_ID
                                                       ,Q1_TXBL_MLG_TOTAL
                                                       ,Q2_TXBL_MLG_TOTAL
                                                       ,Q3_TXBL_MLG_TOTAL
                                                       ,Q4_TXBL_MLG_TOTAL
                                                       )
                                                 VALUES
                                                       ( @TIN
                                                       , @REG_YEAR_CCYY
                                                       , @JUR_CD
                                                       , @CAN
                                                       , @Q1_MLG_TOTAL
                                                       , @Q2_MLG_TOTAL
                                                       , @Q3_MLG_TOTAL
                                                       , @Q4_MLG_TOTAL
                                                       , @LAST_UPD_TS
                                                       , @LAST_UPD_USERID
                                                       , @OFFICE_ID
                                                       , @WORKSTATION_ID
                                                       , @Q1_TXBL_MLG_TOTAL
                                                       , @Q2_TXBL_MLG_TOTAL
                                                       , @Q3_TXBL_MLG_TOTAL
                                                       , @Q4_TXBL_MLG_TOTAL
                                                       )";

        /// <summary>
        /// The key is TIN, REG_YEAR_CCYY and JUR_CD. Those names appear in both SET and WHERE, so
        /// one bound value serves both places and the key columns are rewritten with their own
        /// values. Every row matching the key is changed, so ExecuteNonQuery reports that row
        /// count.
        /// </summary>
        private static string SQL_UPDATE_IFTA_MLG = "UPDATE " + IftaSCHEMA_TRANS + ".MCS_IF_MLG" + @"
                                                     SET 
                                                         TIN = @TIN
                                                        ,REG_YEAR_CCYY = @REG_YEAR_CCYY
                                                        ,JUR_CD = @JUR_CD
                                                        ,CAN = @CAN
                                                        ,Q1_MLG_TOTAL = @Q1_MLG_TOTAL 
                                                        ,Q2_MLG_TOTAL = @Q2_MLG_TOTAL 
                                                        ,Q3_MLG_TOTAL = @Q3_MLG_TOTAL 
                                                        ,Q4_MLG_TOTAL = @Q4_MLG_TOTAL 
                                                        ,Q1_TXBL_MLG_TOTAL = @Q1_TXBL_MLG_TOTAL
                                                        ,Q2_TXBL_MLG_TOTAL = @Q2_TXBL_MLG_TOTAL
                                                        ,Q3_TXBL_MLG_TOTAL = @Q3_TXBL_MLG_TOTAL
                                                        ,Q4_TXBL_MLG_TOTAL = @Q4_TXBL_MLG_TOTAL
                                                        ,LAST_UPD_TS = @LAST_UPD_TS 
                                                        ,LAST_UPD_USERID = @LAST_UPD_USERID
                                                        ,OFFICE_ID = @OFFICE_ID,WORKSTATION_ID= @WORKSTATION_ID
                                                    WHERE TIN = @TIN                               
                                                        AND REG_YEAR_CCYY = @REG_YEAR_CCYY             
                                                        AND JUR_CD = @JUR_CD";


        /// <summary>
        /// InsertMileageDtosNew uses this only as an existence probe on the same three key columns.
        /// Only whether Read() returns a row matters there; the selected columns are never mapped.
        /// </summary>
        private string SQL_CHECK_MILEAGE_RECORD = "SELECT CAN," +
                                      "       JUR_CD," +
                                      "       LAST_UPD_TS," +
                                      "       LAST_UPD_USERID," +
                                      "       Q1_MLG_TOTAL," +
                                      "       Q2_MLG_TOTAL," +
                                      "       Q3_MLG_TOTAL," +
                                      "       Q4_MLG_TOTAL," +
                                      "       REG_YEAR_CCYY," +
                                      "       TIN" +
                                      @"
FROM                                             
" + IftaSCHEMA_TRANS + @".MCS_IF_MLG                        
                WHERE TIN=@TIN AND 
                REG_YEAR_CCYY=@REG_YEAR_CCYY AND 
                JUR_CD=@JUR_CD";


        /// <summary>
        /// Updates only CAN, the audit stamp and the four quarterly totals for the keyed row.
        /// Taxable totals, office and workstation keep their stored values.
        /// </summary>
        private string SQL_UPDATE_MILEAGE_RECORD = "UPDATE " +
                               "            " + IftaSCHEMA_TRANS + ".MCS_IF_MLG" +
                               @"
            SET        
            CAN = @CAN,                                                                                                    
            LAST_UPD_TS = @LAST_UPD_TS,                   
            LAST_UPD_USERID = @LAST_UPD_USERID,           
            Q1_MLG_TOTAL = @Q1_MLG_TOTAL,                 
            Q2_MLG_TOTAL = @Q2_MLG_TOTAL,                 
            Q3_MLG_TOTAL = @Q3_MLG_TOTAL,                 
            Q4_MLG_TOTAL = @Q4_MLG_TOTAL
            WHERE
            JUR_CD = @JUR_CD AND                   
            REG_YEAR_CCYY = @REG_YEAR_CCYY AND              
            TIN = @TIN ";


        /// <summary>
        /// Ten-column insert without taxable totals, office or workstation. Those columns get
        /// whatever the table supplies for omitted columns.
        /// </summary>
        private string SQL_INSERT_MILEAGE_RECORD = "INSERT INTO " + IftaSCHEMA_TRANS + ".MCS_IF_MLG" +
                               @"
                      (CAN,                                            
                       JUR_CD,                                         
                       LAST_UPD_TS,                                    
                       LAST_UPD_USERID,                                
                       Q1_MLG_TOTAL,                                   
                       Q2_MLG_TOTAL,                                   
                       Q3_MLG_TOTAL,                                   
                       Q4_MLG_TOTAL,                                   
                       REG_YEAR_CCYY,                                  
                       TIN)                                       
                VALUES                                                 
                      (@CAN,                                           
                       @JUR_CD,                                        
                       @LAST_UPD_TS,                                   
                       @LAST_UPD_USERID,                               
                       @Q1_MLG_TOTAL,                                  
                       @Q2_MLG_TOTAL,                                  
                       @Q3_MLG_TOTAL,                                  
                       @Q4_MLG_TOTAL,                                  
                       @REG_YEAR_CCYY,                                 
                       @TIN
        )";





        /// <summary>
        /// Every jurisdiction row for one TIN and year. SELECT * is needed because rsToDto reads
        /// columns by name, including office, workstation and taxable totals.
        /// </summary>
        private static string SQL_IFTA_MLG_IRP = "SELECT * FROM                                             \r\n                " + IftaSCHEMA_TRANS + ".MCS_IF_MLG                        \r\n                 WHERE TIN = @TIN                                \r\n                 AND REG_YEAR_CCYY = @REG_YEAR_CCYY";

        /// <summary>
        /// The single row for one TIN, year and jurisdiction code, read by the three-argument
        /// getIfMlgDetails.
        /// </summary>
        private static string SQL_IFTA_MLG_IRP_BY_JUR = "SELECT * FROM                                           \r\n                        " + IftaSCHEMA_TRANS + ".MCS_IF_MLG                      \r\n                         WHERE TIN = @TIN                               \r\n                         AND REG_YEAR_CCYY = @REG_YEAR_CCYY             \r\n                         AND JUR_CD = @JUR_CD";

        /// <summary>
        /// BETWEEN is inclusive, so the base query covers the three years before the given year.
        /// For example, 2024 yields rows for 2021, 2022 and 2023 across all TINs.
        /// getIfMlgDetailsForRenewal appends optional CAN and TIN filters and an ORDER BY after
        /// this text.
        /// </summary>
        private static string SQL_IFTA_MLG_IRP_FOR_RENEWAL = @"SELECT * 
                            FROM                                            
                            " + IftaSCHEMA_TRANS + @".MCS_IF_MLG                       
                             WHERE REG_YEAR_CCYY BETWEEN ( @REG_YEAR_CCYY - 3) 
                             AND ( @REG_YEAR_CCYY - 1)";

        /// <summary>
        /// Stores the data-access object that every other method uses for connections, commands,
        /// parameters and typed column reads, and marks the instance initialised.
        /// </summary>
        public IFTAMileageDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(IFTAMileageDaoSql));
            _isInitialized = true;
        }


        /// <summary>
        /// Opens a connection, binds all sixteen DTO values and executes the full insert. Any
        /// failure is logged together with the DTO's data and rethrown as an Exception wrapping the
        /// original. The command is disposed and the connection closed in both the success and the
        /// failure paths.
        /// </summary>
        public void insertIntoIFTAMileage(IfMileageDto ifMileageDto)
        {


            logger.debug("entering IFTAMileageDao.insertIntoIFTAMileage()");

            IDbConnection dbCon = null;
            IDbCommand dCmd = null;

            try
            {
                dbCon = _daoImpl.getDatabaseConnection();
                dCmd = _daoImpl.CreateIDbCommand(dbCon, SQL_INSERT_IFTA_MLG);

                // The null method name selects the only branch setStatement has that binds
                // parameters.
                setStatement(null, dCmd, ifMileageDto);

                dCmd.ExecuteNonQuery();

            }
            catch (Exception exc)
            {
                logger.fatal("Excepton IFTAMileageDao.insertIntoIFTAMileage()-Data[" + SerializationUtil.InvokeMethods(ifMileageDto) + "] Exception @" + exc.Message, exc);

                throw new Exception("Exception @ IFTAMileageDao.insertIntoIFTAMileage() @ " + exc.Message, exc);
            }
            finally
            {
                //cleanup code for releasing resources
                if (dCmd != null)
                    dCmd.Dispose();

                if (dbCon != null)
                    dbCon.Close();

            }

            logger.debug("exiting IFTAMileageDao.insertIntoIFTAMileage()");
        }

        /// <summary>
        /// Binds the sixteen DTO values by name to cStmt, in the column order of
        /// SQL_INSERT_IFTA_MLG. The same binding serves SQL_UPDATE_IFTA_MLG because that statement
        /// uses the same names. Only a null methodName binds anything; any other value leaves the
        /// command with no parameters, and executing it then fails on the unbound names.
        /// </summary>
        public void setStatement(string methodName, IDbCommand cStmt, IfMileageDto ifMileageDto)
        {
            // The count of 16 must equal the number of Populate calls below; each index is filled
            // exactly once.
            IDbDataParameter[] sqlParam = _daoImpl.CreateIDbDataParameter(cStmt, 16);

            if (methodName == null)
            {
                _daoImpl.PopulateIDbDataParameter(sqlParam[0], "TIN", ifMileageDto.TIN);
                _daoImpl.PopulateIDbDataParameter(sqlParam[1], "REG_YEAR_CCYY", ifMileageDto.Reg_YR_CCYY);
                _daoImpl.PopulateIDbDataParameter(sqlParam[2], "JUR_CD", ifMileageDto.JurCode);
                _daoImpl.PopulateIDbDataParameter(sqlParam[3], "CAN", ifMileageDto.Can);
                _daoImpl.PopulateIDbDataParameter(sqlParam[4], "Q1_MLG_TOTAL", ifMileageDto.Q1TotalMil);
                _daoImpl.PopulateIDbDataParameter(sqlParam[5], "Q2_MLG_TOTAL", ifMileageDto.Q2TotalMil);
                _daoImpl.PopulateIDbDataParameter(sqlParam[6], "Q3_MLG_TOTAL", ifMileageDto.Q3TotalMil);
                _daoImpl.PopulateIDbDataParameter(sqlParam[7], "Q4_MLG_TOTAL", ifMileageDto.Q4TotalMil);
                _daoImpl.PopulateIDbDataParameter(sqlParam[8], "LAST_UPD_TS", ifMileageDto.LastUpdatedDate);
                _daoImpl.PopulateIDbDataParameter(sqlParam[9], "LAST_UPD_USERID", ifMileageDto.LastUpdateUserID);
                _daoImpl.PopulateIDbDataParameter(sqlParam[10], "OFFICE_ID", ifMileageDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(sqlParam[11], "WORKSTATION_ID", ifMileageDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(sqlParam[12], "Q1_TXBL_MLG_TOTAL", ifMileageDto.Q1_TXBL_MLG_TOTAL);
                _daoImpl.PopulateIDbDataParameter(sqlParam[13], "Q2_TXBL_MLG_TOTAL", ifMileageDto.Q2_TXBL_MLG_TOTAL);
                _daoImpl.PopulateIDbDataParameter(sqlParam[14], "Q3_TXBL_MLG_TOTAL", ifMileageDto.Q3_TXBL_MLG_TOTAL);
                _daoImpl.PopulateIDbDataParameter(sqlParam[15], "Q4_TXBL_MLG_TOTAL", ifMileageDto.Q4_TXBL_MLG_TOTAL);
                // Attaching the whole array at once is what makes the values visible to the
                // command. Populating alone is not enough.
                _daoImpl.AddRange(cStmt, sqlParam);
            }
        }

        /// <summary>
        /// Same flow as insertIntoIFTAMileage, but it runs the full update keyed on TIN, year and
        /// jurisdiction. A DTO whose key matches no row changes nothing and raises no error,
        /// because the affected-row count is discarded.
        /// </summary>
        public void updateIFTAMileage(IfMileageDto ifMileageDto)
        {

            logger.debug("Entering IFTAMileageDao.updateIFTAMileage()");

            IDbConnection dbCon = null;
            IDbCommand dCmd = null;

            try
            {


                dbCon = _daoImpl.getDatabaseConnection();
                dCmd = _daoImpl.CreateIDbCommand(dbCon, SQL_UPDATE_IFTA_MLG);

                setStatement(null, dCmd, ifMileageDto);

                dCmd.ExecuteNonQuery();

            }
            catch (Exception exc)
            {
                logger.fatal("Excepton IFTAMileageDao.updateIFTAMileage()-Data[" + SerializationUtil.InvokeMethods(ifMileageDto) + "] Exception @ " + exc.Message, exc);

                throw new Exception("Exception @ IFTAMileageDao.updateIFTAMileage() @ " + exc.Message, exc);
            }
            finally
            {
                //cleanup code for releasing resources
                if (dCmd != null)
                    dCmd.Dispose();

                if (dbCon != null)
                    dbCon.Close();
            }

            logger.debug("Exiting IFTAMileageDao.updateIFTAMileage()");
        }

        /// <summary>
        /// Returns every jurisdiction row for the TIN and year as an array, in the order the
        /// database returns them. If no row matches, the array is empty; a null is never returned.
        /// </summary>
        public IfMileageDto[] getIfMlgDetails(int tin, short regExpYr)
        {
            logger.debug("Entering IfMileageDaoSql.getIfMlgDetails()");

            List<IfMileageDto> mileageDtoList = new List<IfMileageDto>();

            IDbConnection dbConnection = null;
            IDbCommand dCmd = null;
            IDataReader dReader = null;

            IfMileageDto ifMileageDto = null;

            try
            {

                dbConnection = _daoImpl.getDatabaseConnection();
                dCmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_IFTA_MLG_IRP);
                // Parameters are created from the command directly rather than through
                // CreateIDbDataParameter. They are still populated and attached through _daoImpl,
                // so the binding ends up the same.
                IDbDataParameter[] param = new IDbDataParameter[2];
                for (int i = 0; i < 2; i++)
                    param[i] = dCmd.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(param[0], "TIN", tin);
                _daoImpl.PopulateIDbDataParameter(param[1], "REG_YEAR_CCYY", regExpYr);
                _daoImpl.AddRange(dCmd, param);
                dReader = dCmd.ExecuteReader();

                while (dReader.Read())
                {

                    ifMileageDto = rsToDto(dReader);
                    mileageDtoList.Add(ifMileageDto);
                }


            }
            catch (Exception exc)
            {


                // On failure the whole exception text, including the stack trace, goes to the log
                // before it is wrapped and rethrown.
                logger.fatal("Exception in  IfMileageDaoSql.getIfMlgDetails() - Exception : " + exc.ToString());
                throw new Exception("Exception : IfMileageDaoSql.getIfMlgDetails() : " + exc.Message, exc);
            }
            finally
            {
                // An error while closing the reader or connection is wrapped and thrown from
                // finally. If the body had already thrown, this second exception replaces the
                // first.
                try
                {
                    if (dReader != null) dReader.Close();
                    if (dbConnection != null) dbConnection.Close();
                }
                catch (Exception ex)
                {
                    throw new Exception("SQLException : IfMileageDaoSql.getIfMlgDetails() : " + ex.Message, ex);
                }
            }
            logger.debug("Exiting IfMlgDao.getIfMlgDetails()");
            return mileageDtoList.ToArray();
        }

        /// <summary>
        /// Looks up one jurisdiction row by the full key. It returns null when none exists and maps
        /// only the first row if several match, so callers must check for null.
        /// </summary>
        public IfMileageDto getIfMlgDetails(int tin, short regExpYr, string jur)
        {
            logger.debug("Entering IfMileageDaoSql.getIfMlgDetails()");

            IfMileageDto ifMlgDto = null;

            IDbConnection dbConnection = null;
            IDbCommand dCmd = null;
            IDataReader dReader = null;

            try
            {

                dbConnection = _daoImpl.getDatabaseConnection();

                dCmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_IFTA_MLG_IRP_BY_JUR);
                // Three parameters, in the order the SQL names them: TIN, year, then JUR_CD.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(dCmd, 3);
                _daoImpl.PopulateIDbDataParameter(param[0], "TIN", tin);
                _daoImpl.PopulateIDbDataParameter(param[1], "REG_YEAR_CCYY", regExpYr);
                _daoImpl.PopulateIDbDataParameter(param[2], "JUR_CD", jur);
                _daoImpl.AddRange(dCmd, param);
                dReader = dCmd.ExecuteReader();

                // If, not while: any rows after the first are ignored.
                if (dReader.Read())
                {
                    ifMlgDto = rsToDto(dReader);
                }

            }
            catch (Exception exc)
            {
                logger.fatal("Exception in  IfMileageDaoSql.getIfMlgDetails() - Exception : " + exc.Message, exc);
                throw new Exception("SQLException : IfMileageDaoSql.getIfMlgDetails() : " + exc.Message, exc);
            }
            finally
            {

                if (dReader != null) dReader.Close();
                if (dbConnection != null) dbConnection.Close();

            }

            logger.debug("Exiting IfMileageDaoSql.getIfMlgDetails()");
            return ifMlgDto;
        }

        /// <summary>
        /// Builds a DTO from the reader's current row by column name. The query must therefore
        /// return all sixteen columns read here, which is why the callers use SELECT *. Conversion
        /// of each typed value, including database nulls, is left to the _daoImpl getters.
        /// </summary>
        private IfMileageDto rsToDto(IDataReader rs)
        {
            logger.debug("entering IfMileageDaoSql.rsToDto()");

            IfMileageDto ifMlg = new IfMileageDto();

            //set all values
            ifMlg.TIN = _daoImpl.getIntValue(rs, "TIN");
            // The year is read back as an int, although callers pass it in as a short.
            ifMlg.Reg_YR_CCYY = _daoImpl.getIntValue(rs, "REG_YEAR_CCYY");
            ifMlg.JurCode = _daoImpl.getStringValue(rs, "JUR_CD");
            ifMlg.Can = _daoImpl.getIntValue(rs, "CAN");
            ifMlg.Q1TotalMil = _daoImpl.getIntValue(rs, "Q1_MLG_TOTAL");
            ifMlg.Q2TotalMil = _daoImpl.getIntValue(rs, "Q2_MLG_TOTAL");
            ifMlg.Q3TotalMil = _daoImpl.getIntValue(rs, "Q3_MLG_TOTAL");
            ifMlg.Q4TotalMil = _daoImpl.getIntValue(rs, "Q4_MLG_TOTAL");
            ifMlg.Q1_TXBL_MLG_TOTAL = _daoImpl.getIntValue(rs, "Q1_TXBL_MLG_TOTAL");
            ifMlg.Q2_TXBL_MLG_TOTAL = _daoImpl.getIntValue(rs, "Q2_TXBL_MLG_TOTAL");
            ifMlg.Q3_TXBL_MLG_TOTAL = _daoImpl.getIntValue(rs, "Q3_TXBL_MLG_TOTAL");
            ifMlg.Q4_TXBL_MLG_TOTAL = _daoImpl.getIntValue(rs, "Q4_TXBL_MLG_TOTAL");
            ifMlg.LastUpdatedDate = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
            ifMlg.LastUpdateUserID = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
            ifMlg.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
            ifMlg.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");

            logger.debug("Exiting IfMileageDaoSql.rsToDto()");

            return ifMlg;
        }

        /// <summary>
        /// Renewal lookup over the three years before regExpYr, ordered by jurisdiction and then
        /// newest year first. A can or tin of zero or less drops that filter. For example, can 0
        /// and tin 0 return every TIN's rows in the range, while can 0 and tin 55 add only the TIN
        /// condition and use two parameters.
        /// </summary>
        public IfMileageDto[] getIfMlgDetailsForRenewal(int tin, short regExpYr, int can)
        {
            logger.debug("Entering IfMileageDaoSql.getIfMlgDetailsForRenewal()");

            List<IfMileageDto> mileageDtoList = new List<IfMileageDto>();

            IDbConnection dbConnection = null;
            IDbCommand dCmd = null;
            IDataReader dReader = null;

            IfMileageDto ifMileageDto = null;

            // Starts at one for the always-present REG_YEAR_CCYY. Each optional filter below adds
            // one, so the array size always equals the number of placeholders in the final SQL.
            int parameterCount = 1;
            string sqlStatement = SQL_IFTA_MLG_IRP_FOR_RENEWAL;
            try
            {

                // condition based on the parameter count:Source AccountId
                if (can > 0)
                {
                    // Each appended clause has a leading and a trailing space, so further clauses
                    // and the ORDER BY join onto it cleanly.
                    sqlStatement += " AND CAN = @CAN ";
                    parameterCount++;
                }
                //condition based on the parameter count:tin
                if (tin > 0)
                {
                    sqlStatement += " AND TIN = @TIN ";
                    parameterCount++;
                }


                dbConnection = _daoImpl.getDatabaseConnection();
                dCmd = _daoImpl.CreateIDbCommand(dbConnection, sqlStatement);

                // The ORDER BY is added after the command was created from the shorter text. The
                // CommandText assignment that follows is what puts the ordering into the statement
                // actually run.
                sqlStatement += "ORDER BY JUR_CD, " +
                        "REG_YEAR_CCYY DESC";
                dCmd.CommandText = sqlStatement;
                dCmd.CommandType = CommandType.Text;

                IDbDataParameter[] param = new IDbDataParameter[parameterCount];

                for (int i = 0; i < parameterCount; i++)
                {
                    param[i] = dCmd.CreateParameter();
                }

                // The counter fills slots in the same sequence the clauses were appended: year,
                // then CAN, then TIN. Any new filter must be added in the same position in both
                // places.
                int counter = 0;
                _daoImpl.PopulateIDbDataParameter(param[counter++], "REG_YEAR_CCYY", regExpYr);

                // condition based on the parameter count
                if (can > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[counter++], "CAN", can);
                }
                //condition based on the parameter count
                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[counter++], "TIN", tin);
                }

                _daoImpl.AddRange(dCmd, param);
                dReader = dCmd.ExecuteReader();

                while (dReader.Read())
                {

                    ifMileageDto = rsToDto(dReader);
                    mileageDtoList.Add(ifMileageDto);
                }


            }
            catch (Exception exc)
            {


                logger.fatal("Exception in  IfMileageDaoSql.getIfMlgDetailsForRenewal() - Exception : " + exc.ToString());
                throw new Exception("Exception : IfMileageDaoSql.getIfMlgDetailsForRenewal() : " + exc.Message, exc);
            }
            finally
            {
                try
                {
                    if (dReader != null) dReader.Close();
                    if (dbConnection != null) dbConnection.Close();
                }
                catch (Exception ex)
                {
                    throw new Exception("SQLException : IfMileageDaoSql.getIfMlgDetailsForRenewal() : " + ex.Message, ex);
                }
            }
            logger.debug("Exiting IfMlgDao.getIfMlgDetailsForRenewal()");
            return mileageDtoList.ToArray();
        }

        /// <summary>
        /// Upserts each DTO on one shared connection and returns the total rows affected. For each
        /// DTO it probes the key with SQL_CHECK_MILEAGE_RECORD, then runs either the full update or
        /// the full insert. For example, three DTOs where two keys already exist give two updates
        /// and one insert; the result is 3 if each statement touches one row. An empty list opens
        /// and closes a connection and returns 0.
        /// </summary>
        public int InsertMileageDtosNew(List<IfMileageDto> ifMileageDtos)
        {
            IDbConnection dbConnection = null;
            IDbCommand cStmt = null;
            IDbCommand dCmd = null;
            IDbCommand dCmdSel = null;
            IDataReader dReader = null;
            int count = 0;
             
            logger.debug("Entering in   IFTAMileageDaoSql.InsertMileageDtosNew()");

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();

                for (int i = 0; i < ifMileageDtos.Count; i++)
                {
                    // A new probe command is built for each DTO and disposed at the end of that
                    // pass, so parameters never carry over between passes.
                    dCmdSel = _daoImpl.CreateIDbCommand(dbConnection, SQL_CHECK_MILEAGE_RECORD);

                    dCmdSel.CommandType = CommandType.Text;
                    IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(dCmdSel, 3);
                    _daoImpl.PopulateIDbDataParameter(param[0], "TIN", ifMileageDtos[i].TIN);
                    _daoImpl.PopulateIDbDataParameter(param[1], "REG_YEAR_CCYY", ifMileageDtos[i].Reg_YR_CCYY);
                    _daoImpl.PopulateIDbDataParameter(param[2], "JUR_CD", ifMileageDtos[i].JurCode);
                    _daoImpl.AddRange(dCmdSel, param);
                    dReader = dCmdSel.ExecuteReader();

                    // Only the presence of a row is used. The probe reader is closed before the
                    // write command runs on the same connection.
                    if (dReader.Read())
                    {
                        //Mileage record exists - update
                        if (!dReader.IsClosed)
                            dReader.Close();

                        // SQL_UPDATE_IFTA_MLG writes every column, matching the sixteen values
                        // bound by setStatement.
                        dCmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_UPDATE_IFTA_MLG);

                        setStatement(null, dCmd, ifMileageDtos[i]);

                        // Adds the update's affected-row count, which can exceed one if the key
                        // matches several rows.
                        count = count + dCmd.ExecuteNonQuery();
                        //reset ready for next loop
                        if (dCmd != null)
                        {
                            // Clearing and disposing here lets the next pass start with a fresh
                            // command.
                            dCmd.Parameters.Clear();
                            dCmd.Dispose();
                        }
                    }
                    else
                    {
                        //Mileage record doesn't exist - add new
                        if (!dReader.IsClosed)
                            dReader.Close();

                        // New rows use the full insert, so they also carry taxable mileage, office
                        // and workstation, as the update path does.
                        cStmt = _daoImpl.CreateIDbCommand(dbConnection, SQL_INSERT_IFTA_MLG);

                        setStatement(null, cStmt, ifMileageDtos[i]);

                        // An insert adds one row, so each new key adds 1 to the total.
                        count = count + cStmt.ExecuteNonQuery();
                        //reset ready for next loop
                        cStmt.Parameters.Clear();
                        if (cStmt != null)
                        {
                            cStmt.Dispose();
                        }

                    }

                    if (dCmdSel != null)
                    {
                        dCmdSel.Dispose();
                    }

                    // Closing the reader again after it was closed in the branch above is
                    // harmless. The finally block closes it once more if an exception left it
                    // open.
                    if (dReader != null)
                    {
                        dReader.Close();
                        dReader.Dispose();
                    }
                } //End loop for mileage data handling prior to renew registration
            }
            catch (Exception exc)
            {
                logger.fatal("Exception : IFTAMileageDaoSql.InsertMileageDtosNew() : " + exc.Message, exc);
                // Unlike the other methods, this one rethrows as DaoException, wrapping the
                // original exception, so callers can catch it by that type.
                throw new DaoException("Exception : IFTAMileageDaoSql.InsertMileageDtosNew() : " + exc.Message, exc);
            }
            finally
            {
                if (dReader != null)
                    dReader.Close();
                if (dbConnection != null)
                    dbConnection.Close();
            }

            logger.debug("Ending IfTaxReturnDaoOracle.InsertMileageDtosNew()");
            return count;
        }
    }
}
