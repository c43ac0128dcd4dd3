using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using System.Linq;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class SupplementDaoSql : BasicDao, SupplementDao

    {
        /**
* This method is to determine whether a supplement can be backed out.
* Returns Y if the supplement can be backed out; otherwise N, O, V or I for the kind of
* later supplement that prevents the backout.
* @param int accountNo
* @param int fleetNo
* @param int fleetExpYear
* @param int fleetExpMonth
* @param int suppNo
* @param int vehId
* @param String wgtGroupNo
*/
        public String getBackoutStatus(int accountNo, int fleetNo, int fleetExpYear,
    int fleetExpMonth, int suppNo, int vehId, String wgtGroupNo)
        {

            // Only the first five inputs go into this entry log, with no separator after the
            // method name. vehId and wgtGroupNo appear only in the failure log, through dao_param.
            logger.debug("entering SupplementDaoSql.getBackoutStatus()" + accountNo + " " + fleetNo + " " + fleetExpYear + " " + fleetExpMonth + " " + suppNo);
            // The connection, command and reader are declared outside the try so that the finally
            // block can reach them. Each check overwrites them with its own objects, so at the end
            // they hold whatever the last executed check created, or null if no check ran.
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            // One query variable is rebuilt from scratch by every check. Each check assigns a new
            // string before it appends its IN list, so no text carries over from one check to the
            // next.
            String query = "";
            // The empty string means that no blocking supplement has been found yet. Every check
            // tests result == "" before it runs its query, and that test is what stops the later
            // checks once one code is set.
            String result = "";
            // These values are used only to log the inputs if an exception occurs.
            Dictionary<string, object> dao_param = new Dictionary<string, object>();
            // The keys are the parameter names, so the fatal log shows each input under its own
            // name. Dictionary.Add would throw on a repeated key, so each name is added exactly
            // once.
            dao_param.Add("accountNo", accountNo);
            dao_param.Add("fleetNo", fleetNo);
            dao_param.Add("fleetExpYear", fleetExpYear);
            dao_param.Add("fleetExpMonth", fleetExpMonth);
            dao_param.Add("suppNo", suppNo);
            dao_param.Add("vehId", vehId);
            dao_param.Add("wgtGroupNo", wgtGroupNo);

            // The try covers the supplement lookup, the matrix lookups and every query. Any
            // exception from them goes to the single catch below, and no partial status is
            // returned.
            try
            {
                // This starts empty but is only read after it has been assigned from the loaded
                // supplement.
                String suppTypeInd = "";
                // The account is passed as is, but the fleet number, expiry year, expiry month and
                // supplement number are cast to Int16 here. Values outside the Int16 range do not
                // reach the lookup unchanged. The later queries bind the original int values.
                SupplementDto supplement = getSupplement(accountNo, (Int16)fleetNo, (Int16)fleetExpYear, (Int16)fleetExpMonth, (Int16)suppNo);
                // With no supplement, or one without a type indicator, no check runs and result
                // stays empty. The method then returns "Y".
                if (supplement != null)
                {
                    // The type indicator is the only field of the loaded supplement that this
                    // method uses. Every query after this works from the caller's arguments, not
                    // from the loaded object.
                    suppTypeInd = supplement.getSuppTypeInd();
                    // Only null skips the checks here. An empty or blank indicator still goes on
                    // to the matrix lookup and to whatever lists that row yields.
                    if (suppTypeInd != null)
                    {
                        // The matrix row is keyed by the type of the supplement being backed out.
                        // For each blocking code (N, O, V, I) it gives the later supplement types
                        // that block the backout.
                        String matrixRow = getMatrixRow(suppTypeInd);
                        // Each call asks the same matrix row for a different code's list. An empty
                        // array means that code has no blocking types, and its check is skipped
                        // entirely.
                        String[] futureSuppArray = getFutureSupplementArray(matrixRow, "N");
                        // result is necessarily still empty at this point, because N is the first
                        // check to run.
                        if (futureSuppArray.Length != 0 && result == "")
                        {

                            // N check: this counts any later supplement on the same fleet and
                            // expiry whose type is in the N list. Supplements with status D are
                            // ignored.
                            query = " Select COUNT(*) AS CNT " +
                                  " from " + SCHEMA_TRANS + ".MCS_IR_SUP " +
                                  " where  ACCOUNT_NBR = @ACCOUNT_NBR_IN " +
                                      " AND FL_NBR= @FL_NBR_IN " +
                                      " AND FL_EXP_CCYY= @FL_EXP_CCYY_IN " +
                                      " AND FL_EXP_MM= @FL_EXP_MM_IN AND SUP_NBR > @SUP_NBR_IN " +
                                      " AND SUP_STAT_IND NOT IN ('D')" +
                                      " AND SUP_TYPE_IND IN (";
                            // The loop appends one quoted literal and a comma per entry, in array
                            // order. A repeated code in the array simply appears twice in the IN
                            // list, and that does not change the count.
                            for (int i = 0; i < futureSuppArray.Length; i++)
                            {
                                // Single quotes in each type code are doubled so the code stays
                                // one SQL string literal. A null entry becomes an empty literal
                                // rather than breaking the statement.
                                query += "'" + (futureSuppArray[i] ?? "").Replace("'", "''") + "',";
                            }
                            // This drops the trailing comma left by the loop. It is only reached
                            // when the list has at least one entry, so the cut always removes a
                            // comma and never part of the query text. With entries A and B the
                            // tail reads "IN ('A','B' ) ".
                            query = query.Substring(0, query.Length - 1) + " ) ";

                            // A fresh connection is requested for this check alone. It is closed
                            // again right after the count is read.
                            conn = _daoImpl.getDatabaseConnection();
                            // The command is created over the finished text, so the IN list and
                            // its closing parenthesis must be in place before this call.
                            cmd = _daoImpl.CreateIDbCommand(conn, query);
                            // There are five parameters, one for each named placeholder in the
                            // query above. The type codes are inlined into the text, not bound.
                            var param = _daoImpl.CreateIDbDataParameter(cmd, 5);

                            // The names passed here leave out the @ prefix that the placeholders
                            // carry in the SQL text.
                            _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR_IN", accountNo);
                            _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR_IN", fleetNo);
                            _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY_IN", fleetExpYear);
                            _daoImpl.PopulateIDbDataParameter(param[3], "FL_EXP_MM_IN", fleetExpMonth);
                            // SUP_NBR_IN feeds SUP_NBR > @SUP_NBR_IN, so only supplements numbered
                            // after this one are counted. For supplement 3, numbers 4 and up are
                            // checked and supplement 3 itself is never counted.
                            _daoImpl.PopulateIDbDataParameter(param[4], "SUP_NBR_IN", suppNo);
                            // The parameters only reach the command once they are added here, so
                            // this call must come before ExecuteReader.
                            _daoImpl.AddRange(cmd, param);

                            // COUNT(*) always returns exactly one row, so Read succeeds whenever
                            // the query runs. Any positive count blocks the backout.
                            rs = cmd.ExecuteReader();
                            if (rs.Read())
                            {
                                // CNT is the alias given to COUNT(*) in the SELECT above. Renaming
                                // the alias in the query text without changing this name would
                                // break the read.
                                int supCount = _daoImpl.getIntValue(rs, "CNT");
                                // A count of 1 and a count of 50 give the same N. Only whether at
                                // least one matching later supplement exists matters.
                                if (supCount > 0)
                                {
                                    result = "N";
                                }
                            }
                            // The connection is closed here so the next check can open its own.
                            // The finally block only sees the last one assigned.
                            conn.Close();

                        }

                        // The O list is fetched even when N has already set a result. It is the
                        // result == "" test below that keeps the O query from running in that
                        // case.
                        futureSuppArray = getFutureSupplementArray(matrixRow, "O");

                        // O runs only when the N check either found nothing or was skipped because
                        // its list was empty.
                        if (futureSuppArray.Length != 0 && result == "")
                        {
                            // O check: this counts later vehicle-supplement rows for vehicles that
                            // appear on this supplement. Those vehicles are only counted when this
                            // supplement's status is P, R or C. The later supplement must have a
                            // listed type and a status other than O.
                            query = " Select count(*) AS CNT " +
                                 " from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A" +
                                 " WHERE A.VEH_ID IN " +
                                           " ( SELECT DISTINCT(B.VEH_ID) " +
                                             " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B ," + SCHEMA_TRANS + ".MCS_IR_SUP C " +
                                             " WHERE " +
                                                " B.ACCOUNT_NBR = C.ACCOUNT_NBR " +
                                                " AND B.FL_NBR = C.FL_NBR " +
                                                " AND B.FL_EXP_CCYY = C.FL_EXP_CCYY " +
                                                " AND B.FL_EXP_MM = C.FL_EXP_MM " +
                                                " AND B.SUP_NBR = C.SUP_NBR " +
                                                " AND C.ACCOUNT_NBR = @ACCOUNT_NBR_IN " +
                                                " AND C.FL_NBR = @FL_NBR_IN " +
                                                " AND C.FL_EXP_CCYY = @FL_EXP_CCYY_IN " +
                                                " AND C.FL_EXP_MM = @FL_EXP_MM_IN " +
                                                " AND C.SUP_NBR= @SUP_NBR_IN " +
                                                " AND UPPER(C.SUP_STAT_IND) IN ('P','R','C') " +
                                           " ) " +
                                   " AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN2 " +
                                   " AND A.FL_NBR = @FL_NBR_IN2 " +
                                   " AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN2 " +
                                   " AND A.FL_EXP_MM = @FL_EXP_MM_IN2 " +
                                   " AND A.SUP_NBR > @SUP_NBR_IN2  " +
                                   " AND A.SUP_NBR IN " +
                                           " ( SELECT SUP_NBR " +
                                             " FROM " + SCHEMA_TRANS + ".MCS_IR_SUP " +
                                             " WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN3 " +
                                               " AND FL_NBR = @FL_NBR_IN3 " +
                                               " AND FL_EXP_CCYY = @FL_EXP_CCYY_IN3 " +
                                               " AND FL_EXP_MM= @FL_EXP_MM_IN3 " +
                                               " AND SUP_NBR > @SUP_NBR_IN3" +
                                               " AND UPPER(SUP_STAT_IND) != 'O' " +
                                               " AND SUP_TYPE_IND IN (";
                            // The quoting is the same as in the N check. Here the list sits inside
                            // the SUP_NBR IN subquery, so it needs one more closing parenthesis
                            // afterwards.
                            for (int i = 0; i < futureSuppArray.Length; i++)
                            {
                                query += "'" + (futureSuppArray[i] ?? "").Replace("'", "''") + "',";
                            }
                            // There are two closing parentheses. The first ends the type list and
                            // the second ends the SUP_NBR IN subquery that contains it.
                            query = query.Substring(0, query.Length - 1) + " ) )";

                            // The O check opens its own connection, separate from the one the N
                            // check closed.
                            conn = _daoImpl.getDatabaseConnection();
                            cmd = _daoImpl.CreateIDbCommand(conn, query);
                            // The same values are bound three times under the suffixes _IN, _IN2
                            // and _IN3, once for each subquery. The count must match the
                            // placeholders in the text.
                            var param = _daoImpl.CreateIDbDataParameter(cmd, 15);

                            // The _IN set binds the vehicle subquery over B and C. That subquery
                            // pins this exact supplement with C.SUP_NBR = @SUP_NBR_IN and joins B
                            // to C on all five key columns.
                            _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR_IN", accountNo);
                            _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR_IN", fleetNo);
                            _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY_IN", fleetExpYear);
                            _daoImpl.PopulateIDbDataParameter(param[3], "FL_EXP_MM_IN", fleetExpMonth);
                            _daoImpl.PopulateIDbDataParameter(param[4], "SUP_NBR_IN", suppNo);
                            // The _IN2 set filters the outer rows in A to the same account, fleet
                            // and expiry, with a supplement number above this one.
                            _daoImpl.PopulateIDbDataParameter(param[5], "ACCOUNT_NBR_IN2", accountNo);
                            _daoImpl.PopulateIDbDataParameter(param[6], "FL_NBR_IN2", fleetNo);
                            _daoImpl.PopulateIDbDataParameter(param[7], "FL_EXP_CCYY_IN2", fleetExpYear);
                            _daoImpl.PopulateIDbDataParameter(param[8], "FL_EXP_MM_IN2", fleetExpMonth);
                            _daoImpl.PopulateIDbDataParameter(param[9], "SUP_NBR_IN2", suppNo);
                            // The _IN3 set binds the subquery that decides which later supplement
                            // numbers qualify by status and type.
                            _daoImpl.PopulateIDbDataParameter(param[10], "ACCOUNT_NBR_IN3", accountNo);
                            _daoImpl.PopulateIDbDataParameter(param[11], "FL_NBR_IN3", fleetNo);
                            _daoImpl.PopulateIDbDataParameter(param[12], "FL_EXP_CCYY_IN3", fleetExpYear);
                            _daoImpl.PopulateIDbDataParameter(param[13], "FL_EXP_MM_IN3", fleetExpMonth);
                            _daoImpl.PopulateIDbDataParameter(param[14], "SUP_NBR_IN3", suppNo);
                            // Fifteen parameters are added, which matches five placeholders in
                            // each of the three groups.
                            _daoImpl.AddRange(cmd, param);


                            rs = cmd.ExecuteReader();
                            if (rs.Read())
                            {
                                int supCount = _daoImpl.getIntValue(rs, "CNT");
                                // A single later row for any vehicle shared with this supplement
                                // is enough. Two later supplements that both carry the same
                                // vehicle give a count of 2 and the same O.
                                if (supCount > 0)
                                {
                                    result = "O";
                                }

                            }
                            conn.Close();

                        }

                        // The V list supplies the later types for both V stages, the vehicle stage
                        // and the weight-group stage below.
                        futureSuppArray = getFutureSupplementArray(matrixRow, "V");

                        // V check: this has two stages. First it looks at the vehicles, then at
                        // the weight groups. Both stages report "V".
                        if (futureSuppArray.Length != 0 && result == "")
                        {
                            // A positive vehId limits the vehicle match to that one vehicle on
                            // this supplement. Zero or a negative value matches every vehicle on
                            // it.
                            if (vehId > 0)
                            {
                                // Unlike the O check, this vehicle query applies no status filter
                                // to this supplement or to the later ones. Only the type list
                                // limits which later supplements count.
                                query = " Select count(*) AS CNT " +
                                               " from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP " +
                                               " WHERE VEH_ID IN " +
                                                          " ( SELECT DISTINCT(VEH_ID) " +
                                                            " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP " +
                                                            " WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN " +
                                                               " AND FL_NBR = @FL_NBR_IN " +
                                                               " AND FL_EXP_CCYY = @FL_EXP_CCYY_IN " +
                                                               " AND FL_EXP_MM= @FL_EXP_MM_IN " +
                                                               " AND SUP_NBR = @SUP_NBR_IN " +
                                                               " and VEH_ID = @VEH_ID_IN) " +
                                                " AND ACCOUNT_NBR = @ACCOUNT_NBR_IN2 " +
                                                " AND FL_NBR = @FL_NBR_IN2 " +
                                                " AND FL_EXP_CCYY = @FL_EXP_CCYY_IN2 " +
                                                " AND FL_EXP_MM = @FL_EXP_MM_IN2 " +
                                                " AND SUP_NBR > @SUP_NBR_IN2 " +
                                                " AND SUP_NBR IN " +
                                                         " ( SELECT SUP_NBR " +
                                                           " FROM " + SCHEMA_TRANS + ".MCS_IR_SUP " +
                                                           " WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN3" +
                                                                " AND FL_NBR = @FL_NBR_IN3 " +
                                                                " AND FL_EXP_CCYY = @FL_EXP_CCYY_IN3 " +
                                                                " AND FL_EXP_MM= @FL_EXP_MM_IN3 " +
                                                                " AND SUP_NBR > @SUP_NBR_IN3 " +
                                                                " AND SUP_TYPE_IND IN (";
                                for (int i = 0; i < futureSuppArray.Length; i++)
                                {
                                    query += "'" + (futureSuppArray[i] ?? "").Replace("'", "''") + "',";
                                }
                                // As in the O check, the second parenthesis closes the SUP_NBR IN
                                // subquery around the type list.
                                query = query.Substring(0, query.Length - 1) + " ) )";

                                // Each V query branch gets its own fresh connection. The single
                                // execution below then uses whichever command was built.
                                conn = _daoImpl.getDatabaseConnection();
                                cmd = _daoImpl.CreateIDbCommand(conn, query);
                                // There are sixteen parameters here because of the extra
                                // VEH_ID_IN. The other branch binds fifteen.
                                var param = _daoImpl.CreateIDbDataParameter(cmd, 16);

                                // The _IN set and VEH_ID_IN bind the inner vehicle subquery. It
                                // yields the given vehicle only if that vehicle is on this
                                // supplement, and nothing otherwise, which gives a count of 0.
                                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR_IN", accountNo);
                                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR_IN", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY_IN", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(param[3], "FL_EXP_MM_IN", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(param[4], "SUP_NBR_IN", suppNo);
                                // VEH_ID_IN sits between the _IN and _IN2 sets. Every later index
                                // in this branch is therefore one higher than in the
                                // fifteen-parameter branch below.
                                _daoImpl.PopulateIDbDataParameter(param[5], "VEH_ID_IN", vehId);
                                _daoImpl.PopulateIDbDataParameter(param[6], "ACCOUNT_NBR_IN2", accountNo);
                                _daoImpl.PopulateIDbDataParameter(param[7], "FL_NBR_IN2", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(param[8], "FL_EXP_CCYY_IN2", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(param[9], "FL_EXP_MM_IN2", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(param[10], "SUP_NBR_IN2", suppNo);
                                // The _IN3 set binds the subquery of later supplement numbers
                                // whose type is in the V list.
                                _daoImpl.PopulateIDbDataParameter(param[11], "ACCOUNT_NBR_IN3", accountNo);
                                _daoImpl.PopulateIDbDataParameter(param[12], "FL_NBR_IN3", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(param[13], "FL_EXP_CCYY_IN3", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(param[14], "FL_EXP_MM_IN3", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(param[15], "SUP_NBR_IN3", suppNo);
                                _daoImpl.AddRange(cmd, param);
                            }
                            else
                            {
                                // This is the same query without the VEH_ID filter in the inner
                                // subquery. If this supplement carries vehicles 7 and 9, a later
                                // listed supplement carrying either of them counts.
                                query = " Select count(*) AS CNT " +
                                     " from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP" +
                                     " WHERE VEH_ID IN " +
                                               " ( SELECT DISTINCT(VEH_ID)" +
                                                 " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP " +
                                                 " WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN " +
                                                     " AND FL_NBR = @FL_NBR_IN " +
                                                     " AND FL_EXP_CCYY = @FL_EXP_CCYY_IN " +
                                                     " AND FL_EXP_MM= @FL_EXP_MM_IN " +
                                                     " AND SUP_NBR = @SUP_NBR_IN )" +
                                     " AND ACCOUNT_NBR = @ACCOUNT_NBR_IN2" +
                                     " AND FL_NBR = @FL_NBR_IN2 " +
                                     " AND FL_EXP_CCYY = @FL_EXP_CCYY_IN2 " +
                                     " AND FL_EXP_MM = @FL_EXP_MM_IN2 " +
                                     " AND SUP_NBR > @SUP_NBR_IN2 " +
                                     " AND SUP_NBR IN " +
                                               " ( SELECT SUP_NBR" +
                                                 " FROM " + SCHEMA_TRANS + ".MCS_IR_SUP " +
                                                 " WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN3" +
                                                    " AND FL_NBR = @FL_NBR_IN3 " +
                                                    " AND FL_EXP_CCYY = @FL_EXP_CCYY_IN3 " +
                                                    " AND FL_EXP_MM= @FL_EXP_MM_IN3 " +
                                                    " AND SUP_NBR > @SUP_NBR_IN3 " +
                                                    " AND SUP_TYPE_IND IN (";
                                for (int i = 0; i < futureSuppArray.Length; i++)
                                {
                                    query += "'" + (futureSuppArray[i] ?? "").Replace("'", "''") + "',";
                                }
                                // Two closing parentheses end the type list and then the SUP_NBR
                                // IN subquery.
                                query = query.Substring(0, query.Length - 1) + " ) )";

                                conn = _daoImpl.getDatabaseConnection();
                                cmd = _daoImpl.CreateIDbCommand(conn, query);
                                // Fifteen parameters are used, five for each of the _IN, _IN2 and
                                // _IN3 groups, with no vehicle id.
                                var param = _daoImpl.CreateIDbDataParameter(cmd, 15);

                                // The parameter order matches the vehicle-specific branch, minus
                                // VEH_ID_IN.
                                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR_IN", accountNo);
                                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR_IN", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY_IN", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(param[3], "FL_EXP_MM_IN", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(param[4], "SUP_NBR_IN", suppNo);
                                _daoImpl.PopulateIDbDataParameter(param[5], "ACCOUNT_NBR_IN2", accountNo);
                                _daoImpl.PopulateIDbDataParameter(param[6], "FL_NBR_IN2", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(param[7], "FL_EXP_CCYY_IN2", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(param[8], "FL_EXP_MM_IN2", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(param[9], "SUP_NBR_IN2", suppNo);
                                _daoImpl.PopulateIDbDataParameter(param[10], "ACCOUNT_NBR_IN3", accountNo);
                                _daoImpl.PopulateIDbDataParameter(param[11], "FL_NBR_IN3", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(param[12], "FL_EXP_CCYY_IN3", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(param[13], "FL_EXP_MM_IN3", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(param[14], "SUP_NBR_IN3", suppNo);
                                _daoImpl.AddRange(cmd, param);

                            }

                            // This one execution serves whichever vehicle query was built above.
                            rs = cmd.ExecuteReader();
                            // This reads the vehicle-stage count, whichever of the two vehicle
                            // queries was run.
                            if (rs.Read())
                            {
                                int supCount = _daoImpl.getIntValue(rs, "CNT");
                                if (supCount > 0)
                                {
                                    // A vehicle-stage hit sets V, and that makes the weight-group
                                    // stage below skip its query.
                                    result = "V";
                                }
                            }
                            // The vehicle-stage connection is closed before the weight-group stage
                            // decides whether to open another.
                            conn.Close();


                            // The weight-group stage runs only if the vehicle stage found nothing.
                            // A non-empty wgtGroupNo restricts the match to that single group. A
                            // null wgtGroupNo throws here and surfaces through the catch below.
                            if (wgtGroupNo.Length > 0 && result == "")
                            {
                                // This counts later vehicle-supplement rows of a listed type whose
                                // registration, joined by REG_ID, belongs to the requested weight
                                // group. This supplement's own vehicles take no part in the match.
                                query = " Select COUNT(*) AS CNT " +
                                      " from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_REG B " +
                                      " where A.ACCOUNT_NBR= @ACCOUNT_NBR_IN " +
                                         " and A.FL_NBR= @FL_NBR_IN " +
                                         " and A.FL_EXP_CCYY= @FL_EXP_CCYY_IN " +
                                         " and A.FL_EXP_MM= @FL_EXP_MM_IN " +
                                         " and B.WGT_GROUP_NBR = @WGT_GROUP_NBR_IN" +
                                         " and A.REG_ID = B.REG_ID " +
                                         " AND A.SUP_NBR> @SUP_NBR_IN " +
                                         " AND A.SUP_NBR IN " +
                                                   " ( SELECT SUP_NBR " +
                                                     " FROM " + SCHEMA_TRANS + ".MCS_IR_SUP " +
                                                     " WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN2 " +
                                                        " AND FL_NBR = @FL_NBR_IN2 " +
                                                        " AND FL_EXP_CCYY = @FL_EXP_CCYY_IN2 " +
                                                        " AND FL_EXP_MM= @FL_EXP_MM_IN2 " +
                                                        " AND SUP_NBR > @SUP_NBR_IN2 " +
                                                        " AND SUP_TYPE_IND IN (";
                                for (int i = 0; i < futureSuppArray.Length; i++)
                                {
                                    query += "'" + (futureSuppArray[i] ?? "").Replace("'", "''") + "',";
                                }
                                // The closing parentheses end the type list and the SUP_NBR IN
                                // subquery, as in the vehicle queries.
                                query = query.Substring(0, query.Length - 1) + " ) )";

                                conn = _daoImpl.getDatabaseConnection();
                                cmd = _daoImpl.CreateIDbCommand(conn, query);
                                // There are eleven parameters: six for the outer filters,
                                // including the group number, and five for the _IN2 subquery.
                                var param = _daoImpl.CreateIDbDataParameter(cmd, 11);

                                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR_IN", accountNo);
                                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR_IN", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY_IN", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(param[3], "FL_EXP_MM_IN", fleetExpMonth);
                                // The group number is bound exactly as passed, without trimming. A
                                // value of only spaces has a length above zero, so it takes this
                                // branch rather than the all-groups branch.
                                _daoImpl.PopulateIDbDataParameter(param[4], "WGT_GROUP_NBR_IN", wgtGroupNo);
                                // SUP_NBR_IN is added after WGT_GROUP_NBR_IN, the same order in
                                // which the two placeholders appear in the text.
                                _daoImpl.PopulateIDbDataParameter(param[5], "SUP_NBR_IN", suppNo);
                                _daoImpl.PopulateIDbDataParameter(param[6], "ACCOUNT_NBR_IN2", accountNo);
                                _daoImpl.PopulateIDbDataParameter(param[7], "FL_NBR_IN2", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(param[8], "FL_EXP_CCYY_IN2", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(param[9], "FL_EXP_MM_IN2", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(param[10], "SUP_NBR_IN2", suppNo);
                                // This adds the weight-group parameters to the command before the
                                // execution that follows the if and else.
                                _daoImpl.AddRange(cmd, param);
                            }
                            else
                            {
                                // Without a group number, a later registration blocks the backout
                                // in two cases. The first is when its weight group is one recorded
                                // for this supplement. The second is when this supplement is of
                                // type CWT and the group belongs to one of this supplement's own
                                // registrations.
                                query = " Select COUNT(*) AS CNT " +
                                     " from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_REG B " +
                                     " where A.ACCOUNT_NBR= @ACCOUNT_NBR_IN " +
                                         " and A.FL_NBR= @FL_NBR_IN " +
                                         " and A.FL_EXP_CCYY= @FL_EXP_CCYY_IN " +
                                         " and A.FL_EXP_MM= @FL_EXP_MM_IN " +
                                         " and A.REG_ID = B.REG_ID " +
                                         " and (B.WGT_GROUP_NBR IN " +
                                                        " ( SELECT DISTINCT(WGT_GROUP_NBR) " +
                                                          " FROM " + SCHEMA_TRANS + ".MCS_IR_WGT_GROUP " +
                                                          " WHERE ACCOUNT_NBR= @ACCOUNT_NBR_IN2 " +
                                                            " AND FL_NBR= @FL_NBR_IN2 " +
                                                            " AND FL_EXP_CCYY= @FL_EXP_CCYY_IN2 " +
                                                            " AND FL_EXP_MM= @FL_EXP_MM_IN2 " +
                                                            " AND SUP_NBR= @SUP_NBR_IN2 ) " +
                                                " or (exists (Select 1 from " + SCHEMA_TRANS + ".MCS_IR_SUP where account_nbr= @ACCOUNT_NBR_IN " +
                                                    " and fl_nbr= @FL_NBR_IN and fl_exp_ccyy= @FL_EXP_CCYY_IN and fl_exp_mm= @FL_EXP_MM_IN " +
                                                    " and sup_nbr= @SUP_NBR_IN3 and sup_type_ind in ('CWT')) " +
                                                    " and B.WGT_GROUP_NBR in (select distinct(wgt_group_nbr) from " + SCHEMA_TRANS + ".MCS_IR_REG where reg_id in " +
                                                    " (Select reg_id from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP where account_nbr= @ACCOUNT_NBR_IN and fl_nbr= @FL_NBR_IN " +
                                                    " and fl_exp_ccyy= @FL_EXP_CCYY_IN and fl_exp_mm= @FL_EXP_MM_IN and sup_nbr= @SUP_NBR_IN3)))) " +
                                         " AND A.SUP_NBR> @SUP_NBR_IN3 " +
                                         " AND A.SUP_NBR IN " +
                                               " ( SELECT SUP_NBR " +
                                                 " FROM " + SCHEMA_TRANS + ".MCS_IR_SUP " +
                                                 " WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN4" +
                                                     " AND FL_NBR = @FL_NBR_IN4 " +
                                                     " AND FL_EXP_CCYY = @FL_EXP_CCYY_IN4" +
                                                     " AND FL_EXP_MM= @FL_EXP_MM_IN4 " +
                                                     " AND SUP_NBR > @SUP_NBR_IN4 " +
                                                     " AND SUP_TYPE_IND IN (";
                                // Here the type list closes the SUP_NBR_IN4 subquery, which
                                // selects later supplement numbers of a listed type.
                                for (int i = 0; i < futureSuppArray.Length; i++)
                                {
                                    query += "'" + (futureSuppArray[i] ?? "").Replace("'", "''") + "',";
                                }
                                // The two parentheses end the type list and the last SUP_NBR IN
                                // subquery. The CWT clause has already closed its own parentheses
                                // earlier in the text.
                                query = query.Substring(0, query.Length - 1) + " ) )";

                                conn = _daoImpl.getDatabaseConnection();
                                cmd = _daoImpl.CreateIDbCommand(conn, query);
                                // ACCOUNT_NBR_IN, FL_NBR_IN, FL_EXP_CCYY_IN, FL_EXP_MM_IN and
                                // SUP_NBR_IN3 each appear several times in the text but are bound
                                // once. Fifteen parameters therefore cover all the placeholders.
                                var param = _daoImpl.CreateIDbDataParameter(cmd, 15);

                                // This query has no plain SUP_NBR_IN. SUP_NBR_IN3 takes its place:
                                // it is used in the CWT EXISTS test, in the registration subquery,
                                // and as the lower bound in A.SUP_NBR > @SUP_NBR_IN3.
                                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR_IN", accountNo);
                                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR_IN", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY_IN", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(param[3], "FL_EXP_MM_IN", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(param[4], "SUP_NBR_IN3", suppNo);
                                // The _IN2 set binds the MCS_IR_WGT_GROUP subquery, which lists
                                // the weight groups recorded under this exact supplement number.
                                _daoImpl.PopulateIDbDataParameter(param[5], "ACCOUNT_NBR_IN2", accountNo);
                                _daoImpl.PopulateIDbDataParameter(param[6], "FL_NBR_IN2", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(param[7], "FL_EXP_CCYY_IN2", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(param[8], "FL_EXP_MM_IN2", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(param[9], "SUP_NBR_IN2", suppNo);
                                // The _IN4 set binds the subquery of later supplement numbers
                                // whose type is in the V list.
                                _daoImpl.PopulateIDbDataParameter(param[10], "ACCOUNT_NBR_IN4", accountNo);
                                _daoImpl.PopulateIDbDataParameter(param[11], "FL_NBR_IN4", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(param[12], "FL_EXP_CCYY_IN4", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(param[13], "FL_EXP_MM_IN4", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(param[14], "SUP_NBR_IN4", suppNo);
                                // This adds the parameters before the single weight-group
                                // execution below.
                                _daoImpl.AddRange(cmd, param);
                            }

                            // This one execution serves whichever weight-group query was built
                            // above.
                            rs = cmd.ExecuteReader();
                            // This reads the weight-group count from whichever of the two group
                            // queries was built.
                            if (rs.Read())
                            {
                                int supCount = _daoImpl.getIntValue(rs, "CNT");
                                if (supCount > 0)
                                {
                                    // Both V stages write the same V, so a caller cannot tell a
                                    // vehicle match from a weight-group match.
                                    result = "V";
                                }
                            }
                            // This closes the weight-group connection. If the vehicle stage
                            // already set V, this closes the vehicle-stage connection a second
                            // time, because conn was not reassigned.
                            conn.Close();
                        }


                        futureSuppArray = getFutureSupplementArray(matrixRow, "I");
                        if (futureSuppArray.Length != 0 && result == "")
                        {
                            // This counts later supplements of a listed type whose status is I, P,
                            // C or R. The N check only excludes D, but here any other status, D or
                            // O included, is left out. The status is also matched without UPPER,
                            // unlike in the O check.
                            query = " Select COUNT(*) AS CNT " +
                                 " from " + SCHEMA_TRANS + ".MCS_IR_SUP " +
                                 " WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN " +
                                     " AND FL_NBR = @FL_NBR_IN" +
                                     " AND FL_EXP_CCYY = @FL_EXP_CCYY_IN " +
                                     " AND FL_EXP_MM = @FL_EXP_MM_IN " +
                                     " AND SUP_STAT_IND in ('I','P','C','R') " +
                                     " AND SUP_NBR > @SUP_NBR_IN " +
                                     " AND SUP_TYPE_IND IN (";
                            for (int i = 0; i < futureSuppArray.Length; i++)
                            {
                                query += "'" + (futureSuppArray[i] ?? "").Replace("'", "''") + "',";
                            }
                            // A single parenthesis closes the list, because this query, like the N
                            // check's, has no enclosing subquery.
                            query = query.Substring(0, query.Length - 1) + " ) ";

                            conn = _daoImpl.getDatabaseConnection();
                            cmd = _daoImpl.CreateIDbCommand(conn, query);
                            // Five parameters are used, one per placeholder, in the same order as
                            // the N check.
                            var param = _daoImpl.CreateIDbDataParameter(cmd, 5);

                            _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR_IN", accountNo);
                            _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR_IN", fleetNo);
                            _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY_IN", fleetExpYear);
                            _daoImpl.PopulateIDbDataParameter(param[3], "FL_EXP_MM_IN", fleetExpMonth);
                            _daoImpl.PopulateIDbDataParameter(param[4], "SUP_NBR_IN", suppNo);
                            _daoImpl.AddRange(cmd, param);

                            rs = cmd.ExecuteReader();
                            // As with every check, COUNT(*) gives one row, so the only question is
                            // whether CNT is above zero.
                            if (rs.Read())
                            {
                                int supCount = _daoImpl.getIntValue(rs, "CNT");
                                if (supCount > 0)
                                {
                                    result = "I";
                                }
                            }
                            // This is the last connection opened by the method. The finally block
                            // closes it again.
                            conn.Close();
                        }
                    }
                }

                // An empty result means no check found a blocking supplement, including the case
                // where none ran.
                if (result.Trim() == "")
                    result = "Y";
            }
            catch (Exception e)
            {
                // The log records every input before the exception is wrapped and rethrown.
                // Callers never receive a status when an error occurs.
                logger.fatal("Exception occured in SupplementDaoSql.getBackoutStatus()" +
                    "-Data[" + SerializationUtil.GiveStringOfParas(dao_param) +
                    "]  " + e);
                // The original exception is kept as the inner exception, and its message is
                // prefixed with the method name. Callers therefore see where the failure arose
                // without losing its cause.
                throw new Exception("Exception @ SupplementDaoSql.getBackoutStatus() @ " + e.Message, e);
            }
            finally
            {
                // The connection is closed before the reader here, the reverse of the usual order.
                if (conn != null) conn.Close();
                // Only the reader and command from the last query that ran are closed here. If no
                // query ran, all three are null and nothing is done.
                if (rs != null) rs.Close();
                // The command is disposed last, after both its connection and its reader have been
                // closed.
                if (cmd != null) cmd.Dispose();
            }

            // This is reached only on success, because the catch always rethrows.
            logger.debug("Ending in SupplementDaoSql.getBackoutStatus()");
            // At this point result is one of Y, N, O, V or I, since those are the only values
            // assigned and an empty result was replaced by Y.
            return result;
        }//getBackoutStatus
    }
}
