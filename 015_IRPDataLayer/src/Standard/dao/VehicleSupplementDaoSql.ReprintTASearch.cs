/*
 * Two paged searches over fleet vehicle supplement records that carry temporary authorizations,
 * plus a sort-name check they share. Each method builds SQL text from a fixed join, adds optional
 * filters through ConcateSqlQueryUtil, and binds one parameter per placeholder through _daoImpl.
 * It then gets a total row count, asks _daoImpl.givePaged for the page command and maps each row
 * into a VehicleSuppSearchDto. The caller's sort column goes through getSafeSortExpression before
 * it reaches the ORDER BY text. Errors are logged with the inputs and rethrown wrapped, and the
 * finally block closes whichever of the connection and reader were opened.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

#endregion


namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {
        /// <summary>
        /// Returns one page of supplements with a temporary authorization for one account, fleet
        /// and expiry year. A suppNo or fleetExpMm of -1, or a blank vinId, plateNbr or unitNbr,
        /// leaves that filter out. TAType picks the authorization filter. count is in/out: pass 0
        /// to have the total computed, or pass an earlier total to reuse it. With isInternal false,
        /// only rows whose authorization takes effect today are returned.
        /// </summary>
        public List<VehicleSuppSearchDto> fetchvehiclesupplementforreprintTA(string SortExpression, SortDirection SortDirection, int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo, string vinId, string plateNbr, string unitNbr,int pageNbr,int pageSize, string TAType, ref int count, bool isInternal= true)
        {
            logger.debug("Entering VehicleSupplementDaoSql.fetchvehiclesupplementforreprintTA()");

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            List<VehicleSuppSearchDto> list = new List<VehicleSuppSearchDto>();
            string SortExp = SortExpression;
            // Any value other than ASC sorts descending.
            string Dirn = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC";

            // Used only in the fatal log message; the keys are labels, not SQL parameter names.
            Dictionary<string, object> inputArgsMap = new Dictionary<string, object>();
            inputArgsMap.Add("accountNo", accountNo);
            inputArgsMap.Add("fleetNo", fleetNo);
            inputArgsMap.Add("fleetExpYear", fleetExpYear);
            inputArgsMap.Add("fleetExpMm", fleetExpMm);
            inputArgsMap.Add("suppNo", suppNo);
            inputArgsMap.Add("vinId", vinId);
            inputArgsMap.Add("plateNbr", plateNbr);
            inputArgsMap.Add("unitNbr", unitNbr);
            inputArgsMap.Add("Startinedx", pageNbr);
            inputArgsMap.Add("Endindex", pageSize);
            inputArgsMap.Add("SortExpression", SortExpression);
            inputArgsMap.Add("SortDirection", SortDirection);
            inputArgsMap.Add("TAType", TAType);
            try
            {
                #region Prepare Query
                string strsql = " SELECT A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY,A.FL_EXP_MM, A.SRVC_TYPE_IND,\r\n" +
                     " A.SUP_NBR,A.VEH_ID,A.TMP_AUTH_DAYS_NBR,C.UNIT_NBR,C.PLATE_NBR,B.VIN_ID, SUP.SUP_TYPE_IND,\r\n" +
                     " C.TMP_AUTH_EFF_DT,C.TMP_AUTH_EXP_DT, E.FL_CARRIER_TYPE_IND\r\n" +
                     " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A," + SCHEMA_TRANS + ".MCS_IR_VEH B," + SCHEMA_TRANS + ".MCS_IR_REG C," + SCHEMA_TRANS + ".MCS_IR_SUP D," + SCHEMA_TRANS + ".MCS_IR_FL E, " + SCHEMA_TRANS + ".MCS_IR_SUP SUP, " + SCHEMA_TRANS + ".MCS_IR_FL_VEH FL\r\n" +
                     " WHERE A.VEH_ID = B.VEH_ID  AND A.SEQ_NBR=B.SEQ_NBR  \r\n" +
                     " AND A.REG_ID = C.REG_ID   \r\n" +
                     " AND A.ACCOUNT_NBR = FL.ACCOUNT_NBR\r\n" +
		             "AND A.FL_NBR = FL.FL_NBR\r\n" +
		             "AND A.FL_EXP_MM = FL.FL_EXP_MM\r\n" +
                     "AND A.FL_EXP_CCYY = FL.FL_EXP_CCYY\r\n" +
		             "AND A.VEH_ID = FL.VEH_ID\r\n" +
                     " AND A.ACCOUNT_NBR = D.ACCOUNT_NBR \r\n" +
                     " AND A.FL_NBR = D.FL_NBR AND A.FL_EXP_CCYY = D.FL_EXP_CCYY \r\n" +
                     " AND A.SUP_NBR = D.SUP_NBR AND A.FL_EXP_MM = D.FL_EXP_MM AND A.ACCOUNT_NBR = @ACCOUNT_NBR \r\n" +
                     " AND A.FL_NBR = @FL_NBR AND A.FL_EXP_CCYY = @FL_EXP_CCYY \r\n" +
                     " AND E.ACCOUNT_NBR = D.ACCOUNT_NBR\r\n" +
                     " AND SUP.ACCOUNT_NBR=A.ACCOUNT_NBR\r\n" +
                     " AND SUP.FL_NBR=A.FL_NBR\r\n" +
                     " AND SUP.FL_EXP_CCYY=A.FL_EXP_CCYY\r\n" +
                     " AND SUP.FL_EXP_MM=A.FL_EXP_MM\r\n" +
                     " AND FL.VEH_STATUS_IND = '" + Constants.FleetVehicleStatus.ACTIVE + "' \r\n" +
                     " AND SUP.SUP_NBR=A.SUP_NBR AND D.SUP_TYPE_IND NOT IN('AUD','EOU')AND E.FL_NBR = D.FL_NBR AND E.FL_EXP_CCYY = D.FL_EXP_CCYY \r\n" +
                     " AND E.FL_EXP_MM = D.FL_EXP_MM AND (A.TMP_AUTH_F = 'Y' OR D.TMP_AUTH_F = 'Y')  AND D.SUP_STAT_IND in (" + (Constants.IsTAGenerateFromInvoice ? "'I'," : string.Empty) + "'P','C','R')\r\n" +
                     " AND A.SRVC_TYPE_IND NOT IN('DEV','AXF','AFF','VCF')";

                // Size of the parameter array. Each optional filter that adds a placeholder below
                // adds one here and binds one value under the same condition later, so the two
                // counts stay equal and param[i++] stays inside the array.
                int counter = 3;

                // -1 means "not given" for suppNo and fleetExpMm; with fleetExpMm at -1, rows from
                // every expiry month of the year match.
                if (suppNo != -1)
                {
                    strsql = ConcateSqlQueryUtil.concateSqlQuery(strsql, "A.SUP_NBR = @SUP_NBR ");
                    counter = counter + 1;
                }
                if (fleetExpMm != -1)
                {
                    strsql = ConcateSqlQueryUtil.concateSqlQuery(strsql, " A.FL_EXP_MM = @FL_EXP_MM ");
                    counter = counter + 1;
                }
                if (StringUtil.isNotBlank(vinId))
                {
                    strsql = ConcateSqlQueryUtil.concateSqlQuery(strsql, " B.VIN_ID = @VIN_ID ");
                    counter = counter + 1;
                }
                if (StringUtil.isNotBlank(unitNbr))
                {
                    strsql = ConcateSqlQueryUtil.concateSqlQuery(strsql, " C.UNIT_NBR = @UNIT_NBR ");
                    counter = counter + 1;
                }
                if (StringUtil.isNotBlank(plateNbr))
                {
                    strsql = ConcateSqlQueryUtil.concateSqlQuery(strsql, " C.PLATE_NBR = @PLATE_NBR ");
                    counter = counter + 1;
                }

                // EXT adds no placeholder, so counter is unchanged. It requires an authorization
                // number and an expiry date. Unless BaseJuris is ID, it also caps the day count
                // between the effective and expiry dates, using the comma-separated TANoOfDays
                // setting: the second entry if there are two or more, otherwise the first. For a
                // setting of "10,20" the clause ends "< 20".
                if (StringUtil.equalsIgnoreCase(TAType, "EXT"))
                {
                    string[] nodays = Constants.UtilSettings.TANoOfDays.Split(',');
                    if (nodays.Count() > 0)
                    {
                        if (nodays.Count() > 1)
                        {
                            strsql = ConcateSqlQueryUtil.concateSqlQuery(strsql, "  RTRIM(LTRIM(C.TMP_AUTH_NBR)) IS NOT NULL AND C.TMP_AUTH_EXP_DT IS NOT NULL" + 
                                ((StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID")) ? string.Empty: " AND DATEDIFF(DAY,C.TMP_AUTH_EFF_DT , C.TMP_AUTH_EXP_DT) < " + nodays[1]));
                        }
                        else
                        {
                            strsql = ConcateSqlQueryUtil.concateSqlQuery(strsql, "  RTRIM(LTRIM(C.TMP_AUTH_NBR)) IS NOT NULL AND C.TMP_AUTH_EXP_DT IS NOT NULL" +
                                ((StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID")) ? string.Empty : " AND DATEDIFF(DAY,C.TMP_AUTH_EFF_DT , C.TMP_AUTH_EXP_DT) < " + nodays[0]));
                        }
                    }
                }
                else if (!StringUtil.equalsIgnoreCase(TAType, "REI"))
                {
                    // REI adds no authorization filter at all; any other TAType only requires an
                    // authorization number.
                    strsql = ConcateSqlQueryUtil.concateSqlQuery(strsql, "  RTRIM(LTRIM(C.TMP_AUTH_NBR)) IS NOT NULL ");
                }

                string query = string.Empty;
                // External callers see only authorizations effective on the current date, taken
                // from DateTime.Now.Date on the application server.
                if (!isInternal)
                {
                    strsql = ConcateSqlQueryUtil.concateSqlQuery(strsql, "  C.TMP_AUTH_EFF_DT = @CURRENT_DATE ");
                    counter = counter + 1;
                }
                // Wrapping the query in a derived table lets the ORDER BY use bare column names
                // such as UNIT_NBR without table aliases.
                query = "SELECT * FROM ( " + strsql + ") TEMP ";
                // strsqlWhere holds only the ORDER BY and is also passed to givePaged on its own.
                // After the chosen column, ties are broken by account, then newest expiry year,
                // then fleet number. For example, a PLATE_NBR ASC sort orders equal plates that
                // way.
                string strsqlWhere = "ORDER BY " + getSafeSortExpression(SortExpression, "ACCOUNT_NBR") + " " + Dirn + ", ACCOUNT_NBR, FL_EXP_CCYY DESC, FL_NBR ";
                query = query + strsqlWhere;
                #endregion
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, query);

                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, counter);

                int i = 0;
                // Values are bound under the same conditions that added their placeholders.
                // Strings are trimmed, so an input of " ABC " is compared as "ABC".
                _daoImpl.PopulateIDbDataParameter(param[i++], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FL_EXP_CCYY", fleetExpYear);
                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "SUP_NBR", suppNo);
                }
                if (fleetExpMm != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "FL_EXP_MM", fleetExpMm);
                }
                if (StringUtil.isNotBlank(vinId))
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "VIN_ID",vinId.Trim());
                }
                if (StringUtil.isNotBlank(unitNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "UNIT_NBR", unitNbr.Trim());
                }
                if (StringUtil.isNotBlank(plateNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "PLATE_NBR", plateNbr.Trim());
                }
                if (!isInternal)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "CURRENT_DATE", DateTime.Now.Date);
                }

                //Update the count only if not already done
                if (count == 0)
                {
                    // count is a ref argument, so a non-zero value from an earlier page skips the
                    // count query. It is also kept when filters change unless the caller resets it
                    // to 0.
                    count = _daoImpl.givePagedCount(connection, param, query);
                }
                // The command from givePaged replaces the one created above and receives the same
                // parameters, page number, page size and total.
                command = _daoImpl.givePaged(connection, param, query, pageNbr, pageSize, strsqlWhere, string.Empty, count);
                reader = command.ExecuteReader();
            
                // Every row becomes one DTO with none skipped, so an empty page yields an empty
                // list, not null.
                while (reader.Read())
                {
                    VehicleSuppSearchDto vehiclesuppSearchDto = new VehicleSuppSearchDto();
                    vehiclesuppSearchDto.setAccountNo(_daoImpl.getIntValue(reader, "ACCOUNT_NBR"));
                    vehiclesuppSearchDto.setFleetNo(_daoImpl.getShortValue(reader, "FL_NBR"));
                    vehiclesuppSearchDto.setFltExpCcYy(_daoImpl.getShortValue(reader, "FL_EXP_CCYY"));
                    vehiclesuppSearchDto.setSupNo(_daoImpl.getShortValue(reader, "SUP_NBR"));
                    vehiclesuppSearchDto.SrvcTypeInd = _daoImpl.getStringValue(reader, "SRVC_TYPE_IND");
                    vehiclesuppSearchDto.setVehId(_daoImpl.getIntValue(reader, "VEH_ID"));                    
                    vehiclesuppSearchDto.setVinId(_daoImpl.getStringValue(reader, "VIN_ID"));
                    vehiclesuppSearchDto.setUnitNo(_daoImpl.getStringValue(reader, "UNIT_NBR"));
                    vehiclesuppSearchDto.setPlateNo(_daoImpl.getStringValue(reader, "PLATE_NBR"));                    
                    vehiclesuppSearchDto.setTmpAuthDaysNbr(_daoImpl.getShortValue(reader, "TMP_AUTH_DAYS_NBR"));
                    vehiclesuppSearchDto.setTmpAuthEffDt(_daoImpl.getDateTimeValue(reader, "TMP_AUTH_EFF_DT"));
                    vehiclesuppSearchDto.TempExpDate = _daoImpl.getDateTimeValue(reader, "TMP_AUTH_EXP_DT");
                    vehiclesuppSearchDto.FleetType = _daoImpl.getStringValue(reader, "FL_CARRIER_TYPE_IND");
                    vehiclesuppSearchDto.SuppType = _daoImpl.getStringValue(reader, "SUP_TYPE_IND");
                    vehiclesuppSearchDto.FltExpMnth = _daoImpl.getShortValue(reader, "FL_EXP_MM");
                    list.Add(vehiclesuppSearchDto);
                }
            }
            catch (Exception ee)
            {
                // Logs the serialized inputs, then throws a plain Exception with the original as
                // its inner exception, so callers see the provider's exception only through
                // InnerException.
                logger.fatal("Exception occured in VehicleSupplementDaoSql.fetchvehiclesupplementforreprintTA()" + "-Data[" + SerializationUtil.GiveStringOfParas(inputArgsMap) + "]" + ee.Message, ee);
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchvehiclesupplementforreprintTA() @ " + ee.Message, ee);
            }
            finally
            {
                // Runs on success and on failure; each handle is closed only if it was created
                // before the point of failure.
                if (connection != null)
                    connection.Close();
                if (reader != null)
                    reader.Close();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.fetchvehiclesupplementforreprintTA()");
            return list;
        }

        /// <summary>
        /// Returns one page of supplements of type RWC, RNC, AVE or AXV for one exact account,
        /// fleet, expiry year and supplement. Unlike the search above, suppNo is always bound, so
        /// -1 is not a wildcard. There is no month, TAType or date filter, and count is recomputed
        /// on every call.
        /// </summary>
        public List<VehicleSuppSearchDto> fetchvehiclesupplementforreprintprerenewalTA(string SortExpression, SortDirection SortDirection, int accountNo, short fleetNo, short fleetExpYear, short suppNo, string vinId, string plateNbr, string unitNbr,int pageNbr,int pageSize, ref int count)
        {
            logger.debug("Entering VehicleSupplementDaoSql.fetchvehiclesupplementforreprintprerenewalTA()");

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            List<VehicleSuppSearchDto> list = new List<VehicleSuppSearchDto>();
            string Dirn = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC";
            // This query has no derived-table wrapper, so known sort columns get their table
            // alias: VIN_ID becomes B.VIN_ID and PLATE_NBR becomes C.PLATE_NBR. The match ignores
            // case and keeps the caller's spelling after the prefix. Names not listed pass through
            // unchanged.
            if (StringUtil.equalsIgnoreCaseOr(SortExpression, new string[] { "UNIT_NBR", "PLATE_NBR", "TMP_AUTH_EFF_DT" }))
            {
                SortExpression = "C." + SortExpression;
            }
            else if (StringUtil.equalsIgnoreCaseOr(SortExpression, new string[] { "VIN_ID" }))
            {
                SortExpression = "B." + SortExpression;
            }
            else if (StringUtil.equalsIgnoreCaseOr(SortExpression, new string[] { "TMP_AUTH_DAYS_NBR", "SRVC_TYPE_IND", "ACCOUNT_NBR", "FL_NBR", "FL_EXP_CCYY", "FL_EXP_MM", "SUP_NBR", "VEH_ID" }))
            {
                SortExpression = "A." + SortExpression;
            }

            // Built after the prefixing, so the logged SortExpression shows the aliased form.
            Dictionary<string, object> inputArgsMap = new Dictionary<string, object>();
            inputArgsMap.Add("accountNo", accountNo);
            inputArgsMap.Add("fleetNo", fleetNo);
            inputArgsMap.Add("fleetExpYear", fleetExpYear);            
            inputArgsMap.Add("suppNo", suppNo);
            inputArgsMap.Add("vinId", vinId);
            inputArgsMap.Add("plateNbr", plateNbr);
            inputArgsMap.Add("unitNbr", unitNbr);
            inputArgsMap.Add("Startinedx", pageNbr);
            inputArgsMap.Add("Endindex", pageSize);
            inputArgsMap.Add("SortExpression", SortExpression);
            inputArgsMap.Add("SortDirection", SortDirection);
            try
            {
                #region Prepare Query
                // Four fixed placeholders, so counter starts at 4. A row with service type RWC is
                // kept only when the vehicle's body style is in PowerUnitFleetBodyTypes; every
                // other service type passes that test.
                string strsql = " SELECT A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY,A.FL_EXP_MM, \r\n" +
                       " A.SUP_NBR,A.VEH_ID,A.TMP_AUTH_DAYS_NBR,C.UNIT_NBR,C.PLATE_NBR,B.VIN_ID,C.TMP_AUTH_EFF_DT,A.SRVC_TYPE_IND\r\n" +
                       " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_VEH B, " + SCHEMA_TRANS + ".MCS_IR_REG C, " + SCHEMA_TRANS + ".MCS_IR_SUP D \r\n" +
                       " WHERE A.VEH_ID = B.VEH_ID\r\n" +
                       " AND A.SEQ_NBR=B.SEQ_NBR \r\n" +
                       " AND A.REG_ID = C.REG_ID \r\n" +
                       " AND A.ACCOUNT_NBR = D.ACCOUNT_NBR \r\n" +
                       " AND A.FL_NBR = D.FL_NBR \r\n" +
                       " AND A.FL_EXP_CCYY = D.FL_EXP_CCYY \r\n" +
                       " AND A.SUP_NBR = D.SUP_NBR \r\n" +
                       " AND A.ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
                       " AND A.FL_NBR = @FL_NBR \r\n" +
                       " AND A.FL_EXP_CCYY = @FL_EXP_CCYY\r\n" +
                       " AND A.SUP_NBR = @SUP_NBR\r\n" +
                       " AND D.SUP_TYPE_IND IN('RWC','RNC','AVE','AXV')\r\n" +
                       " AND A.SRVC_TYPE_IND NOT IN('DEV','AXF')\r\n" +
                       " AND (B.BODY_STYLE_IND IN (" + StringUtil.getCommaSeparatedStringFromArray(Constants.PowerUnitFleetBodyTypes.ToArray()) + ")\r\n" +
                       " OR (A.SRVC_TYPE_IND NOT IN ('RWC')))";

                int counter = 4;
                if (StringUtil.isNotBlank(vinId))
                {
                    // The parentheses around column and parameter don't change the comparison.
                    // Each filter again adds one slot to counter and one binding below.
                    strsql = ConcateSqlQueryUtil.concateSqlQuery(strsql, " (B.VIN_ID) = ( @VIN_ID) ");
                    counter = counter + 1;
                }
                if (StringUtil.isNotBlank(unitNbr))
                {
                    strsql = ConcateSqlQueryUtil.concateSqlQuery(strsql, " (C.UNIT_NBR) = ( @UNIT_NBR) ");
                    counter = counter + 1;
                }
                if (StringUtil.isNotBlank(plateNbr))
                {
                    strsql = ConcateSqlQueryUtil.concateSqlQuery(strsql, " (C.PLATE_NBR) = ( @PLATE_NBR) ");
                    counter = counter + 1;
                }
                // The ORDER BY is appended to strsql itself and is also passed as strsqlWhere. The
                // fallback is A.ACCOUNT_NBR because ACCOUNT_NBR exists in both A and D, so the
                // bare name would be ambiguous here.
                string strsqlWhere = " ORDER BY " + getSafeSortExpression(SortExpression, "A.ACCOUNT_NBR") + " " + Dirn + " ,A.ACCOUNT_NBR, A.FL_EXP_CCYY DESC, A.FL_NBR ";
                strsql = strsql + strsqlWhere;
                #endregion

                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, strsql);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, counter);
                int i = 0;
                // The four fixed values come first, then the optional ones in the same order as
                // their filters.
                _daoImpl.PopulateIDbDataParameter(param[i++], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(param[i++], "SUP_NBR", suppNo);
                if (StringUtil.isNotBlank(vinId))
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "VIN_ID",vinId.Trim());
                }
                if (StringUtil.isNotBlank(unitNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "UNIT_NBR",unitNbr.Trim());
                }
                if (StringUtil.isNotBlank(plateNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "PLATE_NBR", plateNbr.Trim());
                }                
                // Unlike the first search, the total is recounted on every call and overwrites
                // whatever count the caller passed.
                count = _daoImpl.givePagedCount(connection, param, strsql);
                command = _daoImpl.givePaged(connection, param, strsql, pageNbr, pageSize, strsqlWhere, string.Empty, count);

                VehicleSuppSearchDto vehiclesuppSearchDto = null;
                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    // Expiry month, fleet type and supplement type are not read here, so those DTO
                    // fields are left unset by this method.
                    vehiclesuppSearchDto = new VehicleSuppSearchDto();
                    vehiclesuppSearchDto.setAccountNo(_daoImpl.getIntValue(reader, "ACCOUNT_NBR"));
                    vehiclesuppSearchDto.setFleetNo(_daoImpl.getShortValue(reader, "FL_NBR"));
                    vehiclesuppSearchDto.setFltExpCcYy(_daoImpl.getShortValue(reader, "FL_EXP_CCYY"));
                    vehiclesuppSearchDto.setSupNo(_daoImpl.getShortValue(reader, "SUP_NBR"));
                    vehiclesuppSearchDto.setVehId(_daoImpl.getIntValue(reader, "VEH_ID"));                    
                    vehiclesuppSearchDto.setVinId(_daoImpl.getStringValue(reader, "VIN_ID"));
                    vehiclesuppSearchDto.setUnitNo(_daoImpl.getStringValue(reader, "UNIT_NBR"));
                    vehiclesuppSearchDto.setPlateNo(_daoImpl.getStringValue(reader, "PLATE_NBR"));                    
                    vehiclesuppSearchDto.setTmpAuthDaysNbr(_daoImpl.getShortValue(reader, "TMP_AUTH_DAYS_NBR"));
                    vehiclesuppSearchDto.setTmpAuthEffDt(_daoImpl.getDateTimeValue(reader, "TMP_AUTH_EFF_DT"));
                    vehiclesuppSearchDto.setSrvcTypeInd(_daoImpl.getStringValue(reader, "SRVC_TYPE_IND"));
                    list.Add(vehiclesuppSearchDto);
                }
            }
            catch (Exception e)
            {
                // Same logging and wrapping as the first search; here the logged sort expression
                // already carries its alias.
                logger.fatal("Exception occured in VehicleSupplementDaoSql.fetchvehiclesupplementforreprintprerenewalTA()" + "-Data[" + SerializationUtil.GiveStringOfParas(inputArgsMap) + "]" + e.Message, e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchvehiclesupplementforreprintprerenewalTA() @ " + e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (reader != null)
                    reader.Close();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.fetchvehiclesupplementforreprintprerenewalTA()");
            return list;
        }

        /// <summary>
        /// Returns sortExpression only if it is non-null and made solely of letters, digits,
        /// underscores and dots, since it is placed directly into ORDER BY text. "C.UNIT_NBR" is
        /// returned as is. "UNIT_NBR DESC" fails on the space, and null also fails, so both return
        /// defaultExpression. Direction is never taken from this text; each caller appends it
        /// separately.
        /// </summary>
        private static string getSafeSortExpression(string sortExpression, string defaultExpression)
        {
            if (sortExpression != null && Regex.IsMatch(sortExpression, "^[A-Za-z0-9_.]+$"))
            {
                return sortExpression;
            }
            return defaultExpression;
        }
    }
}
