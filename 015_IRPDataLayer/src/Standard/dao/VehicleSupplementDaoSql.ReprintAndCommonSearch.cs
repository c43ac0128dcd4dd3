/*
 * Looks up vehicle supplement rows joined to vehicle and registration data, either as lists of
 * matches or as one supplement for a given vehicle. Three methods build their SQL from a fixed
 * base. They add optional equality conditions and count how many they added. They then create a
 * parameter array of that size and fill it by repeating the same tests in the same order. Two
 * other methods bind a fixed set of named parameters to stored query constants and map only the
 * first row with rsToDto. Each method gets its own connection from _daoImpl, closes it in finally,
 * and rethrows any failure as a new Exception that wraps the original.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {

        /// <summary>
        /// Finds supplements whose cab card can be reprinted. It returns an empty array when no row
        /// matches and rethrows any failure wrapped in a new Exception.
        /// </summary>
        public VehicleSelectionDto[] fetchvehiclesupplementforreprintCabcard(short suppNo, int accountNo, short fleetNo, short fleetExpCcyy, short fleetExpMonth, string plateno, string vinId, string unitno)
        {            
            // A result list that is never added to becomes an empty array on return, so callers
            // get a zero-length array, not null, when nothing matches.
            logger.debug("Entering VehicleSupplementDaoSql.fetchvehiclesupplementforreprintCabcard()");
            
            // The connection, command and reader are declared before try so that finally can reach
            // them. They stay null if getDatabaseConnection or ExecuteReader throws first, which
            // is why finally tests each one for null.
            IDbConnection connection = null;
            IDbCommand cmdSelect = null;
            IDataReader reader = null;
            // iParamCount is the number of optional conditions added to the text. When every
            // numeric argument is -1 and every string is blank it stays 0, and 0 is the size
            // passed to CreateIDbDataParameter.
            int iParamCount = 0;
            IList<VehicleSelectionDto> list = new List<VehicleSelectionDto>();

            // These values are only written to the log on failure. They are not bound to the
            // query.
            Dictionary<string, object> paramValueMap = new Dictionary<string, object>();

            // Only the five numeric arguments go into the map. vinId, unitno and plateno are not
            // added, so a failure log shows the numbers, including any -1 that means no filter,
            // but not the string filters.
            paramValueMap.Add("supNo", suppNo);
            paramValueMap.Add("accountNbr", accountNo);
            paramValueMap.Add("fleetNo", fleetNo);
            paramValueMap.Add("fleetExpCcyy", fleetExpCcyy);
            paramValueMap.Add("fleetExpMonth", fleetExpMonth);
            // Query building, binding and row reading all sit inside one try, so a failure at any
            // of these steps takes the same log-and-rethrow path.
            try
            {

                // Only active fleet vehicles (VEH_STATUS_IND 'A') on supplements with NEW_PLATE_F
                // 'A' are returned. A cab card issue date is required, and service types DEV, AXF
                // and AFF are always excluded.
                string strBaseSelect = "SELECT A.FL_EXP_MM,A.SUP_NBR,C.UNIT_NBR,C.PLATE_NBR,B.VIN_ID,A.VEH_ID,A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY,A.STKR_ASSIGN_F \r\n                        FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_VEH B, " + SCHEMA_TRANS + ".MCS_IR_REG C, " + SCHEMA_TRANS + ".MCS_IR_FL_VEH E \r\n                        WHERE A.VEH_ID = B.VEH_ID \r\n                        AND A.SEQ_NBR=B.SEQ_NBR \r\n                        AND A.REG_ID = C.REG_ID \r\n                        AND A.ACCOUNT_NBR = E.ACCOUNT_NBR \r\n                        AND A.FL_NBR = E.FL_NBR \r\n                        AND A.FL_EXP_CCYY = E.FL_EXP_CCYY \r\n                        AND A.VEH_ID = E.VEH_ID                        \r\n                        AND E.VEH_STATUS_IND = 'A'\r\n                        AND (A.NEW_PLATE_F = 'A' )\r\n                        AND A.SRVC_TYPE_IND NOT IN('DEV','AXF','AFF')\r\n                        AND C.CAB_CARD_ISSUE_DT IS NOT NULL";


                // A value of -1 for a numeric argument means no filter on that column. Each added
                // condition raises iParamCount, which later sizes the parameter array.
                if (accountNo != -1)
                {
                    // Example: accountNo 500, fleetNo 3, the other numeric arguments -1, vinId "
                    // X1 ", unitno null and plateno "" add three conditions (ACCOUNT_NBR, FL_NBR,
                    // VIN_ID), so iParamCount ends at 3.
                    strBaseSelect = ConcateSqlQueryUtil.concateSqlQuery(strBaseSelect, " A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    iParamCount++;
                }

                // Because -1 is the no-filter marker, a fleet number of -1 itself can never be
                // searched for. The same holds for each numeric filter below.
                if (fleetNo != -1)
                {
                    strBaseSelect = ConcateSqlQueryUtil.concateSqlQuery(strBaseSelect, " A.FL_NBR = @FL_NBR ");
                    iParamCount++;
                }

                if (fleetExpCcyy != -1)
                {
                    strBaseSelect = ConcateSqlQueryUtil.concateSqlQuery(strBaseSelect, " A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    iParamCount++;
                }

                if (fleetExpMonth != -1)
                {
                    strBaseSelect = ConcateSqlQueryUtil.concateSqlQuery(strBaseSelect, " A.FL_EXP_MM = @FL_EXP_MM ");
                    iParamCount++;
                }

                // The supplement number filter is tested last among the numbers. The binding
                // section keeps that position so that its slot index matches.
                if (suppNo != -1)
                {
                    strBaseSelect = ConcateSqlQueryUtil.concateSqlQuery(strBaseSelect, " A.SUP_NBR = @SUP_NBR ");
                    iParamCount++;
                }

                // Null, empty or whitespace-only strings add no condition. The value bound below
                // is trimmed.
                if (StringUtil.isNotBlank(vinId))
                {
                    strBaseSelect = ConcateSqlQueryUtil.concateSqlQuery(strBaseSelect, " B.VIN_ID = @VIN_ID ");
                    iParamCount++;
                }


                // The unit number and plate number conditions are on C, the registration table,
                // while VIN_ID is on B. The alias must match the table the join brings in.
                if (StringUtil.isNotBlank(unitno))
                {
                    strBaseSelect = ConcateSqlQueryUtil.concateSqlQuery(strBaseSelect, " C.UNIT_NBR = @UNIT_NBR ");
                    iParamCount++;
                }

                if (StringUtil.isNotBlank(plateno))
                {
                    strBaseSelect = ConcateSqlQueryUtil.concateSqlQuery(strBaseSelect, " C.PLATE_NBR = @PLATE_NBR ");
                    iParamCount++;
                }

                // iParamIndex fills the array in the same order the conditions were added. The
                // if-tests below must match the ones above in number, so that each slot of the
                // array is filled.
                int iParamIndex = 0;

                // The connection is obtained only after the text is final, because the command is
                // created from the finished string and later conditions cannot be added to it.
                connection = _daoImpl.getDatabaseConnection();
                cmdSelect = _daoImpl.CreateIDbCommand(connection, strBaseSelect);

                // In the example above, three slots are created and filled in order: slot 0
                // ACCOUNT_NBR 500, slot 1 FL_NBR 3, slot 2 VIN_ID "X1".
                IDbDataParameter[] fleetsParam = _daoImpl.CreateIDbDataParameter(cmdSelect, iParamCount);

                if (accountNo != -1)
                {
                    // The name passed here has no @ prefix, while the SQL text uses @ACCOUNT_NBR.
                    // Each name here must stay spelled like its placeholder.
                    _daoImpl.PopulateIDbDataParameter(fleetsParam[iParamIndex++], "ACCOUNT_NBR", accountNo);
                }

                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(fleetsParam[iParamIndex++], "FL_NBR", fleetNo);
                }

                if (fleetExpCcyy != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(fleetsParam[iParamIndex++], "FL_EXP_CCYY", fleetExpCcyy);
                }

                if (fleetExpMonth != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(fleetsParam[iParamIndex++], "FL_EXP_MM", fleetExpMonth);
                }

                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(fleetsParam[iParamIndex++], "SUP_NBR", suppNo);
                }

                if (StringUtil.isNotBlank(vinId))
                {
                    // Trim is reached only after isNotBlank passed, so vinId is not null here.
                    // Trimming the bound value means surrounding spaces in the input never take
                    // part in the match.
                    _daoImpl.PopulateIDbDataParameter(fleetsParam[iParamIndex++], "VIN_ID", vinId.Trim());
                }

                if (StringUtil.isNotBlank(unitno))
                {
                    _daoImpl.PopulateIDbDataParameter(fleetsParam[iParamIndex++], "UNIT_NBR", unitno.Trim());
                }

                if (StringUtil.isNotBlank(plateno))
                {
                    _daoImpl.PopulateIDbDataParameter(fleetsParam[iParamIndex++], "PLATE_NBR", plateno.Trim());
                }

                // The parameters are attached only after every slot is filled. ExecuteReader then
                // runs the command with all of them in place.
                _daoImpl.AddRange(cmdSelect, fleetsParam);
                reader = cmdSelect.ExecuteReader();

                VehicleSelectionDto objSelectionDto = null;
                // Each row becomes one dto. STKR_ASSIGN_F is read here because this query selects
                // it.
                while (reader.Read())
                {
                    // A new dto is created for each row, so each list entry is a separate object
                    // and not one instance overwritten.
                    objSelectionDto = new VehicleSelectionDto();
                    // Columns are read by name, so changing the order of the SELECT list does not
                    // affect this mapping. Dropping a column from the SELECT list would, though.
                    objSelectionDto.FltExpMonth = _daoImpl.getShortValue(reader, "FL_EXP_MM");
                    objSelectionDto.SuppNo = _daoImpl.getShortValue(reader, "SUP_NBR");
                    objSelectionDto.UnitNo = _daoImpl.getStringValue(reader, "UNIT_NBR");
                    objSelectionDto.PlateNo = _daoImpl.getStringValue(reader, "PLATE_NBR");
                    objSelectionDto.Vin = _daoImpl.getStringValue(reader, "VIN_ID");
                    objSelectionDto.VehicleId = _daoImpl.getIntValue(reader, "VEH_ID");
                    objSelectionDto.AccountNo = _daoImpl.getIntValue(reader, "ACCOUNT_NBR");
                    objSelectionDto.FleetNo = _daoImpl.getShortValue(reader, "FL_NBR");
                    objSelectionDto.FltExpYear = _daoImpl.getShortValue(reader, "FL_EXP_CCYY");
                    // Of the two reprint searches, only this one fills StickerAssignF.
                    objSelectionDto.StickerAssignF = _daoImpl.getStringValue(reader, "STKR_ASSIGN_F");
                    list.Add(objSelectionDto);
                }
                
            }
            catch (Exception e)
            {
                // The log text combines the numeric inputs from paramValueMap with the original
                // message. The full exception is also passed to logger.fatal.
                logger.fatal("Exception occured in FleetVehicleDaoDb2sp.fetchvehiclesupplementforreprintCabcard()" +
                                   "-Data[" + SerializationUtil.GiveStringOfParas(paramValueMap) + "]" + e.Message, e);
                // The new Exception keeps e as its InnerException, so callers can still reach the
                // original error and its stack trace.
                throw new Exception("Exception @ FleetVehicleDaoDb2sp.fetchvehiclesupplementforreprintCabcard() @ "
                + e.Message, e);
            }
            finally
            {
                // The connection is closed before the reader. Both null checks allow for a failure
                // that happened before either was assigned.
                if (connection != null)
                    connection.Close();
                if (reader != null)
                    reader.Close();
            }
            
            // This debug line runs only on success, because the catch block always throws.
            logger.debug("Exiting FleetVehicleDaoDb2sp.fetchvehiclesupplementforreprintCabcard()");
            
            // ToArray copies the collected rows into a new array in the order the reader returned
            // them. No ORDER BY is given, so that order is whatever the database produces.
            return list.ToArray();
        }

        /// <summary>
        /// Same search as the cab card reprint, without the fleet vehicle join. It has no
        /// NEW_PLATE_F, status or cab card date filter, so it can return more rows.
        /// </summary>
        public VehicleSelectionDto[] fetchVehicleforReprintVehiclePermit(short suppNo, int accountNo, short fleetNo, short fleetExpCcyy, short fleetExpMonth, string plateno, string vinId, string unitno)
        {            
           // This method uses the same build, count, bind and read steps as the cab card search,
           // over three tables (A, B, C) instead of four.
           logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleforReprintVehiclePermit()");
            
            IDbConnection connection = null;
            IDbCommand cmdSelect = null;
            IDataReader reader = null;
            int iParamCount = 0;
            IList<VehicleSelectionDto> list = new List<VehicleSelectionDto>();

            // As in the cab card search, the map holds only the numeric arguments and is used only
            // for the failure log.
            Dictionary<string, object> paramValueMap = new Dictionary<string, object>();

            paramValueMap.Add("supNo", suppNo);
            paramValueMap.Add("accountNbr", accountNo);
            paramValueMap.Add("fleetNo", fleetNo);
            paramValueMap.Add("fleetExpCcyy", fleetExpCcyy);
            paramValueMap.Add("fleetExpMonth", fleetExpMonth);
            try
            {

                // Only the DEV, AXF and AFF service type exclusion narrows this base query. The
                // optional conditions below are added to it.
                string strBaseSelect = "SELECT A.FL_EXP_MM,A.SUP_NBR,C.UNIT_NBR,C.PLATE_NBR,B.VIN_ID,A.VEH_ID,A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY \r\n                        FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_VEH B, " + SCHEMA_TRANS + ".MCS_IR_REG C \r\n                        WHERE A.VEH_ID = B.VEH_ID \r\n                        AND A.SEQ_NBR=B.SEQ_NBR \r\n                        AND A.REG_ID = C.REG_ID \r\n                        AND A.SRVC_TYPE_IND NOT IN('DEV','AXF','AFF')";


                // The filters and their order are the same as in
                // fetchvehiclesupplementforreprintCabcard, so the same arguments produce the same
                // set of placeholders and bound values.
                if (accountNo != -1)
                {
                    strBaseSelect = ConcateSqlQueryUtil.concateSqlQuery(strBaseSelect, " A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    iParamCount++;
                }

                if (fleetNo != -1)
                {
                    strBaseSelect = ConcateSqlQueryUtil.concateSqlQuery(strBaseSelect, " A.FL_NBR = @FL_NBR ");
                    iParamCount++;
                }

                if (fleetExpCcyy != -1)
                {
                    strBaseSelect = ConcateSqlQueryUtil.concateSqlQuery(strBaseSelect, " A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    iParamCount++;
                }

                if (fleetExpMonth != -1)
                {
                    strBaseSelect = ConcateSqlQueryUtil.concateSqlQuery(strBaseSelect, " A.FL_EXP_MM = @FL_EXP_MM ");
                    iParamCount++;
                }

                if (suppNo != -1)
                {
                    strBaseSelect = ConcateSqlQueryUtil.concateSqlQuery(strBaseSelect, " A.SUP_NBR = @SUP_NBR ");
                    iParamCount++;
                }

                // A blank vinId adds no condition here and is also skipped when binding, so slot
                // counts stay equal for null, empty or whitespace-only input.
                if (StringUtil.isNotBlank(vinId))
                {
                    strBaseSelect = ConcateSqlQueryUtil.concateSqlQuery(strBaseSelect, " B.VIN_ID = @VIN_ID ");
                    iParamCount++;
                }


                if (StringUtil.isNotBlank(unitno))
                {
                    strBaseSelect = ConcateSqlQueryUtil.concateSqlQuery(strBaseSelect, " C.UNIT_NBR = @UNIT_NBR ");
                    iParamCount++;
                }

                if (StringUtil.isNotBlank(plateno))
                {
                    strBaseSelect = ConcateSqlQueryUtil.concateSqlQuery(strBaseSelect, " C.PLATE_NBR = @PLATE_NBR ");
                    iParamCount++;
                }

                // iParamIndex starts at 0 and rises by one for each value bound. After the last
                // test it equals iParamCount.
                int iParamIndex = 0;

                // The connection is opened only after the full SQL text is built, since the
                // command is created from it.
                connection = _daoImpl.getDatabaseConnection();
                cmdSelect = _daoImpl.CreateIDbCommand(connection, strBaseSelect);

                // The array length equals the number of conditions added above. Adding a filter in
                // one place without the other leaves the slots and the placeholders out of step.
                IDbDataParameter[] fleetsParam = _daoImpl.CreateIDbDataParameter(cmdSelect, iParamCount);

                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(fleetsParam[iParamIndex++], "ACCOUNT_NBR", accountNo);
                }

                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(fleetsParam[iParamIndex++], "FL_NBR", fleetNo);
                }

                if (fleetExpCcyy != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(fleetsParam[iParamIndex++], "FL_EXP_CCYY", fleetExpCcyy);
                }

                if (fleetExpMonth != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(fleetsParam[iParamIndex++], "FL_EXP_MM", fleetExpMonth);
                }

                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(fleetsParam[iParamIndex++], "SUP_NBR", suppNo);
                }

                if (StringUtil.isNotBlank(vinId))
                {
                    // Only the bound value is trimmed. The column itself is compared as stored, so
                    // trailing spaces kept in VIN_ID would not match.
                    _daoImpl.PopulateIDbDataParameter(fleetsParam[iParamIndex++], "VIN_ID", vinId.Trim());
                }

                if (StringUtil.isNotBlank(unitno))
                {
                    _daoImpl.PopulateIDbDataParameter(fleetsParam[iParamIndex++], "UNIT_NBR", unitno.Trim());
                }

                if (StringUtil.isNotBlank(plateno))
                {
                    _daoImpl.PopulateIDbDataParameter(fleetsParam[iParamIndex++], "PLATE_NBR", plateno.Trim());
                }

                // All slots are filled before AddRange attaches them to the command.
                _daoImpl.AddRange(cmdSelect, fleetsParam);
                reader = cmdSelect.ExecuteReader();

                // STKR_ASSIGN_F is not selected by this query, so StickerAssignF stays unset.
                VehicleSelectionDto objSelectionDto = null;
                while (reader.Read())
                {
                    // Each row gets its own dto, and the fields are read by column name.
                    objSelectionDto = new VehicleSelectionDto();
                    objSelectionDto.FltExpMonth = _daoImpl.getShortValue(reader, "FL_EXP_MM");
                    objSelectionDto.SuppNo = _daoImpl.getShortValue(reader, "SUP_NBR");
                    objSelectionDto.UnitNo = _daoImpl.getStringValue(reader, "UNIT_NBR");
                    objSelectionDto.PlateNo = _daoImpl.getStringValue(reader, "PLATE_NBR");
                    objSelectionDto.Vin = _daoImpl.getStringValue(reader, "VIN_ID");
                    objSelectionDto.VehicleId = _daoImpl.getIntValue(reader, "VEH_ID");
                    objSelectionDto.AccountNo = _daoImpl.getIntValue(reader, "ACCOUNT_NBR");
                    objSelectionDto.FleetNo = _daoImpl.getShortValue(reader, "FL_NBR");
                    // FL_EXP_CCYY is mapped to FltExpYear and FL_EXP_MM to FltExpMonth. The same
                    // pairing is used in the cab card search.
                    objSelectionDto.FltExpYear = _daoImpl.getShortValue(reader, "FL_EXP_CCYY");
                    list.Add(objSelectionDto);
                }

            }
            catch (Exception e)
            {
                // The failure is logged with the numeric inputs and then rethrown, wrapped, with
                // the original as the inner exception.
                logger.fatal("Exception occured in FleetVehicleDaoDb2sp.fetchVehicleforReprintVehiclePermit()" +
                                   "-Data[" + SerializationUtil.GiveStringOfParas(paramValueMap) + "]" + e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoDb2sp.fetchVehicleforReprintVehiclePermit() @ "
                + e.Message, e);
            }
            finally
            {
                // Both objects are checked for null because the failure may come before
                // getDatabaseConnection or ExecuteReader returned.
                if (connection != null)
                    connection.Close();
                if (reader != null)
                    reader.Close();
            }
            
            logger.debug("Exiting FleetVehicleDaoDb2sp.fetchVehicleforReprintVehiclePermit()");
            
            // With no matching row, the result is a zero-length array.
            return list.ToArray();
        }

        /// <summary>
        /// Paged, sorted search over supplements joined to their supplement header (D). totalCount
        /// is in and out. Pass -1 to have it computed; any other value is used as is for paging.
        /// </summary>
        public DataSet commonSearchVehicleSupp(int accountNo, short fleetNo, short fleetExpYear, short suppNo, int weightGrpNo, string vinId, string plateNbr, string titleNbr, string unitNo, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            // This method returns a DataSet filled by an adapter instead of a dto array, and it
            // lets the caller choose the sort and the page.
            logger.debug("Entering in FleetVehicleDaoDb2sp.commonSearchVehicleSupp()");
            
            // In finally, cmdSelect is disposed here as well as the connection being closed. The
            // adapter is never disposed.
            IDbConnection connection = null;
            IDbCommand cmdSelect = null;
            IDbDataAdapter adapter = null;
           
            // Any direction other than ASC sorts descending.
            string strOrderBy = (SortDirection == SortDirection.ASC ? "ASC" : "DESC");
            // dsResultSet exists from the start, but because the catch rethrows, it is returned
            // only after a successful Fill.
            DataSet dsResultSet = new DataSet();
            // The SELECT list is kept apart from the FROM text, so the two parts are joined only
            // once the conditions and ORDER BY are in place.
            string strBaseSelect = " SELECT A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY,A.FL_EXP_MM,A.SUP_NBR,A.VEH_ID,B.VIN_ID,B.PHX_VEH_ID, C.UNIT_NBR ,D.SUP_STAT_IND,A.SRVC_TYPE_IND,C.PLATE_NBR,A.SRVC_TRANS_ID ";
            // The optional conditions are added to the FROM/WHERE part, not to the SELECT list, so
            // the ORDER BY can be put after them.
            string strBaseFrom = " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A," + SCHEMA_TRANS + ".MCS_IR_VEH B, " + SCHEMA_TRANS + ".MCS_IR_REG C ," + SCHEMA_TRANS + ".MCS_IR_SUP D \r\n               WHERE  A.VEH_ID \t= B.VEH_ID   \r\n                AND  A.SEQ_NBR\t= B.SEQ_NBR \r\n                AND  A.REG_ID\t= C.REG_ID  \r\n                AND  A.ACCOUNT_NBR = D.ACCOUNT_NBR \r\n                    AND  A.FL_NBR = D.FL_NBR \r\n                      AND  A.FL_EXP_CCYY = D.FL_EXP_CCYY \r\n                        AND  A.FL_EXP_MM = D.FL_EXP_MM \r\n                          AND  A.SUP_NBR = D.SUP_NBR ";

            try
            {
                // iParamCount counts both the conditions added to strBaseFrom and the slots needed
                // by the count query and the page command.
                int iParamCount = 0;
                // The adapter is created before any SQL exists. Its SelectCommand is assigned
                // later from givePaged.
                adapter = _daoImpl.CreateIDbDataAdapter();

                // Unlike the reprint searches, this one has no month filter but does have
                // weightGrpNo and titleNbr. The tests below must keep this set and order.
                if (accountNo != -1)
                {
                    strBaseFrom = ConcateSqlQueryUtil.concateSqlQuery(strBaseFrom, "A.ACCOUNT_NBR = @ACCOUNT_NBR  ");
                    iParamCount++;
                }

                if (fleetNo != -1)
                {
                    strBaseFrom = ConcateSqlQueryUtil.concateSqlQuery(strBaseFrom, "A.FL_NBR = @FL_NBR ");
                    iParamCount++;
                }

                if (fleetExpYear != -1)
                {
                    strBaseFrom = ConcateSqlQueryUtil.concateSqlQuery(strBaseFrom, "A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    iParamCount++;
                }

                if (suppNo != -1)
                {
                    strBaseFrom = ConcateSqlQueryUtil.concateSqlQuery(strBaseFrom, "A.SUP_NBR = @SUP_NBR ");
                    iParamCount++;
                }

                // weightGrpNo is an int compared with -1, and the condition is put on
                // C.WGT_GROUP_NBR in the registration table.
                if (weightGrpNo != -1)
                {
                    strBaseFrom = ConcateSqlQueryUtil.concateSqlQuery(strBaseFrom, "C.WGT_GROUP_NBR = @WGT_GROUP_NBR ");
                    iParamCount++;
                }

                // This check uses isNotBlank, as the binding below does. Both tests must agree on
                // a value for the slot counts to match.
                if (StringUtil.isNotBlank(vinId))
                {
                    strBaseFrom = ConcateSqlQueryUtil.concateSqlQuery(strBaseFrom, "B.VIN_ID = @VIN_ID ");
                    iParamCount++;
                }

                if (StringUtil.isNotBlank(plateNbr))
                {
                    strBaseFrom = ConcateSqlQueryUtil.concateSqlQuery(strBaseFrom, "C.PLATE_NBR = @PLATE_NBR ");
                    iParamCount++;
                }

                // titleNbr is matched against C.TITLE_NBR, and its trimmed value is bound in the
                // same position below.
                if (StringUtil.isNotBlank(titleNbr))
                {
                    strBaseFrom = ConcateSqlQueryUtil.concateSqlQuery(strBaseFrom, "C.TITLE_NBR = @TITLE_NBR ");
                    iParamCount++;
                }

                if (StringUtil.isNotBlank(unitNo))
                {
                    strBaseFrom = ConcateSqlQueryUtil.concateSqlQuery(strBaseFrom, "C.UNIT_NBR = @UNIT_NBR ");
                    iParamCount++;
                }

                // sortExpression is pasted into the SQL text, not bound. Only letters, digits,
                // underscore, dot, comma and space are allowed, and anything else, or null, falls
                // back to A.ACCOUNT_NBR.
                if (sortExpression == null || !Regex.IsMatch(sortExpression, "^[A-Za-z0-9_., ]+$"))
                {
                    // Example: "A.VEH_ID" passes the pattern and is used unchanged, while
                    // "A.VEH_ID(1)" contains parentheses, fails, and is replaced with
                    // A.ACCOUNT_NBR.
                    sortExpression = "A.ACCOUNT_NBR";
                }

                // The tie-breakers give a fixed order among equal sort keys. For example,
                // "A.SUP_NBR" with DESC becomes ORDER BY A.SUP_NBR DESC , A.FL_EXP_CCYY DESC,
                // A.FL_NBR.
                string orderBy = " ORDER BY " + sortExpression + " " + strOrderBy + " , A.FL_EXP_CCYY DESC, A.FL_NBR";
                // The ORDER BY is appended to strBaseFrom before it is joined to the SELECT list,
                // so strBaseSQL always ends with the ORDER BY clause.
                strBaseFrom += orderBy;
                string strBaseSQL = strBaseSelect + strBaseFrom;

                connection = _daoImpl.getDatabaseConnection();
                // cmdSelect is built from strBaseSQL, but its parameter array is what the count
                // and page calls receive. adapter.SelectCommand is the command from givePaged, not
                // cmdSelect.
                cmdSelect = _daoImpl.CreateIDbCommand(connection, strBaseSQL);

                // fleetVehSuparam is created against cmdSelect and never added to it with
                // AddRange. It is handed to givePagedCount and givePaged instead.
                IDbDataParameter[] fleetVehSuparam = _daoImpl.CreateIDbDataParameter(cmdSelect, iParamCount);

                // The bindings below follow the same order as the conditions above, so slot i
                // holds the value for the i-th condition added.
                int iParamIndex = 0;

                if (accountNo != -1)
                {
                    // Example: accountNo 500 with weightGrpNo 2 and every other filter off gives
                    // iParamCount 2, slot 0 ACCOUNT_NBR 500 and slot 1 WGT_GROUP_NBR 2.
                    _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "ACCOUNT_NBR", accountNo);


                }

                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "FL_NBR", fleetNo);


                }

                if (fleetExpYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "FL_EXP_CCYY", fleetExpYear);

                }
                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "SUP_NBR", suppNo);

                }

                if (weightGrpNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "WGT_GROUP_NBR", weightGrpNo);


                }
                if (StringUtil.isNotBlank(vinId))
                {
                    _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "VIN_ID", vinId.Trim());

                }

                if (StringUtil.isNotBlank(plateNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "PLATE_NBR", plateNbr.Trim());
                }

                if (StringUtil.isNotBlank(titleNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "TITLE_NBR", titleNbr.Trim());

                }

                if (StringUtil.isNotBlank(unitNo))
                {
                    // After this last test, iParamIndex equals iParamCount, so every slot in
                    // fleetVehSuparam is filled.
                    _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "UNIT_NBR", unitNo.Trim());

                }

                // Counting only when -1 lets later pages reuse the total from the first call. This
                // saves a second query per page.
                if (totalCount == -1)
                {
                    // Because totalCount is passed by ref, the computed value goes back to the
                    // caller. Example: the first call passes -1 and gets back, say, 57, and a
                    // later page call passes 57, so givePagedCount is not called again.
                    totalCount = _daoImpl.givePagedCount(connection, fleetVehSuparam, strBaseSQL);
                }

                
                    // The same parameter array serves both the count and the page command. The
                    // ORDER BY is passed both inside strBaseSQL and as its own argument.
                    adapter.SelectCommand = _daoImpl.givePaged(connection, fleetVehSuparam, strBaseSQL, currentindex, count, orderBy, "", totalCount);

 
                // Paging is done by the command from givePaged. The DataSet holds only the
                // requested page.
                adapter.Fill(dsResultSet);
            }
            catch (Exception e)
            {
                // Unlike the other methods, this log carries only the message, not the filter
                // values.
                logger.fatal("Exception occured in VehicleSupplementDaoSql.commonSearchVehicleSupp()  @ " + e.Message, e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.commonSearchVehicleSupp() @ " + e.Message, e);
            }
            finally
            {
                // The connection is closed and the command disposed whether Fill succeeded or
                // threw.
                if (connection != null)
                    connection.Close();
                if (cmdSelect != null)
                    cmdSelect.Dispose();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.commonSearchVehicleSupp()");
            
            // The DataSet comes back with whatever tables Fill created from the page command.
            // totalCount has already been updated through ref.
            return dsResultSet;

        }

        /// <summary>
        /// Returns the vehicle's supplement from the stored query, or null when no row is found.
        /// Only the first row is read.
        /// </summary>
        public VehicleSupplementDto fetchVehicleSupplementWithMaxSupNbr(int accountNbr, short fleetNo,
                                                                        short fleetExpYear, short fleetExpMonth,
                                                                        int vehicleId)
        {
            // Unlike the searches, this method has no optional filters. Every argument is always
            // bound, and -1 has no special meaning here.
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbr()");
            
            IDbConnection connection = null;
            IDbCommand cmdSelect = null;
            IDataReader reader = null;
            // objDto stays null unless reader.Read returns a row, which is how the method reports
            // not found.
            VehicleSupplementDto objDto = null;
            Dictionary<string, object> paramValueMap = new Dictionary<string, object>();

            paramValueMap.Add("accountNbr", accountNbr);
            paramValueMap.Add("fleetNo", fleetNo);
            paramValueMap.Add("fleetExpYear", fleetExpYear);
            paramValueMap.Add("fleetExpMonth", fleetExpMonth);
            paramValueMap.Add("vehicleId", vehicleId);
            try
            {
                // The stored query text FETCH_VEHICLE_SUPPLEMENT_WITH_MAX_SUP_NBR is used as is,
                // with no conditions added.
                connection = _daoImpl.getDatabaseConnection();
                cmdSelect = _daoImpl.CreateIDbCommand(connection, FETCH_VEHICLE_SUPPLEMENT_WITH_MAX_SUP_NBR);

                // The query text takes each key twice (suffixes _1 and _2), so ten parameters are
                // bound for five inputs. The count must stay at 10 to match.
                IDbDataParameter[] fleetVehSuparam = _daoImpl.CreateIDbDataParameter(cmdSelect, 10);
                int iParamIndex = 0;

                // Example: accountNbr 500, fleetNo 3 and vehicleId 77 bind ACCOUNT_NBR_IN_1 and
                // ACCOUNT_NBR_IN_2 to 500, FL_NBR_IN_1 and FL_NBR_IN_2 to 3, and both VEH_ID names
                // to 77.
                _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "ACCOUNT_NBR_IN_1", accountNbr);
                _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "FL_NBR_IN_1", fleetNo);
                _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "FL_EXP_CCYY_IN_1", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "FL_EXP_MM_IN_1", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "ACCOUNT_NBR_IN_2", accountNbr);
                _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "FL_NBR_IN_2", fleetNo);
                _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "FL_EXP_CCYY_IN_2", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "FL_EXP_MM_IN_2", fleetExpMonth);
                // VEH_ID_IN_2 is filled before VEH_ID_IN_1. Each value is bound by its name.
                _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "VEH_ID_IN_2", vehicleId);
                _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "VEH_ID_IN_1", vehicleId);

                // All ten slots are attached at once, after each has been given a name and a
                // value.
                _daoImpl.AddRange(cmdSelect, fleetVehSuparam);
                reader = cmdSelect.ExecuteReader();

                // Any further rows the query returns are ignored.
                if (reader.Read())
                {
                    // rsToDto maps the current row of the reader into a new VehicleSupplementDto.
                    objDto = rsToDto(reader);
                }
            }
            catch (Exception Ex)
            {
                // The map holds all five inputs, so the failure log shows the complete key that
                // was searched.
                logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbr()" +
                             "-Data[" + SerializationUtil.GiveStringOfParas(paramValueMap) + "]" + "@" + Ex.Message,
                             Ex);
                throw new Exception(
                    "Exception in VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbr()" + "@" +
                    Ex.Message, Ex);
            }
            finally
            {
                // The connection is closed, the reader closed and the command disposed, each only
                // if it was assigned before any failure.
                if (connection != null)
                    connection.Close();
                if (reader != null)
                    reader.Close();

                if (cmdSelect != null)
                    cmdSelect.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbr()");
            // The result is null when the query returned no row and a dto otherwise. Failures
            // never reach this line, because the catch always throws.
            return objDto;
        }

        /// <summary>
        /// Like fetchVehicleSupplementWithMaxSupNbr, but it uses the not-open query, which takes
        /// each key once. It returns null when no such supplement exists.
        /// </summary>
        public VehicleSupplementDto fetchVehicleSupplementWithMaxSupNbrSuppNotOpen(int accountNbr, short fleetNo,
                                                                                   short fleetExpYear, short fleetExpMonth,
                                                                                   int vehicleId)
        {
            // This method has the same structure as fetchVehicleSupplementWithMaxSupNbr but runs a
            // different stored query and binds fewer parameters.
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbrSuppNotOpen()");
            
            IDbConnection connection = null;
            IDbCommand cmdSelect = null;
            IDataReader reader = null;
            // null is kept as the not-found result unless a row is read.
            VehicleSupplementDto objDto = null;
            Dictionary<string, object> paramValueMap = new Dictionary<string, object>();

            paramValueMap.Add("accountNbr", accountNbr);
            paramValueMap.Add("fleetNo", fleetNo);
            paramValueMap.Add("fleetExpYear", fleetExpYear);
            paramValueMap.Add("fleetExpMonth", fleetExpMonth);
            paramValueMap.Add("vehicleId", vehicleId);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                // FETCH_VEHICLE_SUPPLEMENT_WITH_MAX_SUP_NBR_SUPP_NOT_OPEN is run unchanged, and
                // its placeholders use the _IN suffix with no number.
                cmdSelect = _daoImpl.CreateIDbCommand(connection, FETCH_VEHICLE_SUPPLEMENT_WITH_MAX_SUP_NBR_SUPP_NOT_OPEN);

                // Five parameters, one per input, and the count must match the placeholders in the
                // query.
                IDbDataParameter[] fleetVehSuparam = _daoImpl.CreateIDbDataParameter(cmdSelect, 5);
                int iParamIndex = 0;

                // The five names here must match the placeholders in the stored query. Renaming
                // one in either place breaks the binding.
                _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(fleetVehSuparam[iParamIndex++], "VEH_ID_IN", vehicleId);


                // The parameters are attached only after all five are populated.
                _daoImpl.AddRange(cmdSelect, fleetVehSuparam);
                reader = cmdSelect.ExecuteReader();

                // Only the first row is mapped, and null is returned if there is none.
                if (reader.Read())
                {
                    objDto = rsToDto(reader);
                }
            }
            catch (Exception Ex)
            {
                // As in the other single-row method, all five inputs are written to the failure
                // log before the wrapped exception is thrown.
                logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbrSuppNotOpen()" +
                             "-Data[" + SerializationUtil.GiveStringOfParas(paramValueMap) + "]" + "@" + Ex.Message,
                             Ex);
                throw new Exception(
                    "Exception in VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbrSuppNotOpen()" + "@" +
                    Ex.Message, Ex);
            }
            finally
            {
                // Cleanup checks each object for null, because a failure may come before it was
                // created.
                if (connection != null)
                    connection.Close();
                if (reader != null)
                    reader.Close();

                if (cmdSelect != null)
                    cmdSelect.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbrSuppNotOpen()");
            // The caller gets null, not an exception, when no matching supplement exists.
            return objDto;
        }
    }
}
