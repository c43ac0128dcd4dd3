/*
 * Runs the report, audit and inquiry reads for vehicle supplements, plus one update of
 * temporary-authority flags. Every method follows the same sequence: get a connection from
 * _daoImpl, create a command on the SQL text, create a parameter array of a fixed or counted size,
 * fill each slot by name, attach the array, then run a reader, a data adapter Fill or a non-query.
 * Failures are logged at fatal and rethrown wrapped, with the original as the inner exception, and
 * the finally block releases whatever was created. Where filters are optional, the SQL is extended
 * and a counter is bumped under the same conditions that later fill the parameters. Those two
 * passes must stay in step.
 */
using System;
using Utility.Standard.DataLayer.Abstract;
using System.Data.Common;
using Utility.Standard.Util;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;



namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {
        /// <summary>
        /// Loads every supplement row for one vehicle id. There is no ordering, so the list follows
        /// whatever order the database returns.
        /// </summary>
        private string FETCH_VEH_SUPP_DTO_VEH_ID = "select * from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP where VEH_ID = @veh_id";
        /// <summary>
        /// The inner join to the fee table drops supplement rows that have no matching fee row.
        /// Sorting by SUP_NBR descending puts the highest supplement number first, and the caller
        /// reads only that first row.
        /// </summary>
        private static string SQL_FETCH_SUPP_DETAILS_PREV_SUPP="SELECT a.* " +
									" FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A " +
											" JOIN " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP_FEE B " +
												" ON A.ACCOUNT_NBR = B.ACCOUNT_NBR " +
												" AND A.FL_NBR = B.FL_NBR " +
												" AND A.FL_EXP_CCYY = B.FL_EXP_CCYY " +
												" AND A.FL_EXP_MM = B.FL_EXP_MM " +
												" AND A.SUP_NBR = B.SUP_NBR " +
												" AND A.VEH_ID = B.VEH_ID " +
												" WHERE A.ACCOUNT_NBR =@ACCOUNT_NBR_IN" +
												" AND A.FL_NBR = @FL_NBR_IN " +
												" AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN " +
												" AND A.FL_EXP_MM = @FL_EXP_MM_IN " +
												" AND A.VEH_ID = @VEH_ID_IN " +
												" ORDER BY A.SUP_NBR DESC";
        /// <summary>
        /// Yields one row per vehicle per fee type for supplements paid on the given date with the
        /// given address type. The ROW_NUMBER subquery keeps only the most recently updated fee row
        /// (RN = 1) for each key and fee type. The fees and taxes are then summed over those single
        /// rows, so older fee history is never added in. If two fee rows share the same latest
        /// LAST_UPD_TS, only one is kept, and which one is not fixed.
        /// </summary>
        private static string SQL_RETURN_VEHICLES_ADDED_UPDATED_DETAIL = "SELECT UP.MAIL_F,UP.LOC_ID,UP.LOC_NAME,UP.MAIL_TO_NAME, " +
                                                                    " UP.MAIL_TO_ADDR1, " +
                                                                    " UP.MAIL_TO_CITY, " +
                                                                    " UP.MAIL_TO_US_STATE_DES, " +
                                                                    " UP.MAIL_TO_ZIP_CD, " +
                                                                    " UP.MAIL_TO_ZIP_SUFFIX_CD, " +
                                                                    " UP.MAIL_TO_CANADA_STATE_CD, " +
                                                                    " UP.MAIL_TO_CANADA_STATE_DES, " +
                                                                    " UP.MAIL_TO_CANADA_POST_CD, " +
                                                                    " UP.MAIL_TO_FOREIGN_STATE_DES, " +
                                                                    " UP.MAIL_TO_FOREIGN_CNTRY_ABBR_DES, " +
                                                                    " UP.LAST_UPD_TS, " +
                                                                    " UP.USER_ID_REFUND, " +
                                                                    " UP.SRVC_TYPE_IND, " +
                                                                    " UP.REFNO, " +
                                                                    " UP.ACCOUNT_NBR, " +
                                                                    " UP.ORIG_ACCOUNT_NBR, " +
                                                                    " UP.FL_NBR, " +
                                                                    " UP.FL_EXP_CCYY, " +
                                                                    " UP.FL_EXP_MM, " +
                                                                    " UP.SUP_NBR, " +
                                                                    " UP.VEH_ID, " +
                                                                    " UP.VIN_ID, " +
                                                                    " UP.UNIT_NBR, " +
                                                                    " UP.PLATE_NBR, " +
                                                                    " UP.PLATE_TYPE_ID, " +
                                                                    " UP.EXT_CHKSUM_NBR, " +
                                                                    " UP.EXT_PLATE_TYPE_IND, " +
                                                                    " UP.EFFECTIVE_DT, " +
                                                                    " UP.WGT_GROUP_NBR, " +
                                                                    " UP.FINE_DUE_DT, " +
                                                                    " UP.MO_IN_SER_NBR, " +
                                                                    " UP.TITLE_NBR, " +
                                                                    " UP.LIC_ISSUE_DT, " +
																	" EVF.ADM_FEE_TYPE, " +
                                                                    " SUM(EVF.ADM_FEE_M) Fees, " +
                                                                    " sum(EVF.TAX_M) Taxes " +
                                                                    " From (select mir.MAIL_F,mir.LOC_ID,(select mloc.LOC_NAME from " + SCHEMA_CD + ".CD_LOCATION mloc WHERE mloc.LOC_ID =mir.LOC_ID) as LOC_NAME,mir.MAIL_TO_NAME,  " +
                                                                    " mir.MAIL_TO_ADDR1,  " +
                                                                    " mir.MAIL_TO_CITY, (select mu.US_STATE_DES from " + SCHEMA_CD + ".CD_US_STATE mu where mu.US_STATE_CD = mir.MAIL_TO_US_STATE_CD) as MAIL_TO_US_STATE_DES,  " +
                                                                    " mir.MAIL_TO_ZIP_CD,  " +
                                                                    " mir.MAIL_TO_ZIP_SUFFIX_CD,  " +
                                                                    " mir.MAIL_TO_CANADA_STATE_CD, (select mc.CANADA_STATE_DES from " + SCHEMA_CD + ".CD_CANADA_STATE mc WHERE mc.CANADA_STATE_CD = mir.MAIL_TO_CANADA_STATE_CD) as MAIL_TO_CANADA_STATE_DES,  " +
                                                                    " mir.MAIL_TO_CANADA_POST_CD,  " +
                                                                    " mir.MAIL_TO_FOREIGN_STATE_DES,  " +
                                                                    " mir.MAIL_TO_FOREIGN_CNTRY_ABBR_DES,  " +
																	" mivs.LAST_UPD_TS,  " +
																	" mir.USER_ID_REFUND, mir.SRVC_TYPE_IND, mir.REFNO, mivs.ACCOUNT_NBR, mivs.ORIG_ACCOUNT_NBR,  " +
																	" mivs.FL_NBR, mivs.FL_EXP_CCYY, mivs.FL_EXP_MM, mivs.SUP_NBR, mivs.VEH_ID, mivs.VIN_ID, mivs.UNIT_NBR, mivs.PLATE_NBR, mivs.PLATE_TYPE_ID, mivs.EXT_CHKSUM_NBR,   " +
																	" mivs.EXT_PLATE_TYPE_IND, mivs.EFFECTIVE_DT, mivs.WGT_GROUP_NBR,   " +
																	" mivs.FINE_DUE_DT, mivs.MO_IN_SER_NBR, mivs.TITLE_NBR, mivs.LIC_ISSUE_DT " +
																	" From irp.MCS_IR_VEH_SUP mivs  " +
																	" JOIN irp.mcs_ir_sup mir ON mivs.account_nbr = mir.account_nbr AND mivs.fl_nbr = mir.fl_nbr AND mivs.fl_exp_ccyy=mir.fl_exp_ccyy AND mivs.fl_exp_mm = mir.fl_exp_mm AND mivs.sup_nbr=mir.sup_nbr " +
                                                                    " where mir.PAYMENT_DT = @PAYMENT_DT AND mir.ADDR_TYPE_IND = @ADDR_TYPE_IND ) UP  " +  
																	" JOIN (select ADM_FEE_M,TAX_M,ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,SUP_NBR,VEH_ID,ADM_FEE_TYPE " +
                                                                    " FROM (" +
                                                                    " SELECT ADM_FEE_M, TAX_M, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, VEH_ID,ADM_FEE_TYPE," +
                                                                    " ROW_NUMBER() OVER (PARTITION BY ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, VEH_ID, ADM_FEE_TYPE ORDER BY LAST_UPD_TS DESC) AS RN" +
                                                                    " FROM irp.mcs_ir_veh_sup_fee) A WHERE RN = 1) EVF  " +
																	" ON UP.account_nbr = EVF.account_nbr AND UP.fl_nbr = EVF.fl_nbr AND UP.fl_exp_ccyy = EVF.fl_exp_ccyy AND UP.fl_exp_mm = EVF.fl_exp_mm AND UP.sup_nbr = EVF.sup_nbr AND UP.veh_id = EVF.veh_id " +
                                                                    " group by UP.MAIL_F, UP.LAST_UPD_TS, UP.USER_ID_REFUND,UP.LOC_ID,UP.LOC_NAME,UP.MAIL_TO_NAME,  " +
                                                                    " UP.MAIL_TO_ADDR1,  " +
                                                                    " UP.MAIL_TO_CITY, UP.MAIL_TO_US_STATE_DES,  " +
                                                                    " UP.MAIL_TO_ZIP_CD,  " +
                                                                    " UP.MAIL_TO_ZIP_SUFFIX_CD,  " +
                                                                    " UP.MAIL_TO_CANADA_STATE_CD, UP.MAIL_TO_CANADA_STATE_DES,  " +
                                                                    " UP.MAIL_TO_CANADA_POST_CD,  " +
                                                                    " UP.MAIL_TO_FOREIGN_STATE_DES,  " +
                                                                    " UP.MAIL_TO_FOREIGN_CNTRY_ABBR_DES,  " +
                                                                    " UP.SRVC_TYPE_IND, UP.REFNO, UP.ACCOUNT_NBR, UP.ORIG_ACCOUNT_NBR,  " +
                                                                    " UP.FL_NBR, UP.FL_EXP_CCYY, UP.FL_EXP_MM, UP.SUP_NBR, UP.VEH_ID, UP.VIN_ID, UP.UNIT_NBR, UP.PLATE_NBR, UP.PLATE_TYPE_ID, UP.EXT_CHKSUM_NBR,   " +
                                                                    " UP.EXT_PLATE_TYPE_IND, UP.EFFECTIVE_DT, UP.WGT_GROUP_NBR,   " +
                                                                    " UP.FINE_DUE_DT, UP.MO_IN_SER_NBR, UP.TITLE_NBR, UP.LIC_ISSUE_DT ,EVF.ADM_FEE_TYPE ";

        private static string SQL_FETCH_DEL_DT_FOR_AUDIT_REPORT = "SELECT DELETE_DT FROM " + SCHEMA_TRANS + ".mcs_ir_sup SUP WHERE SUP.ACCOUNT_NBR = @ACCOUNT_NBR AND " +
                                                                  " SUP.FL_NBR =  @FL_NBR " +
                                                                  " AND SUP.FL_EXP_MM = @FL_EXP_MM AND SUP.FL_EXP_CCYY >= @FL_EXP_CCYY1 AND SUP.FL_EXP_CCYY <= @FL_EXP_CCYY2 " +
                                                                    " AND SUP.SUP_NBR IN " +
                                                                    "(SELECT MAX (SUP_NBR) FROM " + SCHEMA_TRANS + ".mcs_ir_veh_sup V WHERE V.ACCOUNT_NBR = SUP.ACCOUNT_NBR " +
                                                                    " AND V.FL_NBR = SUP.FL_NBR " +
																	" AND V.FL_EXP_MM =@FL_EXP_MM  AND V.FL_EXP_CCYY=@FL_EXP_CCYY1 " +
                                                                    " AND V.VEH_ID = @VEH_ID )";

                                                                               


        /// <summary>
        /// Writes the temporary-authority flag and the fee override flag for one vehicle's
        /// supplement fee rows. Exceptions are logged and rethrown wrapped. The command and
        /// connection are released whether or not the update succeeds.
        /// </summary>
        public void updateVehicleForTear(VehicleSupplementDto vehSuppDto)
        {
            logger.debug("Entering VehicleSupplementDaoSql.updateVehicleForTear()");
            // Both start as null so that the finally block can tell which resources were actually
            // created if getting the connection or command throws.
            IDbConnection dbConnection = null;
            IDbCommand cmd = null;
            try
            {
                // The connection comes from the shared _daoImpl and is closed in finally, whatever
                // the outcome.
                dbConnection = _daoImpl.getDatabaseConnection();
                // UPDATE_VEH_SUPP_TEAR must use exactly the placeholder names populated below. A
                // name that does not appear in the SQL, or a placeholder left unbound, makes the
                // command fail.
                cmd = _daoImpl.CreateIDbCommand(dbConnection, UPDATE_VEH_SUPP_TEAR);

                // The count of 10 must equal the number of populate calls below, or the array will
                // hold an unfilled parameter or overflow. Parameters are bound by name, so their
                // order here does not have to follow the SQL text.
                IDbDataParameter[] prmArray = this._daoImpl.CreateIDbDataParameter(cmd, 10);
                // i advances once per populate call, so after the last call it equals the array
                // length of 10.
                int i = 0;

                // These two flags are the only values written. The remaining parameters identify
                // the row and record who changed it and when.
                this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "TMP_AUTH_F", vehSuppDto.TmpAuthF);
                this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "TEMP_AUTH_FEE_OVERRIDE_F", vehSuppDto.TearFeeOvrrd);
                this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "ACCOUNT_NBR", vehSuppDto.AccountNo);
                this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "FL_EXP_CCYY", vehSuppDto.FltExpYr);
                this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "FL_EXP_MM", vehSuppDto.FltExpM);
                this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "FL_NBR", vehSuppDto.FleetNo);
                this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "SUP_NBR", vehSuppDto.SuppNo);
                this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "VEH_ID", vehSuppDto.VehID);
                // The timestamp and user id are taken from the DTO as given. The method does not
                // stamp them itself, so the caller must set both before calling.
                this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "LAST_UPD_TS", vehSuppDto.LastUpdTs);
                this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "LAST_UPD_USERID",  vehSuppDto.LastUpdUserId);
                // Nothing is bound to the command until AddRange runs, so it must come after every
                // populate call and before the execute.
                this._daoImpl.AddRange(cmd, prmArray);
                // The affected row count is not read. An update that matches no row therefore
                // returns normally with no error.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Only the message text is logged here. The full exception travels as the inner
                // exception of the rethrown one.
                logger.fatal("Exception in VehicleSupplementDaoSql.updateVehicleForTear():" + e.Message);
                // Wrapping keeps the original exception as InnerException, so callers can still
                // reach the database error and its stack.
                throw new Exception("Exception in VehicleSupplementDaoSql.updateVehicleForTear():" + e.Message, e);
            }
            finally
            {
                // The command is disposed before the connection is closed, and each step runs only
                // if that object was created.
                if (cmd != null)
                    cmd.Dispose();
                if (dbConnection != null)
                    dbConnection.Close();

            }
            // Reached only on success, because every failure path above rethrows.
            logger.debug("Exiting VehicleSupplementDaoSql.updateVehicleForTear()");
        }

        /// <summary>
        /// Returns an empty list, never null, when the vehicle has no supplement rows.
        /// </summary>
        public List<VehicleSupplementDto> fetchVehSuppDtosbyVehIdForPrePass(int vehId)
        {

            // Entry and exit debug lines bracket the call. A failure shows up as a fatal entry
            // with no exit line.
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehSuppDtosbyVehIdForPrePass()");
            IDbConnection dbConnection = null;
            IDbCommand cmd = null;
            IDataReader rsSet = null;
            // Created before the try, so a vehicle with no rows yields this empty list rather than
            // null.
            List<VehicleSupplementDto> vehSuppDtoList = new List<VehicleSupplementDto>();
            // This dictionary is only used to put the input into the log message if the query
            // fails.
            Dictionary<string, object> data = new Dictionary<string, object>();
            // The key is the parameter name, so the failure log shows which vehicle id was
            // requested.
            data.Add("vehId", vehId);
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                // FETCH_VEH_SUPP_DTO_VEH_ID filters on vehicle id alone, so rows from every
                // account, fleet, year and supplement are returned.
                cmd = _daoImpl.CreateIDbCommand(dbConnection, FETCH_VEH_SUPP_DTO_VEH_ID);

                IDbDataParameter[] prmArray = this._daoImpl.CreateIDbDataParameter(cmd, 1);
                // The name "veh_id" matches the lower-case @veh_id placeholder in the SQL text.
                this._daoImpl.PopulateIDbDataParameter(prmArray[0], "veh_id", vehId);
                this._daoImpl.AddRange(cmd, prmArray);

                // The reader stays open while the loop runs and is closed in finally, which is why
                // it is declared outside the try.
                rsSet = cmd.ExecuteReader();
                while (rsSet.Read())
                {

                    // rsToDto maps the reader's current row, so each Read produces exactly one DTO
                    // in database order.
                    vehSuppDtoList.Add(this.rsToDto(rsSet));
                }
            }
            catch (Exception e)
            {
                // Unlike the update method, the log line includes the serialized inputs as well as
                // the exception object.
                logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehSuppDtosbyVehIdForPrePass() - Data[" + SerializationUtil.GiveStringOfParas(data) + "] Exception @" + e.Message, e);
                throw new Exception("Exception in VehicleSupplementDaoSql.fetchVehSuppDtosbyVehIdForPrePass() Exception @" + e.Message, e);
            }
            finally
            {
                // Each resource is released only if it was created. The reader and command are
                // released even when the connection was never opened.
                if (dbConnection != null)
                    dbConnection.Close();
                if (rsSet != null)
                    rsSet.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.fetchVehSuppDtosbyVehIdForPrePass()");
            return vehSuppDtoList;
        }

        // IRP-3300 - IRP User Detail report
        public DataSet generateUserDetailReport(DateTime inventoryDate, string userId, string officeLocation)
        {
            // Builds the inventory report from a base SELECT, optional filters, then GROUP BY and
            // ORDER BY. Blank or null strings and DateTime.MinValue each turn their filter off.
            logger.debug("Entering VehicleSupplementDaoSql.generateUserDetailReport()");

            // Returned even when the query finds nothing, so callers get an empty table rather
            // than null.
            DataSet dataSet = new DataSet();
            IDbConnection dbConnection = null;
            IDbCommand cmd = null;

            // i counts the parameters the WHERE clause will need, and it sizes the parameter array
            // later. Each filter that is added must bump i by the number of placeholders it
            // introduces.
            int i = 0;
            // The adapter is created inside the try, both here and again before Fill. Only the
            // second instance receives the command.
            IDbDataAdapter dataAdapt = null;


            try
            {
                // PlateFee is the SUM of ADM_FEE_M over the fee rows of the four plate fee types.
                // Because this is an inner join, inventory rows with no such fee row drop out
                // entirely. Walkin and Mailed come from MAIL_F 'W' and 'M'. Through the left join
                // to MCS_IR_SUP, a missing supplement gives 'N' in both columns.
                string SQL_USER_REPORT_FETCH = " SELECT a.ACCOUNT_NBR," +
                                                       " a.FL_NBR," +
                                                       " a.FL_EXP_CCYY," +
                                                       " a.SUP_NBR," +
                                                       " a.PROD_CNTL_NBR AS InventoryNbr," +
                                                       " b.TABLE_E AS InventoryType," +
                                                       " c.TABLE_E as InventoryStatus," +
                                                       " Sum(d.ADM_FEE_M) AS PlateFee," +
                                                       " d.WAIVE_F," +
                                                       " CASE " +
                                                         " WHEN e.MAIL_F = 'W' THEN 'Y'" +
                                                         " ELSE 'N'" +
                                                       " END              AS Walkin, " +
                                                       " CASE" +
                                                         " WHEN e.MAIL_F = 'M' THEN 'Y'" +
                                                         " ELSE 'N' " +
                                                       " END              AS Mailed, " +
                                                       " a.USER_ID_INV, " +
                                                       " a.PROD_ISSUE_DT, " +
                                                       " f.LOC_NAME, " +
                                                       " a.APP_TYPE " +
                                                " FROM   " + SCHEMA_TRANS + ".MCS_INVENTORY a" +
                                                       " JOIN " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP_FEE  d" +
                                                         " ON a.ACCOUNT_NBR = d.ACCOUNT_NBR" +
                                                            " AND a.FL_NBR = d.FL_NBR" +
                                                            " AND a.FL_EXP_CCYY = d.FL_EXP_CCYY" +
                                                            " AND a.FL_EXP_MM = d.FL_EXP_MM" +
                                                            " AND a.SUP_NBR = d.SUP_NBR " +
                                                            " AND a.VEH_ID = d.VEH_ID " +
                                                            " AND ( d.ADM_FEE_TYPE IN ( 'PPLT', 'PPLTPL', 'TPLT', 'TPLTPL' ) )" +
                                                       " LEFT OUTER JOIN " + SCHEMA_CD + " . CD_TABLE_OF  b" +
                                                                    " ON a.PROD_TYPE = b.TABLE_CD" +
                                                                       " AND ( b.TABLE_NAME = 'INVTYPE' )" +
                                                       " LEFT OUTER JOIN " + SCHEMA_CD + " . CD_TABLE_OF  c" +
                                                                    " ON a.PROD_STATUS_IND = c.TABLE_CD" +
                                                                       " AND ( c.TABLE_NAME = 'INVSTAT' )" +
                                                       " LEFT OUTER JOIN  " + SCHEMA_TRANS + ".MCS_IR_SUP  e" +
                                                                    " ON a.ACCOUNT_NBR = e.ACCOUNT_NBR" +
                                                                       " AND a.FL_NBR = e.FL_NBR" +
                                                                       " AND a.FL_EXP_CCYY = e.FL_EXP_CCYY" +
                                                                       " AND a.FL_EXP_MM = e.FL_EXP_MM" +
                                                                       " AND a.SUP_NBR = e.SUP_NBR" +
                                                       " LEFT OUTER JOIN " + SCHEMA_CD + ".CD_LOCATION  f" +
                                                                    " ON a.PLATE_ISSUE_LOC_IND = f.LOC_ID";

                dataAdapt = _daoImpl.CreateIDbDataAdapter();
                // Starts empty. Each active filter is passed to concateSqlQuery together with the
                // text built so far. When no filter applies, the text stays empty and the query
                // has no WHERE part.
                string whereClause = "";

                // The office filter compares against the location name from CD_LOCATION, not
                // against a location id.
                if(!string.IsNullOrEmpty(officeLocation)){
                    // The placeholder is named PLATE_ISSUE_LOC_IND, but it is compared with
                    // f.LOC_NAME, so callers must pass the office's name as held in CD_LOCATION.
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause,"  ( f.LOC_NAME = @PLATE_ISSUE_LOC_IND ) ");
                    // One placeholder was added, so one is counted.
                    i++;
                }
                                                       
               if(!string.IsNullOrEmpty(userId)){
                    // Matches the inventory user exactly. No wildcard or case folding is added
                    // here.
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause,"  ( a.USER_ID_INV = @USER_ID_INV ) ");
                    i++;
                }

                // The date filter covers one whole calendar day as a half-open range: from the
                // given value up to the same time plus one day. With a midnight value, anything
                // issued that day matches and the next midnight does not. The filter also limits
                // rows to status 'ALO'. It adds two placeholders, hence i + 2.
                if(inventoryDate != DateTime.MinValue){
                    // The 'ALO' status test is part of the same text as the date range. A call
                    // without a date therefore includes inventory of every status.
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " (a.PROD_ISSUE_DT >= @PROD_ISSUE_DT_FROM AND a.PROD_ISSUE_DT < @PROD_ISSUE_DT_TO) AND a.PROD_STATUS_IND ='ALO' ");
                    i=i+2;
                }
                // The WHERE text must be appended before GROUP BY, so the filter conditions apply
                // to rows before they are summed.
                SQL_USER_REPORT_FETCH += whereClause;

                // Every column that is selected without an aggregate must appear here, or the
                // database rejects the query. Adding a plain column to the SELECT means adding it
                // here too. Rows come back in ascending issue date.
                SQL_USER_REPORT_FETCH +=  " GROUP  BY a.ACCOUNT_NBR,"+
                                          " a.FL_NBR,"+
                                          " a.FL_EXP_CCYY,"+
                                         " a.SUP_NBR,"+
                                          " a.PROD_CNTL_NBR,"+
                                          " b.TABLE_E," +
                                          " c.TABLE_E," +
                                          " d.WAIVE_F," +
                                          " e.MAIL_F," +
                                          " a.USER_ID_INV," +
                                          " a.PROD_ISSUE_DT,"+
                                          " f.LOC_NAME,"+
                                          " a.APP_TYPE"+
                                " ORDER  BY a.PROD_ISSUE_DT ";

                // The connection is opened only once the SQL text is complete, so building the SQL
                // string does not hold a connection.
                dbConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_USER_REPORT_FETCH);

                // Sized from i. The populate blocks below must repeat exactly the same conditions
                // in the same order, so that j ends equal to i.
                IDbDataParameter[] prmArray = this._daoImpl.CreateIDbDataParameter(cmd, i);
                // j is the write index. It must end equal to i, and each condition below mirrors
                // one block above, in the same order.
                int j = 0;
                if (!string.IsNullOrEmpty(officeLocation))
                {
                    // The value is bound under the name used in the office filter text, so the
                    // name and the string above must change together.
                    this._daoImpl.PopulateIDbDataParameter(prmArray[j++], "PLATE_ISSUE_LOC_IND", officeLocation);
                }
                if (!string.IsNullOrEmpty(userId))
                {
                    this._daoImpl.PopulateIDbDataParameter(prmArray[j++], "USER_ID_INV", userId);
                }
                if (inventoryDate != DateTime.MinValue)
                {
                    // The date is bound as passed, including any time part. For example, 10:00
                    // gives a window from 10:00 that day to 10:00 the next, not a calendar day.
                    this._daoImpl.PopulateIDbDataParameter(prmArray[j++], "PROD_ISSUE_DT_FROM", inventoryDate);
                    // Must stay the same offset as in the SQL comment above (one day). Changing
                    // only one side would shift the range.
                    this._daoImpl.PopulateIDbDataParameter(prmArray[j++], "PROD_ISSUE_DT_TO", inventoryDate.AddDays(1));
                }

                // With no filters, i is 0 and an empty array is attached, which leaves the command
                // unchanged.
                this._daoImpl.AddRange(cmd, prmArray);
                dataAdapt = _daoImpl.CreateIDbDataAdapter();
                // The adapter runs the command during Fill and adds the result as a table of
                // dataSet.
                dataAdapt.SelectCommand = cmd;
                dataAdapt.Fill(dataSet);

            }
            catch (Exception ex)
            {
                // The exception object is passed to the logger as well, so its details are
                // recorded along with the message.
                logger.fatal("Exception occured in VehicleSupplementDaoSql.generateUserDetailReport():" + ex.Message, ex);
                throw new Exception("Exception : VehicleSupplementDaoSql.generateUserDetailReport() : " + ex.Message, ex);
            }
            finally
            {
                // Only the command and connection are released. Fill manages any reader it uses.
                if (cmd != null)
                    cmd.Dispose();
                if (dbConnection != null)
                    dbConnection.Close();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.generateUserDetailReport()");
            return dataSet;
        }

		/// <summary>
		/// Returns the highest-numbered supplement of the vehicle under the given account, fleet
		/// and expiration, or null when none has a fee row.
		/// </summary>
		public VehicleSupplementDto getVehicleSupplementDetailsPrevSupp(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehicleId)
        {
            // Looks up the newest supplement of one vehicle within one fleet and expiration that
            // has at least one fee row.
            logger.debug("Entering VehicleSupplementDaoSql.getVehicleSupplementDetailsPrevSupp()");
			IDbConnection dbConnection = null;
			IDbCommand cmd = null;
            IDataReader rsSet = null;
			// Stays null unless a row is read, and null is what callers receive when nothing
			// matches.
			VehicleSupplementDto vehSuppDto = null;
			// Holds all five inputs only for the failure log.
			Dictionary<string, Object> data = new Dictionary<string, Object> { { "accountNbr", accountNbr }, { "fleetNo", fleetNo }, { "fleetExpYear", fleetExpYear }, { "fleetExpMonth", fleetExpMonth }, { "vehicleId", vehicleId } };
            try
            {
				dbConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_FETCH_SUPP_DETAILS_PREV_SUPP);

				// Five slots, one for each placeholder in SQL_FETCH_SUPP_DETAILS_PREV_SUPP.
				// Supplement number is not an input, because the sort picks it.
				IDbDataParameter[] prmArray = this._daoImpl.CreateIDbDataParameter(cmd, 5);
				int i = 0;

				// The _IN suffixed names match the placeholders in that SQL, which differ from the
				// unsuffixed names used by other queries in this class.
				this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "ACCOUNT_NBR_IN", accountNbr);
				this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "FL_NBR_IN", fleetNo);
				this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "FL_EXP_CCYY_IN", fleetExpYear);
				this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "FL_EXP_MM_IN", fleetExpMonth);
				this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "VEH_ID_IN", vehicleId);

                this._daoImpl.AddRange(cmd, prmArray);
                // The join to the fee table can repeat a supplement row once per fee row. Reading
                // only the first row makes those duplicates harmless here.
                rsSet = cmd.ExecuteReader();
                // Only the first row is read. Because of the descending sort, that is the latest
                // supplement number.
                if (rsSet.Read())
                {
                    // The rest of the result is left unread and is discarded when the reader is
                    // closed in finally.
                    vehSuppDto = this.rsToDto(rsSet);
                }
            }
            catch (Exception e)
            {
				// The whole exception is concatenated into the message text, so the logged line
				// includes its type and stack.
				logger.fatal("Exception in  VehicleSupplementDaoSql.getVehicleSupplementDetailsPrevSupp() -Data[" + SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + e);
				throw new Exception("Exception @ VehicleSupplementDaoSql.getVehicleSupplementDetailsPrevSupp() @ " + e.Message, e);
            }
            finally
            {
                if (dbConnection != null)
                    dbConnection.Close();
                if (rsSet != null)
                    rsSet.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.getVehicleSupplementDetailsPrevSupp()");
            // Either the mapped newest row or null.
            return vehSuppDto;
        }

        /// <summary>
        /// Fills the mailing detail table for one payment date and address type. It returns the
        /// first table of the result, which holds one row per vehicle and fee type.
        /// </summary>
        public DataTable getVehiclesDetailForMOVRS(DateTime paymentDate, char addType)
        {
            // Reads the mailing detail report. Each result row carries the supplement's mailing
            // address, the vehicle's plate and title data, one fee type and that type's summed
            // fees and taxes.
            logger.debug("Entering VehicleSupplementDaoSql.getVehiclesDetailForMOVRS()");
            IDbConnection dbConnection = null;
            IDbCommand cmd = null;
            IDbDataAdapter dataAdapt = null;
            DataSet dataSet = new DataSet();
            // Assigned only after Fill succeeds. A failure rethrows instead of returning it.
            DataTable vehicleDetailsForMOVRS = null;
            // Kept only so the failure log can show the inputs.
            Dictionary<string, Object> data = new Dictionary<string, Object> { { "PAYMENT_DT", paymentDate}, { "ADDR_TYPE_IND", addType}};
            try
            {
                // The adapter is created before the connection, so a failure here leaves nothing
                // to close.
                dataAdapt = _daoImpl.CreateIDbDataAdapter();
                dbConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_RETURN_VEHICLES_ADDED_UPDATED_DETAIL);

                IDbDataParameter[] prmArray = this._daoImpl.CreateIDbDataParameter(cmd, 2);
                int i = 0;
                // PAYMENT_DT is matched by equality in the SQL. The value must equal the stored
                // payment date exactly, including any time part. A midnight value does not match a
                // row stored at 09:30 the same day.
                this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "PAYMENT_DT", paymentDate);
                // Bound as a single character to match ADDR_TYPE_IND.
                this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "ADDR_TYPE_IND", addType);

                this._daoImpl.AddRange(cmd, prmArray);
                dataAdapt.SelectCommand = cmd;
                // Fill runs the single SELECT, so the data set holds one table.
                dataAdapt.Fill(dataSet);
               
                if (dataSet != null)
                {
                    // Tables[0] is that one result table. It may have no rows, but the table
                    // itself is present after a successful Fill.
                    vehicleDetailsForMOVRS = dataSet.Tables[0];
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.getVehiclesDetailForMOVRS() -Data[" + SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.getVehiclesDetailForMOVRS() @ " + e.Message, e);
            }
            finally
            {
                if (dbConnection != null)
                    dbConnection.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.getVehiclesDetailForMOVRS()");
            // Returns the table itself, detached from the data set's other state only in the sense
            // that no other table exists.
            return vehicleDetailsForMOVRS;
        }

        /// <summary>
        /// When no supplement matches, the result is default(DateTime), which is DateTime.MinValue,
        /// not null. Callers must test for that value.
        /// </summary>
        public DateTime getDeleteDateForAudit(int accountNo, short fleetNo, short milePeriodFromYear, short milePeriodToYear, short fleetExpMonth, int vehId)
        {
            // Returns the deletion date of the vehicle's latest supplement in the audit year
            // range.
            logger.debug("entering VehicleSupplementDaoSql.getDeleteDateForAudit()");
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader rsSet = null;
            // Stays at DateTime.MinValue unless a row is read below.
            DateTime deleteDate = new DateTime();

            try
            {
                // Connection, command and reader are each released in finally only when they were
                // obtained.
                dbConnection = this._daoImpl.getDatabaseConnection();
                dbCommand = this._daoImpl.CreateIDbCommand(dbConnection, SQL_FETCH_DEL_DT_FOR_AUDIT_REPORT);

                // Six placeholders: the expiration month is used twice in the SQL and the first
                // year twice, but each name is bound once.
                IDbDataParameter[] prmArray = this._daoImpl.CreateIDbDataParameter(dbCommand, 6);
                int i = 0;
                // Each name is bound once. SQL Server reuses one named parameter wherever its
                // placeholder appears in the text.
                this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "ACCOUNT_NBR", accountNo);
                this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "FL_NBR", fleetNo);
                this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "FL_EXP_MM", fleetExpMonth);
                // The starting year bounds the outer range and also fixes the year for the inner
                // MAX. The ending year bounds only the outer range.
                this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "FL_EXP_CCYY1", milePeriodFromYear);
                this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "FL_EXP_CCYY2", milePeriodToYear);
                // The vehicle id appears only in the inner MAX. The outer rows are supplement rows
                // of the fleet, not of the vehicle.
                this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "VEH_ID", vehId);
                this._daoImpl.AddRange(dbCommand, prmArray);

                rsSet = dbCommand.ExecuteReader();
                // Only the first row is used. Several years in the range can match, and with no
                // ORDER BY which of them comes first is up to the database.
                if (rsSet.Read())
                {
                    // Converted through the shared helper, so a change to how that helper reads
                    // nulls changes what this method returns.
                    deleteDate = this._daoImpl.getDateTimeValue(rsSet, "DELETE_DT");
                }
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception in  VehicleSupplementDaoSql.getDeleteDateForAudit() - Exception : " + e);
                throw new Exception("VehicleSupplementDaoSql.getDeleteDateForAudit() : " + e.Message, e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (rsSet != null) rsSet.Close();
                if (dbConnection != null) dbConnection.Close();
            }
            this.logger.debug("exiting VehicleSupplementDaoSql.getDeleteDateForAudit()");
            return deleteDate;

        }

        /// <summary>
        /// The fleet expiration year is always a filter. The month is added only when greater than
        /// zero, and the fleet type only when not blank. Results are sorted by account, then fleet.
        /// </summary>
        public DataSet getFleetVehiclesDetailForGVWGraterthan(short FleetExpirationYear, short FleetExpMonth, string FleetType)
        {
            // Reads fleet and vehicle data for the gross weight report, adding optional month and
            // fleet type filters to a base query.
            logger.debug("Entering VehicleSupplementDaoSql.getFleetVehiclesDetailForGVWGraterthan()");
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDbDataAdapter dataAdapt = null;
            DataSet dataSet = new DataSet();
            // Holds only the year and month for the failure log. The fleet type is not included.
            Dictionary<string, Object> data = new Dictionary<string, Object> { { "FL_EXP_CCYY", FleetExpirationYear } , { "FL_EXP_MM", FleetExpMonth } };

            // Strings are immutable, so appending to this local copy leaves the field unchanged
            // for the next call.
            string SQL_FETCH_FLEET_AND_VEHICLE_DT_FOR_GVW_GREATERTHAN = SQL_FETCH_FLEET_AND_VEHICLE_DT_FOR_GVW_GREATERTHAN_REPORT;
            // Starts at 1 for the year, which is always bound. Every optional condition below adds
            // one, and the populate steps must follow the same conditions.
            int paramCount = 1;

            try
            {
                // Zero or a negative month means all months. In that case no condition is added
                // and paramCount stays 1.
                if (FleetExpMonth > 0)
                {
                    SQL_FETCH_FLEET_AND_VEHICLE_DT_FOR_GVW_GREATERTHAN += " AND VS.FL_EXP_MM= @FL_EXP_MM ";
                    paramCount = paramCount + 1;
                }
                // The null test runs first, so isNotBlank is not relied on for null. A blank or
                // null type skips the filter.
                if (FleetType != null && StringUtil.isNotBlank(FleetType))
                {
                    SQL_FETCH_FLEET_AND_VEHICLE_DT_FOR_GVW_GREATERTHAN += " AND F.CMV_FL_TYPE = @CMV_FL_TYPE";
                    paramCount = paramCount + 1;
                }

                // ORDER BY must go last, after any optional conditions have been appended.
                SQL_FETCH_FLEET_AND_VEHICLE_DT_FOR_GVW_GREATERTHAN += " ORDER  BY FV.ACCOUNT_NBR ASC, FV.FL_NBR ASC";

                dataAdapt = _daoImpl.CreateIDbDataAdapter();
                dbConnection = _daoImpl.getDatabaseConnection();

                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_FETCH_FLEET_AND_VEHICLE_DT_FOR_GVW_GREATERTHAN);

                // Sized from paramCount. For example, month 6 and type "X" give 3 slots: year,
                // month, type. Month 0 and a blank type give 1.
                IDbDataParameter[] prmArray = this._daoImpl.CreateIDbDataParameter(dbCommand, paramCount);
                int i = 0;

                // The year is bound even when it is 0, because this query always filters on it.
                this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "FL_EXP_CCYY", FleetExpirationYear);

                // The same test as above, so the slot is filled exactly when the SQL contains
                // @FL_EXP_MM.
                if (FleetExpMonth > 0)
                {
                    this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "FL_EXP_MM", FleetExpMonth);
                }
                // Mirrors the fleet type test above. If only one of the two copies changed, the
                // array and the SQL would disagree.
                if (FleetType != null && StringUtil.isNotBlank(FleetType))
                {
                    this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "CMV_FL_TYPE", FleetType);
                }
                // Parameters are added one by one here instead of through AddRange. The effect is
                // the same: each filled parameter joins the command.
                for (int j = 0; j < prmArray.Length; j++)
                    dbCommand.Parameters.Add(prmArray[j]);

                // Fill opens no second connection. It runs the command on the connection already
                // attached to it.
                dataAdapt.SelectCommand = dbCommand;
                dataAdapt.Fill(dataSet);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.getFleetVehiclesDetailForGVWGraterthan() -Data[" + SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.getFleetVehiclesDetailForGVWGraterthan() @ " + e.Message, e);
            }
            finally
            {
                if (dbConnection != null)
                    dbConnection.Close();
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.getFleetVehiclesDetailForGVWGraterthan()");
            return dataSet;
        }

        /// <summary>
        /// A paged inquiry. Numeric filters use -1 for "not given", so 0 is a real value that gets
        /// filtered on. Blank strings skip their filter. totalCount is passed by ref: when it is -1
        /// or 0 it is recomputed, otherwise the caller's value is reused for the later pages.
        /// </summary>
        public DataSet getDsForVehicleTransactionInquiry(int AccountNo, short FleetNo, short FleetExpYear, short FleetExpMonth, short SupplementNo, string VIN, string PlateNo, string UnitNo, int WgtGroupNo, string TitleNo, string FleetType, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, string supplementType)
        {
            // Builds a filtered transaction query, counts it on the first page, then fetches one
            // sorted page.
            logger.debug("Entering  in VehicleSupplementDaoSql.getDsForVehicleTransactionInquiry()");
            Dictionary<string, Object> data = new Dictionary<string, Object>();
            data.Add("AccountNbr", AccountNo); data.Add("FleetNbr", FleetNo); data.Add("FleetExpYear", FleetExpYear); data.Add("FleetExpMonth", FleetExpMonth);
            data.Add("SupplementNo", SupplementNo); data.Add("VIN", VIN); data.Add("PlateNo", PlateNo); data.Add("UnitNo", UnitNo); data.Add("WgtGroupNo", WgtGroupNo);
            data.Add("TitleNo", TitleNo);
            // totalCount is logged as it came in, before any recount, so the log shows whether a
            // count was reused.
            data.Add("currentIndex", currentIndex); data.Add("sortingText", sortingText); data.Add("SortDirection", sortDirection.ToString()); data.Add("Count", Count); data.Add("TotalCount", totalCount);
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDbDataAdapter dataAdapt = null;
            // Returned empty rather than null when the page has no rows.
            DataSet dataSet = new DataSet();
            // paramCount is counted while the filters are appended, and i while they are bound.
            // Both must follow the same conditions in the same order, or the array size and the
            // populate calls will disagree.
            int paramCount = 0;
            // i is the populate index. After the last populate block it must equal paramCount.
            int i = 0;
            
            try
            {
                dataAdapt = _daoImpl.CreateIDbDataAdapter();
                // A local copy of the static base SQL. Appending creates new strings, so the
                // static text is reused unchanged by later calls.
                string SQL_VEHICLE_TRANSACTION_INQUIRY = VehicleSupplementDaoSql.SQL_VEHICLE_TRANSACTION_INQUIRY;
                // Any value other than SortDirection.ASC sorts descending.
                string sortdirectionText = sortDirection == SortDirection.ASC ? "ASC" : "DESC";

                // -1 means no account filter. For example, account 1234 and VIN "ABC", with every
                // other number -1 and every other string blank, give paramCount 2 and two appended
                // conditions.
                if (AccountNo > -1)
                {
                    SQL_VEHICLE_TRANSACTION_INQUIRY = SQL_VEHICLE_TRANSACTION_INQUIRY + " AND A.ACCOUNT_NBR= @ACCOUNT_NBR";
                    paramCount++;

                }
                if (FleetNo > -1)
                {
                    SQL_VEHICLE_TRANSACTION_INQUIRY += " AND A.FL_NBR= @FL_NBR";
                    paramCount++;
                }
                if (FleetExpYear > -1)
                {
                    SQL_VEHICLE_TRANSACTION_INQUIRY += " AND A.FL_EXP_CCYY= @FL_EXP_CCYY";
                    paramCount++;
                }
                if (FleetExpMonth > -1)
                {
                    SQL_VEHICLE_TRANSACTION_INQUIRY += " AND A.FL_EXP_MM= @FL_EXP_MM";
                    paramCount++;
                }
                if (SupplementNo > -1)
                {
                    SQL_VEHICLE_TRANSACTION_INQUIRY += " AND A.SUP_NBR= @SUP_NBR";
                    paramCount++;
                }
                // String filters depend on StringUtil.isNotBlank. Whatever it treats as blank adds
                // no condition and no parameter.
                if (StringUtil.isNotBlank(VIN))
                {
                    SQL_VEHICLE_TRANSACTION_INQUIRY += " AND B.VIN_ID= @VIN_ID";
                    paramCount++;
                }
                if (StringUtil.isNotBlank(PlateNo))
                {
                    SQL_VEHICLE_TRANSACTION_INQUIRY += " AND C.PLATE_NBR= @PLATE_NBR";
                    paramCount++;
                }
                if (StringUtil.isNotBlank(UnitNo))
                {
                    SQL_VEHICLE_TRANSACTION_INQUIRY += " AND C.UNIT_NBR= @UNIT_NBR";
                    paramCount++;
                }
                if (WgtGroupNo > -1)
                {
                    SQL_VEHICLE_TRANSACTION_INQUIRY += " AND C.WGT_GROUP_NBR= @WGT_GROUP_NBR";
                    paramCount++;
                }
                if (StringUtil.isNotBlank(TitleNo))
                {
                    SQL_VEHICLE_TRANSACTION_INQUIRY += " AND C.TITLE_NBR= @TITLE_NBR";
                    paramCount++;
                }
                // Matched against FL_CARRIER_TYPE_IND, not CMV_FL_TYPE as in the gross weight
                // report.
                if (StringUtil.isNotBlank(FleetType))
                {
                    SQL_VEHICLE_TRANSACTION_INQUIRY += " AND F.FL_CARRIER_TYPE_IND = @FL_CARRIER_TYPE_IND";
                    paramCount++;
                }
                // Matches the row's service type code exactly.
                if (StringUtil.isNotBlank(supplementType))
                {
                    SQL_VEHICLE_TRANSACTION_INQUIRY += " AND A.SRVC_TYPE_IND = @SRVC_TYPE_IND";
                    paramCount++;
                }

                // The connection is taken only after the SQL is final. It is then shared by the
                // count query and the paged query.
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_VEHICLE_TRANSACTION_INQUIRY);

                // Sized from paramCount. If no filter applies, the array is empty and the base
                // query runs unfiltered.
                IDbDataParameter[] prmArray = this._daoImpl.CreateIDbDataParameter(dbCommand, paramCount);
                // The first populate block, mirroring the first filter block. Each later block
                // follows its counterpart in the same order.
                if (AccountNo > -1)
                {
                    this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "ACCOUNT_NBR", AccountNo);
                }
                if (FleetNo > -1)
                {
                    this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "FL_NBR", FleetNo);
                }
                if (FleetExpYear > -1)
                {
                    this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "FL_EXP_CCYY", FleetExpYear);
                }
                if (FleetExpMonth > -1)
                {
                    this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "FL_EXP_MM", FleetExpMonth);
                }
                if (SupplementNo > -1)
                {
                    this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "SUP_NBR", SupplementNo);
                }
                if (StringUtil.isNotBlank(VIN))
                {
                    this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "VIN_ID", VIN);
                }
                if (StringUtil.isNotBlank(PlateNo))
                {
                    this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "PLATE_NBR", PlateNo);
                }
                if (StringUtil.isNotBlank(UnitNo))
                {
                    this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "UNIT_NBR", UnitNo);
                }
                if (WgtGroupNo > -1)
                {
                    this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "WGT_GROUP_NBR", WgtGroupNo);
                }
                if (StringUtil.isNotBlank(TitleNo))
                {
                    this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "TITLE_NBR", TitleNo);
                }
                if (StringUtil.isNotBlank(FleetType))
                {
                    this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "FL_CARRIER_TYPE_IND", FleetType);
                }
                if (StringUtil.isNotBlank(supplementType))
                {
                    this._daoImpl.PopulateIDbDataParameter(prmArray[i++], "SRVC_TYPE_IND", supplementType); 
                }
                // The count query runs only on the first request (total -1 or 0). That saves one
                // query per page, but the total is not refreshed if rows change between pages.
                if (totalCount == -1 || totalCount == 0)
                {
                    // givePagedCount is given the connection, the filled parameters and the
                    // filtered SQL, and its result replaces the caller's total through the ref
                    // argument.
                    totalCount = this._daoImpl.givePagedCount(dbConnection, prmArray, SQL_VEHICLE_TRANSACTION_INQUIRY);
                }
                // The paging helper receives the same parameter array and SQL as the count. The
                // filters therefore apply to both, and the page is cut using currentIndex, Count
                // and the chosen sort column and direction.
                dataAdapt.SelectCommand = this._daoImpl.givePaged(dbConnection, prmArray, SQL_VEHICLE_TRANSACTION_INQUIRY, currentIndex, Count, sortingText, sortdirectionText, totalCount);
                // Fills only the requested page, not the full filtered result.
                dataAdapt.Fill(dataSet);
            }
            catch (DbException e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.getDsForVehicleTransactionInquiry() -Data[" + SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + e);
                throw new DaoException("Exception @ FeetDaoSql.getDsFleetDtoForInquiry() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.getDsForVehicleTransactionInquiry() -Data[" + SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + e);
                throw new DaoException("Exception @ VehicleSupplementDaoSql.getDsForVehicleTransactionInquiry() @ " + e.Message, e);
            }
            finally
            {
                // The command is disposed before the connection is closed. The connection is the
                // one shared by the count and page queries.
                if (dbCommand != null) dbCommand.Dispose();
                if (dbConnection != null) dbConnection.Close();
            }
            logger.debug("Exiting in VehicleSupplementDaoSql.getDsForVehicleTransactionInquiry()");
            return dataSet;
        }
    }
}
