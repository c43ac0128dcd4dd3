/*
 * Decides whether a supplement's payment can be backed out by looking for later activity on the
 * same fleet key that would conflict with it. getSupplement fetches the supplement, and its type
 * indicator picks a matrix row through getMatrixRowForCancelPayment. getFutureSupplementArray then
 * turns that row into a list of later supplement types for each category letter. Each category
 * builds a parameterized COUNT query against the transaction schema, binds the key parts and the
 * type list through _daoImpl, and reads one CNT value. Every check shares and overwrites the
 * connection, command and reader variables, and backoutStatus carries the first positive result
 * through to the return.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    public partial class SupplementDaoSql : BasicDao, SupplementDao
    {
        /// <summary>
        /// Returns a one-letter code for the first kind of later change that blocks backing out
        /// this supplement's payment, or "Y" when none does. The checks run in a fixed order: N, O,
        /// V, L, I. Each check runs only while backoutStatus is still empty, so the first hit wins
        /// and later checks are skipped. If the supplement or its type indicator is not found, no
        /// check runs and the result is "Y". Any database or lookup failure is logged and rethrown
        /// as a wrapped Exception, never turned into a status.
        /// </summary>
        public string getBackoutStatusForCancelPayment(int accountNo, int fleetNo, int fleetExpYear, int fleetExpMonth, int suppNo, int vehId, string wgtGroupNo)
        {
            // The entry log lists only the five supplement key parts. vehId and wgtGroupNo are
            // logged only through the data dictionary, and only when a failure is caught.
            logger.debug("entering SupplementDaoSql.getBackoutStatusForCancelPayment()" + accountNo.ToString() + " " + fleetNo.ToString() +
                " " + fleetExpYear.ToString() + " " + fleetExpMonth.ToString() + " " + suppNo.ToString());
            // Declared outside the try so the finally block can reach them. Each check assigns new
            // objects to these three variables, so at the end they hold only what the last
            // executed check created. They stay null when no check runs.
            IDbConnection SqlConn = null;
            IDbCommand myCommand = null;
            IDataReader myReader = null;
            // Each check starts its text with a plain assignment rather than an append, so nothing
            // from an earlier check's query carries into the next one.
            string sql = "";
            // Only feeds the fatal log entry, so a failure can be traced back to the exact key
            // that caused it. It is not used to bind any SQL parameter.
            Dictionary<string, object> data = new Dictionary<string, object>();
            // One entry per argument, seven in all, keyed by parameter name. wgtGroupNo can go in
            // as a null value, because Dictionary accepts null values.
            data.Add("accountNo", accountNo);
            data.Add("fleetNo", fleetNo);
            data.Add("fleetExpYear", fleetExpYear);
            data.Add("fleetExpMonth", fleetExpMonth);
            data.Add("suppNo", suppNo);
            data.Add("vehId", vehId);
            data.Add("wgtGroupNo", wgtGroupNo);
            // Empty means "no blocking change found yet". Every check block tests for this value,
            // so it must stay empty until a check actually finds a blocking row.
            string backoutStatus = "";
            // Everything from the supplement lookup through the last count query sits inside this
            // try, so an exception at any step lands in the single catch below. That includes a
            // null type list or a null wgtGroupNo, since both are read through Length.
            try
            {
                // Stays empty when the supplement is not found. It is read only inside the guarded
                // block below.
                string suppTypeInd = "";
                // The key parts are narrowed to short because getSupplement takes short keys.
                // Fleet, year, month and supplement numbers are expected to fit in -32768..32767.
                SupplementDto supplementDto = getSupplement(accountNo, (short)fleetNo, (short)fleetExpYear, (short)fleetExpMonth, (short)suppNo);
                if (supplementDto != null)
                {
                    // The type indicator is the only field of the supplement that is used. Every
                    // later query keys on the method's own arguments, not on values read from
                    // supplementDto.
                    suppTypeInd = supplementDto.getSuppTypeInd();
                    if (suppTypeInd != null)
                    {
                        // The matrix row for this supplement type decides which later supplement
                        // types matter to each check. getFutureSupplementArray then picks out the
                        // types for one category letter.
                        string matrixRow = getMatrixRowForCancelPayment(suppTypeInd);
                        // The result is read through Length without a null test, so
                        // getFutureSupplementArray must return an empty array, not null, for a
                        // category with no types. A null would throw and be wrapped by the catch.
                        string[] supType = getFutureSupplementArray(matrixRow, "N");
                        // An empty type list skips this check entirely. This also matters for
                        // correctness: an empty IN () list would not be valid SQL.
                        if (supType.Length > 0 && backoutStatus == "")
                        {
                            // Check N counts later supplements (higher SUP_NBR) on the same fleet
                            // key that are of a listed type. Supplements with status 'D' are
                            // excluded, so they never block.
                            sql = " Select COUNT(*) AS CNT\r\n                                  from " + SCHEMA_TRANS + ".MCS_IR_SUP " +
                                  " where  ACCOUNT_NBR = @ACCOUNT_NBR_IN" +
                                  "      AND FL_NBR= @FL_NBR_IN " +
                                  "      AND FL_EXP_CCYY= @FL_EXP_CCYY_IN " +
                                  "      AND FL_EXP_MM= @FL_EXP_MM_IN AND SUP_NBR > @SUP_NBR_IN" +
                                  "      AND SUP_STAT_IND NOT IN ('D')" +
                                  "      AND SUP_TYPE_IND IN (";
                            // Builds one named placeholder per type. For three types the loop
                            // appends "@SUP_TYPE_IND_0,@SUP_TYPE_IND_1,@SUP_TYPE_IND_2,", and the
                            // next line trims the trailing comma and closes the list.
                            for (int i = 0; i < supType.Length; i++)
                            {
                                // The i in each placeholder name must match the i used when
                                // binding SUP_TYPE_IND_ values below. Both loops walk supType in
                                // the same order, so placeholder k receives supType[k].
                                sql += "@SUP_TYPE_IND_" + i + ",";
                            }
                            // Cutting the last character works only because the loop appended at
                            // least one ",", which the Length > 0 guard ensures. Example: "...IN
                            // (@SUP_TYPE_IND_0," becomes "...IN (@SUP_TYPE_IND_0 ) ".
                            sql = sql.Substring(0, sql.Length - 1) + " ) ";
                            // A new connection is taken for this check alone, and the command
                            // created next is tied to it.
                            SqlConn = _daoImpl.getDatabaseConnection();
                            // The _daoImpl helpers create the command and parameters and attach
                            // them. The method works only through the System.Data interfaces, not
                            // provider-specific types.
                            myCommand = _daoImpl.CreateIDbCommand(SqlConn, sql);
                            // Five fixed key parameters plus one per type, e.g. 5 + 3 = 8. The
                            // index offsets below must match this layout.
                            IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(myCommand, 5 + supType.Length);
                            // Each name matches one placeholder in the query text, minus its
                            // leading @. The key parts are bound as the original int values, not
                            // as the shorts passed to getSupplement. A placeholder left without a
                            // bound value would make the execute fail.
                            _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNo);
                            _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", fleetNo);
                            _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY_IN", fleetExpYear);
                            _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM_IN", fleetExpMonth);
                            // The query uses SUP_NBR > @SUP_NBR_IN, so only supplements numbered
                            // above this one count. The supplement itself is never counted.
                            _daoImpl.PopulateIDbDataParameter(parms[4], "SUP_NBR_IN", suppNo);
                            for (int i = 0; i < supType.Length; i++)
                            {
                                _daoImpl.PopulateIDbDataParameter(parms[5 + i], "SUP_TYPE_IND_" + i, supType[i]);
                            }
                            // Parameters are attached only after all of them, including the type
                            // values, are filled in.
                            _daoImpl.AddRange(myCommand, parms);
                            // COUNT(*) with no GROUP BY returns exactly one row even when nothing
                            // matches, so Read() finds a row and CNT is 0 when there is no match.
                            myReader = myCommand.ExecuteReader();
                            if (myReader.Read())
                            {
                                // "CNT" is the alias given by AS CNT in the query text. Renaming
                                // only one side would break this read.
                                int count = _daoImpl.getIntValue(myReader, "CNT");
                                // Example: two later supplements of a listed type, neither in
                                // status D, give a count of 2, and the result becomes "N".
                                if (count > 0)
                                {
                                    backoutStatus = "N";
                                }
                            }
                            // Each check opens its own connection from _daoImpl and closes it
                            // before the next check starts.
                            SqlConn.Close();
                        }
                        // The supType variable is reused for the next category, so it must be
                        // reassigned before each check.
                        supType = getFutureSupplementArray(matrixRow, "O");
                        // The empty test skips this category's query once an earlier check has set
                        // a code. Every later letter uses the same test.
                        if (supType.Length > 0 && backoutStatus == "")
                        {
                            // Check O looks for vehicles that were on this supplement while its
                            // status was P, R or C. It then asks whether any of those vehicles
                            // appears on a later supplement whose status is not 'O' and whose type
                            // is in the list. UPPER makes the status test case-insensitive here.
                            // Other checks compare status values as they are stored.
                            sql = " Select count(*) AS CNT \r\n                                 from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A\r\n                                 WHERE A.VEH_ID IN \r\n                                           ( SELECT DISTINCT(B.VEH_ID) " +
                                       " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B \r\n                                                   ," + SCHEMA_TRANS + ".MCS_IR_SUP C \r\n                                             WHERE B.ACCOUNT_NBR = C.ACCOUNT_NBR \r\n                               AND B.FL_NBR = C.FL_NBR \r\n                               AND B.FL_EXP_CCYY = C.FL_EXP_CCYY " +
                                       "AND B.FL_EXP_MM = C.FL_EXP_MM " +
                                       "AND B.SUP_NBR = C.SUP_NBR " +
                                       "AND C.ACCOUNT_NBR = @ACCOUNT_NBR_IN " +
                                       "AND C.FL_NBR = @FL_NBR_IN " +
                                       "AND C.FL_EXP_CCYY = @FL_EXP_CCYY_IN " +
                                       "AND C.FL_EXP_MM = @FL_EXP_MM_IN " +
                                       "AND C.SUP_NBR= @SUP_NBR_IN" +
                                       "                                                AND UPPER(C.SUP_STAT_IND) IN ('P','R','C') " +
                                       "                                           ) " +
                                       "                                   AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN2 " +
                                       "                                   AND A.FL_NBR = @FL_NBR_IN2 " +
                                       "                                   AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN2 " +
                                       "                                   AND A.FL_EXP_MM = @FL_EXP_MM_IN2 " +
                                       "                                   AND A.SUP_NBR > @SUP_NBR_IN2 " +
                                       "                                   AND A.SUP_NBR IN \r\n                                           ( SELECT SUP_NBR " +
                                       "                                             FROM " + SCHEMA_TRANS + ".MCS_IR_SUP " +
                                       "                                             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN3 " +
                                       "                                               AND FL_NBR = @FL_NBR_IN3 " +
                                       "                                               AND FL_EXP_CCYY = @FL_EXP_CCYY_IN3 " +
                                       "                                               AND FL_EXP_MM= @FL_EXP_MM_IN3 " +
                                       "                                               AND SUP_NBR > @SUP_NBR_IN3 " +
                                       "                                               AND UPPER(SUP_STAT_IND) != 'O'" +
                                       "                                               AND SUP_TYPE_IND IN (";
                            // Same placeholder scheme as check N. These placeholders sit inside
                            // the innermost subquery on MCS_IR_SUP, so they filter the later
                            // supplements' types, not the outer vehicle rows directly.
                            for (int i = 0; i < supType.Length; i++)
                            {
                                sql += "@SUP_TYPE_IND_" + i + ",";
                            }
                            sql = sql.Substring(0, sql.Length - 1) + " ) )";
                            SqlConn = _daoImpl.getDatabaseConnection();
                            // The command is created from the finished text, so all placeholders
                            // must be appended before this call.
                            myCommand = _daoImpl.CreateIDbCommand(SqlConn, sql);
                            // Fifteen fixed parameters, made of three copies of the five-part key
                            // (_IN, _IN2, _IN3), plus one per type. SQL parameters are bound by
                            // name, so each copy needs its own distinct suffix.
                            IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(myCommand, 15 + supType.Length);
                            // The first five values bind the inner vehicle subquery to this
                            // supplement's own rows, where SUP_NBR is tested for equality.
                            _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNo);
                            _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", fleetNo);
                            _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY_IN", fleetExpYear);
                            _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM_IN", fleetExpMonth);
                            _daoImpl.PopulateIDbDataParameter(parms[4], "SUP_NBR_IN", suppNo);
                            // The _IN2 group limits the outer MCS_IR_VEH_SUP rows A to the same
                            // fleet key and to later supplement numbers.
                            _daoImpl.PopulateIDbDataParameter(parms[5], "ACCOUNT_NBR_IN2", accountNo);
                            _daoImpl.PopulateIDbDataParameter(parms[6], "FL_NBR_IN2", fleetNo);
                            _daoImpl.PopulateIDbDataParameter(parms[7], "FL_EXP_CCYY_IN2", fleetExpYear);
                            _daoImpl.PopulateIDbDataParameter(parms[8], "FL_EXP_MM_IN2", fleetExpMonth);
                            _daoImpl.PopulateIDbDataParameter(parms[9], "SUP_NBR_IN2", suppNo);
                            // The _IN3 group feeds the subquery that lists later supplements whose
                            // status is not O and whose type is listed.
                            _daoImpl.PopulateIDbDataParameter(parms[10], "ACCOUNT_NBR_IN3", accountNo);
                            _daoImpl.PopulateIDbDataParameter(parms[11], "FL_NBR_IN3", fleetNo);
                            _daoImpl.PopulateIDbDataParameter(parms[12], "FL_EXP_CCYY_IN3", fleetExpYear);
                            _daoImpl.PopulateIDbDataParameter(parms[13], "FL_EXP_MM_IN3", fleetExpMonth);
                            _daoImpl.PopulateIDbDataParameter(parms[14], "SUP_NBR_IN3", suppNo);
                            for (int i = 0; i < supType.Length; i++)
                            {
                                // Type values start after the fifteen key parameters. With two
                                // types they take indices 15 and 16 of a 17-slot array.
                                _daoImpl.PopulateIDbDataParameter(parms[15 + i], "SUP_TYPE_IND_" + i, supType[i]);
                            }
                            // Attached only after the fifteen key values and all type values are
                            // set, the same order every check uses.
                            _daoImpl.AddRange(myCommand, parms);
                            myReader = myCommand.ExecuteReader();
                            if (myReader.Read())
                            {
                                int count = _daoImpl.getIntValue(myReader, "CNT");
                                if (count > 0)
                                {
                                    // The count is of MCS_IR_VEH_SUP rows, so a vehicle on several
                                    // later supplements adds more than one. A single matching row
                                    // is enough to set "O".
                                    backoutStatus = "O";
                                }
                            }
                            SqlConn.Close();
                        }
                        // Both the vehicle query and the weight-group query in the V category use
                        // this one type list.
                        supType = getFutureSupplementArray(matrixRow, "V");
                        if (supType.Length > 0 && backoutStatus == "")
                        {
                            // With a vehicle id, only that vehicle's later appearances count.
                            // Without one (zero or negative), every vehicle on this supplement is
                            // considered.
                            if (vehId > 0)
                            {
                                // The inner SELECT returns vehId only if that vehicle is on this
                                // supplement. If it is not, the subquery is empty, the count is 0,
                                // and this query cannot block.
                                sql = " Select count(*) AS CNT" +
                                               "                                               from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP " +
                                               "                                               WHERE VEH_ID IN " +
                                               "                                                          ( SELECT DISTINCT(VEH_ID) " +
                                               "                                                            FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP " +
                                               "                                                            WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN" +
                                               "                                                               AND FL_NBR = @FL_NBR_IN " +
                                               "                                                               AND FL_EXP_CCYY = @FL_EXP_CCYY_IN " +
                                               "                                                               AND FL_EXP_MM= @FL_EXP_MM_IN " +
                                               "                                                               AND SUP_NBR = @SUP_NBR_IN " +
                                               "                                                               and VEH_ID = @VEH_ID_IN) " +
                                               "                                                AND ACCOUNT_NBR = @ACCOUNT_NBR_IN2 " +
                                               "                                                AND FL_NBR = @FL_NBR_IN2 " +
                                               "                                                AND FL_EXP_CCYY = @FL_EXP_CCYY_IN2 " +
                                               "                                                AND FL_EXP_MM = @FL_EXP_MM_IN2" +
                                               "                                                AND SUP_NBR > @SUP_NBR_IN2 " +
                                               " AND SUP_NBR IN" +
                                               "                                                         ( SELECT SUP_NBR " +
                                               "                                                           FROM " + SCHEMA_TRANS + ".MCS_IR_SUP " +
                                               "                                                           WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN3 " +
                                               "                                                                AND FL_NBR = @FL_NBR_IN3 " +
                                               "                                                                AND FL_EXP_CCYY = @FL_EXP_CCYY_IN3 " +
                                               "                                                                AND FL_EXP_MM= @FL_EXP_MM_IN3 " +
                                               "                                                                AND SUP_NBR > @SUP_NBR_IN3 " +
                                               "                                                                AND SUP_TYPE_IND IN (";
                                for (int i = 0; i < supType.Length; i++)
                                {
                                    sql += "@SUP_TYPE_IND_" + i + ",";
                                }
                                // Closes the type list and the SUP_NBR IN subquery, as in check O.
                                // Unlike check O, this query puts no status filter on the later
                                // supplements.
                                sql = sql.Substring(0, sql.Length - 1) + " ) )";
                                SqlConn = _daoImpl.getDatabaseConnection();
                                myCommand = _daoImpl.CreateIDbCommand(SqlConn, sql);
                                // Sixteen fixed parameters because VEH_ID_IN sits at index 5 and
                                // shifts the _IN2 and _IN3 groups up by one.
                                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(myCommand, 16 + supType.Length);
                                // The _IN group binds the inner vehicle subquery, which tests
                                // SUP_NBR for equality, so this supplement's own rows supply the
                                // vehicle id.
                                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY_IN", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM_IN", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(parms[4], "SUP_NBR_IN", suppNo);
                                // vehId is always positive in this branch.
                                _daoImpl.PopulateIDbDataParameter(parms[5], "VEH_ID_IN", vehId);
                                _daoImpl.PopulateIDbDataParameter(parms[6], "ACCOUNT_NBR_IN2", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parms[7], "FL_NBR_IN2", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parms[8], "FL_EXP_CCYY_IN2", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parms[9], "FL_EXP_MM_IN2", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(parms[10], "SUP_NBR_IN2", suppNo);
                                _daoImpl.PopulateIDbDataParameter(parms[11], "ACCOUNT_NBR_IN3", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parms[12], "FL_NBR_IN3", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parms[13], "FL_EXP_CCYY_IN3", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parms[14], "FL_EXP_MM_IN3", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(parms[15], "SUP_NBR_IN3", suppNo);
                                // Type binding mirrors the placeholder loop above, shifted past
                                // the sixteen fixed slots.
                                for (int i = 0; i < supType.Length; i++)
                                {
                                    // Example: with three types the array has 19 slots, and the
                                    // types fill indices 16, 17 and 18.
                                    _daoImpl.PopulateIDbDataParameter(parms[16 + i], "SUP_TYPE_IND_" + i, supType[i]);
                                }
                                // The command is only built here. It runs once, after the if/else.
                                _daoImpl.AddRange(myCommand, parms);
                            }
                            else
                            {
                                // Same as the query above, but without the VEH_ID filter. That
                                // leaves 15 fixed parameters, as in check O.
                                sql = " Select count(*) AS CNT\r\n                                     from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP " +
                                               "                                     WHERE VEH_ID IN " +
                                               "                                               ( SELECT DISTINCT(VEH_ID) " +
                                               "                                                 FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP " +
                                               "                                                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN " +
                                               "                                                     AND FL_NBR = @FL_NBR_IN " +
                                               "                                                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN " +
                                               "                                                     AND FL_EXP_MM= @FL_EXP_MM_IN " +
                                               "                                                     AND SUP_NBR = @SUP_NBR_IN ) " +
                                               "                                     AND ACCOUNT_NBR = @ACCOUNT_NBR_IN2 " +
                                               "                                     AND FL_NBR = @FL_NBR_IN2 " +
                                               "                                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN2 " +
                                               "                                     AND FL_EXP_MM = @FL_EXP_MM_IN2 " +
                                               "                                     AND SUP_NBR > @SUP_NBR_IN2 " +
                                               "                                     AND SUP_NBR IN " +
                                               "                                               ( SELECT SUP_NBR " +
                                               "                                                 FROM " + SCHEMA_TRANS + ".MCS_IR_SUP " +
                                               "                                                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN3 " +
                                               "                                                    AND FL_NBR = @FL_NBR_IN3" +
                                               "                                                    AND FL_EXP_CCYY = @FL_EXP_CCYY_IN3" +
                                               "                                                    AND FL_EXP_MM= @FL_EXP_MM_IN3" +
                                               "                                                    AND SUP_NBR > @SUP_NBR_IN3 " +
                                               "                                                    AND SUP_TYPE_IND IN (";
                                for (int i = 0; i < supType.Length; i++)
                                {
                                    sql += "@SUP_TYPE_IND_" + i + ",";
                                }
                                sql = sql.Substring(0, sql.Length - 1) + " ) )";
                                SqlConn = _daoImpl.getDatabaseConnection();
                                myCommand = _daoImpl.CreateIDbCommand(SqlConn, sql);
                                // Fifteen fixed parameters in three groups of five, laid out as in
                                // check O.
                                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(myCommand, 15 + supType.Length);
                                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY_IN", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM_IN", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(parms[4], "SUP_NBR_IN", suppNo);
                                _daoImpl.PopulateIDbDataParameter(parms[5], "ACCOUNT_NBR_IN2", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parms[6], "FL_NBR_IN2", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parms[7], "FL_EXP_CCYY_IN2", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parms[8], "FL_EXP_MM_IN2", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(parms[9], "SUP_NBR_IN2", suppNo);
                                _daoImpl.PopulateIDbDataParameter(parms[10], "ACCOUNT_NBR_IN3", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parms[11], "FL_NBR_IN3", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parms[12], "FL_EXP_CCYY_IN3", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parms[13], "FL_EXP_MM_IN3", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(parms[14], "SUP_NBR_IN3", suppNo);
                                for (int i = 0; i < supType.Length; i++)
                                {
                                    // With one type, the array has 16 slots and the type sits at
                                    // index 15.
                                    _daoImpl.PopulateIDbDataParameter(parms[15 + i], "SUP_TYPE_IND_" + i, supType[i]);
                                }
                                _daoImpl.AddRange(myCommand, parms);
                            }
                            // A single execute serves both branches above. Whichever branch ran
                            // leaves myCommand built and bound.
                            myReader = myCommand.ExecuteReader();
                            // A zero count leaves backoutStatus untouched, as in every check here.
                            if (myReader.Read())
                            {
                                int count = _daoImpl.getIntValue(myReader, "CNT");
                                // Example: if vehId appears on one later supplement of a listed
                                // type, the count is 1 and the code becomes "V". In the
                                // vehicle-wide branch, three vehicles on this supplement with one
                                // of them on such a later supplement also give 1.
                                if (count > 0)
                                {
                                    backoutStatus = "V";
                                }
                            }
                            // This connection is closed before the weight-group query opens
                            // another through the same variable.
                            SqlConn.Close();
                            // The weight-group query runs inside the V block even when the vehicle
                            // query has already set "V". Both queries can only set "V", so the
                            // result is the same either way. wgtGroupNo must not be null: its
                            // Length is read here, and a null would end up in the catch block.
                            if (wgtGroupNo.Length > 0)
                            {
                                // With a weight group given, this counts later vehicle rows of a
                                // listed type whose registration belongs to that weight group. It
                                // matches through REG_ID.
                                sql = " Select COUNT(*) AS CNT\r\n                                          from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_REG B" +
                                          " where A.ACCOUNT_NBR= @ACCOUNT_NBR_IN" +
                                          "             and A.FL_NBR= @FL_NBR_IN " +
                                          "             and A.FL_EXP_CCYY= @FL_EXP_CCYY_IN" +
                                          "             and A.FL_EXP_MM= @FL_EXP_MM_IN " +
                                          "             and B.WGT_GROUP_NBR = @WGT_GROUP_NBR_IN" +
                                          "             and A.REG_ID = B.REG_ID" +
                                          "             AND A.SUP_NBR> @SUP_NBR_IN " +
                                          "             AND A.SUP_NBR IN " +
                                          "                       ( SELECT SUP_NBR " +
                                          "                         FROM " + SCHEMA_TRANS + ".MCS_IR_SUP " +
                                          "                         WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN2 " +
                                          "                            AND FL_NBR = @FL_NBR_IN2 " +
                                          "                            AND FL_EXP_CCYY = @FL_EXP_CCYY_IN2 " +
                                          "                            AND FL_EXP_MM= @FL_EXP_MM_IN2 " +
                                          "                            AND SUP_NBR > @SUP_NBR_IN2" +
                                          "                            AND SUP_TYPE_IND IN (";
                                // Here the type placeholders go into the subquery on MCS_IR_SUP
                                // that limits A.SUP_NBR to later supplements of a listed type.
                                for (int i = 0; i < supType.Length; i++)
                                {
                                    sql += "@SUP_TYPE_IND_" + i + ",";
                                }
                                // Closes the type list and the SUP_NBR IN subquery. The
                                // weight-group test sits in the outer WHERE and needs no extra
                                // parenthesis.
                                sql = sql.Substring(0, sql.Length - 1) + " ) )";
                                // A second connection for the V category, replacing the objects
                                // held from the vehicle query.
                                SqlConn = _daoImpl.getDatabaseConnection();
                                myCommand = _daoImpl.CreateIDbCommand(SqlConn, sql);
                                // Eleven fixed parameters. WGT_GROUP_NBR_IN takes index 4, ahead
                                // of SUP_NBR_IN, and the index order must follow this list.
                                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(myCommand, 11 + supType.Length);
                                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY_IN", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM_IN", fleetExpMonth);
                                // The weight group is bound as the string passed in and compared
                                // with B.WGT_GROUP_NBR from MCS_IR_REG.
                                _daoImpl.PopulateIDbDataParameter(parms[4], "WGT_GROUP_NBR_IN", wgtGroupNo);
                                // SUP_NBR_IN is the lower bound on A.SUP_NBR, so only vehicle rows
                                // on later supplements count.
                                _daoImpl.PopulateIDbDataParameter(parms[5], "SUP_NBR_IN", suppNo);
                                _daoImpl.PopulateIDbDataParameter(parms[6], "ACCOUNT_NBR_IN2", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parms[7], "FL_NBR_IN2", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parms[8], "FL_EXP_CCYY_IN2", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parms[9], "FL_EXP_MM_IN2", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(parms[10], "SUP_NBR_IN2", suppNo);
                                for (int i = 0; i < supType.Length; i++)
                                {
                                    // Example: with two types the array has 13 slots, and the
                                    // types take indices 11 and 12.
                                    _daoImpl.PopulateIDbDataParameter(parms[11 + i], "SUP_TYPE_IND_" + i, supType[i]);
                                }
                                _daoImpl.AddRange(myCommand, parms);
                            }
                            else
                            {
                                // Without a weight group, a registration counts if its weight
                                // group is one of this supplement's own weight groups. It also
                                // counts if this supplement is of type CWT or RWC and the
                                // registration's weight group is among those of the vehicles on
                                // this supplement. The vehicle test is skipped when @SUP_NBR_IN2
                                // is 0. @SUP_NBR_IN2 is bound to suppNo, so a supplement number of
                                // 0 lets any weight group match on that side.
                                sql = " Select COUNT(*) AS CNT\r\n                                      from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_REG B" +
                                          " where A.ACCOUNT_NBR= @ACCOUNT_NBR_IN" +
                                          "     and A.FL_NBR= @FL_NBR_IN " +
                                          "     and A.FL_EXP_CCYY= @FL_EXP_CCYY_IN" +
                                          "     and A.FL_EXP_MM= @FL_EXP_MM_IN" +
                                          "     and A.REG_ID = B.REG_ID" +
                                          "     and (B.WGT_GROUP_NBR IN " +
                                          "                ( SELECT DISTINCT(WGT_GROUP_NBR) " +
                                          "                  FROM " + SCHEMA_TRANS + ".MCS_IR_WGT_GROUP " +
                                          "                  WHERE ACCOUNT_NBR= @ACCOUNT_NBR_IN2 " +
                                          "                    AND FL_NBR= @FL_NBR_IN2" +
                                          "                    AND FL_EXP_CCYY= @FL_EXP_CCYY_IN2" +
                                          "                    AND FL_EXP_MM= @FL_EXP_MM_IN2 " +
                                          "                    AND SUP_NBR= @SUP_NBR_IN2 ) " +
                                          "        or (exists (Select 1 from " + SCHEMA_TRANS + ".MCS_IR_SUP where account_nbr= @ACCOUNT_NBR_IN " +
                                          "        and fl_nbr= @FL_NBR_IN and fl_exp_ccyy= @FL_EXP_CCYY_IN and fl_exp_mm= @FL_EXP_MM_IN " +
                                          "        and sup_nbr= @SUP_NBR_IN3 and sup_type_ind in ('CWT','RWC')) " +
                                          "        and ( @SUP_NBR_IN2=0 or B.WGT_GROUP_NBR in (select distinct(wgt_group_nbr) from " + SCHEMA_TRANS + ".MCS_IR_REG where reg_id in " +
                                          "        (Select reg_id from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP where account_nbr= @ACCOUNT_NBR_IN and fl_nbr= @FL_NBR_IN " +
                                          "        and fl_exp_ccyy= @FL_EXP_CCYY_IN and fl_exp_mm= @FL_EXP_MM_IN and sup_nbr= @SUP_NBR_IN3))))) " +
                                          "     AND A.SUP_NBR> @SUP_NBR_IN3" +
                                          "     AND A.SUP_NBR IN" +
                                          "           ( SELECT SUP_NBR" +
                                          "             FROM " + SCHEMA_TRANS + ".MCS_IR_SUP " +
                                          "             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN4 " +
                                          "                AND FL_NBR = @FL_NBR_IN4 " +
                                          "                AND FL_EXP_CCYY = @FL_EXP_CCYY_IN4 " +
                                          "                AND FL_EXP_MM= @FL_EXP_MM_IN4 " +
                                          "                AND SUP_NBR > @SUP_NBR_IN4" +
                                          "                AND SUP_TYPE_IND IN (";
                                for (int i = 0; i < supType.Length; i++)
                                {
                                    // These type placeholders sit in the _IN4 subquery at the end
                                    // of the text.
                                    sql += "@SUP_TYPE_IND_" + i + ",";
                                }
                                // Closes the type list and the SUP_NBR IN subquery. The
                                // weight-group parentheses were already closed earlier in the
                                // text.
                                sql = sql.Substring(0, sql.Length - 1) + " ) )";
                                SqlConn = _daoImpl.getDatabaseConnection();
                                myCommand = _daoImpl.CreateIDbCommand(SqlConn, sql);
                                // This query refers to @ACCOUNT_NBR_IN, @FL_NBR_IN,
                                // @FL_EXP_CCYY_IN and @FL_EXP_MM_IN more than once, but each name
                                // is bound only once. There is no SUP_NBR_IN here: this
                                // supplement's number is bound as SUP_NBR_IN3, SUP_NBR_IN2 and
                                // SUP_NBR_IN4.
                                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(myCommand, 15 + supType.Length);
                                // @ACCOUNT_NBR_IN through @FL_EXP_MM_IN each appear in the outer
                                // filter, in the EXISTS test and in the vehicle subquery. Every
                                // use takes the same bound value.
                                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY_IN", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM_IN", fleetExpMonth);
                                // SUP_NBR_IN3 takes index 4, where other queries put SUP_NBR_IN.
                                // It serves the EXISTS test, the vehicle subquery and the lower
                                // bound on A.SUP_NBR.
                                _daoImpl.PopulateIDbDataParameter(parms[4], "SUP_NBR_IN3", suppNo);
                                _daoImpl.PopulateIDbDataParameter(parms[5], "ACCOUNT_NBR_IN2", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parms[6], "FL_NBR_IN2", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parms[7], "FL_EXP_CCYY_IN2", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parms[8], "FL_EXP_MM_IN2", fleetExpMonth);
                                // SUP_NBR_IN2 picks this supplement's own weight groups and is
                                // also the value tested against 0.
                                _daoImpl.PopulateIDbDataParameter(parms[9], "SUP_NBR_IN2", suppNo);
                                _daoImpl.PopulateIDbDataParameter(parms[10], "ACCOUNT_NBR_IN4", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parms[11], "FL_NBR_IN4", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parms[12], "FL_EXP_CCYY_IN4", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parms[13], "FL_EXP_MM_IN4", fleetExpMonth);
                                // The _IN4 group feeds the subquery that lists later supplements
                                // of a listed type.
                                _daoImpl.PopulateIDbDataParameter(parms[14], "SUP_NBR_IN4", suppNo);
                                for (int i = 0; i < supType.Length; i++)
                                {
                                    // With three types, the array has 18 slots and the types take
                                    // indices 15, 16 and 17.
                                    _daoImpl.PopulateIDbDataParameter(parms[15 + i], "SUP_TYPE_IND_" + i, supType[i]);
                                }
                                _daoImpl.AddRange(myCommand, parms);
                            }
                            // Runs whichever weight-group query the if/else above built.
                            myReader = myCommand.ExecuteReader();
                            if (myReader.Read())
                            {
                                int count = _daoImpl.getIntValue(myReader, "CNT");
                                // A zero count here never clears a "V" set by the vehicle query,
                                // because the code is only ever assigned, never reset.
                                if (count > 0)
                                {
                                    // Same code as the vehicle query, so "V" means a match in
                                    // either the vehicle test or the weight-group test.
                                    backoutStatus = "V";
                                }
                            }
                            // Closes the connection of the weight-group query. The V category
                            // opens two connections in total, one per query.
                            SqlConn.Close();
                        }
                        // Check L runs only if none of N, O or V set a code.
                        supType = getFutureSupplementArray(matrixRow, "L");
                        if (supType.Length > 0 && backoutStatus == "")
                        {
                            // Check L is shaped like the vehicle-wide V query. It adds one
                            // condition: the later supplement must be in status P, C or R.
                            sql = " Select count(*) AS CNT\r\n                                 from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP " +
                                      "                                 WHERE VEH_ID IN " +
                                      "                                           ( SELECT DISTINCT(VEH_ID) " +
                                      "                                             FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP " +
                                      "                                             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN " +
                                      "                                                 AND FL_NBR = @FL_NBR_IN " +
                                      "                                                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN" +
                                      "                                                 AND FL_EXP_MM= @FL_EXP_MM_IN " +
                                      "                                                 AND SUP_NBR = @SUP_NBR_IN ) " +
                                      "                                 AND ACCOUNT_NBR = @ACCOUNT_NBR_IN2" +
                                      "                                 AND FL_NBR = @FL_NBR_IN2" +
                                      "                                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN2" +
                                      "                                 AND FL_EXP_MM = @FL_EXP_MM_IN2 " +
                                      "                                 AND SUP_NBR > @SUP_NBR_IN2 " +
                                      "                                 AND SUP_NBR IN " +
                                      "                                           ( SELECT SUP_NBR " +
                                      "                                             FROM " + SCHEMA_TRANS + ".MCS_IR_SUP " +
                                      "                                             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN3 " +
                                      "                                                AND FL_NBR = @FL_NBR_IN3" +
                                      "                                                AND FL_EXP_CCYY = @FL_EXP_CCYY_IN3 " +
                                      "                                                AND FL_EXP_MM= @FL_EXP_MM_IN3 " +
                                      "                                                AND SUP_STAT_IND IN ('P','C','R') " +
                                      "                                                AND SUP_NBR > @SUP_NBR_IN3 " +
                                      "                                                AND SUP_TYPE_IND IN (";
                            for (int i = 0; i < supType.Length; i++)
                            {
                                sql += "@SUP_TYPE_IND_" + i + ",";
                            }
                            sql = sql.Substring(0, sql.Length - 1) + " ) )";
                            SqlConn = _daoImpl.getDatabaseConnection();
                            myCommand = _daoImpl.CreateIDbCommand(SqlConn, sql);
                            // Fifteen fixed parameters in three groups of five, laid out as in
                            // check O.
                            IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(myCommand, 15 + supType.Length);
                            _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNo);
                            _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", fleetNo);
                            _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY_IN", fleetExpYear);
                            _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM_IN", fleetExpMonth);
                            // SUP_NBR_IN picks the vehicles on this supplement. The _IN2 and _IN3
                            // copies below bound the later rows and the later supplements.
                            _daoImpl.PopulateIDbDataParameter(parms[4], "SUP_NBR_IN", suppNo);
                            _daoImpl.PopulateIDbDataParameter(parms[5], "ACCOUNT_NBR_IN2", accountNo);
                            _daoImpl.PopulateIDbDataParameter(parms[6], "FL_NBR_IN2", fleetNo);
                            _daoImpl.PopulateIDbDataParameter(parms[7], "FL_EXP_CCYY_IN2", fleetExpYear);
                            _daoImpl.PopulateIDbDataParameter(parms[8], "FL_EXP_MM_IN2", fleetExpMonth);
                            _daoImpl.PopulateIDbDataParameter(parms[9], "SUP_NBR_IN2", suppNo);
                            _daoImpl.PopulateIDbDataParameter(parms[10], "ACCOUNT_NBR_IN3", accountNo);
                            _daoImpl.PopulateIDbDataParameter(parms[11], "FL_NBR_IN3", fleetNo);
                            _daoImpl.PopulateIDbDataParameter(parms[12], "FL_EXP_CCYY_IN3", fleetExpYear);
                            _daoImpl.PopulateIDbDataParameter(parms[13], "FL_EXP_MM_IN3", fleetExpMonth);
                            _daoImpl.PopulateIDbDataParameter(parms[14], "SUP_NBR_IN3", suppNo);
                            // Type values start at index 15, after the three key groups.
                            for (int i = 0; i < supType.Length; i++)
                            {
                                _daoImpl.PopulateIDbDataParameter(parms[15 + i], "SUP_TYPE_IND_" + i, supType[i]);
                            }
                            _daoImpl.AddRange(myCommand, parms);
                            myReader = myCommand.ExecuteReader();
                            if (myReader.Read())
                            {
                                int count = _daoImpl.getIntValue(myReader, "CNT");
                                if (count > 0)
                                {
                                    // Example: a vehicle on this supplement that also appears on a
                                    // later supplement in status C, with a listed type, gives a
                                    // count of at least 1 and the code "L".
                                    backoutStatus = "L";
                                }
                            }
                            SqlConn.Close();
                        }
                        // The last category. It runs only when every earlier check found nothing.
                        supType = getFutureSupplementArray(matrixRow, "I");
                        if (supType.Length > 0 && backoutStatus == "")
                        {
                            sql = " Select COUNT(*) AS CNT" +
                                     "                                     from " + SCHEMA_TRANS + ".MCS_IR_SUP " +
                                     "                                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN " +
                                     "                                         AND FL_NBR = @FL_NBR_IN " +
                                     "                                         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN" +
                                     "                                         AND FL_EXP_MM = @FL_EXP_MM_IN " +
                                     "                                         AND SUP_STAT_IND in('I','P','C','R') " +
                                     "                                         AND SUP_NBR > @SUP_NBR_IN " +
                                     "                                         AND SUP_TYPE_IND IN (";
                            for (int i = 0; i < supType.Length; i++)
                            {
                                sql += "@SUP_TYPE_IND_" + i + ",";
                            }
                            // One closing parenthesis, since no subquery surrounds the type list.
                            sql = sql.Substring(0, sql.Length - 1) + " ) ";
                            SqlConn = _daoImpl.getDatabaseConnection();
                            myCommand = _daoImpl.CreateIDbCommand(SqlConn, sql);
                            // Five fixed key parameters plus one per type, the same layout as
                            // check N.
                            IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(myCommand, 5 + supType.Length);
                            _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNo);
                            _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", fleetNo);
                            _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY_IN", fleetExpYear);
                            _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM_IN", fleetExpMonth);
                            _daoImpl.PopulateIDbDataParameter(parms[4], "SUP_NBR_IN", suppNo);
                            for (int i = 0; i < supType.Length; i++)
                            {
                                // Type values follow the five key slots, so with two types they
                                // sit at indices 5 and 6.
                                _daoImpl.PopulateIDbDataParameter(parms[5 + i], "SUP_TYPE_IND_" + i, supType[i]);
                            }
                            _daoImpl.AddRange(myCommand, parms);
                            myReader = myCommand.ExecuteReader();
                            if (myReader.Read())
                            {
                                int count = _daoImpl.getIntValue(myReader, "CNT");
                                if (count > 0)
                                {
                                    // Example: one later supplement in status P with a listed type
                                    // gives a count of 1 and the code "I".
                                    backoutStatus = "I";
                                }
                            }
                            SqlConn.Close();
                        }
                    }
                }
                // Reached when nothing blocked the back-out, and also when the supplement or its
                // type was missing. Both cases return "Y".
                if (backoutStatus.Trim() == "")
                {
                    // Trim lets a status of only spaces count as empty too. The codes set above
                    // are never blank, so in practice this happens only when no check set a code.
                    backoutStatus = "Y";
                }
            }
            catch (Exception e)
            {
                // Logs every input key through the data dictionary before rethrowing. The original
                // exception is kept as the inner exception.
                logger.fatal("Exception occured in SupplementDaoSql.getBackoutStatusForCancelPayment()" +
                "-" +
                    "Data[" + SerializationUtil.GiveStringOfParas(data) + "]  " + e);
                // Callers receive a plain System.Exception whose message names this method. The
                // provider's own exception is reachable only through InnerException.
                throw new Exception("Exception @ SupplementDaoSql.getBackoutStatusForCancelPayment() @ " + e.Message, e);
            }
            finally
            {
                // Runs on both success and failure, so resources from the last check executed are
                // released. Objects from earlier checks were already closed or replaced as the
                // checks went along.
                if (SqlConn != null) SqlConn.Close();
                // Closes only what the last executed check left in these variables. When no check
                // ran, all three are null and nothing is closed.
                if (myReader != null) myReader.Close();
                if (myCommand != null) myCommand.Dispose();
            }
            // Reached only on success, since the catch always rethrows.
            logger.debug("Ending in SupplementDaoSql.getBackoutStatusForCancelPayment()");
            // At this point the value is always one of "N", "O", "V", "L", "I" or "Y".
            return backoutStatus;
        }
    }
}
