/*
 * Runs parameterized SQL over the fleet vehicle, vehicle-supplement, vehicle and registration
 * tables to return pages of vehicle rows as DeleteVehicleDto objects, or the one-based page on
 * which a matching vehicle falls. fetchDeleteVehicleDtos and fetchDeleteVehicleDtosForRenewal hand
 * their query and parameters to _daoImpl.givePagedCount and givePaged, which set totalNbr and
 * build the paged command. The two PageNo methods rank rows with ROW_NUMBER and turn the first
 * rank read into a page number. Every method checks its sort text with checkSortExpression, then
 * builds the filter text and a matching parameter array. Each method opens its own connection,
 * logs and rewraps any failure as a plain Exception, and closes connection, command and reader in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Utility.Standard;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using SortDirection = Utility.Standard.Vo.Enterprise.SortDirection;

namespace IRPDataLayer.Standard.Dao
{
    public partial class FleetVehicleDaoSql : BasicDao , FleetVehicleDao
    {
        /// <summary>
        /// Returns one page of active fleet vehicles for the given account, fleet number and fleet
        /// expiry year and month, and sets totalNbr to the full match count. A vehicle is excluded
        /// if it is already on supplement supNbr, or if a later supplement carries it with service
        /// type AVE, AXT or AFT. unitNbr, vin and plateNbr narrow the result only when they are not
        /// the empty string, and lastSix switches the VIN test to a match on the last six
        /// characters.
        /// </summary>
        public List<DeleteVehicleDto> fetchDeleteVehicleDtos(string SortExpression, SortDirection SortDirection,
            int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr,
            string unitNbr, string vin, string plateNbr, int pageNbr, int pageSize, ref int totalNbr, String[] regstatus, bool lastSix = false)
        {
            IDbConnection conn = null;
            IDbCommand objCmd = null;
            IDbCommand objPagedCmd = null; 
            IDataReader dr = null;
            var dtos = new List<DeleteVehicleDto>();

            // Both counters start at 5 for the fixed parameters: account, fleet number, expiry
            // year, expiry month and supplement number. Each optional filter and each registration
            // status code adds one. paramCounter is the one that sizes the parameter array.
            int paramCount = 5;
            int paramCounter = 5;

            logger.debug("Entering FleetVehicleDaoSql.fetchDeleteVehicleDtos()");
            // Any SortDirection other than ASC produces DESC.
            string strSortDirection = SortDirection == Utility.Standard.Vo.Enterprise.SortDirection.ASC ? "ASC" : "DESC";

            // Holds the inputs only so the catch block can write them to the log. totalNbr is
            // recorded with its incoming value, before the count query overwrites it.
            var holder = new Dictionary<string, object>();
            holder.Add("accountNbr", accountNbr);
            holder.Add("fltNbr", fltNbr);
            holder.Add("fltExpYear", fltExpYear);
            holder.Add("fltExpMonth", fltExpMonth);
            holder.Add("supNbr", supNbr);
            holder.Add("unitNbr", unitNbr);
            holder.Add("vin", vin);
            holder.Add("plateNbr", plateNbr);
            holder.Add("pageNbr", pageNbr);
            holder.Add("pageSize", pageSize);
            holder.Add("totalNbr", totalNbr);
            holder.Add("SortExpression", SortExpression);
            holder.Add("SortDirection", SortDirection);

            try
            {
                // The check runs inside the try, so a rejected sort expression reaches the caller
                // wrapped in the generic Exception thrown by the catch block.
                checkSortExpression(SortExpression);

                // Joins fleet vehicle (A), vehicle supplement (B), vehicle (C) and registration
                // (D) on the fleet key and vehicle id. It keeps only the supplement row whose
                // SUP_NBR is the highest for that vehicle among supplements whose status is not
                // 'O', so each vehicle yields at most one row per sequence match.
                string sql = " Select  \r\n                           C.VIN_ID, D.UNIT_NBR, D.PLATE_NBR, A.VEH_ID, A.SEQ_NBR " +
                             "                           from " + SCHEMA_TRANS + ".MCS_IR_FL_VEH A, " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B, " + SCHEMA_TRANS + ".MCS_IR_VEH C, " + SCHEMA_TRANS + ".MCS_IR_REG D \r\n                           WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR \r\n                           AND A.FL_NBR = B.FL_NBR \r\n                           AND A.FL_EXP_CCYY = B.FL_EXP_CCYY \r\n                           AND A.FL_EXP_MM = B.FL_EXP_MM \r\n                           AND A.VEH_ID = B.VEH_ID \r\n                           AND B.VEH_ID = C.VEH_ID \r\n                           AND B.SEQ_NBR = C.SEQ_NBR \r\n                           AND B.REG_ID = D.REG_ID \r\n                           AND A.VEH_STATUS_IND = 'A' \r\n                           AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n                           AND A.FL_NBR = @FL_NBR_IN \r\n                           AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n                           AND A.FL_EXP_MM = @FL_EXP_MM_IN \r\n                           AND A.VEH_ID NOT IN \r\n                           (SELECT VEH_ID FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n                               AND FL_NBR = @FL_NBR_IN AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n                               AND FL_EXP_MM = @FL_EXP_MM_IN AND SUP_NBR = @SUP_NBR_IN)\r\n                               AND B.SUP_NBR = (Select Max(VS.SUP_NBR) from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS, " + SCHEMA_TRANS + ".MCS_IR_SUP S\r\n                               Where VS.ACCOUNT_NBR =A.ACCOUNT_NBR \r\n                               AND VS.FL_NBR = A.FL_NBR \r\n                               AND VS.FL_EXP_CCYY = A.FL_EXP_CCYY \r\n                               AND VS.FL_EXP_MM = A.FL_EXP_MM\r\n                               AND VS.VEH_ID = A.VEH_ID\r\n                               AND VS.ACCOUNT_NBR =S.ACCOUNT_NBR \r\n                               AND VS.FL_NBR = S.FL_NBR \r\n                               AND VS.FL_EXP_CCYY = S.FL_EXP_CCYY \r\n                               AND VS.FL_EXP_MM = S.FL_EXP_MM\r\n                               AND VS.SUP_NBR=S.SUP_NBR\r\n                               AND S.SUP_STAT_IND NOT IN ('O')\r\n                           )\r\n" +
                             "                           AND A.VEH_ID NOT IN (SELECT VEH_ID FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n                             AND FL_NBR = @FL_NBR_IN AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n                             AND FL_EXP_MM = @FL_EXP_MM_IN AND SUP_NBR > @SUP_NBR_IN \r\n                             AND SRVC_TYPE_IND IN ('AVE','AXT','AFT'))";

                // Only the empty string skips this filter. A null unitNbr is not equal to "", so
                // it still adds the clause and binds null. The same holds for vin and plateNbr.
                if (unitNbr != "")
                {
                    sql += " AND D.UNIT_NBR = @UNIT_NBR_IN ";
                    paramCount++;
                    paramCounter++;
                }

                if (vin != "")
                {
                    // With lastSix the clause uses LIKE. The pattern built further down is a
                    // leading % plus the last six VIN characters, so any stored VIN ending in
                    // those six characters matches.
                    if (lastSix)
                    {
                        sql += " AND C.VIN_ID LIKE @VIN_ID_IN";
                        paramCount++;
                        paramCounter++;
                    }
                    else
                    {
                        sql += " AND C.VIN_ID = @VIN_ID_IN ";
                        paramCount++;
                        paramCounter++;
                    }
                }

                if (plateNbr != "")
                {
                    sql += " AND D.PLATE_NBR = @PLATE_NBR_IN ";
                    paramCount++;
                    paramCounter++;
                }

                // Each code becomes a named placeholder followed by a comma. With two codes the
                // finished clause reads AND D.REG_STATUS_CD not in(
                // @REG_STATUS_CD_IN0,@REG_STATUS_CD_IN1).
                sql += " AND D.REG_STATUS_CD not in( ";
                // regstatus is dereferenced without a null check. A null array throws here and is
                // rewrapped by the catch block.
                for (int i = 0; i < regstatus.Length; i++)
                {
                    sql = sql + "@REG_STATUS_CD_IN" + i + ",";
                    paramCount++;
                    paramCounter++;
                }
                // Drops the character after the last placeholder, which is its trailing comma.
                sql = sql.Substring(0, sql.Length - 1);
                sql += ")";
                // The ORDER BY text is kept apart from sql and given to givePaged, which receives
                // the sort and paging values separately.
                string sortExpr = " order by " + SortExpression + " " + strSortDirection;

                conn = _daoImpl.getDatabaseConnection();
                objCmd = _daoImpl.CreateIDbCommand(conn, sql);
                // The array is sized from paramCounter, so it has one slot for every placeholder
                // added to the text above.
                IDbDataParameter[] objParams = _daoImpl.CreateIDbDataParameter(objCmd, paramCounter);
                // paramCounter is reused as the write index into the array. The conditions below
                // must mirror the text-building conditions in the same order, or a slot is left
                // unset or the index runs past the array.
                paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(objParams[paramCounter++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(objParams[paramCounter++], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(objParams[paramCounter++], "FL_EXP_CCYY_IN", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(objParams[paramCounter++], "FL_EXP_MM_IN", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(objParams[paramCounter++], "SUP_NBR_IN", supNbr);

                if (unitNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(objParams[paramCounter++], "UNIT_NBR_IN", unitNbr);
                }

                if (vin != "")
                {
                    if (lastSix)
                    {
                        // vin must have at least six characters here, or Substring throws. For
                        // example, vin ABC123456 binds the pattern %123456.
                        _daoImpl.PopulateIDbDataParameter(objParams[paramCounter++], "VIN_ID_IN", "%" + vin.Substring(vin.Length - 6, 6));
                    }
                    else
                    {
                        _daoImpl.PopulateIDbDataParameter(objParams[paramCounter++], "VIN_ID_IN", vin);
                        
                    }
                }

                if (plateNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(objParams[paramCounter++], "PLATE_NBR_IN", plateNbr);
                }

                for (int i = 0; i < regstatus.Length; i++)
                {
                    _daoImpl.PopulateIDbDataParameter(objParams[paramCounter++], "REG_STATUS_CD_IN" + i, regstatus[i]);
                }


                // The count runs over the unpaged sql with the same parameters, and its result is
                // written back through the ref totalNbr.
                totalNbr = _daoImpl.givePagedCount(conn, objParams, sql);

                // givePaged receives the page number, page size, sort text and the count just
                // obtained, and returns the command that is actually executed. objCmd itself is
                // never executed in this method; it only serves to create the parameter array.
                objPagedCmd = _daoImpl.givePaged(conn, objParams, sql, pageNbr, pageSize, sortExpr, "", totalNbr);

                dr = objPagedCmd.ExecuteReader();

                while (dr.Read())
                {
                    // Only VIN, unit, plate, vehicle id and sequence number come from the row. The
                    // deletion fields start as empty strings or DateTime.MinValue for the caller
                    // to fill.
                    var data = new DeleteVehicleDto();
                    data.Vin = _daoImpl.getStringValue(dr, "VIN_ID");
                    data.UnitNo = _daoImpl.getStringValue(dr, "UNIT_NBR");
                    data.PlateNbr = _daoImpl.getStringValue(dr, "PLATE_NBR");
                    data.VehId = _daoImpl.getIntValue(dr, "VEH_ID");
                    data.SeqNbr = _daoImpl.getIntValue(dr, "SEQ_NBR");
                    data.CabcardReturnF = "";
                    data.Comment = "";
                    data.DelDate = DateTime.MinValue;
                    data.DelReason = "";
                    data.PlateReturnF = "";
                    data.PlateReturnDate = DateTime.MinValue;
                    dtos.Add(data);
                }
            }
            catch (Exception ex)
            {
#pragma warning disable 618
                // Logs the input values from holder along with the message. The rethrow keeps the
                // original exception as InnerException.
                logger.fatal("Exception in FleetVehicleDaoSql.fetchDeleteVehicleDtos()-Data[" + SerializationUtil.GiveStringOfParas(holder) + "]@" + ex.Message, ex);
#pragma warning restore 618
                throw new Exception("Exception in FleetVehicleDaoSql.fetchDeleteVehicleDtos()@" + ex.Message, ex);
            }
            finally
            {
                // Runs whether the method succeeds or fails, and each object is released only if
                // it was created before the point of failure.
                if (conn != null)
                    conn.Close();

                if (objPagedCmd != null)
                {
                    objPagedCmd.Dispose();
                }

                if (dr != null)
                    dr.Close();
            }
            logger.debug("Exiting FleetVehicleDaoSql.fetchDeleteVehicleDtos()");
            return dtos;
        }

        /// <summary>
        /// Returns the one-based page on which the first vehicle matching unitNbr, vin and plateNbr
        /// appears, ranked in the requested sort within the same kind of candidate list the list
        /// query draws from. Returns 0 when no vehicle matches.
        /// </summary>
        public int fetchDeleteVehicleDtosPageNo(string SortExpression, SortDirection SortDirection,
            int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr,
            string unitNbr, string vin, string plateNbr, int pageSize, String[] regstatus)
        {
            IDbConnection conn = null;
            IDbCommand objCmd = null;
            IDataReader dr = null;
            int pageNo = 0;

            // Here paramCount sizes the parameter array and paramCounter serves only as the write
            // index.
            int paramCount = 5;
            int paramCounter = 5;

            logger.debug("Entering FleetVehicleDaoSql.fetchDeleteVehicleDtosPageNo()");
            var holder = new Dictionary<string, object>();
            holder.Add("accountNbr", accountNbr);
            holder.Add("fltNbr", fltNbr);
            holder.Add("fltExpYear", fltExpYear);
            holder.Add("fltExpMonth", fltExpMonth);
            holder.Add("supNbr", supNbr);
            holder.Add("unitNbr", unitNbr);
            holder.Add("vin", vin);
            holder.Add("plateNbr", plateNbr);
            // pageNo is still 0 at this point, so the logged pageNbr is always 0.
            holder.Add("pageNbr", pageNo);
            holder.Add("pageSize", pageSize);
            holder.Add("SortExpression", SortExpression);
            holder.Add("SortDirection", SortDirection);

            string strSortDirection = SortDirection == Utility.Standard.Vo.Enterprise.SortDirection.ASC ? "ASC" : "DESC";

            // Qualifies the three known column names with the derived-table alias result, so the
            // ROW_NUMBER ordering refers to the inner select's columns. Any other sort text is
            // used as given. The check below runs on the prefixed text, and the dot it adds is
            // allowed.
            if (StringUtil.equalsIgnoreCaseOr(SortExpression, "UNIT_NBR", "PLATE_NBR"))
            {
                SortExpression = "result." + SortExpression;
            }
            else if (StringUtil.equalsIgnoreCaseOr(SortExpression, "VIN_ID"))
            {
                SortExpression = "result." + SortExpression;
            }

            try
            {
                checkSortExpression(SortExpression);

                // Row numbers are assigned inside the subquery, before the unit, VIN and plate
                // filters are applied outside it. rnum is therefore the vehicle's position in the
                // whole unfiltered list in the requested sort, not its position among the matches.
                string sql = "select * from (select ROW_NUMBER() over (order by " + SortExpression + " " + strSortDirection + ") rnum, result.* from \r\n                          (Select\r\n                           C.VIN_ID, D.UNIT_NBR, D.PLATE_NBR, A.VEH_ID, A.SEQ_NBR " +
                             "                           from " + SCHEMA_TRANS + ".MCS_IR_FL_VEH A, " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B, " + SCHEMA_TRANS + ".MCS_IR_VEH C, " + SCHEMA_TRANS + ".MCS_IR_REG D \r\n                           WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR \r\n                           AND A.FL_NBR = B.FL_NBR \r\n                           AND A.FL_EXP_CCYY = B.FL_EXP_CCYY \r\n                           AND A.FL_EXP_MM = B.FL_EXP_MM \r\n                           AND A.VEH_ID = B.VEH_ID \r\n                           AND B.VEH_ID = C.VEH_ID \r\n                           AND B.SEQ_NBR = C.SEQ_NBR \r\n                           AND B.REG_ID = D.REG_ID \r\n                           AND A.VEH_STATUS_IND = 'A' \r\n                           AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n                           AND A.FL_NBR = @FL_NBR_IN \r\n                           AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n                           AND A.FL_EXP_MM = @FL_EXP_MM_IN \r\n                           AND A.VEH_ID NOT IN \r\n                           (SELECT VEH_ID FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n                           AND FL_NBR = @FL_NBR_IN AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n                           AND FL_EXP_MM = @FL_EXP_MM_IN AND SUP_NBR = @SUP_NBR_IN)\r\n                           AND B.SUP_NBR = (Select Max(SUP_NBR) from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP \r\n                           Where ACCOUNT_NBR =A.ACCOUNT_NBR \r\n                           AND FL_NBR = A.FL_NBR \r\n                           AND FL_EXP_CCYY = A.FL_EXP_CCYY \r\n                           AND FL_EXP_MM = A.FL_EXP_MM \r\n                           AND VEH_ID = A.VEH_ID)\r\n" +
                             "                           AND A.VEH_ID NOT IN (SELECT VEH_ID FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n                             AND FL_NBR = @FL_NBR_IN AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n                             AND FL_EXP_MM = @FL_EXP_MM_IN AND SUP_NBR > @SUP_NBR_IN \r\n                             AND SRVC_TYPE_IND IN ('AVE','AXT','AFT') )";


                // Unlike the list query, a null or empty regstatus simply omits the status clause.
                if (regstatus!=null && regstatus.Length>0)
                {
                    sql += " AND D.REG_STATUS_CD not in( ";
                    for (int i = 0; i < regstatus.Length; i++)
                    {
                        sql = sql + "@REG_STATUS_CD_IN" + i + ",";
                        paramCount++;
                    }
                    sql = sql.Substring(0, sql.Length - 1);
                    sql += ")";
                }

                // Closes the inner select with the alias result and then the ROW_NUMBER select, so
                // the filter text below attaches to the outer select * from (...).
                sql += ") result)";

                bool first = true;
                // The text begins with the alias; with no filter only the alias is appended.
                String add = " result where ";
                // These filters apply to the outer query after rnum has been assigned, and they
                // name columns without a table alias.
                if (unitNbr != "")
                {
                    add += " UNIT_NBR = @UNIT_NBR_IN ";
                    paramCount++;
                    first = false;
                }

                if (vin != "")
                {
                    // first tracks whether a condition has been written yet, so AND is placed only
                    // between conditions.
                    add += first ? " VIN_ID = @VIN_ID_IN " : " AND VIN_ID = @VIN_ID_IN ";
                    paramCount++;
                    first = false;
                }

                if (plateNbr != "")
                {
                    add += first ? " PLATE_NBR = @PLATE_NBR_IN " : " AND PLATE_NBR = @PLATE_NBR_IN ";
                    paramCount++;
                    first = false;
                }
                
                // With no filter the outer query gets just the alias and returns every ranked row.
                sql = sql + (first ? " result" : add);
                conn = _daoImpl.getDatabaseConnection();
                objCmd = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] objParams = _daoImpl.CreateIDbDataParameter(objCmd, paramCount);
                paramCounter = 0;

                _daoImpl.PopulateIDbDataParameter(objParams[paramCounter++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(objParams[paramCounter++], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(objParams[paramCounter++], "FL_EXP_CCYY_IN", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(objParams[paramCounter++], "FL_EXP_MM_IN", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(objParams[paramCounter++], "SUP_NBR_IN", supNbr);

                // Values are written in the order account, fleet, expiry, supplement, unit, VIN,
                // plate, then status codes. The status placeholders come earlier in the SQL text,
                // so binding depends on the parameter names, not their positions.
                if (unitNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(objParams[paramCounter++], "UNIT_NBR_IN", unitNbr);
                }

                if (vin != "")
                {
                    // The VIN is always compared exactly here; this method has no last-six option.
                    _daoImpl.PopulateIDbDataParameter(objParams[paramCounter++], "VIN_ID_IN", vin);
                }

                if (plateNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(objParams[paramCounter++], "PLATE_NBR_IN", plateNbr);
                }

                if (regstatus != null && regstatus.Length > 0)
                {
                    for (int i = 0; i < regstatus.Length; i++)
                    {
                        _daoImpl.PopulateIDbDataParameter(objParams[paramCounter++], "REG_STATUS_CD_IN" + i, regstatus[i]);
                    }
                }

                // Unlike the list methods, this command runs directly, so the parameters are
                // attached to objCmd itself.
                _daoImpl.AddRange(objCmd, objParams);
                dr = objCmd.ExecuteReader();

                // Only the first row read is used. If no row comes back, pageNo stays 0.
                if (dr.Read())
                {
                    // Converts the one-based rank to a page: truncate((rnum − 1) / pageSize) + 1.
                    // With rnum 23 and pageSize 10 this is truncate(2.2) + 1 = 3, and rnum 20
                    // gives truncate(1.9) + 1 = 2. A pageSize of 0 raises DivideByZeroException on
                    // the decimal division, which the catch block rewraps.
                    pageNo = (int)(Math.Truncate((((decimal)(_daoImpl.getIntValue(dr, "rnum") - 1)) / (decimal)pageSize)) + 1);
                }
            }
            catch (Exception ex)
            {
#pragma warning disable 618
                logger.fatal("Exception in FleetVehicleDaoSql.fetchDeleteVehicleDtosPageNo()-Data[" + SerializationUtil.GiveStringOfParas(holder) + "]@" + ex.Message, ex);
#pragma warning restore 618
                throw new Exception("Exception in FleetVehicleDaoSql.fetchDeleteVehicleDtosPageNo()@" + ex.Message, ex);
            }
            finally
            {
                if (conn != null)
                    conn.Close();

                if (objCmd != null)
                {
                    objCmd.Dispose();
                }

                if (dr != null)
                    dr.Close();
            }
            logger.debug("Exiting FleetVehicleDaoSql.fetchDeleteVehicleDtosPageNo()");
            return pageNo;
        }

        /// <summary>
        /// Returns the one-based page on which the first vehicle matching unitNbr, vin and plateNbr
        /// appears among the RWC rows of supplement supNbr, ranked in the requested sort. Returns 0
        /// when nothing matches.
        /// </summary>
        public int fetchDeleteVehicleDtosPageNoForRenewal(string SortExpression, SortDirection SortDirection, int accountNbr,
            short fltNbr, short fltExpYear, short fltExpMonth, short supNbr,
            string unitNbr, string vin, string plateNbr, int pageSize)
        {
            int pageNo = 0;
            IDbConnection conn = null;
            IDbCommand objCmd = null;
            IDataReader dr = null;
            var dtos = new List<DeleteVehicleDto>();

            // The single counter first sizes the array and is then reset and reused as the write
            // index.
            int paramCount = 5;

            logger.debug("Entering FleetVehicleDaoSql.fetchDeleteVehicleDtosPageNoForRenewal()");
            var strSortDirection = SortDirection == Utility.Standard.Vo.Enterprise.SortDirection.ASC ? "ASC" : "DESC";

            // The prefixes follow the aliases in the query below: C is MCS_IR_REG, which holds
            // unit and plate, and B is MCS_IR_VEH, which holds the VIN.
            if (StringUtil.equalsIgnoreCaseOr(SortExpression, "UNIT_NBR", "PLATE_NBR"))
            {
                SortExpression = "C." + SortExpression;
            }
            else if (StringUtil.equalsIgnoreCaseOr(SortExpression, "VIN_ID"))
            {
                SortExpression = "B." + SortExpression;
            }

            try
            {
                checkSortExpression(SortExpression);

                // The CTE numbers every RWC row of this supplement as row1 before any filter is
                // applied. The filters in the outer SELECT therefore only choose which row1 is
                // read; they do not renumber the rows.
                string sql = "with TempEntries as (SELECT ROW_NUMBER() OVER (ORDER BY " + SortExpression + " " + strSortDirection + ") AS row1,\r\n                     A.PLATE_RETURN_F, A.CAB_CARD_RETURN_F, A.DEL_REASON_IND, A.DELETE_DT, \r\n                    A.MCS_COMMENT, B.VIN_ID, C.UNIT_NBR, C.PLATE_NBR, A.VEH_ID, A.SEQ_NBR " +
                             "                    from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_VEH B, " + SCHEMA_TRANS + ".MCS_IR_REG C \r\n                    WHERE A.VEH_ID = B.VEH_ID \r\n                    AND A.SEQ_NBR = B.SEQ_NBR \r\n                    AND A.REG_ID = C.REG_ID \r\n                    AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n                    AND A.FL_NBR = @FL_NBR_IN \r\n                    AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n                    AND A.FL_EXP_MM = @FL_EXP_MM_IN \r\n                    AND A.SUP_NBR = @SUP_NBR_IN \r\n                    AND A.SRVC_TYPE_IND = 'RWC')";

                // Selects from the CTE, where the columns carry no table alias, so the filters
                // below use bare column names.
                string sortExpr = " SELECT row1 FROM TempEntries";

                // WHERE is added only when at least one filter is present, and the first flag then
                // keeps a leading AND out of the first condition.
                if (unitNbr != "" || vin != "" || plateNbr != "")
                {
                    sortExpr += " WHERE ";
                }

                bool first = true;

                if (unitNbr != "")
                {
                    sortExpr += " UNIT_NBR = @UNIT_NBR_IN ";
                    paramCount++;
                    first = false;
                }

                if (vin != "")
                {
                    sortExpr += first ? " VIN_ID = @VIN_ID_IN " : " AND VIN_ID = @VIN_ID_IN ";
                    paramCount++;
                    first = false;
                }

                if (plateNbr != "")
                {
                    sortExpr += first ? " PLATE_NBR = @PLATE_NBR_IN " : " AND PLATE_NBR = @PLATE_NBR_IN ";
                    paramCount++;
                    first = false;
                }

                sql = sql + sortExpr;

                conn = _daoImpl.getDatabaseConnection();
                objCmd = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] objParams = _daoImpl.CreateIDbDataParameter(objCmd, paramCount);
                // Reset so the same variable walks the array from slot 0 in the order the
                // placeholders were counted.
                paramCount = 0;

                _daoImpl.PopulateIDbDataParameter(objParams[paramCount++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(objParams[paramCount++], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(objParams[paramCount++], "FL_EXP_CCYY_IN", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(objParams[paramCount++], "FL_EXP_MM_IN", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(objParams[paramCount++], "SUP_NBR_IN", supNbr);

                if (unitNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(objParams[paramCount++], "UNIT_NBR_IN", unitNbr);
                }

                if (vin != "")
                {
                    _daoImpl.PopulateIDbDataParameter(objParams[paramCount++], "VIN_ID_IN", vin);
                }

                if (plateNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(objParams[paramCount++], "PLATE_NBR_IN", plateNbr);
                }

                _daoImpl.AddRange(objCmd, objParams);
                dr = objCmd.ExecuteReader();

                if (dr.Read())
                {
                    // Uses the same rank-to-page formula as the other page method: row1 35 with
                    // pageSize 10 gives truncate(3.4) + 1 = 4.
                    pageNo = (int)(Math.Truncate((((decimal)(_daoImpl.getIntValue(dr, "ROW1") - 1)) / (decimal)pageSize)) + 1);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this log line carries only the exception message and
                // no input values.
                logger.fatal("Exception in FleetVehicleDaoSql.fetchDeleteVehicleDtosPageNoForRenewal()@" + ex.Message, ex);
                throw new Exception("Exception in FleetVehicleDaoSql.fetchDeleteVehicleDtosPageNoForRenewal()@" + ex.Message, ex);
            }
            finally
            {
                if (conn != null)
                    conn.Close();

                if (objCmd != null)
                {
                    objCmd.Dispose();
                }

                if (dr != null)
                    dr.Close();
            }
            logger.debug("Exiting FleetVehicleDaoSql.fetchDeleteVehicleDtosPageNoForRenewal()");
            return pageNo;
        }

        /// <summary>
        /// Returns one page of vehicles from supplement supNbr of the given fleet and sets totalNbr
        /// to the full match count. deleted chooses between service type DEV rows and RWC rows, and
        /// unitNbr, vin and plateNbr narrow the result when they are not the empty string.
        /// </summary>
        public List<DeleteVehicleDto> fetchDeleteVehicleDtosForRenewal(string SortExpression, SortDirection SortDirection,
            int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, bool deleted, string unitNbr,
            string vin, string plateNbr, int pageNbr, int pageSize, ref int totalNbr)
        {
            string sql;
            IDbConnection conn = null;
            IDbCommand objCmd = null;
            IDataReader dr = null;
            DataSet ds = new DataSet();
            var dtos = new List<DeleteVehicleDto>();

            var holder = new Dictionary<string, object>();
            holder.Add("SortExpression", SortExpression);
            holder.Add("SortDirection", SortDirection);
            holder.Add("accountNbr", accountNbr);
            holder.Add("fltNbr", fltNbr);
            holder.Add("fltExpYear", fltExpYear);
            holder.Add("fltExpMonth", fltExpMonth);
            holder.Add("supNbr", supNbr);
            holder.Add("unitNbr", unitNbr);
            holder.Add("vin", vin);
            holder.Add("plateNbr", plateNbr);
            holder.Add("pageNbr", pageNbr);
            holder.Add("pageSize", pageSize);

            
            string strSortDirection = SortDirection == Utility.Standard.Vo.Enterprise.SortDirection.ASC ? "ASC" : "DESC";
            int paramCount = 5;
            logger.debug("Entering FleetVehicleDaoSql.fetchDeleteVehicleDtosForRenewal()");
            try
            {
                checkSortExpression(SortExpression);

                // The appended text starts directly with AND and has no leading space, so it joins
                // straight onto the end of FETCH_DEL_VEH_FOR_RWC. The service type is written into
                // the text as a literal, but it can only be one of the two fixed codes.
                sql = FETCH_DEL_VEH_FOR_RWC;
                sql = sql + "AND A.SRVC_TYPE_IND = '" + (deleted ? "DEV" : "RWC") + "'";

                // The filters name aliases C for unit and plate and B for the VIN, so the base
                // query must expose those aliases.
                if (unitNbr != "")
                {
                    sql += " AND C.UNIT_NBR = @UNIT_NBR_IN ";
                    paramCount++;
                }

                if (vin != "")
                {
                    sql += " AND B.VIN_ID = @VIN_ID_IN ";
                    paramCount++;
                }

                if (plateNbr != "")
                {
                    sql += " AND C.PLATE_NBR = @PLATE_NBR_IN ";
                    paramCount++;
                }
                // Here the ORDER BY is appended to sql and is also passed separately to givePaged.
                string sortExpr = " order by " + SortExpression + " " + strSortDirection;

                sql += sortExpr;
                
                conn = _daoImpl.getDatabaseConnection();
                objCmd = _daoImpl.CreateIDbCommand(conn, sql);
                // paramCount is 5 plus one for each non-empty filter, which is exactly the number
                // of Populate calls that follow.
                IDbDataParameter[] objParams = _daoImpl.CreateIDbDataParameter(objCmd, paramCount);
                paramCount = 0;

                _daoImpl.PopulateIDbDataParameter(objParams[paramCount++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(objParams[paramCount++], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(objParams[paramCount++], "FL_EXP_CCYY_IN", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(objParams[paramCount++], "FL_EXP_MM_IN", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(objParams[paramCount++], "SUP_NBR_IN", supNbr);

                if (unitNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(objParams[paramCount++], "UNIT_NBR_IN", unitNbr);
                }

                if (vin != "")
                {
                    _daoImpl.PopulateIDbDataParameter(objParams[paramCount++], "VIN_ID_IN", vin);
                }

                if (plateNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(objParams[paramCount++], "PLATE_NBR_IN", plateNbr);
                }
                
                // The count and the paged command both get the same sql and parameter array, and
                // totalNbr is passed back through the ref argument.
                totalNbr = _daoImpl.givePagedCount(conn, objParams, sql);
                // objCmd is reassigned to the paged command, so the finally block disposes that
                // command.
                objCmd = _daoImpl.givePaged(conn, objParams, sql, pageNbr, pageSize, sortExpr, "", totalNbr);
                dr = objCmd.ExecuteReader();

                while (dr.Read())
                {
                    // Fills the same five columns as the first list method and leaves the deletion
                    // fields empty or at DateTime.MinValue.
                    var data = new DeleteVehicleDto();
                    data.Vin = _daoImpl.getStringValue(dr, "VIN_ID");
                    data.UnitNo = _daoImpl.getStringValue(dr, "UNIT_NBR");
                    data.PlateNbr = _daoImpl.getStringValue(dr, "PLATE_NBR");
                    data.VehId = _daoImpl.getIntValue(dr, "VEH_ID");
                    data.SeqNbr = _daoImpl.getIntValue(dr, "SEQ_NBR");
                    data.CabcardReturnF = "";
                    data.Comment = "";
                    data.DelDate = DateTime.MinValue;
                    data.DelReason = "";
                    data.PlateReturnF = "";
                    data.PlateReturnDate = DateTime.MinValue;
                    dtos.Add(data);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in FleetVehicleDaoSql.fetchDeleteVehicleDtosForRenewal()@" + ex.Message, ex);
                throw new Exception("Exception in FleetVehicleDaoSql.fetchDeleteVehicleDtosForRenewal()@" + ex.Message, ex);
            }
            finally
            {
                if (conn != null)
                    conn.Close();

                if (objCmd != null)
                {
                    objCmd.Dispose();
                }

                if (dr != null)
                    dr.Close();
            }
            logger.debug("Exiting FleetVehicleDaoSql.fetchDeleteVehicleDtosForRenewal()");
            return dtos;
        }

        /// <summary>
        /// Allows null or empty text. Otherwise the whole value may contain only letters, digits,
        /// underscore, dot, comma and space. For example, UNIT_NBR DESC and result.VIN_ID pass,
        /// while UNIT_NBR(1) fails because of the parentheses. A failing value throws
        /// ArgumentException before any SQL is built.
        /// </summary>
        private static void checkSortExpression(string sortExpression)
        {
            if (!string.IsNullOrEmpty(sortExpression) && !Regex.IsMatch(sortExpression, @"^[A-Za-z0-9_., ]+$"))
            {
                throw new ArgumentException("Invalid sort expression.");
            }
        }
    }
}
