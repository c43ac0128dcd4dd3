/*
 * Fetches paged rows of vehicle supplement data for three reprint screens: temporary
 * authorizations, cab cards and vehicle permits. Each method starts from a fixed join over tables
 * under SCHEMA_TRANS. For each supplied filter it appends a condition and counts the parameters
 * that condition needs; -1 marks an unused numeric key and a blank string marks an unused text
 * key. A second pass walks the same filters in the same order to fill a parameter array of that
 * size. The query, connection and parameters then go to _daoImpl.givePaged, and the command it
 * returns fills a new DataSet. On failure each method logs its inputs and rethrows wrapped, and
 * its finally block closes the connection and disposes the command.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;


namespace IRPDataLayer.Standard.Dao
{
	public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {
        /// <summary>
        /// Returns supplement rows that carry a temporary authorization, flagged either on the
        /// vehicle supplement row (A) or on the supplement header (D). TaType chooses extra
        /// conditions: "EXT", "REI" or anything else, including the default empty string.
        /// isInternal set to false limits the rows to authorizations effective today.
        /// </summary>
        public DataSet fetchvehiclesupplementforreprintTA(int CurrentIndex, int BlockSize, String SortExpression, SortDirection SortDirection, int accountNo, short fleetNo, short fleetExpYear, short suppNo, String vinId, String plateNbr, String unitNbr, String TaType = ""
            , bool isInternal = true)
        {

            DataSet ds = new DataSet();

            IDbConnection sourceConnection = null;
            IDbCommand selectCommand = null;
            logger.debug("Entering  in VehicleSupplementDaoSql.fetchvehiclesupplementforreprintTA()");
            string sortDirec = ((SortDirection == SortDirection.ASC) ? "ASC" : "DESC");

            // This dictionary is read only in the catch block, where it is serialized into the
            // fatal log entry so that a failed call records its inputs.
            Dictionary<string, object> Params = new Dictionary<string, object>();
            Params.Add("CurrentIndex", CurrentIndex);
            Params.Add("BlockSize", BlockSize);
            Params.Add("SortExpression", SortExpression);
            Params.Add("SortDirection", SortDirection);

            Params.Add("accountNo", accountNo);
            Params.Add("fleetNo", fleetNo);
            Params.Add("fleetExpYear", fleetExpYear);
            Params.Add("suppNo", suppNo);
            Params.Add("vinId", vinId);
            Params.Add("plateNbr", plateNbr);
            Params.Add("unitNbr", unitNbr);
            IDbDataAdapter Adapter = null;


            try
            {



                // The base join links each vehicle supplement row to its vehicle on VEH_ID plus
                // SEQ_NBR, to its registration on REG_ID, and to its supplement header on the four
                // key columns. The base text also names @ACCOUNT_NBR, @FL_NBR, @FL_EXP_CCYY and
                // @SUP_NBR directly, so those names are the ones the bound parameters must supply.
                string selectQuery = " SELECT A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY,A.FL_EXP_MM,A.SUP_NBR, \r\n                      A.VEH_ID,A.TMP_AUTH_DAYS_NBR,C.UNIT_NBR,C.PLATE_NBR,B.VIN_ID,C.TMP_AUTH_EFF_DT\r\n                      FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_VEH B, " + SCHEMA_TRANS + ".MCS_IR_REG C, " + SCHEMA_TRANS + ".MCS_IR_SUP D \r\n                     WHERE A.VEH_ID = B.VEH_ID \r\n                     AND A.SEQ_NBR=B.SEQ_NBR \r\n                     AND A.REG_ID = C.REG_ID \r\n                     AND A.ACCOUNT_NBR = D.ACCOUNT_NBR \r\n                     AND A.FL_NBR = D.FL_NBR \r\n                     AND A.FL_EXP_CCYY = D.FL_EXP_CCYY \r\n                     AND A.SUP_NBR = D.SUP_NBR \r\n                     AND A.ACCOUNT_NBR = @ACCOUNT_NBR\r\n                     AND A.FL_NBR = @FL_NBR \r\n                     AND A.FL_EXP_CCYY = @FL_EXP_CCYY\r\n                     AND A.SUP_NBR = @SUP_NBR\r\n                     AND (A.TMP_AUTH_F = 'Y' OR D.TMP_AUTH_F = 'Y')\r\n                     AND A.SRVC_TYPE_IND NOT IN('DEV','AXF','AFF','VCF')";
                // Counts how many parameters the appended conditions need; the value sizes the
                // parameter array created later.
                int paramCount = 0;

                Adapter = _daoImpl.CreateIDbDataAdapter();


                // Each numeric key adds its condition only when it isn't -1, and each added
                // condition raises paramCount by one. This block and the binding block below must
                // test the same conditions in the same order, or an index runs past the array or a
                // slot stays unfilled.
                if (accountNo != -1)
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    paramCount++;
                }
                if (fleetNo != -1)
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " A.FL_NBR = @FL_NBR ");
                    paramCount++;
                }
                if (fleetExpYear != -1)
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    paramCount++;
                }
                if (suppNo != -1)
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " A.SUP_NBR = @SUP_NBR ");
                    paramCount++;
                }
                // The text filters use StringUtil.isNotBlank as their test, so null and blank
                // inputs add no condition. The value itself is trimmed only when it is bound.
                if (StringUtil.isNotBlank(vinId))
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " (B.VIN_ID) = ( @VIN_ID) ");
                    paramCount++;

                }

                if (StringUtil.isNotBlank(unitNbr))
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " (C.UNIT_NBR) = ( @UNIT_NBR) ");
                    paramCount++;

                }
                if (StringUtil.isNotBlank(plateNbr))
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " (C.PLATE_NBR) = ( @PLATE_NBR) ");
                    paramCount++;

                }

                // For "EXT", a row also needs a non-NULL TMP_AUTH_NBR and a non-NULL expiry date,
                // and DATEDIFF(DAY, expiry, effective) must be below 30. That value is the
                // effective date minus the expiry date in days: effective Jan 1 and expiry Jan 20
                // gives -19, which passes. These conditions take no parameters, so paramCount
                // doesn't change. "REI" adds nothing.
                if (StringUtil.equalsIgnoreCase(TaType, "EXT"))
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, "  LTRIM(RTRIM(C.TMP_AUTH_NBR)) IS NOT NULL AND C.TMP_AUTH_EXP_DT IS NOT NULL AND DATEDIFF(DAY,C.TMP_AUTH_EXP_DT , C.TMP_AUTH_EFF_DT) < 30");
                }
                else if (StringUtil.equalsIgnoreCase(TaType, "REI"))
                {
                }
                else
                {
                    // Any TaType other than "EXT" or "REI", including the default empty string,
                    // keeps only rows whose trimmed TMP_AUTH_NBR is not NULL.
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, "  LTRIM(RTRIM(C.TMP_AUTH_NBR)) IS NOT NULL ");
                }

                // External callers see only rows whose effective date equals today's date. This
                // condition uses one parameter, which is bound last to match its place in the
                // counting order.
                if (!isInternal)
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, "  C.TMP_AUTH_EFF_DT = @CURRENT_DATE ");
                    paramCount++;
                }


                // The connection is assigned before the command so that the finally block can
                // close it even if creating the command or the parameters throws.
                sourceConnection = _daoImpl.getDatabaseConnection();
                selectCommand = _daoImpl.CreateIDbCommand(sourceConnection, selectQuery);

                // Creates exactly paramCount parameters for the command. For example, accountNo
                // 1234, fleetNo -1 and vinId "ABC" give a count of 2, with slot 0 bound to
                // ACCOUNT_NBR and slot 1 to VIN_ID.
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(selectCommand, paramCount);
                // icount moves forward only when a parameter is bound, so the slots fill densely
                // in counting order.
                int icount = 0;
                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "ACCOUNT_NBR", accountNo);

                }
                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "FL_NBR", fleetNo);

                }

                if (fleetExpYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "FL_EXP_CCYY", fleetExpYear);

                }

                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "SUP_NBR", suppNo);


                }

                // The text values are trimmed before binding, so leading or trailing spaces in the
                // input don't block a match on VIN_ID, UNIT_NBR or PLATE_NBR.
                if (StringUtil.isNotBlank(vinId))
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "VIN_ID", vinId.Trim());
                }

                if (StringUtil.isNotBlank(unitNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "UNIT_NBR", unitNbr.Trim());
                }

                if (StringUtil.isNotBlank(plateNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "PLATE_NBR", plateNbr.Trim());
                }

                if (!isInternal)
                {
                    // DateTime.Now.Date is the current local date at midnight, and it is compared
                    // for equality with TMP_AUTH_EFF_DT.
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "CURRENT_DATE", DateTime.Now.Date);
                }

                // givePaged receives the finished query text, the bound parameters, CurrentIndex
                // and BlockSize, and returns the command that the adapter runs. The remaining
                // arguments are passed as two empty strings and zero.
                Adapter.SelectCommand = _daoImpl.givePaged(sourceConnection, commandParameters, selectQuery,
                    CurrentIndex, BlockSize, "", "", 0);


                // Fill runs the paged command and loads its result into the new DataSet. A search
                // that matches nothing still returns this DataSet.
                Adapter.Fill(ds);

            }
            catch (Exception ex)
            {
                // The log entry records the serialized inputs together with the full exception.
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchvehiclesupplementforreprintTA() -Data[" + SerializationUtil.GiveStringOfParas(Params) + "] Exception @ " + ex);
                // The rethrow keeps the original exception as the inner exception and puts its
                // message after the method name.
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchvehiclesupplementforreprintTA() @ " + ex.Message, ex);

            }
            finally
            {

                // The connection is closed whether the query succeeded or threw, and the command
                // is disposed after it. The null checks cover failures that happen before either
                // object is created.
                if (sourceConnection != null)
                    sourceConnection.Close();
                if (selectCommand != null)
                    selectCommand.Dispose();
            }
            logger.debug("exiting VehicleSupplementDaoSql.fetchvehiclesupplementforreprintTA()");


            // The DataSet is returned only on success, because every failure path rethrows.
            return ds;
        }


        /// <summary>
        /// Sql Query to Fetch fetchvehiclesupplementforreprintCabcard details for reprint in Fleet
        /// </summary>
        public DataSet fetchvehiclesupplementforreprintCabcard(int CurrentIndex, int BlockSize, String SortExpression, SortDirection SortDirection, int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, String vinId, String unitno, String plateno)
        {

            // Returns vehicle supplement rows with an issued cab card for fleet reprint. It
            // applies the same -1 and blank-string filter rules as the temporary authorization
            // method, and it adds an optional fleet expiration month.
            DataSet ds = new DataSet();

            IDbConnection sourceConnection = null;
            IDbCommand selectCommand = null;
            logger.debug("Entering  in VehicleSupplementDaoSql.fetchvehiclesupplementforreprintCabcard()");
            string sortDirec = ((SortDirection == SortDirection.ASC) ? "ASC" : "DESC");

            // As in the other methods, this dictionary exists only so that the catch block can log
            // the call's inputs.
            Dictionary<string, object> Params = new Dictionary<string, object>();
            Params.Add("CurrentIndex", CurrentIndex);
            Params.Add("BlockSize", BlockSize);
            Params.Add("SortExpression", SortExpression);
            Params.Add("SortDirection", SortDirection);
            Params.Add("accountNo", accountNo);
            Params.Add("fleetNo", fleetNo);
            Params.Add("fleetExpYear", fleetExpYear);
            Params.Add("fleetExpMonth", fleetExpMonth);
            Params.Add("suppNo", suppNo);
            Params.Add("vinId", vinId);
            Params.Add("plateNbr", plateno);
            Params.Add("unitNbr", unitno);

            try
            {

                // Unlike the temporary authorization query, this join also goes through
                // MCS_IR_FL_VEH. It keeps only fleet vehicles with status 'A', supplement rows
                // with NEW_PLATE_F 'A', and registrations whose CAB_CARD_ISSUE_DT is set. The
                // supplement header is matched on five keys, including the expiration month. It
                // returns STKR_ASSIGN_F and SUP_TYPE_IND alongside the vehicle identifiers. Only
                // three service type codes are excluded here.
                string selectQuery = @"SELECT A.FL_EXP_MM,A.SUP_NBR,C.UNIT_NBR,C.PLATE_NBR, SUP.SUP_TYPE_IND,
                        B.VIN_ID,A.VEH_ID,A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY,A.STKR_ASSIGN_F
                        FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_VEH B, " + SCHEMA_TRANS + ".MCS_IR_REG C, " + SCHEMA_TRANS + ".MCS_IR_FL_VEH E , " + SCHEMA_TRANS + @".MCS_IR_SUP SUP
                        WHERE A.VEH_ID = B.VEH_ID 
                        AND A.SEQ_NBR=B.SEQ_NBR 
                        AND A.REG_ID = C.REG_ID 
                        AND A.ACCOUNT_NBR = E.ACCOUNT_NBR 
                        AND A.FL_NBR = E.FL_NBR 
                        AND A.FL_EXP_CCYY = E.FL_EXP_CCYY 
                        AND A.VEH_ID = E.VEH_ID
                        AND SUP.ACCOUNT_NBR=A.ACCOUNT_NBR
                        AND SUP.FL_NBR=A.FL_NBR
                        AND SUP.FL_EXP_CCYY=A.FL_EXP_CCYY
                        AND SUP.FL_EXP_MM=A.FL_EXP_MM
                        AND SUP.SUP_NBR=A.SUP_NBR
                        AND E.VEH_STATUS_IND = 'A' 
                        AND (A.NEW_PLATE_F = 'A' )
                        AND A.SRVC_TYPE_IND NOT IN('DEV','AXF','AFF')
                        AND C.CAB_CARD_ISSUE_DT IS NOT NULL";

                // paramCount starts at zero; the base query needs no parameters, so the count
                // comes only from the optional filters below.
                int paramCount = 0;
                IDbDataAdapter Adapter = null;

                Adapter = _daoImpl.CreateIDbDataAdapter();


                if (accountNo != -1)
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    paramCount++;
                }
                if (fleetNo != -1)
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " A.FL_NBR = @FL_NBR ");
                    paramCount++;
                }

                if (fleetExpYear != -1)
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    paramCount++;
                }
                // The month filter sits between the year filter and the supplement number filter.
                // Its binding in the second pass must sit in the same position.
                if (fleetExpMonth != -1)
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " A.FL_EXP_MM = @FL_EXP_MM ");
                    paramCount++;
                }
                if (suppNo != -1)
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " A.SUP_NBR = @SUP_NBR ");
                    paramCount++;
                }

                if (StringUtil.isNotBlank(vinId))
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " (B.VIN_ID) = ( @VIN_ID) ");
                    paramCount++;

                }
                if (StringUtil.isNotBlank(unitno))
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " (C.UNIT_NBR) = ( @UNIT_NBR) ");
                    paramCount++;

                }
                if (StringUtil.isNotBlank(plateno))
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " (C.PLATE_NBR) = ( @PLATE_NBR) ");
                    paramCount++;

                }




                // From here on the flow matches the temporary authorization method: the connection
                // and command are created, then a parameter array of exactly paramCount slots.
                sourceConnection = _daoImpl.getDatabaseConnection();
                selectCommand = _daoImpl.CreateIDbCommand(sourceConnection, selectQuery);

                // The maximum size is eight parameters, when all five numeric keys are set and all
                // three text filters are non-blank.
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(selectCommand, paramCount);
                int icount = 0;
                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "ACCOUNT_NBR", accountNo);

                }
                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "FL_NBR", fleetNo);

                }

                if (fleetExpYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "FL_EXP_CCYY", fleetExpYear);

                }

                // This binding takes the slot counted for the month filter, after FL_EXP_CCYY and
                // before SUP_NBR, which keeps the slots in the order they were counted.
                if (fleetExpMonth != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "FL_EXP_MM", fleetExpMonth);

                }
                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "SUP_NBR", suppNo);


                }

                if (StringUtil.isNotBlank(vinId))
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "VIN_ID", vinId.Trim());
                }
                if (StringUtil.isNotBlank(unitno))
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "UNIT_NBR", unitno.Trim());
                }
                if (StringUtil.isNotBlank(plateno))
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "PLATE_NBR", plateno.Trim());
                }
                // Paging is handled entirely by givePaged through CurrentIndex and BlockSize. The
                // query text passed here carries no ORDER BY of its own.
                Adapter.SelectCommand = _daoImpl.givePaged(sourceConnection, commandParameters, selectQuery,
                    CurrentIndex, BlockSize, "", "", 0);


                // Fill loads the paged result into the DataSet created at the start of the method.
                Adapter.Fill(ds);

            }
            catch (Exception ex)
            {
                // On failure the serialized inputs are logged, including fleetExpMonth and the
                // unit and plate numbers under their logged names.
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchvehiclesupplementforreprintCabcard() -Data[" + SerializationUtil.GiveStringOfParas(Params) + "] Exception @ " + ex);
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchvehiclesupplementforreprintCabcard() @ " + ex.Message, ex);

            }
            finally
            {

                // The finally block closes the connection and disposes the command in that order,
                // matching the other two methods.
                if (sourceConnection != null)
                    sourceConnection.Close();
                if (selectCommand != null)
                    selectCommand.Dispose();
            }
            logger.debug("exiting VehicleSupplementDaoSql.fetchvehiclesupplementforreprintCabcard()");


            return ds;
        }

        /// <summary>
        /// Sql Query to Fetch fetchVehicleforReprintVehiclePermit details for reprint vehicle permit in Fleet
        /// </summary>
        public DataSet fetchVehicleforReprintVehiclePermit(int CurrentIndex, int BlockSize, String SortExpression, SortDirection SortDirection, int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, String vinId, String unitno, String plateno)
        {

            // Returns vehicle supplement rows for a vehicle permit reprint, including the
            // registration's title number. Its filters work like those of the cab card method.
            DataSet ds = new DataSet();

            IDbConnection sourceConnection = null;
            IDbCommand selectCommand = null;
            logger.debug("Entering  in VehicleSupplementDaoSql.fetchVehicleforReprintVehiclePermit()");
            string sortDirec = ((SortDirection == SortDirection.ASC) ? "ASC" : "DESC");

            Dictionary<string, object> Params = new Dictionary<string, object>();
            Params.Add("CurrentIndex", CurrentIndex);
            Params.Add("BlockSize", BlockSize);
            Params.Add("SortExpression", SortExpression);
            Params.Add("SortDirection", SortDirection);
            Params.Add("accountNo", accountNo);
            Params.Add("fleetNo", fleetNo);
            Params.Add("fleetExpYear", fleetExpYear);
            Params.Add("fleetExpMonth", fleetExpMonth);
            Params.Add("suppNo", suppNo);
            Params.Add("vinId", vinId);
            Params.Add("plateNbr", plateno);
            Params.Add("unitNbr", unitno);

            try
            {

                // This query joins only the supplement, vehicle and registration tables. It has no
                // supplement header, fleet vehicle status or cab card conditions, so every
                // non-excluded service type row that matches the filters is returned. If every
                // filter is -1 or blank, the result is the whole join, limited only by paging.
                string selectQuery = @"SELECT A.FL_EXP_MM,A.SUP_NBR,C.UNIT_NBR,C.PLATE_NBR,B.VIN_ID,A.VEH_ID,
                            A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY, C.TITLE_NBR  
                            FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_VEH B," + SCHEMA_TRANS + @".MCS_IR_REG C 
                            WHERE A.VEH_ID = B.VEH_ID 
                            AND A.SEQ_NBR=B.SEQ_NBR 
                            AND A.REG_ID = C.REG_ID 
                            AND A.SRVC_TYPE_IND NOT IN('DEV','AXF','AFF')";


                int paramCount = 0;
                IDbDataAdapter Adapter = null;

                Adapter = _daoImpl.CreateIDbDataAdapter();


                // The optional filters follow the same order as in the cab card method: account,
                // fleet, year, month, supplement, VIN, unit, plate.
                if (accountNo != -1)
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    paramCount++;
                }
                if (fleetNo != -1)
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " A.FL_NBR = @FL_NBR ");
                    paramCount++;
                }

                if (fleetExpYear != -1)
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    paramCount++;
                }
                if (fleetExpMonth != -1)
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " A.FL_EXP_MM = @FL_EXP_MM ");
                    paramCount++;
                }
                if (suppNo != -1)
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " A.SUP_NBR = @SUP_NBR ");
                    paramCount++;
                }

                if (StringUtil.isNotBlank(vinId))
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " (B.VIN_ID) = ( @VIN_ID) ");
                    paramCount++;

                }
                if (StringUtil.isNotBlank(unitno))
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " (C.UNIT_NBR) = ( @UNIT_NBR) ");
                    paramCount++;

                }
                if (StringUtil.isNotBlank(plateno))
                {
                    selectQuery = ConcateSqlQueryUtil.concateSqlQuery(selectQuery, " (C.PLATE_NBR) = ( @PLATE_NBR) ");
                    paramCount++;

                }




                sourceConnection = _daoImpl.getDatabaseConnection();
                selectCommand = _daoImpl.CreateIDbCommand(sourceConnection, selectQuery);

                // The array is sized from paramCount, and icount fills it in the same order the
                // conditions were counted.
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(selectCommand, paramCount);
                int icount = 0;
                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "ACCOUNT_NBR", accountNo);

                }
                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "FL_NBR", fleetNo);

                }

                if (fleetExpYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "FL_EXP_CCYY", fleetExpYear);

                }

                if (fleetExpMonth != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "FL_EXP_MM", fleetExpMonth);

                }
                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "SUP_NBR", suppNo);


                }

                if (StringUtil.isNotBlank(vinId))
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "VIN_ID", vinId.Trim());
                }
                if (StringUtil.isNotBlank(unitno))
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "UNIT_NBR", unitno.Trim());
                }
                if (StringUtil.isNotBlank(plateno))
                {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[icount++], "PLATE_NBR", plateno.Trim());
                }
                // The paged command from givePaged becomes the adapter's select command, with the
                // same paging arguments as the other two methods.
                Adapter.SelectCommand = _daoImpl.givePaged(sourceConnection, commandParameters, selectQuery,
                    CurrentIndex, BlockSize, "", "", 0);


                Adapter.Fill(ds);

            }
            catch (Exception ex)
            {
                // The failure is logged with the serialized inputs, then rethrown wrapped with
                // this method's name, with the original exception kept as the inner exception.
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleforReprintVehiclePermit() -Data[" + SerializationUtil.GiveStringOfParas(Params) + "] Exception @ " + ex);
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleforReprintVehiclePermit() @ " + ex.Message, ex);

            }
            finally
            {

                // The connection is closed even when Fill or the query building throws.
                if (sourceConnection != null)
                    sourceConnection.Close();
                if (selectCommand != null)
                    selectCommand.Dispose();
            }
            logger.debug("exiting VehicleSupplementDaoSql.fetchVehicleforReprintVehiclePermit()");


            // The filled DataSet goes back to the caller, and it has no rows when the filters
            // match nothing.
            return ds;
        }

    }
}
