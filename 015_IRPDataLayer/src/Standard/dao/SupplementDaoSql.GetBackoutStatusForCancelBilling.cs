/*
 * Decides whether a supplement on a fleet can be backed out for a cancel-billing action, by
 * looking for later supplements on the same account, fleet and fleet expiry that would block it.
 * The supplement is loaded first, and its type indicator selects a matrix row. For each category
 * letter ("N", "E", "O", "V", "I", in that order), a list of supplement types is pulled from that
 * row and a COUNT query is run against the transaction schema. The first check that finds rows
 * sets the result to its letter, and every later check is skipped because each one requires the
 * result to still be empty. If no check finds rows, the result is "Y". Each query opens its own
 * connection and command through _daoImpl, and the finally block closes whichever handles were
 * assigned last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class SupplementDaoSql : BasicDao, SupplementDao
    {
        /// <summary>
        /// Returns a one-letter backout status: "N", "E", "O", "V" or "I" for the first blocking
        /// category found, or "Y" when none is found. "Y" is also returned when the supplement or
        /// its type indicator is null. vehId narrows the "V" vehicle check when it is above zero.
        /// wgtGroupNo selects which weight-group query runs. Any exception is logged and rethrown
        /// wrapped.
        /// </summary>
        public string getBackoutStatusForCancelBilling(int accountNo, int fleetNo, int fleetExpYear, int fleetExpMonth, int suppNo, int vehId, string wgtGroupNo)
        {
            // The logged text runs the method name straight into the account number with no
            // separator, and vehId and wgtGroupNo are not written.
            logger.debug("entering SupplementDaoSql.getBackoutStatusForCancelBilling()"
                 + accountNo.ToString() + " "
                 + fleetNo.ToString() + " "
                 + fleetExpYear.ToString() + " "
                 + fleetExpMonth.ToString() + " "
                 + suppNo.ToString()

                 );
            // These handles are reassigned by each check below, so after the try they hold only
            // the objects from the last query that ran; the finally block relies on that.
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            DateTime inputDateTime = DateTime.MinValue;
            // Holds the SQL text, rebuilt from scratch by each check, so no text carries over
            // between checks.
            String query = "";
            // An empty string means no blocking category has been found yet; every check below
            // tests for "" so the first hit wins and the rest are skipped.
            String backoutStatus = "";

            // Used only to serialize the inputs into the fatal log when an exception is caught;
            // the queries bind their parameters separately.
            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("accountNo", accountNo);
            paramMap.Add("fleetNo", fleetNo);
            paramMap.Add("fleetExpYear", fleetExpYear);
            paramMap.Add("fleetExpMonth", fleetExpMonth);
            paramMap.Add("suppNo", suppNo);
            paramMap.Add("vehId", vehId);
            paramMap.Add("wgtGroupNo", wgtGroupNo);

            try
            {
                // first need to find what this supp is
                String query1 = "";
                // The int arguments are narrowed to short in the default unchecked context, so a
                // value outside the short range wraps instead of failing. For example, a fleetNo
                // of 40000 becomes -25536 and would look up a different supplement.
                SupplementDto supDto = getSupplement(accountNo, (short)fleetNo, (short)fleetExpYear,
                           (short)fleetExpMonth, (short)suppNo);

                // A missing supplement skips every check, so backoutStatus stays "" and becomes
                // "Y" further down.
                if (supDto != null)
                {
                    // query1 holds the supplement type indicator, not SQL; it is what selects the
                    // matrix row.
                    query1 = supDto.getSuppTypeInd();
                    if (query1 != null)
                    {
                        // The row string is computed once and reused by each
                        // getFutureSupplementArray call below, each with a different category
                        // letter. An empty array for a letter means that category's query is not
                        // run.
                        String rowString = getMatrixRowForCancelBilling(query1);

                        /////now need to find out if any future sups are present///
                        String[] futureSuppArray = getFutureSupplementArray(rowString, "N");

                        // backoutStatus is always "" at this first check; the guard keeps the same
                        // pattern as the later blocks.
                        if (futureSuppArray.Length > 0 && backoutStatus == "")
                        {
                            // Counts supplements on the same account, fleet and expiry year and
                            // month that are numbered after suppNo, have a status other than 'D',
                            // and have a type in the "N" list.
                            query = @" Select COUNT(*) AS CNT 
                                  from " + SCHEMA_TRANS + @".MCS_IR_SUP
                                  where  ACCOUNT_NBR = @ACCOUNT_NBR_IN
                                      AND FL_NBR= @FL_NBR_IN 
                                      AND FL_EXP_CCYY= @FL_EXP_CCYY_IN 
                                      AND FL_EXP_MM= @FL_EXP_MM_IN AND SUP_NBR > @SUP_NBR_IN
                                      AND SUP_STAT_IND NOT IN ('D')
                                      AND SUP_TYPE_IND IN (";

                            // Each type is quoted, embedded single quotes are doubled, and null
                            // becomes ''. For example, the list {"A", "B"} appends 'A','B', to the
                            // IN clause.
                            for (int ii = 0; ii < futureSuppArray.Length; ii++)
                                query = query + "'" + (futureSuppArray[ii] ?? "").Replace("'", "''") + "',";

                            // Drops the trailing comma and closes the IN list. The example above
                            // ends as IN ('A','B' ). The array is known to be non-empty here, so
                            // the removed character is always a comma.
                            query = query.Substring(0, query.Length - 1) + " ) ";

                            // Each check gets a fresh connection from _daoImpl and closes it at
                            // the end of its block.
                            connection = _daoImpl.getDatabaseConnection();
                            command = _daoImpl.CreateIDbCommand(connection, query);

                            // The count of 5 must match the number of PopulateIDbDataParameter
                            // calls; each name matches a placeholder in the text above.
                            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 5);

                            _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNo);
                            _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
                            _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
                            _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleetExpMonth);
                            _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", suppNo);

                            _daoImpl.AddRange(command, parameters);

                            reader = command.ExecuteReader();

                            // A COUNT(*) query returns exactly one row, so Read is expected to
                            // succeed. The status is set only when the count is positive.
                            if (reader.Read())
                            {
                                int cnt = _daoImpl.getIntValue(reader, "CNT");
                                if (cnt > 0)
                                    backoutStatus = "N";
                            }
                            // Closed here so the next check can reassign the three handles without
                            // leaving this connection open.
                            reader.Close();
                            command.Dispose();
                            connection.Close();

                        }

                        // Second category: later supplements whose type is in the "E" list.
                        futureSuppArray = getFutureSupplementArray(rowString, "E");

                        if (futureSuppArray.Length > 0 && backoutStatus == "")
                        {
                            // Same shape as the "N" query, but excludes status 'O' instead of 'D',
                            // so 'D' rows count here.
                            query = @" Select COUNT(*) AS CNT 
                                  from " + SCHEMA_TRANS + @".MCS_IR_SUP
                                  where  ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                                      AND FL_NBR= @FL_NBR_IN 
                                      AND FL_EXP_CCYY= @FL_EXP_CCYY_IN 
                                      AND FL_EXP_MM= @FL_EXP_MM_IN AND SUP_NBR > @SUP_NBR_IN 
                                      AND SUP_STAT_IND <> 'O' AND SUP_TYPE_IND IN (";

                            for (int ii = 0; ii < futureSuppArray.Length; ii++)
                                query = query + "'" + (futureSuppArray[ii] ?? "").Replace("'", "''") + "',";

                            query = query.Substring(0, query.Length - 1) + " ) ";

                            connection = _daoImpl.getDatabaseConnection();
                            command = _daoImpl.CreateIDbCommand(connection, query);

                            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 5);

                            _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNo);
                            _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
                            _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
                            _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleetExpMonth);
                            _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", suppNo);

                            _daoImpl.AddRange(command, parameters);

                            reader = command.ExecuteReader();

                            if (reader.Read())
                            {
                                int cnt = _daoImpl.getIntValue(reader, "CNT");
                                if (cnt > 0)
                                    backoutStatus = "E";
                            }
                            reader.Close();
                            command.Dispose();
                            connection.Close();
                        }


                        // Third category: vehicle overlap with later supplements whose type is in
                        // the "O" list.
                        futureSuppArray = getFutureSupplementArray(rowString, "O");

                        if (futureSuppArray.Length > 0 && backoutStatus == "")
                        {
                            // Counts vehicle-supplement rows on later supplements (status not 'O',
                            // case-insensitive, type in the list) for vehicles carried on suppNo.
                            // The inner vehicle list is built only when suppNo's own status is P,
                            // R or C in any case. Any other status leaves it empty, so the count
                            // is 0.
                            query = @" Select count(*) AS CNT 
                                 from " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP A
                                 WHERE A.VEH_ID IN 
                                           ( SELECT DISTINCT(B.VEH_ID) 
                                             FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP B ," + SCHEMA_TRANS + @".MCS_IR_SUP C 
                                             WHERE 
                                                B.ACCOUNT_NBR = C.ACCOUNT_NBR 
                                                AND B.FL_NBR = C.FL_NBR 
                                                AND B.FL_EXP_CCYY = C.FL_EXP_CCYY 
                                                AND B.FL_EXP_MM = C.FL_EXP_MM 
                                                AND B.SUP_NBR = C.SUP_NBR 
                                                AND C.ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                                                AND C.FL_NBR = @FL_NBR_IN 
                                                AND C.FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                                                AND C.FL_EXP_MM = @FL_EXP_MM_IN 
                                                AND C.SUP_NBR= @SUP_NBR_IN 
                                                AND UPPER(C.SUP_STAT_IND) IN ('P','R','C') 
                                           ) 
                                   AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN2 
                                   AND A.FL_NBR = @FL_NBR_IN2 
                                   AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN2
                                   AND A.FL_EXP_MM = @FL_EXP_MM_IN2 
                                   AND A.SUP_NBR > @SUP_NBR_IN2  
                                   AND A.SUP_NBR IN 
                                           ( SELECT SUP_NBR 
                                             FROM " + SCHEMA_TRANS + @".MCS_IR_SUP 
                                             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN3 
                                               AND FL_NBR = @FL_NBR_IN3 
                                               AND FL_EXP_CCYY = @FL_EXP_CCYY_IN3 
                                               AND FL_EXP_MM= @FL_EXP_MM_IN3 
                                               AND SUP_NBR > @SUP_NBR_IN3 
                                               AND UPPER(SUP_STAT_IND) != 'O' 
                                               AND SUP_TYPE_IND IN (";
                            for (int ii = 0; ii < futureSuppArray.Length; ii++)
                                query = query + "'" + (futureSuppArray[ii] ?? "").Replace("'", "''") + "',";

                            // Two closing parentheses are needed here: one for the IN list and one
                            // for the SUP_NBR subquery.
                            query = query.Substring(0, query.Length - 1) + " ) )";

                            connection = _daoImpl.getDatabaseConnection();
                            command = _daoImpl.CreateIDbCommand(connection, query);

                            // Fifteen parameters: three numbered sets of the five keys, one set
                            // per place the keys are used in the text.
                            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 15);

                            _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNo);
                            _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
                            _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
                            _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleetExpMonth);
                            _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", suppNo);

                            _daoImpl.PopulateIDbDataParameter(parameters[5], "ACCOUNT_NBR_IN2", accountNo);
                            _daoImpl.PopulateIDbDataParameter(parameters[6], "FL_NBR_IN2", fleetNo);
                            _daoImpl.PopulateIDbDataParameter(parameters[7], "FL_EXP_CCYY_IN2", fleetExpYear);
                            _daoImpl.PopulateIDbDataParameter(parameters[8], "FL_EXP_MM_IN2", fleetExpMonth);
                            _daoImpl.PopulateIDbDataParameter(parameters[9], "SUP_NBR_IN2", suppNo);

                            _daoImpl.PopulateIDbDataParameter(parameters[10], "ACCOUNT_NBR_IN3", accountNo);
                            _daoImpl.PopulateIDbDataParameter(parameters[11], "FL_NBR_IN3", fleetNo);
                            _daoImpl.PopulateIDbDataParameter(parameters[12], "FL_EXP_CCYY_IN3", fleetExpYear);
                            _daoImpl.PopulateIDbDataParameter(parameters[13], "FL_EXP_MM_IN3", fleetExpMonth);
                            _daoImpl.PopulateIDbDataParameter(parameters[14], "SUP_NBR_IN3", suppNo);

                            _daoImpl.AddRange(command, parameters);

                            reader = command.ExecuteReader();

                            if (reader.Read())
                            {
                                int cnt = _daoImpl.getIntValue(reader, "CNT");
                                if (cnt > 0)
                                    backoutStatus = "O";
                            }

                            reader.Close();
                            command.Dispose();
                            connection.Close();

                        }

                        // Fourth category: later supplements in the "V" list that share vehicles,
                        // and then weight groups, with suppNo.
                        futureSuppArray = getFutureSupplementArray(rowString, "V");

                        if (futureSuppArray.Length > 0 && backoutStatus == "")
                        {
                            // A positive vehId limits the vehicle match to that single vehicle on
                            // suppNo; zero or a negative value uses every vehicle on suppNo.
                            if (vehId > 0)
                            {
                                // Counts vehicle-supplement rows for the chosen vehicle on later
                                // supplements whose type is in the list. Unlike the "O" check, no
                                // status is filtered on either suppNo or the later supplements.
                                query = @" Select count(*) AS CNT 
                                               from " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP 
                                               WHERE VEH_ID IN 
                                                          ( SELECT DISTINCT(VEH_ID) 
                                                            FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP 
                                                            WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                                                               AND FL_NBR = @FL_NBR_IN 
                                                               AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                                                               AND FL_EXP_MM= @FL_EXP_MM_IN 
                                                               AND SUP_NBR = @SUP_NBR_IN 
                                                               and VEH_ID = @VEH_ID_IN) 
                                                AND ACCOUNT_NBR = @ACCOUNT_NBR_IN2 
                                                AND FL_NBR = @FL_NBR_IN2 
                                                AND FL_EXP_CCYY = @FL_EXP_CCYY_IN2 
                                                AND FL_EXP_MM = @FL_EXP_MM_IN2 
                                                AND SUP_NBR > @SUP_NBR_IN2  
                                                AND SUP_NBR IN 
                                                         ( SELECT SUP_NBR 
                                                           FROM " + SCHEMA_TRANS + @".MCS_IR_SUP 
                                                           WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN3 
                                                                AND FL_NBR = @FL_NBR_IN3 
                                                                AND FL_EXP_CCYY = @FL_EXP_CCYY_IN3 
                                                                AND FL_EXP_MM= @FL_EXP_MM_IN3 
                                                                AND SUP_NBR > @SUP_NBR_IN3 
                                                                AND SUP_TYPE_IND IN (";

                                for (int ii = 0; ii < futureSuppArray.Length; ii++)
                                    query = query + "'" + (futureSuppArray[ii] ?? "").Replace("'", "''") + "',";

                                query = query.Substring(0, query.Length - 1) + " ) )";

                                connection = _daoImpl.getDatabaseConnection();
                                command = _daoImpl.CreateIDbCommand(connection, query);

                                // Sixteen parameters: the vehicle-filtered query adds VEH_ID_IN to
                                // the first set of five.
                                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 16);

                                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", suppNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[5], "VEH_ID_IN", vehId);

                                _daoImpl.PopulateIDbDataParameter(parameters[6], "ACCOUNT_NBR_IN2", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[7], "FL_NBR_IN2", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[8], "FL_EXP_CCYY_IN2", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parameters[9], "FL_EXP_MM_IN2", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(parameters[10], "SUP_NBR_IN2", suppNo);

                                _daoImpl.PopulateIDbDataParameter(parameters[11], "ACCOUNT_NBR_IN3", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[12], "FL_NBR_IN3", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[13], "FL_EXP_CCYY_IN3", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parameters[14], "FL_EXP_MM_IN3", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(parameters[15], "SUP_NBR_IN3", suppNo);

                                _daoImpl.AddRange(command, parameters);
                            }
                            else
                            {
                                // Same as the vehId query without the VEH_ID filter, so any
                                // vehicle on suppNo that also appears on a later listed supplement
                                // counts.
                                query = @" Select count(*) AS CNT 
                                     from " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP 
                                     WHERE VEH_ID IN 
                                               ( SELECT DISTINCT(VEH_ID) 
                                                 FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP 
                                                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                                                     AND FL_NBR = @FL_NBR_IN 
                                                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                                                     AND FL_EXP_MM= @FL_EXP_MM_IN 
                                                     AND SUP_NBR = @SUP_NBR_IN ) 
                                     AND ACCOUNT_NBR = @ACCOUNT_NBR_IN2 
                                     AND FL_NBR = @FL_NBR_IN2 
                                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN2 
                                     AND FL_EXP_MM = @FL_EXP_MM_IN2 
                                     AND SUP_NBR > @SUP_NBR_IN2  
                                     AND SUP_NBR IN 
                                               ( SELECT SUP_NBR 
                                                 FROM " + SCHEMA_TRANS + @".MCS_IR_SUP 
                                                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN3 
                                                    AND FL_NBR = @FL_NBR_IN3 
                                                    AND FL_EXP_CCYY = @FL_EXP_CCYY_IN3 
                                                    AND FL_EXP_MM= @FL_EXP_MM_IN3 
                                                    AND SUP_NBR > @SUP_NBR_IN3
                                                    AND SUP_TYPE_IND IN (";
                                for (int ii = 0; ii < futureSuppArray.Length; ii++)
                                    query = query + "'" + (futureSuppArray[ii] ?? "").Replace("'", "''") + "',";

                                query = query.Substring(0, query.Length - 1) + " ) )";

                                connection = _daoImpl.getDatabaseConnection();
                                command = _daoImpl.CreateIDbCommand(connection, query);

                                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 15);

                                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", suppNo);

                                _daoImpl.PopulateIDbDataParameter(parameters[5], "ACCOUNT_NBR_IN2", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[6], "FL_NBR_IN2", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[7], "FL_EXP_CCYY_IN2", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parameters[8], "FL_EXP_MM_IN2", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(parameters[9], "SUP_NBR_IN2", suppNo);

                                _daoImpl.PopulateIDbDataParameter(parameters[10], "ACCOUNT_NBR_IN3", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[11], "FL_NBR_IN3", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[12], "FL_EXP_CCYY_IN3", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parameters[13], "FL_EXP_MM_IN3", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(parameters[14], "SUP_NBR_IN3", suppNo);

                                _daoImpl.AddRange(command, parameters);
                            }

                            // Runs whichever of the two vehicle commands was built above.
                            reader = command.ExecuteReader();

                            if (reader.Read())
                            {
                                int cnt = _daoImpl.getIntValue(reader, "CNT");
                                if (cnt > 0)
                                    backoutStatus = "V";
                            }

                            reader.Close();
                            command.Dispose();
                            connection.Close();

                            // Nested in the "V" block, so it runs only when the "V" list is
                            // non-empty. The else branch runs both when wgtGroupNo is empty and
                            // when "V" is already set. In the second case its count can only set
                            // "V" again, so the result stays "V".
                            if (wgtGroupNo.Length > 0 && backoutStatus == "")
                            {
                                // Counts vehicle-supplement rows on later supplements with a type
                                // in the "V" list whose registration belongs to the weight group
                                // passed in. MCS_IR_VEH_SUP is joined to MCS_IR_REG on REG_ID to
                                // reach the group.
                                query = @" Select COUNT(*) AS CNT 
                                         from " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + @".MCS_IR_REG B 
                                         where A.ACCOUNT_NBR= @ACCOUNT_NBR_IN 
                                             and A.FL_NBR= @FL_NBR_IN 
                                             and A.FL_EXP_CCYY= @FL_EXP_CCYY_IN 
                                             and A.FL_EXP_MM= @FL_EXP_MM_IN 
                                             and B.WGT_GROUP_NBR = @WGT_GROUP_NBR_IN
                                             and A.REG_ID = B.REG_ID
                                             AND A.SUP_NBR> @SUP_NBR_IN 
                                             AND A.SUP_NBR IN 
                                                       ( SELECT SUP_NBR 
                                                         FROM " + SCHEMA_TRANS + @".MCS_IR_SUP 
                                                         WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN2 
                                                            AND FL_NBR = @FL_NBR_IN2 
                                                            AND FL_EXP_CCYY = @FL_EXP_CCYY_IN2 
                                                            AND FL_EXP_MM= @FL_EXP_MM_IN2 
                                                            AND SUP_NBR > @SUP_NBR_IN2 
                                                            AND SUP_TYPE_IND IN (";

                                for (int ii = 0; ii < futureSuppArray.Length; ii++)
                                    query = query + "'" + (futureSuppArray[ii] ?? "").Replace("'", "''") + "',";

                                query = query.Substring(0, query.Length - 1) + " ) )";


                                connection = _daoImpl.getDatabaseConnection();
                                command = _daoImpl.CreateIDbCommand(connection, query);

                                // Eleven parameters. Their order differs from the order of the
                                // placeholders in the text, which works because each parameter is
                                // bound by name.
                                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 11);

                                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(parameters[4], "WGT_GROUP_NBR_IN", wgtGroupNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[5], "SUP_NBR_IN", suppNo);

                                _daoImpl.PopulateIDbDataParameter(parameters[6], "ACCOUNT_NBR_IN2", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[7], "FL_NBR_IN2", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[8], "FL_EXP_CCYY_IN2", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parameters[9], "FL_EXP_MM_IN2", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(parameters[10], "SUP_NBR_IN2", suppNo);


                                _daoImpl.AddRange(command, parameters);
                            }
                            else
                            {
                                // Matches weight groups recorded for suppNo in MCS_IR_WGT_GROUP.
                                // It also matches when suppNo's type is CWT or RWC and either
                                // suppNo is 0 or the group belongs to a registration on suppNo.
                                // Later supplements must still have a type in the "V" list.
                                query = @" Select COUNT(*) AS CNT 
                                      from " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + @".MCS_IR_REG B 
                                      where A.ACCOUNT_NBR= @ACCOUNT_NBR_IN 
                                          and A.FL_NBR= @FL_NBR_IN 
                                          and A.FL_EXP_CCYY= @FL_EXP_CCYY_IN 
                                          and A.FL_EXP_MM= @FL_EXP_MM_IN 
                                          and A.REG_ID = B.REG_ID 
                                          and (B.WGT_GROUP_NBR IN 
                                                         ( SELECT DISTINCT(WGT_GROUP_NBR) 
                                                           FROM " + SCHEMA_TRANS + @".MCS_IR_WGT_GROUP 
                                                           WHERE ACCOUNT_NBR= @ACCOUNT_NBR_IN2 
                                                             AND FL_NBR= @FL_NBR_IN2
                                                             AND FL_EXP_CCYY= @FL_EXP_CCYY_IN2 
                                                             AND FL_EXP_MM= @FL_EXP_MM_IN2 
                                                             AND SUP_NBR= @SUP_NBR_IN2 ) 
                                                 or (exists (Select 1 from " + SCHEMA_TRANS + @".MCS_IR_SUP where account_nbr= @ACCOUNT_NBR_IN 
                                                     and fl_nbr= @FL_NBR_IN and fl_exp_ccyy= @FL_EXP_CCYY_IN and fl_exp_mm= @FL_EXP_MM_IN 
                                                     and sup_nbr= @SUP_NBR_IN3 and sup_type_ind in ('CWT','RWC'))
                                                     and ( @SUP_NBR_IN2=0 or B.WGT_GROUP_NBR in (select distinct(wgt_group_nbr) from " + SCHEMA_TRANS + @".MCS_IR_REG where reg_id in 
                                                     (Select reg_id from " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP where account_nbr= @ACCOUNT_NBR_IN and fl_nbr= @FL_NBR_IN 
                                                     and fl_exp_ccyy= @FL_EXP_CCYY_IN and fl_exp_mm= @FL_EXP_MM_IN and sup_nbr= @SUP_NBR_IN3))))) 
                                          AND A.SUP_NBR> @SUP_NBR_IN3 
                                          AND A.SUP_NBR IN 
                                                ( SELECT SUP_NBR 
                                                  FROM " + SCHEMA_TRANS + @".MCS_IR_SUP 
                                                  WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN4 
                                                     AND FL_NBR = @FL_NBR_IN4 
                                                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN4 
                                                     AND FL_EXP_MM= @FL_EXP_MM_IN4 
                                                     AND SUP_NBR > @SUP_NBR_IN4 
                                                     AND SUP_TYPE_IND IN (";

                                for (int ii = 0; ii < futureSuppArray.Length; ii++)
                                    query = query + "'" + (futureSuppArray[ii] ?? "").Replace("'", "''") + "',";

                                query = query.Substring(0, query.Length - 1) + " ) )";

                                connection = _daoImpl.getDatabaseConnection();
                                command = _daoImpl.CreateIDbCommand(connection, query);

                                // Fifteen parameters cover placeholders that appear many times in
                                // the text. Each named parameter is bound once and may be
                                // referenced repeatedly. This query has no SUP_NBR_IN, so suppNo
                                // goes to SUP_NBR_IN3 in slot 4.
                                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 15);

                                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN3", suppNo);

                                _daoImpl.PopulateIDbDataParameter(parameters[5], "ACCOUNT_NBR_IN2", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[6], "FL_NBR_IN2", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[7], "FL_EXP_CCYY_IN2", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parameters[8], "FL_EXP_MM_IN2", fleetExpMonth);
                                // Bound to suppNo, so the "@SUP_NBR_IN2=0" test in the text is
                                // true only when suppNo is 0. That lets any weight group through
                                // for a CWT or RWC supplement.
                                _daoImpl.PopulateIDbDataParameter(parameters[9], "SUP_NBR_IN2", suppNo);

                                _daoImpl.PopulateIDbDataParameter(parameters[10], "ACCOUNT_NBR_IN4", accountNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[11], "FL_NBR_IN4", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(parameters[12], "FL_EXP_CCYY_IN4", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(parameters[13], "FL_EXP_MM_IN4", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(parameters[14], "SUP_NBR_IN4", suppNo);

                                _daoImpl.AddRange(command, parameters);

                            }

                            // Runs whichever weight-group command was built above; a positive
                            // count sets "V", the same letter as the vehicle check.
                            reader = command.ExecuteReader();

                            if (reader.Read())
                            {
                                int cnt = _daoImpl.getIntValue(reader, "CNT");
                                if (cnt > 0)
                                    backoutStatus = "V";
                            }

                            reader.Close();
                            command.Dispose();
                            connection.Close();

                        }

                        // Fifth and last category: later supplements in the "I" list that are
                        // still in progress.
                        futureSuppArray = getFutureSupplementArray(rowString, "I");

                        if (futureSuppArray.Length > 0 && backoutStatus == "")
                        {
                            // Counts later supplements whose status is I, P, C or R and whose type
                            // is in the "I" list.
                            query = @" Select COUNT(*) AS CNT 
                                     from " + SCHEMA_TRANS + @".MCS_IR_SUP 
                                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                                         AND FL_NBR = @FL_NBR_IN 
                                         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                                         AND FL_EXP_MM = @FL_EXP_MM_IN 
                                         AND SUP_STAT_IND in ('I','P','C','R') 
                                         AND SUP_NBR > @SUP_NBR_IN 
                                         AND SUP_TYPE_IND IN (";

                            for (int ii = 0; ii < futureSuppArray.Length; ii++)
                                query = query + "'" + (futureSuppArray[ii] ?? "").Replace("'", "''") + "',";

                            query = query.Substring(0, query.Length - 1) + " ) ";

                            connection = _daoImpl.getDatabaseConnection();
                            command = _daoImpl.CreateIDbCommand(connection, query);

                            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 5);

                            _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNo);
                            _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
                            _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
                            _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleetExpMonth);
                            _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", suppNo);

                            _daoImpl.AddRange(command, parameters);

                            reader = command.ExecuteReader();

                            if (reader.Read())
                            {
                                int cnt = _daoImpl.getIntValue(reader, "CNT");
                                if (cnt > 0)
                                    backoutStatus = "I";
                            }
                            // Only the connection is closed here; the reader and command are
                            // closed by the finally block, since they are the last ones assigned.
                            connection.Close();
                        }
                    }
                }
                // Reached whether or not the supplement was found. Any path with no hit, including
                // a null supplement or type indicator, returns "Y".
                if (backoutStatus.Trim() == "")
                    backoutStatus = "Y";

            }
            catch (Exception e)
            {
                // Logs the serialized inputs from paramMap with the exception before rethrowing.
                logger.fatal("Exception occured in SupplementDaoSql.getBackoutStatusForCancelBilling()" + "-Data["
                  + SerializationUtil.GiveStringOfParas(paramMap) + "]  "
                    + e);
                // Wraps the original exception as the inner exception, so the caller gets this
                // method's name and the first message while the original stack stays available.
                throw new Exception("Exception @ SupplementDaoSql.getBackoutStatusForCancelBilling()" + " @ "
                     + e.Message, e);
            }
            finally
            {
                // Closes whichever handles were assigned last, including after an exception thrown
                // mid-query. Objects already closed in a check block are closed or disposed a
                // second time here.
                if (connection != null)
                    connection.Close();

                if (reader != null)
                    reader.Close();

                if (command != null)
                    command.Dispose();
            }


            logger.debug("Ending in SupplementDaoSql.getBackoutStatusForCancelBilling()");
            // One of "Y", "N", "E", "O", "V" or "I"; never null or empty on a normal return.
            return backoutStatus;
        }
    }
}
