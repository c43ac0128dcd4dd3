/*
 * Reads over-dimension permit data with ADO.NET: one method loads a single permit record for
 * amendment by its five-part key, and two methods return row counts for an inquiry search and a
 * reprint search. The count methods build SQL in two passes. The first pass appends a filter
 * clause with a named placeholder for each supplied criterion and tallies them, and the second
 * fills a parameter array of exactly that size using the same conditions. Each method opens its
 * own connection from getDatabaseConnection, keeps its inputs in a dictionary that is used only
 * for the failure log, and wraps any exception in a DaoException. Comparison operators supplied by
 * callers pass through getSafeComperator before they are concatenated into the SQL text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using GenUtil.Util;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;
using PermitDataLayer.Dao.sql;

namespace PermitDataLayer.Dao.sql
{
    //================= ODPermitDaoSql ===================>
    public partial class ODPermitDaoSql : BasicDaoSql, ODPermitDao
    {
        #region " PUBLIC METHODS " 
        /// <summary>
        /// Looks up one permit by account, permit code, year, sequence and supplement number and
        /// maps the row with rsToDto. It returns null when no row matches, and if several rows
        /// match, only the last row read is kept.
        /// </summary>
        public ODPermitDto getPermitDtoForAmend(int accountNo, string permitCode, int year, int seqNo, int supNbr)
        {
            logger.debug("Entering ODPermitDaoSql.getPermitDtoForAmend()");
            DbConnection connection = null;
            DbCommand dbCommand = null;
            DbDataReader dbReader = null;
            ODPermitDto odPermitDto = null;

            // These entries feed only the fatal log message; the query itself is bound through the
            // DbParameter array below.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("accountNo", accountNo);
            parameters.Add("permitCode", permitCode);
            parameters.Add("year", year);
            parameters.Add("seqNo", seqNo);
            parameters.Add("supNo", supNbr);

            try
            {
                connection = getDatabaseConnection();
                // The SQL text comes from SQL_GET_PERMIT_DTO_FOR_AMEND, and its placeholders must
                // match the five parameter names populated below.
                dbCommand = CreateDBCommand(connection, SQL_GET_PERMIT_DTO_FOR_AMEND);

                // The array is created with exactly five slots, one per key column, so adding a
                // key column means changing this size and the population lines together.
                DbParameter[] dbParameters = CreateDBParameter(dbCommand, 5);
                PopulateDBParameter(dbParameters[0], "ACCOUNT_NBR", accountNo);
                PopulateDBParameter(dbParameters[1], "PERMIT_CD", permitCode);
                PopulateDBParameter(dbParameters[2], "PERMIT_CCYY", year);
                PopulateDBParameter(dbParameters[3], "SEQ_NBR", seqNo);
                PopulateDBParameter(dbParameters[4], "SUP_NBR", supNbr);
                dbCommand.Parameters.AddRange(dbParameters);

                dbReader = dbCommand.ExecuteReader();

                while (dbReader.Read())
                {
                    odPermitDto = rsToDto(dbReader);
                }
            }
            catch (Exception daoEx)
            {
                // The inputs are written to the log before rethrowing so the failing key can be
                // traced, and the original exception is kept as the inner exception.
                logger.fatal("Excepton ODPermitDaoSql.getPermitDtoForAmend()-Data[" + StringUtil.GiveStringOfParas(parameters) + "]" + daoEx.Message, daoEx);
                throw new DaoException("Exception : ODPermitDaoSql.getPermitDtoForAmend() : " + daoEx.Message, daoEx);
            }
            finally
            {
                // This runs on success and failure alike. It cancels the command and closes the
                // connection, so the reader must be fully consumed inside the try block.
                if (dbCommand != null) dbCommand.Cancel();
                if (connection != null) connection.Close();
            }

            logger.debug("Exiting ODPermitDaoSql.getPermitDtoForAmend()");

            return odPermitDto;
        }

        /// <summary>
        /// Counts permits that match an inquiry. Numeric criteria filter only when greater than
        /// zero, string criteria only when not blank, permitno only when it is not the empty
        /// string, and date strings only when StringUtil.isDateInRange accepts them. With no
        /// criteria, the count covers every row of the fixed joins.
        /// </summary>
        public int getPermitDtosCountForInquiry(int can, int AccountNo, string permitno, string permitcd, int permityr,
            int usdot, string vin, string IssuedLoc, string IssuedDate, string regName, string permitStartDt,
            string permitEndDt, string loadType, double Length, double Height, double Width, double GrossWeight,
            string heightComperator, string widthComperator, string lengthComperator, double frontOverHang, double rearOverHang,
            string frontOverHangComperator, string rearOverHangComperator, string VinId, string UnitNo, string PlateNbr, string From, string To)
        {
            logger.debug("Entering in ODPermitDaoSql.getPermitDtosCountForInquiry()");

            // This dictionary is used only in the fatal log message; the query is bound through
            // the parameter array.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("can", can);
            parameters.Add("AccountNo", AccountNo);
            parameters.Add("permitno", permitno);
            parameters.Add("permitcd", permitcd);
            parameters.Add("permityr", permityr);
            parameters.Add("usdot", usdot);
            parameters.Add("vin", vin);
            parameters.Add("regName", regName);
            parameters.Add("loadType", loadType);
            parameters.Add("Height", Height);
            parameters.Add("Width", Width);
            parameters.Add("Length", Length);
            parameters.Add("GrossWeight", GrossWeight);
            parameters.Add("heightComperator", heightComperator);
            parameters.Add("widthComperator", widthComperator);
            parameters.Add("lengthComperator", lengthComperator);
            parameters.Add("frontOverHang", frontOverHang);
            parameters.Add("frontOverHangComperator", frontOverHangComperator);
            parameters.Add("rearOverHang", rearOverHang);
            parameters.Add("rearOverHangComperator", rearOverHangComperator);
            parameters.Add("VinId", VinId);
            parameters.Add("UnitNo", UnitNo);
            parameters.Add("PlateNbr", PlateNbr);
            parameters.Add("from", From);
            parameters.Add("To", To);

            DbConnection connection = null;
            DbCommand dbCommand = null;
            DbDataReader dbReader = null;
            int recrodCount = 0;
            // COUNT(*) yields a single row that is read back under the alias RecordCount. The load
            // table L and route table R are appended to this FROM list later, and only when their
            // criteria are used.
            string selectStmt = "SELECT COUNT (*) AS RecordCount " +
                                               "FROM coo.MCS_PERMIT_ODOW A," +
                                               "coo.MCS_PERMIT_ODOW_SUP B," +
                                               "coo.MCS_PERMIT_ODOW_VEH C, " +
                                               "coo.MCS_PERMIT_VEH D, " +
                                                "coo.MCS_PERMIT_BUS_CLIENT BC, " +
                                               "coo.MCS_PERMIT_CLIENT PC ";
            // Fixed joins: header A, supplement B and vehicle link C share account, code, year and
            // sequence, B's supplement number matches C's amendment number, and C links to vehicle
            // D by id and UID. Only C rows with unit number PU1 or TRP are counted. BC and PC are
            // narrowed to the highest BUS_UID and ACCOUNT_UID per account, and A.CONSECUTIVE_DAYS
            // must be present and not 'N'.
            string whereClause = " where A.Account_nbr = B.Account_nbr and " +
                                 " B.ACCOUNT_NBR = C.ACCOUNT_NBR and  A.PERMIT_CD = B.PERMIT_CD and " +
                                 " B.PERMIT_CD = C.PERMIT_CD and  A.PERMIT_CCYY = B.PERMIT_CCYY and  " +
                                 " B.PERMIT_CCYY = C.PERMIT_CCYY and " +
                                 " A.SEQ_NBR = B.SEQ_NBR and  B.SEQ_NBR = C.SEQ_NBR and " +
                                 " B.SUP_NBR = C.AMENDMENT_NBR and " +
                                 " c.veh_id=d.veh_id and  " +
                                 " c.VEH_UID=d.UID and  " +
                                 " (c.UNIT_NBR = 'PU1' or c.UNIT_NBR = 'TRP') and " +
                                 " BC.ACCOUNT_NBR = B.ACCOUNT_NBR and " +
                                 " BC.BUS_UID = (SELECT MAX(BUS_UID) FROM coo.MCS_PERMIT_BUS_CLIENT WHERE ACCOUNT_NBR = B.ACCOUNT_NBR) " +
                                 " and BC.ACCOUNT_NBR = PC.ACCOUNT_NBR " +
                                 " AND PC.ACCOUNT_UID = (SELECT MAX(ACCOUNT_UID) FROM coo.MCS_PERMIT_CLIENT WHERE ACCOUNT_NBR = PC.ACCOUNT_NBR) " +
                                 " AND A.CONSECUTIVE_DAYS is not NULL " +
                                 " AND A.CONSECUTIVE_DAYS <> 'N'";

            string sql = "";
            
            
            try
            {
                connection = getDatabaseConnection();
                // count tallies the placeholders added below and later sizes the parameter array,
                // so every clause that adds a placeholder must increment it exactly once.
                int count = 0;

                if (AccountNo > 0)
                {
                    whereClause = whereClause + " AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    count++;
                }

                if (can > 0)
                {
                    whereClause = whereClause + " AND PC.MCS_CAN = @MCS_CAN ";
                    count++;
                }

                // Only the empty string skips this filter, and the binding pass repeats the same
                // test so the number of clauses and slots stays equal.
                if (permitno != "")
                {
                    whereClause = whereClause + "AND B.PERMIT_NBR = @PERMIT_NBR  ";
                    count++;
                }

                if (StringUtil.isNotBlank(permitcd))
                {
                    whereClause = whereClause + " AND A.PERMIT_CD = @PERMIT_CD ";
                    count++;
                }

                if (permityr > 0)
                {
                    whereClause = whereClause + " AND A.PERMIT_CCYY = @PERMIT_CCYY ";
                    count++;
                }

                if (usdot > 0)
                {
                    whereClause = whereClause + " AND PC.USDOT_NBR = @USDOT_NBR ";
                    count++;
                }

                if (StringUtil.isNotBlank(VinId))
                {
                    whereClause = whereClause + " AND D.VIN_ID = @VIN_ID ";
                    count++;
                }

                if (StringUtil.isNotBlank(UnitNo))
                {
                    whereClause = whereClause + " AND D.UNIT_NBR = @UNIT_NBR ";
                    count++;
                }

                if (StringUtil.isNotBlank(PlateNbr))
                {
                    whereClause = whereClause + " AND D.LICENSE_NBR = @LICENSE_NBR ";
                    count++;
                }

                if (StringUtil.isNotBlank(IssuedLoc))
                {
                    whereClause = whereClause + " AND A.ISSUED_TO = @ISSUED_TO ";
                    count++;
                }
                    
                // Both sides are rendered with CONVERT style 21 and cut to ten characters, which
                // gives a year-month-day string, so the time of day is ignored in the comparison.
                if (StringUtil.isDateInRange(IssuedDate))
                {
                    whereClause = whereClause + " AND CONVERT(CHAR(10),A.PERMIT_ISSUE_TS,21) = CONVERT(CHAR(10),@PERMIT_ISSUE_TS,21)";
                    count++;
                }

                // The name is matched as a prefix because the bound value gets a trailing percent
                // sign.
                if (!StringUtil.isBlank(regName) && regName != null)
                {
                    whereClause = whereClause + " AND BC.BUS_NAME LIKE @BUS_NAME ";
                    count++;
                }

                // L is the load dimension table; it is joined further down when this filter or any
                // dimension filter is active.
                if (!StringUtil.isBlank(loadType) && loadType != null)
                {
                    whereClause = whereClause + " AND L.LD_CD LIKE @LD_CD ";
                    count++;
                }

                // The effective date column is cast to DATETIME and formatted as year-month-day,
                // then compared with the bound string, which is formatted the same way below.
                if (StringUtil.isDateInRange(permitStartDt))
                {
                    whereClause = whereClause + " AND CONVERT(CHAR(10), CAST(A.PERMIT_EFF_DT as DATETIME), 21) = @PERMIT_EFF_DT";
                    count++;
                }

                if (StringUtil.isDateInRange(permitEndDt))
                {
                    whereClause = whereClause + " AND CONVERT(CHAR(10),A.PERMIT_EXP_DT,21) = CONVERT(CHAR(10),@PERMIT_EXP_DT,21)";
                    count++;
                }

                // Dimension filters use the caller's comparator after getSafeComperator. For
                // example, a lengthComperator of ' >= ' with Length 60 produces 'A.OA_LENGTH >=
                // @OA_LENGTH'. A value of zero or less disables the filter.
                if (Length > 0)
                {
                    whereClause = whereClause + " AND A.OA_LENGTH " + getSafeComperator(lengthComperator) + " @OA_LENGTH";
                    count++;
                }

                if (Width > 0)
                {
                    whereClause = whereClause + " AND A.OA_WIDTH " + getSafeComperator(widthComperator) + " @OA_WIDTH";
                    count++;
                }

                if (Height > 0)
                {
                    whereClause = whereClause + " AND A.OA_HEIGHT " + getSafeComperator(heightComperator) + " @OA_HEIGHT";
                    count++;
                }

                if (GrossWeight > 0)
                {
                    // Gross weight always uses equality; no comparator argument is applied to it.
                    whereClause = whereClause + " AND A.GROSS_WGT = @GROSS_WGT";
                    count++;
                }

                if (frontOverHang > 0)
                {
                    whereClause = whereClause + " AND L.FNT_OH " + getSafeComperator(frontOverHangComperator) + " @FNT_OH";
                    count++;
                }

                if (rearOverHang > 0)
                {
                    whereClause = whereClause + " AND L.RAR_OH " + getSafeComperator(rearOverHangComperator) + " @RAR_OH";
                    count++;
                }

                // The load dimension table is added to FROM and joined through B.LD_UID only when
                // loadType or a dimension value is given. Searches without these criteria
                // therefore do not need a matching load row.
                if ((!StringUtil.isBlank(loadType)) || (Length > 0) || (Height > 0) || (Width > 0) || (GrossWeight > 0) || (frontOverHang > 0) ||
                   (rearOverHang > 0))
                {
                    selectStmt = selectStmt + ", coo.MCS_PERMIT_ODOW_LOAD_DIM L ";
                    whereClause = whereClause + " AND B.LD_UID = L.LD_UID ";
                }

                // From is bound with a trailing wildcard, so it matches route sequences that begin
                // with the given text.
                if (StringUtil.isNotBlank(From))
                {
                    whereClause = whereClause + " AND R.R_SEQ like @R_SEQ_FROM";
                    count++;
                }

                if (StringUtil.isNotBlank(To))
                {
                    // To is bound with a leading wildcard, so it matches route sequences that end
                    // with the given text. This clause also joins R to B through ROUTE_UID and
                    // requires a positive, non-null route UID on the supplement.
                    whereClause = whereClause + " AND R.R_SEQ like @R_SEQ_TO AND R.R_UID = B.ROUTE_UID " +
                                                     "AND B.ROUTE_UID > 0 and B.ROUTE_UID is not null ";
                    count++;
                }

                // The route table is appended to FROM when either route criterion is given.
                if (StringUtil.isNotBlank(From) || StringUtil.isNotBlank(To))
                {
                    selectStmt = selectStmt + ", coo.MCS_PERMIT_ROUTE R ";
                }

                // The SELECT head and the WHERE text are joined only after every optional table
                // and clause has been appended.
                sql = selectStmt + whereClause;

                dbCommand = CreateDBCommand(connection, sql);

                // The array length equals count, so each binding block below must use the same
                // test as its clause above. Otherwise an index runs past the end of the array or a
                // slot is left unfilled.
                DbParameter[] dbParameters = CreateDBParameter(dbCommand, count);

                // i walks the array, and each slot carries its placeholder's name. The blocks here
                // are not in the same order as the clauses appended above.
                int i = 0;
                if (can > 0)
                {
                    PopulateDBParameter(dbParameters[i++], "MCS_CAN", can);
                }

                if (AccountNo > 0)
                {
                    PopulateDBParameter(dbParameters[i], "ACCOUNT_NBR", AccountNo);
                    i++;
                }

                if (permitno != "")
                {
                    PopulateDBParameter(dbParameters[i], "PERMIT_NBR", permitno);
                    i++;
                }

                if (StringUtil.isNotBlank(permitcd))
                {
                    PopulateDBParameter(dbParameters[i], "PERMIT_CD", permitcd);
                    i++;
                }

                if (permityr > 0)
                {
                    PopulateDBParameter(dbParameters[i], "PERMIT_CCYY", permityr);
                    i++;
                }

                if (usdot > 0)
                {
                    PopulateDBParameter(dbParameters[i], "USDOT_NBR", usdot);
                    i++;
                }

                if (StringUtil.isNotBlank(VinId))
                {
                    PopulateDBParameter(dbParameters[i], "VIN_ID", VinId);
                    i++;
                }


                if (StringUtil.isNotBlank(PlateNbr))
                {
                    // Plate, unit number and issuing location are bound through
                    // PopulateDBParameterToUpper, while the VIN and the other strings are bound as
                    // given.
                    PopulateDBParameterToUpper(dbParameters[i], "LICENSE_NBR", PlateNbr);
                    i++;
                }

                if (StringUtil.isNotBlank(UnitNo))
                {
                    PopulateDBParameterToUpper(dbParameters[i], "UNIT_NBR", UnitNo);
                    i++;
                }

                if (StringUtil.isNotBlank(IssuedLoc))
                {
                    PopulateDBParameterToUpper(dbParameters[i], "ISSUED_TO", IssuedLoc);
                    i++;
                }

                if (StringUtil.isDateInRange(IssuedDate))
                {
                    // The date string is parsed with Convert.ToDateTime under the current culture
                    // and reformatted as yyyy-MM-dd before binding. A string that passes
                    // isDateInRange but fails to parse throws and is reported as a DaoException.
                    PopulateDBParameter(dbParameters[i], "PERMIT_ISSUE_TS", System.Convert.ToDateTime(IssuedDate).ToString("yyyy-MM-dd"));
                    i++;
                }

                if (StringUtil.isDateInRange(permitStartDt))
                {
                    PopulateDBParameter(dbParameters[i], "PERMIT_EFF_DT", System.Convert.ToDateTime(permitStartDt).ToString("yyyy-MM-dd"));
                    i++;
                }

                if (StringUtil.isDateInRange(permitEndDt))
                {
                    PopulateDBParameter(dbParameters[i], "PERMIT_EXP_DT", System.Convert.ToDateTime(permitEndDt).ToString("yyyy-MM-dd"));
                    i++;
                }

                if (!StringUtil.isBlank(regName) && regName != null)
                {
                    // A trailing percent sign makes the LIKE clause a prefix match on the business
                    // name.
                    PopulateDBParameter(dbParameters[i], "BUS_NAME", regName + "%");
                    i++;
                }

                if (!StringUtil.isBlank(loadType) && loadType != null)
                {
                    // The load code is wrapped in wildcards on both sides, so any code containing
                    // the text matches.
                    PopulateDBParameter(dbParameters[i], "LD_CD", "%" + loadType + "%");
                    i++;
                }

                if (Length > 0)
                {
                    PopulateDBParameter(dbParameters[i], "OA_LENGTH", Length);
                    i++;
                }

                if (Height > 0)
                {
                    PopulateDBParameter(dbParameters[i], "OA_HEIGHT", Height);
                    i++;
                }

                if (Width > 0)
                {
                    PopulateDBParameter(dbParameters[i], "OA_WIDTH", Width);
                    i++;
                }

                if (GrossWeight > 0)
                {
                    PopulateDBParameter(dbParameters[i], "GROSS_WGT", GrossWeight);
                    i++;
                }

                if (frontOverHang > 0)
                {
                    PopulateDBParameter(dbParameters[i], "FNT_OH", frontOverHang);
                    i++;
                }

                if (rearOverHang > 0)
                {
                    PopulateDBParameter(dbParameters[i], "RAR_OH", rearOverHang);
                    i++;
                }

                if (StringUtil.isNotBlank(From))
                {
                    PopulateDBParameter(dbParameters[i], "R_SEQ_FROM", From + "%");
                    i++;
                }

                if (StringUtil.isNotBlank(To))
                {
                    PopulateDBParameter(dbParameters[i], "R_SEQ_TO", "%" + To);
                    i++;
                }

                dbCommand.Parameters.AddRange(dbParameters);
                dbReader = dbCommand.ExecuteReader();
                // The COUNT query returns one row, and a NULL value falls back to zero.
                while (dbReader.Read())
                {
                    recrodCount = dbReader["RecordCount"] == System.DBNull.Value ? 0 :
                        System.Convert.ToInt32(dbReader["RecordCount"]);
                    
                }
            }
            catch (Exception daoEx)
            {
                // Every input is logged, including the ones that added no filter, before the
                // exception is rethrown wrapped in a DaoException with the original as its inner
                // exception.
                logger.fatal("Exception in ODPermitDaoSql.getPermitDtosCountForInquiry() -Data[" +
                    StringUtil.GiveStringOfParas(parameters) + "] Exception : " + daoEx.Message, daoEx);
                throw new DaoException("Exception : ODPermitDaoSql.getPermitDtosCountForInquiry() : "
                    + daoEx.Message, daoEx);
            }
            finally
            {
                // Only the connection is closed here, and the close is skipped when the connection
                // was never opened or is already closed.
                if (connection != null && connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }
            return recrodCount;
        }

        /// <summary>
        /// Counts permits available for reprint. accountno and permityear use -1 to mean no filter,
        /// and permitno is ignored when blank or "-1". permitMm filters only when positive, and
        /// regName and chkOriginal only when not blank.
        /// </summary>
        public int getDSForReprintPermitCount(int accountno, short permityear, string permitcode, string permitno, string regName, string chkOriginal, short permitMm)
        {
            logger.debug("Entering in ODPermitDaoSql.getDSForReprintPermitCount()");
            
            DbDataReader dbReader = null;
            DbConnection connection = null;
            DbCommand dbCommand = null;
            int recrodCount = 0;

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("accountno", accountno);
            parameters.Add("permitcode", permitcode);
            parameters.Add("permityear", permityear);
            parameters.Add("permitno", permitno);
            parameters.Add("regName", regName);
            parameters.Add("chkOriginal", chkOriginal);
            parameters.Add("permitMm", permitMm);

            try
            {
                int argIndex = 0;
                // count tallies the placeholders, and argIndex walks the array in the second pass.
                // Both passes test the same conditions in the same order.
                int count = 0;

                connection = getDatabaseConnection();

                string stringSQLCount = " SELECT COUNT(*) AS RecordCount";
                // Base query: header A and supplement B are joined on account, code, year, month
                // and sequence. B's permit number must be present and not '0', A.PERMIT_STATUS
                // must be 'I' and B.SUP_STAT_IND must be 'C'. BC is matched by CAN to the account,
                // using the row with the highest UID1 for that CAN.
                String stringSQLData = " FROM coo.MCS_PERMIT_ODOW A, coo.MCS_PERMIT_ODOW_SUP B, dbo.MCS_BUS_CLIENT BC "
                     + "WHERE B.PERMIT_NBR IS NOT NULL AND B.PERMIT_NBR != '0' "
                     + " AND A.ACCOUNT_NBR = B.ACCOUNT_NBR "
                     + " AND A.PERMIT_CD = B.PERMIT_CD "
                     + " AND A.PERMIT_CCYY = B.PERMIT_CCYY "
                     + " AND A.PERMIT_MM = B.PERMIT_MM "
                     + " AND A.SEQ_NBR = B.SEQ_NBR "
                     + " AND A.PERMIT_STATUS = 'I' "
                     + " AND B.SUP_STAT_IND = 'C' "
                     + " AND BC.CAN = A.ACCOUNT_NBR "
                     + " AND BC.UID1 = (SELECT MAX(UID1) FROM dbo.MCS_BUS_CLIENT WHERE CAN = A.ACCOUNT_NBR)";

                // -1 is the no-filter value here, so an account number of 0 is still applied as a
                // filter.
                if (accountno != -1)
                {
                    stringSQLData = stringSQLData + " AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    count++;
                }
                if (permityear != -1)
                {
                    stringSQLData = stringSQLData + " AND A.PERMIT_CCYY = @PERMIT_CCYY ";
                    count++;
                }

                if (StringUtil.isNotBlank(permitcode))
                {
                    stringSQLData = stringSQLData + " AND A.PERMIT_CD = @PERMIT_CD ";
                    count++;
                }

                // Both a blank value and the text "-1" leave the permit number unfiltered; the
                // binding pass repeats this exact test.
                if ((StringUtil.isNotBlank(permitno)) && (permitno != "-1"))
                {
                    stringSQLData = stringSQLData + " AND B.PERMIT_NBR = @PERMIT_NBR ";
                    count++;
                }
                if (!StringUtil.isBlank(regName) && regName != null)
                {
                    stringSQLData = stringSQLData + " AND BC.BUS_NAME LIKE @BUS_NAME ";
                    count++;
                }

                // When chkOriginal is supplied, it is compared as given with
                // A.ORIGINAL_APPLICATION_F.
                if (!StringUtil.isBlank(chkOriginal) && chkOriginal != null)
                {
                    stringSQLData = stringSQLData + " AND A.ORIGINAL_APPLICATION_F = @ORIGINAL_APPLICATION_F ";
                    count++;
                }

                if (permitMm > 0)
                {
                    stringSQLData = stringSQLData + " AND A.PERMIT_MM = @PERMIT_MM ";
                    count++;
                }

                // The COUNT head and the filtered FROM/WHERE body are joined only after all
                // filters have been appended.
                String stringSQLWhole = stringSQLCount + stringSQLData;

                dbCommand = CreateDBCommand(connection, stringSQLWhole);
                // The post-increment passes the current count, so the array has one slot per
                // placeholder; the increment that follows does not change the size.
                DbParameter[] dbParameters = CreateDBParameter(dbCommand, count++);

                if (accountno != -1)
                {
                    PopulateDBParameter(dbParameters[argIndex++], "ACCOUNT_NBR", accountno);
                }
                if (permityear != -1)
                {
                    PopulateDBParameter(dbParameters[argIndex++], "PERMIT_CCYY", permityear);
                }
                if (StringUtil.isNotBlank(permitcode))
                {
                    PopulateDBParameter(dbParameters[argIndex++], "PERMIT_CD", permitcode);
                }
                if ((StringUtil.isNotBlank(permitno)) && (permitno != "-1"))
                {
                    PopulateDBParameter(dbParameters[argIndex++], "PERMIT_NBR", permitno);
                }
                if (!StringUtil.isBlank(regName) && regName != null)
                {
                    // The trailing percent sign makes this a prefix match on the business name, as
                    // in the inquiry count.
                    PopulateDBParameter(dbParameters[argIndex++], "BUS_NAME", regName + "%");
                }
                if (!StringUtil.isBlank(chkOriginal) && chkOriginal != null)
                {
                    PopulateDBParameter(dbParameters[argIndex++], "ORIGINAL_APPLICATION_F", chkOriginal);
                }
                if (permitMm > 0)
                {
                    PopulateDBParameter(dbParameters[argIndex++], "PERMIT_MM", permitMm);
                }

                dbCommand.Parameters.AddRange(dbParameters);

                dbReader = dbCommand.ExecuteReader();
                while (dbReader.Read())
                {
                    // As in the inquiry count, a single row is expected and a NULL value maps to
                    // zero.
                    recrodCount = dbReader["RecordCount"] == System.DBNull.Value ? 0 :
                        System.Convert.ToInt32(dbReader["RecordCount"]);
                }
            }
            catch (Exception daoEx)
            {
                logger.fatal("Exception occured in ODPermitDaoSql.getDSForReprintPermitCount()-Data[" + StringUtil.GiveStringOfParas(parameters) + "]" + daoEx.Message, daoEx);
                throw new DaoException("Exception : ODPermitDaoSql.getDSForReprintPermitCount() : " + daoEx.Message, daoEx);
            }
            finally
            {
                // The command is disposed and the connection closed whether the count succeeded or
                // threw.
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }

                if (connection != null) connection.Close();
            }

            return recrodCount;
        }
        #endregion

        #region " PRIVATE METHODS "
        /// <summary>
        /// Limits a comparator supplied by the caller to the seven operators listed, after
        /// trimming; null, empty or any other text becomes '='. For example, ' &lt;&gt; ' returns
        /// '&lt;&gt;', while '=&gt;' returns '='. The dimension clauses above concatenate only
        /// these fixed operator strings into the SQL.
        /// </summary>
        private static string getSafeComperator(string comperator)
        {
            string trimmed = comperator == null ? "" : comperator.Trim();
            switch (trimmed)
            {
                case "=":
                case "<":
                case ">":
                case "<=":
                case ">=":
                case "<>":
                case "!=":
                    return trimmed;
                default:
                    return "=";
            }
        }
        #endregion
    }
}
