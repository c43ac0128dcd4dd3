/*
 * Stores and fetches rows of the MCS_AUDIT_SAMPLING table in the SCHEMA_TRANS schema through an
 * injected IDao, which supplies connections, commands, parameters and typed column reads. Each
 * public method opens its own connection, runs one parameterized statement built from the static
 * SQL strings, and closes the connection in a finally block, so no connection or transaction is
 * shared between calls. The insert writes SAMPLE_ID exactly as the DTO holds it, and
 * getNewSampleId is the only method here that draws a value from the database sequence. Single-row
 * reads go through rsToDto, while the search method returns a DataSet that is optionally paged.
 * Failures are logged as fatal and rethrown wrapped in a plain Exception that keeps the original
 * as InnerException.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;






namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements AuditSamplingDao on top of BasicDao, from which it takes _daoImpl, logger,
    /// _isInitialized and SCHEMA_TRANS, none of which are declared in this class.
    /// </summary>
    public class AuditSamplingDaoSql : BasicDao, AuditSamplingDao
    {


        /// <summary>
        /// Lists 26 columns and 26 matching @ placeholders. The insert method creates exactly 26
        /// parameters, so a new column needs a column name, a placeholder, a raised count and one
        /// more PopulateIDbDataParameter call there. The schema name is concatenated into the text
        /// once, when the static field is initialized.
        /// </summary>
        private static string SQL_INSERT_MCS_AUDIT_SAMPLING = "Insert into " + SCHEMA_TRANS + ".MCS_AUDIT_SAMPLING\r\n" +
            "            (APPLICATION,\r\n" +
            "             AUDIT_CCYY,\r\n" +
            "             AUDITOR_NAME,\r\n" +
            "             CNTY_CD,\r\n" +
            "             CREATE_TS,\r\n" +
            "             CREATE_USERID,\r\n" +
            "             FROM_CCYY,\r\n" +
            "             HIGH_THRES,\r\n" +
            "             LAST_UPD_TS,\r\n" +
            "             LAST_UPD_USERID,\r\n" +
            "             LOW_THRES,\r\n" +
            "             SAMPLE_ID,\r\n" +
            "             SAMPLE_NAME,\r\n" +
            "             SAMPLE_STAT_DT,\r\n" +
            "             SAMPLE_STAT_IND,\r\n" +
            "             SAMPLE_TYPE,\r\n" +
            "             STRATIFICATION_PERC,\r\n" +
            "             TO_CCYY,\r\n" +
            "             AVG_MIL_VEH,\r\n" +
            "             MAX_MLG_VEH,WORKSTATION_ID\r\n" +
            "            ,FROM_RETURN_QTR\r\n" +
            "            ,TO_RETURN_QTR\r\n" +
            "            ,FUEL_TYPE\r\n" +
            "            ,HIGH_MPG\r\n" +
            "            ,LOW_MPG)\r\n" +
            "            values\r\n" +
            "            ( @APPLICATION,\r\n" +
            "				@AUDIT_CCYY,\r\n" +
            "				@AUDITOR_NAME,\r\n" +
            "				@CNTY_CD,\r\n" +
            "				@CREATE_TS,\r\n" +
            "				@CREATE_USERID,\r\n" +
            "				@FROM_CCYY,\r\n" +
            "				@HIGH_THRES,\r\n" +
            "				@LAST_UPD_TS,\r\n" +
            "				@LAST_UPD_USERID,\r\n" +
            "				@LOW_THRES,\r\n" +
            "				@SAMPLE_ID,\r\n" +
            "				@SAMPLE_NAME,\r\n" +
            "				@SAMPLE_STAT_DT,\r\n" +
            "				@SAMPLE_STAT_IND,\r\n" +
            "				@SAMPLE_TYPE,\r\n" +
            "				@STRATIFICATION_PERC,\r\n" +
            "				@TO_CCYY,\r\n" +
            "				@AVG_MIL_VEH,\r\n" +
            "				@MAX_MLG_VEH, @WORKSTATION_ID\r\n" +
            "               ,@FROM_RETURN_QTR\r\n" +
            "               ,@TO_RETURN_QTR\r\n" +
            "               ,@FUEL_TYPE\r\n" +
            "               ,@HIGH_MPG\r\n" +
            "               ,@LOW_MPG)";

        /// <summary>
        /// Select * returns every column, and rsToDto relies on that because it reads each column
        /// by name.
        /// </summary>
        private static string SQL_GET_MCS_AUDIT_SAMPLING = "Select * from " + SCHEMA_TRANS + ".MCS_AUDIT_SAMPLING\r\n" +
            "            where SAMPLE_ID = @SAMPLE_ID";



        /// <summary>
        /// The always-true 1=1 lets getAuditSampling append any number of filters, each starting
        /// with AND, without tracking whether a condition already follows WHERE. With no filters
        /// appended, the query returns every row.
        /// </summary>
        private static string SQL_GET_MCS_AUDIT_SAMPLING_Dtos = "Select * from " + SCHEMA_TRANS + ".MCS_AUDIT_SAMPLING\r\n" +
              "            where 1=1";




        /// <summary>
        /// Overwrites every column except the key with the DTO's values, including CREATE_TS and
        /// CREATE_USERID. SAMPLE_ID is used only to pick the row. The 25 SET placeholders plus the
        /// one in the WHERE clause make up the 26 parameters the update method creates.
        /// </summary>
        private static string SQL_UPDATE_MCS_AUDIT_SAMPLING = "Update " + SCHEMA_TRANS + ".MCS_AUDIT_SAMPLING\r\n" +
            "            set APPLICATION = @APPLICATION,\r\n" +
            "                AUDIT_CCYY = @AUDIT_CCYY,\r\n" +
            "                AUDITOR_NAME = @AUDITOR_NAME,\r\n" +
            "                CNTY_CD = @CNTY_CD,\r\n" +
            "                CREATE_TS = @CREATE_TS,\r\n" +
            "                CREATE_USERID = @CREATE_USERID,\r\n" +
            "                FROM_CCYY = @FROM_CCYY,\r\n" +
            "                HIGH_THRES = @HIGH_THRES,\r\n" +
            "                LAST_UPD_TS = @LAST_UPD_TS,\r\n" +
            "                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
            "                LOW_THRES = @LOW_THRES,\r\n" +
            "                SAMPLE_NAME = @SAMPLE_NAME,\r\n" +
            "                SAMPLE_STAT_DT = @SAMPLE_STAT_DT,\r\n" +
            "                SAMPLE_STAT_IND = @SAMPLE_STAT_IND,\r\n" +
            "                SAMPLE_TYPE = @SAMPLE_TYPE,\r\n" +
            "                STRATIFICATION_PERC = @STRATIFICATION_PERC,\r\n" +
            "                TO_CCYY = @TO_CCYY,\r\n" +
            "                AVG_MIL_VEH = @AVG_MIL_VEH,\r\n" +
            "                MAX_MLG_VEH = @MAX_MLG_VEH,WORKSTATION_ID= @WORKSTATION_ID\r\n" +
            "                ,FROM_RETURN_QTR = @FROM_RETURN_QTR\r\n" +
            "                ,TO_RETURN_QTR = @TO_RETURN_QTR\r\n" +
            "                ,FUEL_TYPE = @FUEL_TYPE\r\n" +
            "                ,HIGH_MPG = @HIGH_MPG\r\n" +
            "                ,LOW_MPG = @LOW_MPG\r\n" +
            "            where SAMPLE_ID = @SAMPLE_ID\r\n";

        /// <summary>
        /// Draws the next number from a database sequence. Each execution consumes a value whether
        /// or not the id is later inserted, so stored ids can have gaps.
        /// </summary>
        private static string SQL_SAMPLE_Id = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_AUDIT_SAMPLING__SAMPLE_ID AS seq";

        /// <summary>
        /// Matches by key only. A SAMPLE_ID that matches no row deletes nothing and raises no
        /// error.
        /// </summary>
        private static string SQL_DELETE_MCS_AUDIT_SAMPLING = "Delete from " + SCHEMA_TRANS + ".MCS_AUDIT_SAMPLING\r\n" +
               "            where SAMPLE_ID = @SAMPLE_ID";

        /// <summary>
        /// Uses exact equality, unlike the LIKE prefix match applied to SAMPLE_NAME in
        /// getAuditSampling.
        /// </summary>
        private static string SQL_GET_MCS_AUDIT_SAMPLING_NAME =  "Select * from " + SCHEMA_TRANS + ".MCS_AUDIT_SAMPLING\r\n" +
               "            where SAMPLE_NAME = @SAMPLE_NAME";



        /// <summary>
        /// Every database call in the class goes through daoImpl. Nothing here checks it for null,
        /// so a null value fails only at the first method call, inside that method's try block.
        /// </summary>
        public AuditSamplingDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            this.logger = new AppLogger(typeof(AuditSamplingDaoSql));


            // Sets the inherited initialization flag only after the IDao and logger are assigned.
            this._isInitialized = true;
        }



        /// <summary>
        /// Returns the value read from the seq column of the sequence query. The while loop keeps
        /// the last row read, and if the reader yields no row the starting value 1 is returned
        /// rather than 0.
        /// </summary>
        public int getNewSampleId()
        {
            this.logger.debug("Entering AuditSamplingDaoSql.getNewSampleId()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            int sampleId = 1;
            try
            {

                connection = this._daoImpl.getDatabaseConnection();
                command = this._daoImpl.CreateIDbCommand(connection, SQL_SAMPLE_Id);
                command.CommandText = SQL_SAMPLE_Id;
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Convert.ToInt32 accepts whatever numeric type the provider returns for the
                    // sequence. A value outside the int range throws OverflowException, which the
                    // catch below logs and wraps.
                    sampleId = Convert.ToInt32(reader["seq"]);
                }

            }
            catch (Exception ex)
            {
                this.logger.fatal("Exception in  AuditSamplingDaoSql.getNewSampleId() - Exception : " + ex.ToString());
                // The new exception's message carries only ex.Message. The full text with the
                // stack trace appears only in the fatal log line above, while the original remains
                // available as InnerException.
                throw new Exception("Exception : AuditSamplingDaoSql.getNewSampleId() : " + ex.Message, ex);

            }
            finally
            {
                // Releases resources in reverse order of creation (reader, then command, then
                // connection). This runs on success and on failure, so a failed call does not hold
                // the connection open.
                if (reader != null)
                    reader.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            this.logger.debug("Exiting AuditSamplingDaoSql.getNewSampleId()");
            return sampleId;
        }



        /// <summary>
        /// Writes one row from the DTO in a single statement on its own connection. No duplicate
        /// check is done here, so an existing SAMPLE_ID or any constraint violation surfaces as a
        /// database exception, which the catch wraps.
        /// </summary>
        public void insertMcsAuditSamplingDto(McsAuditSamplingDto mcsAuditSamplingDto)
        {
            this.logger.debug("Entering AuditSamplingDaoSql.insertMcsAuditSamplingDto()");

            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                connection = this._daoImpl.getDatabaseConnection();
                command = this._daoImpl.CreateIDbCommand(connection, SQL_INSERT_MCS_AUDIT_SAMPLING);

                // Each call below takes the next slot through k++. A 27th call would throw
                // IndexOutOfRangeException, and a missing call would leave a slot unpopulated, so
                // the count must track the number of calls.
                IDbDataParameter[] sqlParams = this._daoImpl.CreateIDbDataParameter(command, 26);
                int k = 0;
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "APPLICATION", mcsAuditSamplingDto.getApplication());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "AUDIT_CCYY", mcsAuditSamplingDto.getAuditCcyy());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "AUDITOR_NAME", mcsAuditSamplingDto.getAuditorName());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "CNTY_CD", mcsAuditSamplingDto.getCntyCd());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "CREATE_TS", mcsAuditSamplingDto.getCreateTs());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "CREATE_USERID", mcsAuditSamplingDto.getCreateUserid());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "FROM_CCYY", mcsAuditSamplingDto.getFromCcyy());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "HIGH_THRES", mcsAuditSamplingDto.getHighThres());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "LAST_UPD_TS", mcsAuditSamplingDto.getLastUpdTs());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "LAST_UPD_USERID", mcsAuditSamplingDto.getLastUpdUserid());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "LOW_THRES", mcsAuditSamplingDto.getLowThres());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "SAMPLE_ID", mcsAuditSamplingDto.getSampleId());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "SAMPLE_NAME", mcsAuditSamplingDto.getSampleName());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "SAMPLE_STAT_DT", mcsAuditSamplingDto.getSampleStatDt());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "SAMPLE_STAT_IND", mcsAuditSamplingDto.getSampleStatInd());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "SAMPLE_TYPE", mcsAuditSamplingDto.getSampleType());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "STRATIFICATION_PERC", mcsAuditSamplingDto.getStratificationPerc());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "TO_CCYY", mcsAuditSamplingDto.getToCcyy());
                // The DTO properties TotalMilprVeh and MaxMilprVeh feed the AVG_MIL_VEH and
                // MAX_MLG_VEH columns. rsToDto maps those columns back to the same properties.
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "AVG_MIL_VEH", mcsAuditSamplingDto.TotalMilprVeh);
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "MAX_MLG_VEH", mcsAuditSamplingDto.MaxMilprVeh);
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "WORKSTATION_ID", mcsAuditSamplingDto.WorkStationId);
                // These five parameters are filled in a different order than the SQL column list.
                // Each one is tied to its placeholder by the name passed here, so every name must
                // match an @ placeholder exactly.
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "HIGH_MPG", mcsAuditSamplingDto.HighMpg);
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "LOW_MPG", mcsAuditSamplingDto.LowMpg);
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "FROM_RETURN_QTR", mcsAuditSamplingDto.FromReturnQtr);
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "TO_RETURN_QTR", mcsAuditSamplingDto.ToReturnQtr);
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "FUEL_TYPE", mcsAuditSamplingDto.FuelType);

                // Parameters are attached to the command only after all 26 are filled. The
                // affected-row count returned by ExecuteNonQuery is not used.
                this._daoImpl.AddRange(command, sqlParams);
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The fatal log line includes the DTO's values as rendered by
                // SerializationUtil.InvokeMethods, alongside the exception message.
                this.logger.fatal("Exception in AuditSamplingDaoSql.insertMcsAuditSamplingDto()-Data[" + SerializationUtil.InvokeMethods(mcsAuditSamplingDto) + "]:" + ex.Message);
                throw new Exception("Exception in AuditSamplingDaoSql.insertMcsAuditSamplingDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }

            this.logger.debug("Exiting AuditSamplingDaoSql.insertMcsAuditSamplingDto()");
        }


        /// <summary>
        /// Builds a filtered SELECT from whichever DTO fields are set, then fills a DataSet with
        /// either the whole result or, when sortingText is given, one page built by
        /// _daoImpl.givePaged. totalcount is an in/out value: pass -1 to have givePagedCount
        /// compute the total, or pass an earlier total to skip that query. pageNbr, pageSize and
        /// the sort direction matter only on the paged path.
        /// </summary>
        public DataSet getAuditSampling(McsAuditSamplingDto mcsAuditSamplingDto, string sortingText, SortDirection SortDirection, int pageNbr, int pageSize, ref int totalcount)
        {
            this.logger.debug("Entering AuditSamplingDaoSql.getAuditSampling()");


            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            DataSet ds = new DataSet();
            // The adapter is created before the try block, so a failure in CreateIDbDataAdapter
            // propagates unwrapped and is not logged here.
            IDbDataAdapter da = this._daoImpl.CreateIDbDataAdapter();

            // Any value other than Ascending, including an unrecognized one, sorts descending.
            string direction = (SortDirection == SortDirection.Ascending ? "ASC" : "DESC");

            try
            {

                string queryString = "";

                // pNbr counts the filters added in this first pass, so the parameter array can be
                // sized exactly before the second pass fills it.
                int pNbr = 0;


                // A number that is zero or negative, or a blank string, means "no filter" for that
                // field. A DTO with nothing set therefore returns all rows.
                if (mcsAuditSamplingDto.getSampleId() > 0)
                {
                    queryString += " AND SAMPLE_ID = @SAMPLE_ID ";
                    pNbr++;
                }

                // A positive AuditCcyy is compared with the TO_CCYY column and is bound under the
                // parameter name TO_CCYY.
                if (mcsAuditSamplingDto.AuditCcyy > 0)
                {
                    queryString += " AND TO_CCYY = @TO_CCYY ";
                    pNbr++;
                }


                // SAMPLE_NAME and AUDITOR_NAME use LIKE. The second pass appends %, which turns
                // both into prefix matches.
                if (StringUtil.isNotBlank(mcsAuditSamplingDto.getSampleName()))
                {
                    queryString += " AND SAMPLE_NAME LIKE @SAMPLE_NAME ";
                    pNbr++;
                }

                if (StringUtil.isNotBlank(mcsAuditSamplingDto.getAuditorName()))
                {
                    queryString += " AND AUDITOR_NAME LIKE @AUDITOR_NAME ";
                    pNbr++;
                }

                // APPLICATION is matched by exact equality. Unlike the other fragments, this one
                // has no trailing space, which does not matter only as long as each following
                // fragment starts with a space.
                if (StringUtil.isNotBlank(mcsAuditSamplingDto.Application))
                {
                    queryString += " AND APPLICATION = @APPLICATION";
                    pNbr++;
                }

                // The mileage filters compare exact decimal values, not ranges.
                if (mcsAuditSamplingDto.TotalMilprVeh > 0)
                {
                    queryString += " AND AVG_MIL_VEH = @AVG_MIL_VEH ";
                    pNbr++;
                }

                if (mcsAuditSamplingDto.MaxMilprVeh > 0)
                {
                    queryString += " AND MAX_MLG_VEH = @MAX_MLG_VEH ";
                    pNbr++;
                }


                // For example, SampleId 5 and SampleName "AB" give "...where 1=1 AND SAMPLE_ID =
                // @SAMPLE_ID  AND SAMPLE_NAME LIKE @SAMPLE_NAME ", with pNbr 2. The second pass
                // then fills the values 5 and "AB%".
                queryString = SQL_GET_MCS_AUDIT_SAMPLING_Dtos + queryString;



                connection = this._daoImpl.getDatabaseConnection();
                // This command is executed only in the unsorted branch, because the paged branch
                // gets its own command from givePaged. It is still disposed in finally either way.
                command = this._daoImpl.CreateIDbCommand(connection, queryString);

                // Second pass: the conditions must be tested in the same order and with the same
                // outcomes as the first pass, because k fills an array sized by pNbr. A mismatch
                // would throw IndexOutOfRangeException or leave a slot empty.
                IDbDataParameter[] sqlParams = this._daoImpl.CreateIDbDataParameter(command, pNbr);
                int k = 0;

                if (mcsAuditSamplingDto.getSampleId() > 0)
                {
                    this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "SAMPLE_ID", mcsAuditSamplingDto.getSampleId());
                }

                if (mcsAuditSamplingDto.AuditCcyy > 0)
                {
                    this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "TO_CCYY", mcsAuditSamplingDto.AuditCcyy);
                }


                if (StringUtil.isNotBlank(mcsAuditSamplingDto.getSampleName()))
                {
                    // The input is passed through as is, so any % or _ inside the name also acts
                    // as a LIKE wildcard. For example, "A_" matches "AB", "AC1" and so on.
                    this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "SAMPLE_NAME", mcsAuditSamplingDto.getSampleName() + "%");
                }

                if (StringUtil.isNotBlank(mcsAuditSamplingDto.getAuditorName()))
                {
                    this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "AUDITOR_NAME", mcsAuditSamplingDto.getAuditorName() + "%");
                }


                if (StringUtil.isNotBlank(mcsAuditSamplingDto.getApplication()))
                {
                    this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "APPLICATION", mcsAuditSamplingDto.Application);
                }

                if (mcsAuditSamplingDto.TotalMilprVeh > 0)
                {
                    this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "AVG_MIL_VEH", mcsAuditSamplingDto.TotalMilprVeh);
                }

                if (mcsAuditSamplingDto.MaxMilprVeh > 0)
                {
                    this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "MAX_MLG_VEH", mcsAuditSamplingDto.MaxMilprVeh);
                }





                // Only -1 triggers the count query. Zero or any other value is kept as the caller
                // passed it and forwarded to givePaged.
                if (totalcount == -1)
                {
                    totalcount = this._daoImpl.givePagedCount(connection, sqlParams, queryString);
                }

                // A null sortingText skips paging entirely. The whole filtered result is loaded,
                // and pageNbr, pageSize and totalcount play no part in the fetch.
                if (sortingText != null)
                {
                    // The same sqlParams array goes to both givePagedCount and givePaged. How
                    // those methods attach the parameters to their own commands is decided inside
                    // the IDao.
                    da.SelectCommand = this._daoImpl.givePaged(connection, sqlParams, queryString, pageNbr, pageSize, sortingText, direction, totalcount);
                }
                else
                {
                    this._daoImpl.AddRange(command, sqlParams);
                    da.SelectCommand = command;
                }

                // Fill runs whichever SelectCommand was chosen and loads the rows into a table in
                // ds. The connection is closed in finally, and the returned DataSet holds its rows
                // without the connection.
                da.Fill(ds);

            }
            catch (Exception ex)
            {
                this.logger.fatal("Exception in AuditSamplingDaoSql.getAuditSampling()" + ex.Message);
                throw new Exception("Exception in AuditSamplingDaoSql.getAuditSampling():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (connection != null)
                    connection.Close();
            }

            this.logger.debug("Exiting AuditSamplingDaoSql.getAuditSampling()");
            return ds;
        }


        /// <summary>
        /// Returns the row with this SAMPLE_ID mapped by rsToDto, or null when no row exists. Only
        /// the first row read is used.
        /// </summary>
        public McsAuditSamplingDto getMcsAuditSamplingDto(int sampleId)
        {
            this.logger.debug("Entering AuditSamplingDaoSql.getMcsAuditSamplingDto()");

            // The map is used only to include the id in the failure log line.
            Dictionary<string, object> sqlParasMap = new Dictionary<string, object>();
            sqlParasMap.Add("sampleId", sampleId);

            McsAuditSamplingDto mcsAuditSamplingDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;

            try
            {
                connection = this._daoImpl.getDatabaseConnection();
                command = this._daoImpl.CreateIDbCommand(connection, SQL_GET_MCS_AUDIT_SAMPLING);
                IDbDataParameter[] sqlParams = this._daoImpl.CreateIDbDataParameter(command, 1);
                int k = 0;
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "SAMPLE_ID", sampleId);

                this._daoImpl.AddRange(command, sqlParams);
                dataReader = command.ExecuteReader();

                // A single Read is enough because SAMPLE_ID is the only filter. rsToDto runs only
                // when the reader is positioned on a row.
                if (dataReader.Read())
                {
                    mcsAuditSamplingDto = this.rsToDto(dataReader);
                }
            }
            catch (Exception ex)
            {
                this.logger.fatal("Exception in AuditSamplingDaoSql.getMcsAuditSamplingDto()-Data[" + SerializationUtil.GiveStringOfParas(sqlParasMap) + "]:" + ex.Message);
                throw new Exception("Exception in AuditSamplingDaoSql.getMcsAuditSamplingDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (connection != null)
                    connection.Close();
            }

            this.logger.debug("Exiting AuditSamplingDaoSql.getMcsAuditSamplingDto()");
            return mcsAuditSamplingDto;
        }



        /// <summary>
        /// This overload is chosen by parameter type. It checks whether any row has exactly this
        /// SAMPLE_NAME after trimming the input, returning true at the first row found and false
        /// otherwise.
        /// </summary>
        public bool getMcsAuditSamplingDto(string sampleName)
        {
            this.logger.debug("Entering AuditSamplingDaoSql.getMcsAuditSamplingDto()");

            Dictionary<string, object> sqlParasMap = new Dictionary<string, object>();
            // The log map records the name as passed, before trimming.
            sqlParasMap.Add("sampleId", sampleName);

            bool checkSampleNameExist = false;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;

            try
            {
                connection = this._daoImpl.getDatabaseConnection();
                command = this._daoImpl.CreateIDbCommand(connection, SQL_GET_MCS_AUDIT_SAMPLING_NAME);
                IDbDataParameter[] sqlParams = this._daoImpl.CreateIDbDataParameter(command, 1);
                int k = 0;
                // Trim affects only the search value, not the stored column. A null sampleName
                // throws NullReferenceException here, which the catch logs and wraps.
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "SAMPLE_NAME", sampleName.Trim());

                this._daoImpl.AddRange(command, sqlParams);
                dataReader = command.ExecuteReader();

                if (dataReader.Read())
                {
                    checkSampleNameExist = true;
                }
            }
            catch (Exception ex)
            {
                this.logger.fatal("Exception in AuditSamplingDaoSql.getMcsAuditSamplingDto()-Data[" + SerializationUtil.GiveStringOfParas(sqlParasMap) + "]:" + ex.Message);
                throw new Exception("Exception in AuditSamplingDaoSql.getMcsAuditSamplingDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (connection != null)
                    connection.Close();
            }

            this.logger.debug("Exiting AuditSamplingDaoSql.getMcsAuditSamplingDto()");
            return checkSampleNameExist;
        }




        /// <summary>
        /// Removes the row with this SAMPLE_ID. An id that matches nothing completes silently,
        /// because the affected-row count is ignored.
        /// </summary>
        public void deleteMcsAuditSamplingDto(int sampleId)
        {
            this.logger.debug("Entering McsAuditSamplingDaoSql.deleteMcsAuditSamplingDto()");

            Dictionary<string, object> sqlParasMap = new Dictionary<string, object>();
            sqlParasMap.Add("sampleId", sampleId);


            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                connection = this._daoImpl.getDatabaseConnection();
                command = this._daoImpl.CreateIDbCommand(connection, SQL_DELETE_MCS_AUDIT_SAMPLING);
                IDbDataParameter[] sqlParams = this._daoImpl.CreateIDbDataParameter(command, 1);
                int k = 0;
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "SAMPLE_ID", sampleId);

                this._daoImpl.AddRange(command, sqlParams);
                command.ExecuteNonQuery();
            }
            catch (System.Data.Common.DbException ex)
            {
                this.logger.fatal("Exception in McsAuditSamplingDaoSql.deleteMcsAuditSamplingDto()" + ex.Message);
                throw new Exception("Exception in McsAuditSamplingDaoSql.deleteMcsAuditSamplingDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }

            this.logger.debug("Exiting McsAuditSamplingDaoSql.deleteMcsAuditSamplingDto()");
        }


        /// <summary>
        /// Rewrites the row identified by the DTO's SampleId with every one of the DTO's values, so
        /// the DTO must hold the complete record, such as one loaded by getMcsAuditSamplingDto and
        /// then edited. Fields left at their defaults are written as those defaults. A SampleId
        /// that matches no row updates nothing and raises no error.
        /// </summary>
        public void updateMcsAuditSamplingDto(McsAuditSamplingDto mcsAuditSamplingDto)
        {
            this.logger.debug("Entering AuditSamplingDaoSql.updateMcsAuditSamplingDto()");

            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                connection = this._daoImpl.getDatabaseConnection();
                command = this._daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MCS_AUDIT_SAMPLING);

                // The 26 parameters are the 25 SET columns plus SAMPLE_ID for the WHERE clause.
                // The count must stay equal to the number of calls below.
                IDbDataParameter[] sqlParams = this._daoImpl.CreateIDbDataParameter(command, 26);
                int k = 0;
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "APPLICATION", mcsAuditSamplingDto.getApplication());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "AUDIT_CCYY", mcsAuditSamplingDto.getAuditCcyy());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "AUDITOR_NAME", mcsAuditSamplingDto.getAuditorName());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "CNTY_CD", mcsAuditSamplingDto.getCntyCd());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "CREATE_TS", mcsAuditSamplingDto.getCreateTs());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "CREATE_USERID", mcsAuditSamplingDto.getCreateUserid());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "FROM_CCYY", mcsAuditSamplingDto.getFromCcyy());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "HIGH_THRES", mcsAuditSamplingDto.getHighThres());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "LAST_UPD_TS", mcsAuditSamplingDto.getLastUpdTs());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "LAST_UPD_USERID", mcsAuditSamplingDto.getLastUpdUserid());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "LOW_THRES", mcsAuditSamplingDto.getLowThres());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "SAMPLE_NAME", mcsAuditSamplingDto.getSampleName());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "SAMPLE_STAT_DT", mcsAuditSamplingDto.getSampleStatDt());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "SAMPLE_STAT_IND", mcsAuditSamplingDto.getSampleStatInd());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "SAMPLE_TYPE", mcsAuditSamplingDto.getSampleType());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "STRATIFICATION_PERC", mcsAuditSamplingDto.getStratificationPerc());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "TO_CCYY", mcsAuditSamplingDto.getToCcyy());
                // SAMPLE_ID is bound here only to select the row. It is never part of the SET
                // list, so the key cannot be changed through this method.
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "SAMPLE_ID", mcsAuditSamplingDto.getSampleId());
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "AVG_MIL_VEH", mcsAuditSamplingDto.TotalMilprVeh);
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "MAX_MLG_VEH", mcsAuditSamplingDto.MaxMilprVeh);
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "WORKSTATION_ID", mcsAuditSamplingDto.WorkStationId);
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "HIGH_MPG", mcsAuditSamplingDto.HighMpg);
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "LOW_MPG", mcsAuditSamplingDto.LowMpg);
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "FROM_RETURN_QTR", mcsAuditSamplingDto.FromReturnQtr);
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "TO_RETURN_QTR", mcsAuditSamplingDto.ToReturnQtr);
                this._daoImpl.PopulateIDbDataParameter(sqlParams[k++], "FUEL_TYPE", mcsAuditSamplingDto.FuelType);
              
                this._daoImpl.AddRange(command, sqlParams);
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // As in the insert, the log line includes the DTO's values rendered by
                // SerializationUtil.InvokeMethods.
                this.logger.fatal("Exception in AuditSamplingDaoSql.updateMcsAuditSamplingDto()-Data[" + SerializationUtil.InvokeMethods(mcsAuditSamplingDto) + "]:" + ex.Message);
                throw new Exception("Exception in AuditSamplingDaoSql.updateMcsAuditSamplingDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }

            this.logger.debug("Exiting AuditSamplingDaoSql.updateMcsAuditSamplingDto()");
        }

        /// <summary>
        /// Copies the reader's current row into a new DTO, so the caller must already have called
        /// Read and received true. Each column is read by name through the IDao typed getters, and
        /// those getters decide what a DBNull column becomes. The method returns null only when the
        /// reader itself is null.
        /// </summary>
        private McsAuditSamplingDto rsToDto(IDataReader dr)
        {
            McsAuditSamplingDto mcsAuditSamplingDto = null;
            if (dr != null)
            {
                mcsAuditSamplingDto = new McsAuditSamplingDto();
                mcsAuditSamplingDto.setApplication(this._daoImpl.getStringValue(dr, "APPLICATION"));
                // Year, quarter and STRATIFICATION_PERC columns are read as short, the thresholds
                // and SAMPLE_ID as int, timestamps as DateTime, and mileage and MPG columns as
                // decimal. The DTO setters and properties must accept these types.
                mcsAuditSamplingDto.setAuditCcyy(this._daoImpl.getShortValue(dr, "AUDIT_CCYY"));
                mcsAuditSamplingDto.setAuditorName(this._daoImpl.getStringValue(dr, "AUDITOR_NAME"));
                mcsAuditSamplingDto.setCntyCd(this._daoImpl.getStringValue(dr, "CNTY_CD"));
                mcsAuditSamplingDto.setCreateTs(this._daoImpl.getDateTimeValue(dr, "CREATE_TS"));
                mcsAuditSamplingDto.setCreateUserid(this._daoImpl.getStringValue(dr, "CREATE_USERID"));
                mcsAuditSamplingDto.setFromCcyy(this._daoImpl.getShortValue(dr, "FROM_CCYY"));
                mcsAuditSamplingDto.setHighThres(this._daoImpl.getIntValue(dr, "HIGH_THRES"));
                mcsAuditSamplingDto.setLastUpdTs(this._daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                mcsAuditSamplingDto.setLastUpdUserid(this._daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                mcsAuditSamplingDto.setLowThres(this._daoImpl.getIntValue(dr, "LOW_THRES"));
                mcsAuditSamplingDto.setSampleId(this._daoImpl.getIntValue(dr, "SAMPLE_ID"));
                mcsAuditSamplingDto.setSampleName(this._daoImpl.getStringValue(dr, "SAMPLE_NAME"));
                mcsAuditSamplingDto.setSampleStatDt(this._daoImpl.getDateTimeValue(dr, "SAMPLE_STAT_DT"));
                mcsAuditSamplingDto.setSampleStatInd(this._daoImpl.getStringValue(dr, "SAMPLE_STAT_IND"));
                mcsAuditSamplingDto.setSampleType(this._daoImpl.getStringValue(dr, "SAMPLE_TYPE"));
                mcsAuditSamplingDto.setStratificationPerc(this._daoImpl.getShortValue(dr, "STRATIFICATION_PERC"));
                mcsAuditSamplingDto.setToCcyy(this._daoImpl.getShortValue(dr, "TO_CCYY"));
                // AVG_MIL_VEH and MAX_MLG_VEH are loaded into TotalMilprVeh and MaxMilprVeh,
                // matching the mapping the insert and update use in the other direction.
                mcsAuditSamplingDto.TotalMilprVeh = this._daoImpl.getDecimalValue(dr, "AVG_MIL_VEH");
                mcsAuditSamplingDto.MaxMilprVeh = this._daoImpl.getDecimalValue(dr, "MAX_MLG_VEH");
                mcsAuditSamplingDto.WorkStationId = this._daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mcsAuditSamplingDto.HighMpg = this._daoImpl.getDecimalValue(dr, "HIGH_MPG");
                mcsAuditSamplingDto.LowMpg = this._daoImpl.getDecimalValue(dr, "LOW_MPG");
                mcsAuditSamplingDto.FuelType = this._daoImpl.getStringValue(dr, "FUEL_TYPE");
                mcsAuditSamplingDto.FromReturnQtr = this._daoImpl.getShortValue(dr, "FROM_RETURN_QTR");
                mcsAuditSamplingDto.ToReturnQtr= this._daoImpl.getShortValue(dr, "TO_RETURN_QTR");
        }
            return mcsAuditSamplingDto;
        }




    }
}
