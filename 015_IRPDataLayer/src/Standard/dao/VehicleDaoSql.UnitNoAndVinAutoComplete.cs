/*
 * Looks up, for one fleet identified by account number, fleet number and expiry year and month, up
 * to a requested number of distinct unit numbers or VINs that begin with a typed prefix. Both
 * methods follow the same path: pick one of four SQL texts from the supplement type and status,
 * bind seven named parameters, fill a new DataSet through the adapter, then close the connection
 * and dispose the command. Exactly one supplement number is bound per call, and which one is tied
 * to the chosen SQL through the isEOD flag. Each query leaves out registrations or vehicles
 * already present in the target supplement, and any failure is logged and rethrown as a plain
 * Exception wrapping the original.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleDaoSql : BasicDao, VehicleDao
    {

        /// <summary>
        /// Returns a DataSet whose single result holds the UNIT_NBR column, at most count distinct
        /// values starting with prefixText. The fleet key (accountNbr, fleetNbr, fleetExpCcYy,
        /// fleetExpMm) scopes every subquery, and supplementNbr or oldSupplementNbr decides which
        /// registrations count as already taken. For example, prefixText "12" with count 10 sends
        /// LIKE '12%' and TOP (10), so a caller gets up to ten unit numbers such as 120, 1205 or
        /// 12A.
        /// </summary>
        public DataSet getVehicleUnitNoforAutoComplete(string prefixText, Int32 count, string suppType, string suppStatus, int accountNbr, Int16 fleetNbr,
               Int16 fleetExpCcYy, Int16 fleetExpMm, Int16 supplementNbr, Int16 oldSupplementNbr)
        {
            logger.debug("Entering VehicleDaoSql.getVehicleUnitNoforAutoComplete()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            DataSet dsUnitno = new DataSet();
            IDbDataAdapter da = null;
            // Set only by the EOD branch, so the binding step can bind OLD_SUP_NBR instead of
            // SUP_NBR; it must stay in step with the SQL text, because each query names only one
            // of the two placeholders.
            bool isEOD = false;
            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                string sql = string.Empty;
                // The RWC/RNC test uses == and so matches only those exact upper-case codes, while
                // EOD and AXV go through StringUtil.equalsIgnoreCase; the status check through
                // equalsIgnoreCaseOr against "O" applies only to this first branch, so RWC or RNC
                // with any other status falls through to the later branches.
                if ((suppType == "RWC" || suppType == "RNC") && (StringUtil.equalsIgnoreCaseOr(suppStatus, "O")))
                {
                    // Candidates are registrations that appear in supplement 0 of this fleet with
                    // service type RWC, RNC, AVE or CVF, minus those already listed in supplement
                    // @SUP_NBR itself. Here the exclusion uses equality, so registrations in other
                    // non-zero supplements still qualify, unlike the >= test in the other
                    // branches.
                    sql = "SELECT  DISTINCT TOP (@ROWNUMBER) UNIT_NBR" +
                                " FROM " + SCHEMA_TRANS + ".MCS_IR_REG" +
                                    " WHERE REG_ID IN" +
                                        "(SELECT REG_ID" +
                                        " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP" +
                                        " WHERE ACCOUNT_NBR  = @ACCOUNT_NBR" +
                                        " AND FL_NBR         = @FL_NBR" +
                                        " AND FL_EXP_CCYY    = @FL_EXP_CCYY" +
                                        " AND FL_EXP_MM      = @FL_EXP_MM" +
                                        " AND SUP_NBR        = 0" +
                                        " AND SRVC_TYPE_IND IN ('RWC','RNC', 'AVE','CVF')" +
                                        ")" +
                                        " AND REG_ID NOT IN" +
                                        "(SELECT REG_ID" +
                                            " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP" +
                                            " WHERE ACCOUNT_NBR = @ACCOUNT_NBR" +
                                            " AND FL_NBR        = @FL_NBR" +
                                            " AND FL_EXP_CCYY   = @FL_EXP_CCYY" +
                                            " AND FL_EXP_MM    = @FL_EXP_MM" +
                                            " AND SUP_NBR       = @SUP_NBR" +
                                        ")" +
                                        " AND UNIT_NBR LIKE @UNIT_NBR";

                }
                else if (StringUtil.equalsIgnoreCase(suppType, "EOD"))
                {
                    // A registration qualifies when it is neither suspended nor transferred and
                    // has an 'A' fleet-vehicle row, or is transferred and has a 'D' row; AND binds
                    // tighter than OR, so the two groups combine as written. Registrations in any
                    // supplement numbered @OLD_SUP_NBR or higher are removed, so with OLD_SUP_NBR
                    // = 3, entries in supplements 3, 4 and so on are excluded while 1 and 2 are
                    // not.
                    sql = "SELECT DISTINCT TOP (@ROWNUMBER) UNIT_NBR" +
                                    " FROM " + SCHEMA_TRANS + ".MCS_IR_REG" +
                                        " WHERE (REG_STATUS_CD NOT IN ('" + RegistrantDto.RegistrationStatus.SUSPENDED + "','" + RegistrantDto.RegistrationStatus.TRANSFERRED + "')" +
                                            " AND REG_ID              IN" +
                                            "(SELECT REG_ID" +
                                            " FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH" +
                                            " WHERE ACCOUNT_NBR  = @ACCOUNT_NBR" +
                                            " AND FL_NBR         = @FL_NBR" +
                                            " AND FL_EXP_CCYY   = @FL_EXP_CCYY" +
                                            " AND FL_EXP_MM    = @FL_EXP_MM" +
                                            " AND VEH_STATUS_IND = 'A'" +
                                            ")" +
                                            " OR (REG_STATUS_CD IN ('" + RegistrantDto.RegistrationStatus.TRANSFERRED + "')" +
                                                " AND REG_ID        IN" +
                                                    "(SELECT REG_ID" +
                                                    " FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH" +
                                                    " WHERE ACCOUNT_NBR  = @ACCOUNT_NBR" +
                                                    " AND FL_NBR         = @FL_NBR" +
                                                    " AND FL_EXP_CCYY    = @FL_EXP_CCYY" +
                                                    " AND FL_EXP_MM    = @FL_EXP_MM" +
                                                    " AND VEH_STATUS_IND = 'D'" +
                                                ")" +
                                            "))" +
                                            " AND REG_ID NOT IN" +
                                            "(SELECT REG_ID" +
                                                " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP" +
                                                " WHERE ACCOUNT_NBR = @ACCOUNT_NBR" +
                                                " AND FL_NBR        = @FL_NBR" +
                                                " AND FL_EXP_CCYY   = @FL_EXP_CCYY" +
                                                " AND FL_EXP_MM   = @FL_EXP_MM" +
                                                " AND SUP_NBR      >= @OLD_SUP_NBR" +
                                                ")" +
                                                " AND UNIT_NBR LIKE @UNIT_NBR";


                    // Flags the EOD path so the later binding step supplies oldSupplementNbr under
                    // the name OLD_SUP_NBR.
                    isEOD = true;
                }
                else if (StringUtil.equalsIgnoreCase(suppType, "AXV"))
                {
                    // Uses the same status and fleet-vehicle filter as the default branch, with
                    // explicit parentheses around the first group that give the same result under
                    // SQL's AND-before-OR rule, and excludes registrations in any supplement
                    // numbered @SUP_NBR or higher.
                    sql = "SELECT DISTINCT TOP (@ROWNUMBER) UNIT_NBR" +
                                " FROM " + SCHEMA_TRANS + ".MCS_IR_REG" +
                                    " WHERE " +
                                    "((REG_STATUS_CD NOT IN ('" + RegistrantDto.RegistrationStatus.SUSPENDED + "','" + RegistrantDto.RegistrationStatus.TRANSFERRED + "') AND " +
                                    " REG_ID               IN" +
                                    "(SELECT REG_ID" +
                                    " FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH" +
                                        " WHERE ACCOUNT_NBR  = @ACCOUNT_NBR" +
                                        " AND FL_NBR         = @FL_NBR" +
                                        " AND FL_EXP_CCYY    = @FL_EXP_CCYY" +
                                        " AND FL_EXP_MM    = @FL_EXP_MM" +
                                        " AND VEH_STATUS_IND = 'A'" +
                                        ")) OR " +
                                        "(REG_STATUS_CD IN ('" + RegistrantDto.RegistrationStatus.TRANSFERRED + "')" +
                                        " AND REG_ID        IN" +
                                        "(SELECT REG_ID" +
                                        " FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH" +
                                            " WHERE ACCOUNT_NBR  = @ACCOUNT_NBR" +
                                            " AND FL_NBR         = @FL_NBR" +
                                            " AND FL_EXP_CCYY    = @FL_EXP_CCYY" +
                                            " AND FL_EXP_MM    = @FL_EXP_MM" +
                                            " AND VEH_STATUS_IND = 'D'" +
                                            ")))" +
                                            " AND REG_ID NOT IN" +
                                                "(SELECT REG_ID" +
                                                " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP" +
                                                " WHERE ACCOUNT_NBR = @ACCOUNT_NBR" +
                                                " AND FL_NBR        = @FL_NBR" +
                                                " AND FL_EXP_CCYY   = @FL_EXP_CCYY" +
                                                " AND FL_EXP_MM    = @FL_EXP_MM" +
                                                " AND SUP_NBR      >= @SUP_NBR" +
                                                ")" +
                                            " AND UNIT_NBR LIKE @UNIT_NBR";
                }
                else
                {
                    // Default query for every other supplement type, and for RWC or RNC when the
                    // status check fails: same filter as the EOD branch, but the exclusion is
                    // measured from @SUP_NBR rather than @OLD_SUP_NBR.
                    sql = "SELECT DISTINCT TOP (@ROWNUMBER) UNIT_NBR" +
                                " FROM " + SCHEMA_TRANS + ".MCS_IR_REG" +
                                    " WHERE (REG_STATUS_CD NOT IN ('" + RegistrantDto.RegistrationStatus.SUSPENDED + "','" + RegistrantDto.RegistrationStatus.TRANSFERRED + "')" +
                                        " AND REG_ID               IN" +
                                            "(SELECT REG_ID" +
                                                " FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH" +
                                                    " WHERE ACCOUNT_NBR  = @ACCOUNT_NBR" +
                                                    " AND FL_NBR         = @FL_NBR" +
                                                    " AND FL_EXP_CCYY    = @FL_EXP_CCYY" +
                                                    " AND FL_EXP_MM    = @FL_EXP_MM" +
                                                    " AND VEH_STATUS_IND = 'A'" +
                                                    ")" +
                                                    " OR (REG_STATUS_CD IN ('" + RegistrantDto.RegistrationStatus.TRANSFERRED + "')" +
                                                    " AND REG_ID        IN" +
                                                    "(SELECT REG_ID" +
                                                        " FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH" +
                                                        " WHERE ACCOUNT_NBR  = @ACCOUNT_NBR" +
                                                        " AND FL_NBR         = @FL_NBR" +
                                                        " AND FL_EXP_CCYY    = @FL_EXP_CCYY" +
                                                        " AND FL_EXP_MM    = @FL_EXP_MM" +
                                                        " AND VEH_STATUS_IND = 'D'" +
                                                    ")))" +
                                                    " AND REG_ID NOT IN" +
                                                    "(SELECT REG_ID" +
                                                        " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP" +
                                                        " WHERE ACCOUNT_NBR = @ACCOUNT_NBR" +
                                                        " AND FL_NBR        = @FL_NBR" +
                                                        " AND FL_EXP_CCYY   = @FL_EXP_CCYY" +
                                                        " AND FL_EXP_MM    = @FL_EXP_MM" +
                                                        " AND SUP_NBR      >= @SUP_NBR" +
                                                    ")" +
                                                    " AND UNIT_NBR LIKE @UNIT_NBR";
                }
                // The connection is opened only after the SQL is chosen, so an error while
                // building the adapter leaves conn null and the finally block skips closing it.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                // Seven slots match the seven placeholders each query uses: four fleet keys, one
                // supplement number, the LIKE pattern and the row limit, so adding a placeholder
                // to any SQL text means raising this count and binding one more value.
                IDbDataParameter[] @params = _daoImpl.CreateIDbDataParameter(cmd, 7);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(@params[index++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(@params[index++], "FL_NBR", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(@params[index++], "FL_EXP_CCYY", fleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(@params[index++], "FL_EXP_MM", fleetExpMm);
                // Binds whichever supplement placeholder the chosen SQL contains; binding the
                // other one would leave the query's placeholder without a value and the command
                // would fail.
                if (isEOD == true)
                {
                    _daoImpl.PopulateIDbDataParameter(@params[index++], "OLD_SUP_NBR", oldSupplementNbr);
                }
                else
                {
                    _daoImpl.PopulateIDbDataParameter(@params[index++], "SUP_NBR", supplementNbr);
                }
                // The trailing % makes this a prefix match. Characters such as % or _ typed into
                // prefixText also act as LIKE wildcards, and a null prefixText concatenates as an
                // empty string, giving "%" and matching every unit number.
                _daoImpl.PopulateIDbDataParameter(@params[index++], "UNIT_NBR", prefixText + "%");
                // Feeds TOP (@ROWNUMBER); DISTINCT is applied before the limit, so count is the
                // number of unique values returned, and with no ORDER BY the database chooses
                // which ones fill it. A count of 0 returns no rows.
                _daoImpl.PopulateIDbDataParameter(@params[index++], "ROWNUMBER", count);

                _daoImpl.AddRange(cmd, @params);
                da.SelectCommand = cmd;
                // Fill runs the command and loads the rows into dsUnitno; an empty match still
                // returns the DataSet, so callers should test for rows rather than null.
                da.Fill(dsUnitno);
            }

            catch (Exception ex)
            {
                // The original exception is logged as fatal and kept as InnerException; callers
                // receive a plain Exception, so code that needs the database error must look at
                // InnerException.
                logger.fatal("Exception in VehicleDaoSql.getVehicleUnitNoforAutoComplete()@" + ex.Message, ex);
                throw new Exception("Exception in VehicleDaoSql.getVehicleUnitNoforAutoComplete()@" + ex.Message, ex);
            }
            finally
            {
                // Runs on success and failure alike, closing the connection before disposing the
                // command; each step is guarded because either may never have been created.
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            logger.debug("exiting VehicleDaoSql.getVehicleUnitNoforAutoComplete()");
            // Reached only when no exception was thrown, so a returned DataSet always comes from a
            // completed Fill.
            return dsUnitno;
        }

        /// <summary>
        /// Same flow as the unit-number lookup, but matches and returns A.VIN_ID from the vehicle
        /// table, and additionally leaves out vehicles whose BODY_STYLE_IND is 1S, 3S or 5S.
        /// Exclusion from the target supplement is by VEH_ID rather than REG_ID, so a vehicle is
        /// dropped only when that vehicle itself is already in the supplement.
        /// </summary>
        public DataSet getVehicleVinforAutoComplete(
                                                    string prefixText, Int32 count, string suppType, string suppStatus,
                                                    int accountNbr, Int16 fleetNbr,
                                                    Int16 fleetExpCcYy, Int16 fleetExpMm, Int16 supplementNbr, Int16 oldSupplementNbr)
        {
            logger.debug("Entering VehicleDaoSql.getVehicleVinforAutoComplete()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            DataSet dsVin = new DataSet();
            IDbDataAdapter da = null;
            bool isEOD = false;
            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                string sql = string.Empty;
                // Branch selection is identical to the unit-number method, so the same supplement
                // type and status always choose the matching pair of queries.
                if ((suppType == "RWC" || suppType == "RNC") && (StringUtil.equalsIgnoreCaseOr(suppStatus, "O")))
                {
                    // Joins vehicles to supplement rows on both VEH_ID and SEQ_NBR, so only the
                    // vehicle version recorded in supplement 0 with an RWC, RNC, AVE or CVF
                    // service type is offered, minus vehicles already in supplement @SUP_NBR.
                    sql = "Select distinct TOP (@ROWNUMBER) A.VIN_ID from " + SCHEMA_TRANS + ".MCS_IR_VEH A, " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B " +
                           " where A.VEH_ID" +
                           " = B.VEH_ID " +
                           " and A.SEQ_NBR= B.SEQ_NBR " +
                           " and B.ACCOUNT_NBR" +
                           " = @ACCOUNT_NBR" +
                           " and B.FL_NBR" +
                           " = @FL_NBR" +
                           " and B.FL_EXP_CCYY" +
                           " = @FL_EXP_CCYY" +
                           " and B.FL_EXP_MM" +
                           " = @FL_EXP_MM" +
                           " and B.SUP_NBR" +
                           " = 0" +
                           " and B.SRVC_TYPE_IND" +
                           " in ('RWC','RNC','AVE','CVF') " +
                           " and A.BODY_STYLE_IND NOT IN ('1S','3S','5S') and A.VEH_ID" +
                           " not in (Select VEH_ID from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP where ACCOUNT_NBR" +
                           " = @ACCOUNT_NBR" +
                           " and FL_NBR" +
                           " = @FL_NBR" +
                           " and FL_EXP_CCYY" +
                           " = @FL_EXP_CCYY" +
                           " and FL_EXP_MM" +
                           " = @FL_EXP_MM" +
                           " and SUP_NBR" +
                           " = @SUP_NBR" +
                           ") and A.VIN_ID LIKE @VIN_ID";

                }
                else if (StringUtil.equalsIgnoreCase(suppType, "EOD"))
                {
                    // Joins vehicles to fleet-vehicle rows on VEH_ID and SEQ_NBR and to the
                    // registration through REG_ID. Only suspended registrations are excluded
                    // outright, so a transferred registration with an 'A' row passes here though
                    // the unit-number query would drop it; 'D' rows pass only for transferred
                    // registrations.
                    sql = "select distinct TOP (@ROWNUMBER) A.VIN_ID " +
                            "from " + SCHEMA_TRANS + ".MCS_IR_VEH A, " + SCHEMA_TRANS + ".MCS_IR_FL_VEH B " +
                            ", " + SCHEMA_TRANS + ".MCS_IR_REG R " +
                            "where A.VEH_ID    = B.VEH_ID" +
                            " and A.SEQ_NBR    = B.SEQ_NBR " +
                            " and B.REG_ID=R.REG_ID " +
                            " and R.REG_STATUS_CD NOT IN ('" + RegistrantDto.RegistrationStatus.SUSPENDED + "') " +
                            " and B.ACCOUNT_NBR  = @ACCOUNT_NBR " +
                            " and B.FL_NBR = @FL_NBR " +
                            " and B.FL_EXP_CCYY = @FL_EXP_CCYY  " +
                            " and B.FL_EXP_MM = @FL_EXP_MM  " +
                            " and (B.VEH_STATUS_IND = 'A' or (B.VEH_STATUS_IND = 'D' and R.REG_STATUS_CD IN ('" + RegistrantDto.RegistrationStatus.TRANSFERRED + "'))) " +
                            " and A.BODY_STYLE_IND NOT IN ('1S','3S','5S') and A.VEH_ID" +
                            " not in (Select VEH_ID from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP where ACCOUNT_NBR" +
                            " = @ACCOUNT_NBR" +
                            " and FL_NBR" +
                            " = @FL_NBR" +
                            " and FL_EXP_CCYY" +
                            " = @FL_EXP_CCYY" +
                            " and FL_EXP_MM" +
                            " = @FL_EXP_MM" +
                            " and SUP_NBR >= @OLD_SUP_NBR) and A.VIN_ID LIKE @VIN_ID";


                    // Marks the EOD path so oldSupplementNbr is bound as OLD_SUP_NBR, matching the
                    // >= @OLD_SUP_NBR test above.
                    isEOD = true;
                }
                else if (StringUtil.equalsIgnoreCase(suppType, "AXV"))
                {
                    // Same text as the default VIN query: the same joins, status filter and
                    // body-style exclusion, with vehicles in supplement @SUP_NBR or higher
                    // removed.
                    sql = "select distinct TOP (@ROWNUMBER) A.VIN_ID " +
                            "from " + SCHEMA_TRANS + ".MCS_IR_VEH A, " + SCHEMA_TRANS + ".MCS_IR_FL_VEH B " +
                            "," + SCHEMA_TRANS + ".MCS_IR_REG R " +
                            "where A.VEH_ID    = B.VEH_ID" +
                            " and A.SEQ_NBR    = B.SEQ_NBR " +
                            " and B.REG_ID=R.REG_ID " +
                            " and R.REG_STATUS_CD NOT IN ('" + RegistrantDto.RegistrationStatus.SUSPENDED + "') " +
                            " and B.ACCOUNT_NBR  = @ACCOUNT_NBR " +
                            " and B.FL_NBR = @FL_NBR " +
                            " and B.FL_EXP_CCYY = @FL_EXP_CCYY  " +
                            " and B.FL_EXP_MM = @FL_EXP_MM  " +
                            " and (B.VEH_STATUS_IND = 'A' or (B.VEH_STATUS_IND = 'D' and R.REG_STATUS_CD IN ('" + RegistrantDto.RegistrationStatus.TRANSFERRED + "'))) " +
                            " and A.BODY_STYLE_IND NOT IN ('1S','3S','5S') and A.VEH_ID" +
                            " not in (Select VEH_ID from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP where ACCOUNT_NBR" +
                            " = @ACCOUNT_NBR" +
                            " and FL_NBR" +
                            " = @FL_NBR" +
                            " and FL_EXP_CCYY" +
                            " = @FL_EXP_CCYY" +
                            " and FL_EXP_MM" +
                            " = @FL_EXP_MM" +
                            " and SUP_NBR >= @SUP_NBR) and A.VIN_ID LIKE @VIN_ID";

                }
                else
                {
                    // Default VIN query; it differs from the EOD query only in measuring the
                    // exclusion from @SUP_NBR.
                    sql = "select distinct TOP (@ROWNUMBER) A.VIN_ID " +
                            "from " + SCHEMA_TRANS + ".MCS_IR_VEH A, " + SCHEMA_TRANS + ".MCS_IR_FL_VEH B " +
                            "," + SCHEMA_TRANS + ".MCS_IR_REG R " +
                            "where A.VEH_ID    = B.VEH_ID" +
                            " and A.SEQ_NBR    = B.SEQ_NBR " +
                            " and B.REG_ID=R.REG_ID " +
                            " and R.REG_STATUS_CD NOT IN ('" + RegistrantDto.RegistrationStatus.SUSPENDED + "') " +
                            " and B.ACCOUNT_NBR  = @ACCOUNT_NBR " +
                            " and B.FL_NBR = @FL_NBR " +
                            " and B.FL_EXP_CCYY = @FL_EXP_CCYY  " +
                            " and B.FL_EXP_MM = @FL_EXP_MM  " +
                            " and (B.VEH_STATUS_IND = 'A' or (B.VEH_STATUS_IND = 'D' and R.REG_STATUS_CD IN ('" + RegistrantDto.RegistrationStatus.TRANSFERRED + "'))) " +
                            " and A.BODY_STYLE_IND NOT IN ('1S','3S','5S') and A.VEH_ID" +
                            " not in (Select VEH_ID from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP where ACCOUNT_NBR" +
                            " = @ACCOUNT_NBR" +
                            " and FL_NBR" +
                            " = @FL_NBR" +
                            " and FL_EXP_CCYY" +
                            " = @FL_EXP_CCYY" +
                            " and FL_EXP_MM" +
                            " = @FL_EXP_MM" +
                            " and SUP_NBR >= @SUP_NBR) and A.VIN_ID LIKE @VIN_ID";

                }
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                // Seven slots again: the four fleet keys, one supplement number, the VIN_ID
                // pattern and ROWNUMBER.
                IDbDataParameter[] @params = _daoImpl.CreateIDbDataParameter(cmd, 7);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(@params[index++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(@params[index++], "FL_NBR", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(@params[index++], "FL_EXP_CCYY", fleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(@params[index++], "FL_EXP_MM", fleetExpMm);
                // Keeps the bound supplement placeholder in step with the chosen SQL, as in the
                // unit-number method.
                if (isEOD == true)
                {
                    _daoImpl.PopulateIDbDataParameter(@params[index++], "OLD_SUP_NBR", oldSupplementNbr);
                }
                else
                {
                    _daoImpl.PopulateIDbDataParameter(@params[index++], "SUP_NBR", supplementNbr);
                }
                // Prefix match on VIN_ID; for example prefixText "1FT" sends '1FT%', and a null
                // prefixText becomes "%", matching every VIN that passes the other filters.
                _daoImpl.PopulateIDbDataParameter(@params[index++], "VIN_ID", prefixText + "%");
                _daoImpl.PopulateIDbDataParameter(@params[index++], "ROWNUMBER", count);

                _daoImpl.AddRange(cmd, @params);
                da.SelectCommand = cmd;
                da.Fill(dsVin);
            }
            catch (Exception ex)
            {
                // Same wrapping as the unit-number method: the message carries the method name and
                // the database error, and the original is kept as InnerException.
                logger.fatal("Exception in VehicleDaoSql.getVehicleVinforAutoComplete()@" + ex.Message, ex);
                throw new Exception("Exception in VehicleDaoSql.getVehicleVinforAutoComplete()@" + ex.Message, ex);
            }
            finally
            {
                // Cleanup happens whether Fill succeeded or threw, so the connection is not left
                // open by a failed lookup.
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            logger.debug("exiting VehicleDaoSql.getVehicleVinforAutoComplete()");
            // Returns the filled DataSet with one column of distinct VINs, or no rows when nothing
            // matches the prefix and fleet filters.
            return dsVin;
        }
    }


}
