/*
 * Runs read-only queries over vehicle supplement, vehicle and registration tables through the
 * data-access helper held in _daoImpl. Three of the four methods build their SQL at run time: a
 * fixed join, then one extra condition for each argument that is not -1 (numbers) or that
 * StringUtil.isNotBlank accepts (strings). They count those conditions, create exactly that many
 * parameters, and then bind them in a second pass that repeats the same tests in the same order,
 * so the two passes must always change together. The fourth method binds five values to a fixed
 * statement and maps each row through rsToDto. Every method logs its inputs on failure, rethrows a
 * wrapped Exception, and closes its connection in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;


using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;

using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao,VehicleSupplementDao
    {
        /// <summary>
        /// Returns a DataSet pairing an old and a new vehicle on one service transaction. The old
        /// side comes from a supplement row of type 'VCF' and the new side from a row of type
        /// 'VCT'; both must share account, fleet, supplement number and SRVC_TRANS_ID. Each output
        /// row carries the old VIN, the new VIN, the new vehicle's id and sequence number, and the
        /// plate and unit number from the new side's registration.
        /// </summary>
        public DataSet getOldandNewVinData(int accountno, short fleetno, short fleetexpyear, short fleetexpmm, short suppno, String vinId, String plateno, String unitno)
        {
            logger.debug("Entering VehicleSupplementDaoSql.getOldandNewVinData()");
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDbDataAdapter dbDataAdapter = null;
            DataSet dataSet = new DataSet();
            // inMap is used only to describe the inputs in the failure log. Its keys are not the
            // SQL parameter names, so renaming a parameter does not require changing it.
            Dictionary<string, object> inMap = new Dictionary<string, object>();
            inMap.Add("supNo", suppno);
            inMap.Add("accountNbr", accountno);
            inMap.Add("fleetNo", fleetno);
            inMap.Add("fleetExpCcyy", fleetexpyear);
            inMap.Add("fleetExpMonth", fleetexpmm);
            inMap.Add("plateNo", plateno);
            inMap.Add("unitNo", unitno);
            inMap.Add("vinId", vinId);
            try
            {
             // The adapter is created first but not used until its SelectCommand is set after all
             // parameters are bound.
             dbDataAdapter = _daoImpl.CreateIDbDataAdapter();
                String dynamicStatement = "";

                // A1/B1 are the 'VCF' supplement row and its vehicle (matched on VEH_ID and
                // SEQ_NBR), and A2/B2 are the 'VCT' row and its vehicle. C is joined through
                // A2.REG_ID, so plate and unit filters apply to the new side's registration.
                dynamicStatement = " SELECT B1.VIN_ID AS OldVinId,B2.VIN_ID AS NewVinId,C.PLATE_NBR,C.UNIT_NBR,B2.VEH_ID AS NewVehId,B2.SEQ_NBR AS NewSeqNbr \r\n" +
                                      " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A1, " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A2, " + SCHEMA_TRANS + ".MCS_IR_REG C, " + SCHEMA_TRANS + ".MCS_IR_VEH B1, " + SCHEMA_TRANS + ".MCS_IR_VEH B2\r\n" +
                                      " WHERE A1.ACCOUNT_NBR = A2.ACCOUNT_NBR \r\n" +
                                      " AND A1.FL_NBR = A2.FL_NBR \r\n" +
                                      " AND A1.SUP_NBR = A2.SUP_NBR \r\n" +
                                      " AND A1.SRVC_TRANS_ID = A2.SRVC_TRANS_ID \r\n" +
                                      " AND A1.SRVC_TYPE_IND = 'VCF'\r\n" +
                                      " AND A2.SRVC_TYPE_IND = 'VCT'\r\n" +
                                      " AND A2.REG_ID = C.REG_ID \r\n" +
                                      " AND B1.VEH_ID = A1.VEH_ID \r\n" +
                                      " AND B1.SEQ_NBR = A1.SEQ_NBR \r\n" +
                                      " AND B2.VEH_ID = A2.VEH_ID \r\n" +
                                      " AND B2.SEQ_NBR = A2.SEQ_NBR ";
                // noOfParameterCriteria sizes the parameter array and counter walks it while
                // binding. If a condition is added in one pass but not the other, the array is the
                // wrong size or counter runs past its end.
                int noOfParameterCriteria = 0;
                int counter = 0;               
                // -1 means "no filter" for every numeric argument, so 0 is still applied as a real
                // value. For example, accountno=500 and fleetno=-1 adds only the account
                // condition, and the count becomes 1.
                if (accountno != -1)
                {
                    // Numeric filters are placed on A1, the 'VCF' side. A2 is tied to the same
                    // account, fleet and supplement through the join, so filtering it again would
                    // change nothing.
                    dynamicStatement = ConcateSqlQueryUtil.concateSqlQuery(dynamicStatement, "A1.ACCOUNT_NBR = @ACCOUNT_NBR_IN");
                    noOfParameterCriteria++;
                }

                if (fleetno != -1)
                {
                    dynamicStatement = ConcateSqlQueryUtil.concateSqlQuery(dynamicStatement, "A1.FL_NBR = @FL_NBR_IN");
                    noOfParameterCriteria++;
                }

                if (fleetexpyear != -1)
                {
                    dynamicStatement = ConcateSqlQueryUtil.concateSqlQuery(dynamicStatement, "A1.FL_EXP_CCYY = @FL_EXP_CCYY_IN");
                    noOfParameterCriteria++;
                }

                if (fleetexpmm != -1)
                {
                    dynamicStatement = ConcateSqlQueryUtil.concateSqlQuery(dynamicStatement, "A1.FL_EXP_MM = @FL_EXP_MM_IN");
                    noOfParameterCriteria++;
                }

                if (suppno != -1)
                {
                    dynamicStatement = ConcateSqlQueryUtil.concateSqlQuery(dynamicStatement, "A1.SUP_NBR = @SUP_NBR_IN");
                    noOfParameterCriteria++;
                }
                // The VIN filter compares against B1, the old vehicle, so callers search by the
                // VIN being replaced. The parentheses around the column and the parameter do not
                // change the comparison.
                if (StringUtil.isNotBlank(vinId))
                {
                    dynamicStatement = ConcateSqlQueryUtil.concateSqlQuery(dynamicStatement, "(B1.VIN_ID) = ( @VIN_ID_IN)");
                    noOfParameterCriteria++;
                }
                if (StringUtil.isNotBlank(plateno))
                {
                    dynamicStatement = ConcateSqlQueryUtil.concateSqlQuery(dynamicStatement, "(C.PLATE_NBR) = ( @PLATE_NBR_IN)");
                    noOfParameterCriteria++;
                }
                if (StringUtil.isNotBlank(unitno))
                {
                    dynamicStatement = ConcateSqlQueryUtil.concateSqlQuery(dynamicStatement, "(C.UNIT_NBR) = ( @UNIT_NBR_IN)");
                    noOfParameterCriteria++;
                }

                // The connection is requested only once the statement text is final, so a failure
                // while building the query never holds a connection.
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, dynamicStatement);
                // The array length equals the number of conditions added above. With every
                // argument at -1 or blank, it is zero-length and the query returns every VCF/VCT
                // pair.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, noOfParameterCriteria);
                // This binding pass repeats the tests above in the same order: account, fleet,
                // expiry year, expiry month, supplement, VIN, plate, unit.
                if (accountno != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[counter++], "ACCOUNT_NBR_IN", accountno);
                }
                if (fleetno != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[counter++], "FL_NBR_IN", fleetno);
                }
                if (fleetexpyear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[counter++], "FL_EXP_CCYY_IN", fleetexpyear);
                }
                if (fleetexpmm != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[counter++], "FL_EXP_MM_IN", fleetexpmm);
                }
                if (suppno != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[counter++], "SUP_NBR_IN", suppno);
                }
                if (StringUtil.isNotBlank(vinId))
                {
                    // The bound string is trimmed, so " 1HGCM " is matched as "1HGCM". The blank
                    // test above used the untrimmed value.
                    _daoImpl.PopulateIDbDataParameter(parameters[counter++], "VIN_ID_IN", vinId.Trim());
                }
                if (StringUtil.isNotBlank(plateno))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[counter++], "PLATE_NBR_IN", plateno.Trim());
                }
                if (StringUtil.isNotBlank(unitno))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[counter++], "UNIT_NBR_IN", unitno.Trim());
                }

                // The parameters must be attached before the command becomes the adapter's
                // SelectCommand and Fill runs it.
                _daoImpl.AddRange(dbCommand, parameters);
                dbDataAdapter.SelectCommand = dbCommand;
                dbDataAdapter.Fill(dataSet);
            }
            catch (Exception e)
            {
                 // The failure is logged with the serialized inputs, then rethrown with the
                 // original exception kept as the inner exception, so callers see one wrapped
                 // Exception type.
                 logger.fatal("Exception occured in VehicleSupplementDaoSql.getOldandNewVinData()-Data[" + SerializationUtil.GiveStringOfParas(inMap) + "]" + e.Message, e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.getOldandNewVinData() @ " + e.Message, e);
            }
            finally
            {
                // This runs after both success and failure, so the connection is closed even when
                // Fill throws.
                if (dbConnection != null)
                    dbConnection.Close();                
            }
            logger.debug("Exiting VehicleSupplementDaoSql.getOldandNewVinData()");
            return dataSet;
        }

        /*
         * Return RecordCount for getVehicleSupplement based on 
         * Filter Criteia 
         * 
         * or returns 0, if no row found. 
         */
        public int commonSearchVehicleSuppCountForInquiry(
            int accountNo,
            short fleetNo,
            short fleetExpYear,
            short suppNo,
            int weightGrpNo,
            String vinId,
            String plateNbr,
            String titleNbr,
            String unitNo)
        {
            // Counts supplement rows (A) joined to their vehicle (B, by VEH_ID and SEQ_NBR), their
            // registration (C, by REG_ID) and the supplement header (D, by account, fleet, expiry
            // year, expiry month and supplement number). Unlike the other methods, it accepts a
            // weight group and a title number as filters and has no expiry-month argument.
            logger.debug("Entering VehicleSupplementDaoSql.commonSearchVehicleSuppCountForInquiry()");
            // These values are only logged on failure and do not feed the query.
            Dictionary<string, object> inMap = new Dictionary<string, object>();
            inMap.Add("accountNo" ,accountNo);
            inMap.Add("fleetNo",fleetNo);
            inMap.Add("fleetExpYear",fleetExpYear);
            inMap.Add("suppNo",suppNo);
            inMap.Add("weightGrpNo",weightGrpNo);
            inMap.Add("vinId",vinId);
            inMap.Add("plateNbr",plateNbr);
            inMap.Add("titleNbr",titleNbr);
            inMap.Add("unitNo",unitNo);

            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null; 
            IDataReader rs  = null;

            int retValue = 0;

            // The SELECT part is kept apart so that conditions are joined onto the FROM/WHERE text
            // alone. The two parts are concatenated once all filters are in.
            String sqlSelect = "SELECT COUNT (*) AS RecordCount ";
            String sqlFrom = " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A," + SCHEMA_TRANS + ".MCS_IR_VEH B, " + SCHEMA_TRANS + ".MCS_IR_REG C ," + SCHEMA_TRANS + ".MCS_IR_SUP D " +
                  " WHERE  A.VEH_ID 	= B.VEH_ID   " +
                  " AND  A.SEQ_NBR	= B.SEQ_NBR " +
                  " AND  A.REG_ID	= C.REG_ID   	" +
                  " AND  A.ACCOUNT_NBR = D.ACCOUNT_NBR " +
                  "    AND  A.FL_NBR = D.FL_NBR " +
                    "      AND  A.FL_EXP_CCYY = D.FL_EXP_CCYY " +
                    "        AND  A.FL_EXP_MM = D.FL_EXP_MM " +
                    "          AND  A.SUP_NBR = D.SUP_NBR ";
            
            try
            {
                int noOfParameterCriteria = 0;
                int counter = 0;

                // -1 skips the filter. Every numeric condition is placed on A, and the join to D
                // ties D to the same values.
                if (accountNo != -1)
                {
                    sqlFrom = ConcateSqlQueryUtil.concateSqlQuery(sqlFrom, "A.ACCOUNT_NBR = @ACCOUNT_NBR  ");
                    noOfParameterCriteria++;
                }

                if (fleetNo != -1)
                {
                    sqlFrom = ConcateSqlQueryUtil.concateSqlQuery(sqlFrom, "A.FL_NBR = @FL_NBR ");
                    noOfParameterCriteria++;
                }

                if (fleetExpYear != -1)
                {
                    sqlFrom = ConcateSqlQueryUtil.concateSqlQuery(sqlFrom, "A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    noOfParameterCriteria++;
                }

                if (suppNo != -1)
                {
                    sqlFrom = ConcateSqlQueryUtil.concateSqlQuery(sqlFrom, "A.SUP_NBR = @SUP_NBR ");
                    noOfParameterCriteria++;
                }

                // The weight group is an int and is matched on the registration row C, not on the
                // supplement row.
                if (weightGrpNo != -1)
                {
                    sqlFrom = ConcateSqlQueryUtil.concateSqlQuery(sqlFrom, "C.WGT_GROUP_NBR = @WGT_GROUP_NBR ");
                    noOfParameterCriteria++;
                }

                if (StringUtil.isNotBlank(vinId))
                {
                    sqlFrom = ConcateSqlQueryUtil.concateSqlQuery(sqlFrom, "(B.VIN_ID) = ( @VIN_ID) ");
                    noOfParameterCriteria++;
                }

                if (StringUtil.isNotBlank(plateNbr))
                {
                    sqlFrom = ConcateSqlQueryUtil.concateSqlQuery(sqlFrom, "(C.PLATE_NBR) = ( @PLATE_NBR) ");
                    noOfParameterCriteria++;
                }

                // Title, plate and unit numbers are all matched on C, the registration row. The
                // VIN is matched on B, the vehicle row.
                if (StringUtil.isNotBlank(titleNbr))
                {
                    sqlFrom = ConcateSqlQueryUtil.concateSqlQuery(sqlFrom, "(C.TITLE_NBR) = ( @TITLE_NBR) ");
                    noOfParameterCriteria++;
                }

                if (StringUtil.isNotBlank(unitNo))
                {
                    sqlFrom = ConcateSqlQueryUtil.concateSqlQuery(sqlFrom, "(C.UNIT_NBR) = ( @UNIT_NBR) ");
                    noOfParameterCriteria++;
                }

                // This is the final statement text. Nothing may be appended after it because the
                // parameter count is already fixed.
                String queryStatement = sqlSelect + sqlFrom;
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, queryStatement);
                // One parameter slot is created for each condition counted above. The binding pass
                // below must fill them all in the same order.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, noOfParameterCriteria);
                counter = 0;
                // The binding order here is account, fleet, expiry year, supplement, weight group,
                // VIN, plate, title, unit, matching the order in which the conditions were added.
                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[counter++], "ACCOUNT_NBR", accountNo);
                }
                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[counter++], "FL_NBR", fleetNo);
                }
                if (fleetExpYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[counter++], "FL_EXP_CCYY", fleetExpYear);
                }
                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[counter++], "SUP_NBR", suppNo);
                }
                if (weightGrpNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[counter++], "WGT_GROUP_NBR", weightGrpNo);
                }
                if (StringUtil.isNotBlank(vinId))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[counter++], "VIN_ID", vinId.Trim());
                }
                if (StringUtil.isNotBlank(plateNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[counter++], "PLATE_NBR", plateNbr.Trim());
                }
                if (StringUtil.isNotBlank(titleNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[counter++], "TITLE_NBR", titleNbr.Trim());
                }
                if (StringUtil.isNotBlank(unitNo))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[counter++], "UNIT_NBR", unitNo.Trim());
                }

                _daoImpl.AddRange(dbCommand,parameters);
                // COUNT(*) without GROUP BY yields one row even when nothing matches, so the loop
                // below reads a single value.
                rs = dbCommand.ExecuteReader();
       
                while (rs.Read())
                {
                    // A DBNull count becomes 0. For example, three matching rows give RecordCount
                    // 3, and the method returns 3.
                    retValue = (rs["RecordCount"] == DBNull.Value) ? 0 : Convert.ToInt32(rs["RecordCount"]);
                }
            }
            catch (Exception e)
            {
                // This log line appends the exception object itself, not just its message, before
                // the exception is wrapped and rethrown.
                logger.fatal("Exception in  VehicleSupplementDaoSql.commonSearchVehicleSuppCountForInquiry() -Data[" + SerializationUtil.GiveStringOfParas(inMap) + "] Exception @ " + e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.commonSearchVehicleSuppCountForInquiry() @ " + e.Message, e);
            }
            finally
            {
               // The reader is closed before its command is disposed and the connection closed,
               // the order in which they depend on each other.
               if (rs != null)
                   rs.Close();
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (dbConnection != null)
                    dbConnection.Close();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.commonSearchVehicleSuppCountForInquiry()");
            return retValue;

        }

        /// <summary>
        /// Returns the vehicles that the statement FETCH_ACTIVE_VEHICLE_BY_WGT_NO selects for one
        /// account, fleet, expiry year and month, and weight group. All five values are always
        /// bound; -1 gets no special handling here. When no row matches, the result is an empty
        /// list, not null.
        /// </summary>
        public List<VehicleSupplementDto> fetchActiveVehicleByWgtNo(int accountNo, short fltNo,
           short fltExpYear, short fltExpMonth, int wgtGroupNo)
        {
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader rs = null;
            List<VehicleSupplementDto> returnArrayList = new List<VehicleSupplementDto>();
            logger.debug("Entering VehicleSupplementDaoSql.fetchActiveVehicleByWgtNo()");
            Dictionary<string, object> inMap = new Dictionary<string, object>();
            inMap.Add("accountNo", accountNo);
            inMap.Add("fltNo", fltNo);
            inMap.Add("fltExpYear", fltExpYear);
            inMap.Add("fltExpMonth", fltExpMonth);
            inMap.Add("wgtGroupNo", wgtGroupNo);
            try {
                dbConnection = _daoImpl.getDatabaseConnection();

                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, FETCH_ACTIVE_VEHICLE_BY_WGT_NO);
                
                // Exactly five parameters are created. The names bound below must match the
                // placeholders in FETCH_ACTIVE_VEHICLE_BY_WGT_NO.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 5);
               
                // The values are bound by fixed index, so their order must match the slots created
                // above.
                _daoImpl.PopulateIDbDataParameter(parameters[0], "account_nbr", accountNo);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "fl_nbr", fltNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "fl_exp_ccyy", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "fl_exp_mm", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "wgt_group_nbr", wgtGroupNo);
                _daoImpl.AddRange(dbCommand, parameters);
                rs = dbCommand.ExecuteReader();
               
                while (rs.Read())
                {
                    // rsToDto reads the reader's current row, so it must finish before the next
                    // Read moves on. Rows are added in the order the statement returns them.
                    returnArrayList.Add(rsToDto(rs));
                }
            }
            catch (Exception e) {
                // The inputs are logged before wrapping, and the wrapped exception keeps the
                // original as its inner exception.
                logger.fatal("Exception in VehicleSupplementDaoSql.fetchActiveVehicleByWgtNo() -Data[" + SerializationUtil.GiveStringOfParas(inMap) + "]@" + e.Message, e);
                throw new Exception("Exception in VehicleSupplementDaoSql.fetchActiveVehicleByWgtNo()@" + e.Message, e);
               }
            finally
            {
                // The reader, command and connection are released whether the loop finished or
                // threw.
                if (rs != null)
                    rs.Close();
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (dbConnection != null)
                    dbConnection.Close();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.fetchActiveVehicleByWgtNo()");
            return returnArrayList;
        }
         // *
         //* Return count from 
         //* MCS_IR_VEH_SUP A, MCS_IR_VEH B, MCS_IR_REG C,
         //*  MCS_IR_FL_VEH E
         //*
         //* @ return int
         
        public int fetchvehiclesupplementforreprintCabcardCount(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth,
                                                      short suppNo, String vinId, String unitno, String plateno)
        {
            // Counts supplement rows eligible for a cab card reprint. The fleet vehicle (E) must
            // have VEH_STATUS_IND 'A', the supplement's NEW_PLATE_F must be 'A', its service type
            // must not be 'DEV', 'AXF' or 'AFF', and the registration must have a
            // CAB_CARD_ISSUE_DT.
            IDataReader rs = null;
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            
            int retValue = 0;
            logger.debug("Entering  in VehicleSupplementDaoSql.fetchvehiclesupplementforreprintCabcardCount()");
            // This map only feeds the failure log. Its plate and unit keys differ from the
            // argument names.
            Dictionary<String, Object> inMap = new Dictionary<string, object>();
            inMap.Add("accountNo", accountNo);
            inMap.Add("fleetNo", fleetNo);
            inMap.Add("fleetExpYear", fleetExpYear);
            inMap.Add("fleetExpMonth", fleetExpMonth);
            inMap.Add("suppNo", suppNo);
            inMap.Add("vinId", vinId);
            inMap.Add("plateNbr", plateno);
            inMap.Add("unitNbr", unitno);
            try
            {
                String sqlSelect = "SELECT COUNT (*) AS RecordCount ";
                // E is joined on account, fleet, expiry year and vehicle id. The fixed status,
                // plate-flag, service-type and cab-card conditions apply even when no optional
                // filter is given.
                String sqlFrom = " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_VEH B, " + SCHEMA_TRANS + ".MCS_IR_REG C, " + SCHEMA_TRANS + ".MCS_IR_FL_VEH E " +
                                 " WHERE A.VEH_ID = B.VEH_ID " +
                                 " AND A.SEQ_NBR=B.SEQ_NBR " +
                                " AND A.REG_ID = C.REG_ID " +
                                 " AND A.ACCOUNT_NBR = E.ACCOUNT_NBR " +
                                 " AND A.FL_NBR = E.FL_NBR " +
                                 " AND A.FL_EXP_CCYY = E.FL_EXP_CCYY " +
                                 " AND A.VEH_ID = E.VEH_ID  AND E.VEH_STATUS_IND = 'A'" +
                                 " AND (A.NEW_PLATE_F = 'A')" +
                                "AND A.SRVC_TYPE_IND NOT IN('DEV','AXF','AFF')" +
                                " AND C.CAB_CARD_ISSUE_DT IS NOT NULL";

                    // These counters play the same role as in the other methods: one conditions
                    // pass and one binding pass that must stay in step.
                    int noOfParameterCriteria = 0;
                    int counter = 0;



                    // Each condition string starts with a space, so the joined text stays
                    // separated whatever the previous fragment ends with.
                    if (accountNo != -1)
                    {
                        sqlFrom = ConcateSqlQueryUtil.concateSqlQuery(sqlFrom, " A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                        noOfParameterCriteria++;
                    }

                    if (fleetNo != -1)
                    {
                        sqlFrom = ConcateSqlQueryUtil.concateSqlQuery(sqlFrom, " A.FL_NBR = @FL_NBR ");
                        noOfParameterCriteria++;
                    }

                    if (fleetExpYear != -1)
                    {
                        sqlFrom = ConcateSqlQueryUtil.concateSqlQuery(sqlFrom, " A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                        noOfParameterCriteria++;
                    }

                    if (fleetExpMonth != -1)
                    {
                        sqlFrom = ConcateSqlQueryUtil.concateSqlQuery(sqlFrom, " A.FL_EXP_MM = @FL_EXP_MM ");
                        noOfParameterCriteria++;
                    }

                    if (suppNo != -1)
                    {
                        sqlFrom = ConcateSqlQueryUtil.concateSqlQuery(sqlFrom, " A.SUP_NBR = @SUP_NBR ");
                        noOfParameterCriteria++;
                    }

                    if (StringUtil.isNotBlank(vinId))
                    {
                        sqlFrom = ConcateSqlQueryUtil.concateSqlQuery(sqlFrom, " (B.VIN_ID) = ( @VIN_ID) ");
                        noOfParameterCriteria++;
                    }

                    // Here the unit filter is added before the plate filter, the reverse of the
                    // other methods. The binding pass below keeps this same unit-then-plate order.
                    if (StringUtil.isNotBlank(unitno))
                    {
                        sqlFrom = ConcateSqlQueryUtil.concateSqlQuery(sqlFrom, " (C.UNIT_NBR) = ( @UNIT_NBR) ");
                        noOfParameterCriteria++;
                    }
                    if (StringUtil.isNotBlank(plateno))
                    {
                        sqlFrom = ConcateSqlQueryUtil.concateSqlQuery(sqlFrom, " (C.PLATE_NBR) = ( @PLATE_NBR) ");
                        noOfParameterCriteria++;
                    }

                    // The statement is complete at this point, and its condition count matches the
                    // number of parameter slots created next.
                    String queryStatement = sqlSelect + sqlFrom;
                    dbConnection = _daoImpl.getDatabaseConnection();
                    dbCommand = _daoImpl.CreateIDbCommand(dbConnection, queryStatement);
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, noOfParameterCriteria);
                    counter = 0;
                    // The binding order must be account, fleet, expiry year, expiry month,
                    // supplement, VIN, unit, plate, the order in which the conditions were added
                    // above.
                    if (accountNo != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[counter++], "ACCOUNT_NBR", accountNo);
                    }
                    if (fleetNo != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[counter++], "FL_NBR", fleetNo);
                    }
                    if (fleetExpYear != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[counter++], "FL_EXP_CCYY", fleetExpYear);
                    }
                    if (fleetExpMonth != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[counter++], "FL_EXP_MM", fleetExpMonth);
                    }
                    if (suppNo != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[counter++], "SUP_NBR", suppNo);
                    }
                    if (StringUtil.isNotBlank(vinId))
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[counter++], "VIN_ID", vinId.Trim());
                    }
                    if (StringUtil.isNotBlank(unitno))
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[counter++], "UNIT_NBR", unitno.Trim());
                    }
                    if (StringUtil.isNotBlank(plateno))
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[counter++], "PLATE_NBR", plateno.Trim());
                    }

                    _daoImpl.AddRange(dbCommand, parameters);
                    rs = dbCommand.ExecuteReader();
                    // A single COUNT row is read. A DBNull value becomes 0, and so does a case
                    // where nothing matches, because COUNT returns 0.
                    while (rs.Read())
                    {
                        retValue = (rs["RecordCount"] == DBNull.Value) ? 0 : Convert.ToInt32(rs["RecordCount"]);
                    }
                }
            
            catch (Exception e)
            {
                // The exception is logged whole with the serialized inputs and rethrown wrapped,
                // keeping the original as its inner exception.
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchvehiclesupplementforreprintCabcardCount() -Data[" + SerializationUtil.GiveStringOfParas(inMap) + "] Exception @ " + e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchvehiclesupplementforreprintCabcardCount() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (dbCommand != null)
                    dbCommand.Dispose();
                // The connection is closed last, after the reader and command that use it.
                if (dbConnection != null)
                    dbConnection.Close();
            }
            logger.debug("exiting VehicleSupplementDaoSql.fetchvehiclesupplementforreprintCabcardCount()");
            return retValue;
        }
	 }
}
