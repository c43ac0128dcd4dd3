/*
 * Builds and runs the SQL lookups that feed autocomplete lists of plate numbers, unit numbers and
 * VINs for a fleet supplement. Each method picks one SQL text by the supplement type, and for unit
 * and VIN also by an action name. It then binds the fleet key (account, fleet number, expiration
 * year and month), a supplement number where the chosen text needs one, the typed prefix and a row
 * cap, and fills a new DataSet through an adapter from _daoImpl. A failure is logged and rethrown
 * wrapped with the method name, and the connection is closed and the command disposed in finally.
 */
using System;

using System.Data;



using IRPDataLayer.Standard.Dao;



using Utility.Standard.DataLayer.Abstract;


using Utility.Standard.Dto.IRP;

using Utility.Standard.Util;




namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleDaoSql : BasicDao, VehicleDao
    {

        /// <summary>
        /// Returns up to count distinct plate numbers that begin with prefixText, for vehicles of
        /// the given fleet that the chosen supplement type can still pick up. The result table
        /// holds a PLATE_NBR column. oldSupplementNbr is bound only for the EOD type, and
        /// supplementNbr for every other type.
        /// </summary>
        public DataSet getVehicleTagforAutoComplete(string prefixText, int count, string suppType, string suppStatus, int accountNbr, Int16 fleetNbr, Int16 fleetExpCcYy, Int16 fleetExpMm, Int16 supplementNbr, Int16 oldSupplementNbr)
        {

            logger.debug("Entering VehicleDaoSql.getVehicleTagforAutoComplete()");

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;

            DataSet dataSetTemp = new DataSet();
            IDbDataAdapter dataAdapterTemp = null;
            // Here issupnbr selects OLD_SUP_NBR instead of SUP_NBR as the bound supplement
            // parameter, and only the EOD branch sets it.
            bool issupnbr = false;
            #region try

            try
            {
                // The adapter is created first but receives the command only after all parameters
                // are added, just before Fill.
                dataAdapterTemp = _daoImpl.CreateIDbDataAdapter();

                string sql = String.Empty;
                // RWC or RNC with status O lists plates of registrations found on supplement 0 of
                // this fleet with service type RWC, RNC, AVE or CVF, minus those already on
                // supplement @SUP_NBR. The suppType test on this line is an exact, case-sensitive
                // == comparison, unlike the StringUtil calls the other branches use, so a
                // lower-case rwc falls through to the final branch.
                if ((suppType == "RWC" || suppType == "RNC") && StringUtil.equalsIgnoreCaseOr(suppStatus, "O"))
                {
                    sql = @"SELECT DISTINCT TOP (@ROWNUMBER) PLATE_NBR
                            FROM " + SCHEMA_TRANS + @".MCS_IR_REG
                            WHERE REG_ID IN
                            (SELECT REG_ID
                                FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP
                                WHERE ACCOUNT_NBR  = @ACCOUNT_NBR
                                AND FL_NBR         = @FL_NBR
                                AND FL_EXP_CCYY    = @FL_EXP_CCYY
                                AND FL_EXP_MM    = @FL_EXP_MM
                                AND SUP_NBR        = 0
                                AND SRVC_TYPE_IND IN ('RWC','RNC','AVE','CVF')
                            )
                            AND REG_ID NOT IN
                            (SELECT REG_ID
                                FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP
                                WHERE ACCOUNT_NBR = @ACCOUNT_NBR
                                AND FL_NBR        = @FL_NBR
                                AND FL_EXP_CCYY   = @FL_EXP_CCYY
                                AND FL_EXP_MM   = @FL_EXP_MM
                                AND SUP_NBR       = @SUP_NBR
                            )
                            AND PLATE_NBR LIKE @PLATE_NBR";
                }
                else if (StringUtil.equalsIgnoreCase(suppType, "EOD"))
                {
                    // EOD lists registrations that are not suspended and whose fleet vehicle row
                    // is A or D, or transferred ones whose row is D. It excludes any registration
                    // on a supplement numbered @OLD_SUP_NBR or higher. The status codes are
                    // concatenated into the text as quoted literals, not bound as parameters.
                    sql = @"SELECT DISTINCT TOP (@ROWNUMBER) PLATE_NBR
                            FROM " + SCHEMA_TRANS + @".MCS_IR_REG
                                WHERE ((REG_STATUS_CD NOT IN ('" + RegistrantDto.RegistrationStatus.SUSPENDED + @"')
                                AND REG_ID              IN
                                (SELECT REG_ID
                                FROM " + SCHEMA_TRANS + @".MCS_IR_FL_VEH
                                WHERE ACCOUNT_NBR   = @ACCOUNT_NBR
                                    AND FL_NBR          = @FL_NBR
                                    AND FL_EXP_CCYY     = @FL_EXP_CCYY
                                    AND FL_EXP_MM     = @FL_EXP_MM
                                    AND (VEH_STATUS_IND = 'A'
                                        OR VEH_STATUS_IND   = 'D')))
                                    OR (REG_STATUS_CD  IN ('" + RegistrantDto.RegistrationStatus.TRANSFERRED + @"')
                                    AND REG_ID         IN
                                    (SELECT REG_ID
                                        FROM " + SCHEMA_TRANS + @".MCS_IR_FL_VEH
                                            WHERE ACCOUNT_NBR  = @ACCOUNT_NBR
                                            AND FL_NBR         = @FL_NBR
                                            AND FL_EXP_CCYY    = @FL_EXP_CCYY
                                            AND FL_EXP_MM     = @FL_EXP_MM
                                            AND VEH_STATUS_IND = 'D'
                                        )))
                                        AND REG_ID NOT IN
                                        (SELECT REG_ID
                                        FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP
                                        WHERE ACCOUNT_NBR = @ACCOUNT_NBR
                                        AND FL_NBR        = @FL_NBR
                                        AND FL_EXP_CCYY   = @FL_EXP_CCYY
                                        AND FL_EXP_MM     = @FL_EXP_MM
                                        AND SUP_NBR      >= @OLD_SUP_NBR
                                        )
                                        AND PLATE_NBR LIKE @PLATE_NBR";
                    // This makes the binding step below supply OLD_SUP_NBR, the only supplement
                    // name this SQL text references.
                    issupnbr = true;
                }
                else if (StringUtil.equalsIgnoreCase(suppType, "AXV"))
                {
                    // AXV lists active (A) fleet rows of registrations that are neither suspended
                    // nor transferred, plus transferred registrations whose fleet row is D. It
                    // excludes any registration already on a supplement numbered @SUP_NBR or
                    // higher.
                    sql = @"SELECT DISTINCT TOP (@ROWNUMBER) PLATE_NBR
                            FROM " + SCHEMA_TRANS + @".MCS_IR_REG
                                WHERE ((REG_STATUS_CD NOT IN ('" + RegistrantDto.RegistrationStatus.SUSPENDED + @"','" + RegistrantDto.RegistrationStatus.TRANSFERRED + @"')
                                    AND REG_ID               IN
                                    (SELECT REG_ID
                                        FROM " + SCHEMA_TRANS + @".MCS_IR_FL_VEH
                                            WHERE ACCOUNT_NBR  = @ACCOUNT_NBR
                                            AND FL_NBR         = @FL_NBR
                                            AND FL_EXP_CCYY    = @FL_EXP_CCYY
                                            AND FL_EXP_MM    = @FL_EXP_MM
                                            AND VEH_STATUS_IND = 'A'
                                        ))
                                    OR (REG_STATUS_CD IN ('" + RegistrantDto.RegistrationStatus.TRANSFERRED + @"')
                                    AND REG_ID        IN
                                    (SELECT REG_ID
                                        FROM " + SCHEMA_TRANS + @".MCS_IR_FL_VEH
                                        WHERE ACCOUNT_NBR  = @ACCOUNT_NBR
                                        AND FL_NBR         = @FL_NBR
                                        AND FL_EXP_CCYY    = @FL_EXP_CCYY
                                        AND FL_EXP_MM    = @FL_EXP_MM
                                        AND VEH_STATUS_IND = 'D'
                                    )))
                                    AND REG_ID NOT IN
                                        (SELECT REG_ID
                                            FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP
                                            WHERE ACCOUNT_NBR = @ACCOUNT_NBR
                                            AND FL_NBR        = @FL_NBR
                                            AND FL_EXP_CCYY   = @FL_EXP_CCYY
                                            AND FL_EXP_MM   = @FL_EXP_MM
                                            AND SUP_NBR      >= @SUP_NBR
                                        )
                                        AND PLATE_NBR LIKE @PLATE_NBR";
                }
                else
                {
                    // Every other type, including RWC or RNC when the status is not O, runs the
                    // same filters as the AXV branch.
                    sql = @"SELECT DISTINCT TOP (@ROWNUMBER) PLATE_NBR
                                FROM " + SCHEMA_TRANS + @".MCS_IR_REG
                                    WHERE ((REG_STATUS_CD NOT IN ('" + RegistrantDto.RegistrationStatus.SUSPENDED + @"','" + RegistrantDto.RegistrationStatus.TRANSFERRED + @"')
                                        AND REG_ID               IN
                                        (SELECT REG_ID
                                            FROM " + SCHEMA_TRANS + @".MCS_IR_FL_VEH
                                            WHERE ACCOUNT_NBR  = @ACCOUNT_NBR
                                            AND FL_NBR         = @FL_NBR
                                            AND FL_EXP_CCYY    = @FL_EXP_CCYY
                                            AND FL_EXP_MM    = @FL_EXP_MM
                                            AND VEH_STATUS_IND = 'A'
                                        ))
                                        OR (REG_STATUS_CD IN ('" + RegistrantDto.RegistrationStatus.TRANSFERRED + @"')
                                        AND REG_ID        IN
                                        (SELECT REG_ID
                                            FROM " + SCHEMA_TRANS + @".MCS_IR_FL_VEH
                                            WHERE ACCOUNT_NBR  = @ACCOUNT_NBR                         
                                            AND FL_NBR         = @FL_NBR
                                            AND FL_EXP_CCYY    = @FL_EXP_CCYY
                                            AND FL_EXP_MM    = @FL_EXP_MM
                                            AND VEH_STATUS_IND = 'D'
                                        )))
                                        AND REG_ID NOT IN
                                        (SELECT REG_ID
                                            FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP
                                            WHERE ACCOUNT_NBR = @ACCOUNT_NBR
                                            AND FL_NBR        = @FL_NBR
                                            AND FL_EXP_CCYY   = @FL_EXP_CCYY
                                            AND FL_EXP_MM   = @FL_EXP_MM
                                            AND SUP_NBR      >= @SUP_NBR
                                        )
                                        AND PLATE_NBR LIKE @PLATE_NBR";
                }
                // The connection comes from _daoImpl and is closed in finally on both the success
                // and the failure path.
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);
                // Every branch binds exactly seven values: four fleet key values, one supplement
                // number, the plate pattern and the row cap. That is why the array size is fixed
                // at 7 here, unlike the two methods below.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 7);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY", fleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM", fleetExpMm);
                // Only one of the two supplement names is bound, so the SQL texts must never
                // reference both.
                if (issupnbr)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "OLD_SUP_NBR", oldSupplementNbr);
                }
                else
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR", supplementNbr);
                }
                // The trailing % makes LIKE a prefix match, so prefixText AB1 binds AB1%, which
                // matches AB1, AB12 or AB1X. A null prefixText concatenates to a lone %, which
                // matches every plate. Any % or _ the user typed also stays a wildcard.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PLATE_NBR", prefixText + "%");
                // count feeds TOP (@ROWNUMBER), so with count 10 at most 10 distinct plates
                // return. No ORDER BY is given, so which plates are kept is not fixed by the SQL.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ROWNUMBER", count);
                // AddRange attaches the filled array to the command, so every value must be
                // populated before this call.
                _daoImpl.AddRange(command, parameters);
                dataAdapterTemp.SelectCommand = command;
                // Fill runs the SELECT and adds its rows as a table to dataSetTemp, which is the
                // instance this method returns.
                dataAdapterTemp.Fill(dataSetTemp);

            }
            catch (Exception cause)
            {

                // The exception is logged at fatal level with the original cause. It is then
                // rethrown as a plain Exception whose message carries the method name and whose
                // InnerException is the cause, so callers see one wrapped type whatever the
                // provider threw.
                logger.fatal("Exception in VehicleDaoSql.getVehicleTagforAutoComplete()@" + cause.Message, cause);

                throw new Exception("Exception in VehicleDaoSql.getVehicleTagforAutoComplete()@" + cause.Message, cause);

            }

            #endregion try

                finally
            {

                // The finally block runs after success and after the rethrow alike, closing the
                // connection and disposing the command.
                if (connection != null)

                    connection.Close();

                if (reader != null)

                    reader.Close();

                if (command != null)

                    command.Dispose();

            }

            // This line is reached only on success, since the catch always rethrows.
            logger.debug("exiting VehicleDaoSql.getVehicleTagforAutoComplete()");

            return dataSetTemp;

        }

        /// <summary>
        /// Returns up to count unit numbers beginning with prefixText for vehicles the chosen
        /// supplement type may still amend. CVF, CVN and CMB share one SQL text, while RWC and AVE
        /// with the action VEHICLE REINSTATEMENT each have their own. The result table holds a
        /// UNIT_NBR column.
        /// </summary>
        public DataSet getVehicleUnitNoAmendforAutoComplete(string prefixText, int count, string suppType, string actions, int accountNbr, Int16 fleetNbr, Int16 fleetExpCcYy, Int16 fleetExpMm, Int16 supplementNbr)
        {

            logger.debug("Entering VehicleDaoSql.getVehicleUnitNoAmendforAutoComplete()");

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;

            DataSet dataSetTemp = new DataSet();
            IDbDataAdapter dataAdapterTemp = null;
            bool issupnbr = false;
            // index starts as the parameter count: six (fleet key, unit pattern, row cap) unless a
            // branch needs SUP_NBR and raises it to seven. It is then reset to 0 and reused as the
            // fill cursor. A new SUP_NBR branch that forgets to set 7 would index past the end of
            // the array.
            int index = 6;
            #region try

            try
            {
                dataAdapterTemp = _daoImpl.CreateIDbDataAdapter();

                // For a type that no branch below matches, sql stays String.Empty and the same
                // six-parameter binding runs.
                string sql = String.Empty;
                if (StringUtil.equalsIgnoreCaseOr(suppType, "CVF", "CVN", "CMB"))
                {
                    // CVF, CVN and CMB list unit numbers of active (A) vehicles in this fleet
                    // whose VEH_ID is not already on supplement @SUP_NBR of the same fleet period.
                    // The vehicle's registration must also be neither suspended nor transferred.
                    sql = @" SELECT TOP (@ROWNUMBER) R.UNIT_NBR FROM " + SCHEMA_TRANS + @".MCS_IR_FL_VEH A ," + SCHEMA_TRANS + @".MCS_IR_REG R WHERE  A.VEH_STATUS_IND ='A' AND A.ACCOUNT_NBR = @ACCOUNT_NBR AND A.FL_NBR = @FL_NBR AND A.FL_EXP_CCYY = @FL_EXP_CCYY AND A.FL_EXP_MM = @FL_EXP_MM AND A.REG_ID=R.REG_ID AND A.VEH_ID NOT IN ( SELECT B.VEH_ID FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP B WHERE B.ACCOUNT_NBR = A.ACCOUNT_NBR AND B.FL_NBR = A.FL_NBR AND B.FL_EXP_CCYY = A.FL_EXP_CCYY AND B.FL_EXP_MM=A.FL_EXP_MM AND B.SUP_NBR= @SUP_NBR) AND R.REG_STATUS_CD not in('" + RegistrantDto.RegistrationStatus.SUSPENDED + @"','" + RegistrantDto.RegistrationStatus.TRANSFERRED + @"') AND R.UNIT_NBR LIKE @UNIT_NBR ";
                    issupnbr = true;
                    index = 7;
                }
                else if (StringUtil.equalsIgnoreCase(suppType, "RWC"))
                {
                    // RWC lists unit numbers of registrations that have an RWC supplement row in
                    // this fleet period. There is no supplement number filter and no DISTINCT, so
                    // a unit with several RWC rows can appear more than once.
                    sql = @" Select TOP (@ROWNUMBER)  B.UNIT_NBR from " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + @".MCS_IR_REG B WHERE  A.REG_ID=B.REG_ID AND A.ACCOUNT_NBR= @ACCOUNT_NBR AND A.FL_NBR = @FL_NBR AND A.FL_EXP_CCYY= @FL_EXP_CCYY AND A.FL_EXP_MM= @FL_EXP_MM AND A.SRVC_TYPE_IND ='RWC' AND B.UNIT_NBR LIKE @UNIT_NBR ";
                }
                else if (StringUtil.equalsIgnoreCase(suppType, "AVE") && StringUtil.equalsIgnoreCase(actions, "VEHICLE REINSTATEMENT")) /* IRP129 */
                {
                    // AVE reinstatement joins two SELECTs with UNION ALL, each capped by its own
                    // TOP, so count 10 can return up to 20 rows. The first lists DEV units on
                    // supplement 0 for this account and year that are not on supplement @SUP_NBR.
                    // The second pairs period RF with an earlier period PF of the same account and
                    // fleet (the year before, or an earlier month that year). It lists vehicles
                    // active in PF with no row on @SUP_NBR, nor any lower supplement in RF's
                    // period.
                    sql = @" SELECT TOP (@ROWNUMBER) R.UNIT_NBR FROM " + SCHEMA_TRANS + @".MCS_IR_REG R, " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS WHERE R.REG_ID = VS.REG_ID AND VS.ACCOUNT_NBR = @ACCOUNT_NBR AND VS.FL_EXP_CCYY = @FL_EXP_CCYY AND VS.SUP_NBR = 0 AND VS.VEH_ID NOT IN ( SELECT B.VEH_ID FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP B WHERE B.ACCOUNT_NBR = VS.ACCOUNT_NBR AND B.FL_NBR = @FL_NBR AND B.FL_EXP_CCYY = VS.FL_EXP_CCYY AND B.SUP_NBR = @SUP_NBR) AND VS.SRVC_TYPE_IND = 'DEV' AND R.UNIT_NBR LIKE @UNIT_NBR " +
                        @"Union All" +
                        @" SELECT TOP (@ROWNUMBER) PR.UNIT_NBR FROM " + SCHEMA_TRANS + @".MCS_IR_FL RF," + SCHEMA_TRANS + @".MCS_IR_FL PF," + SCHEMA_TRANS + @".MCS_IR_FL_VEH PFV," + SCHEMA_TRANS + @".MCS_IR_VEH PV," + SCHEMA_TRANS + @".MCS_IR_REG PR WHERE RF.ACCOUNT_NBR=PF.ACCOUNT_NBR AND RF.FL_NBR=PF.FL_NBR AND (RF.FL_EXP_CCYY = PF.FL_EXP_CCYY + 1 or (RF.FL_EXP_MM > PF.FL_EXP_MM and RF.FL_EXP_CCYY = pf.FL_EXP_CCYY)) AND PF.ACCOUNT_NBR=PFV.ACCOUNT_NBR AND PF.FL_NBR=PFV.FL_NBR AND PF.FL_EXP_CCYY=PFV.FL_EXP_CCYY AND PF.FL_EXP_MM=PFV.FL_EXP_MM AND PV.VEH_ID=PFV.VEH_ID AND PV.SEQ_NBR=PFV.SEQ_NBR AND PFV.REG_ID=PR.REG_ID AND PFV.VEH_ID NOT IN (SELECT B.VEH_ID FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP B WHERE B.ACCOUNT_NBR = RF.ACCOUNT_NBR AND B.FL_NBR =  @FL_NBR AND B.FL_EXP_CCYY = RF.FL_EXP_CCYY AND B.SUP_NBR = @SUP_NBR) AND NOT EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR=RF.ACCOUNT_NBR AND FL_NBR=RF.FL_NBR AND FL_EXP_CCYY=RF.FL_EXP_CCYY AND FL_EXP_MM=RF.FL_EXP_MM AND VEH_ID=PFV.VEH_ID AND SUP_NBR < @SUP_NBR) AND PFV.VEH_STATUS_IND='A' AND RF.ACCOUNT_NBR = @ACCOUNT_NBR AND RF.FL_EXP_CCYY = @FL_EXP_CCYY AND PR.UNIT_NBR LIKE @UNIT_NBR ";
                    // Both halves reference @SUP_NBR, so the seven-parameter set is needed.
                    issupnbr = true;
                    index = 7;
                }
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);
                // The array is sized by index: 6 for the RWC branch and for unmatched types, 7 for
                // the two branches that bind SUP_NBR.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, index);
                index = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY", fleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM", fleetExpMm);
                if (issupnbr)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR", supplementNbr);
                }
                // The same prefix rule as the plate lookup applies, so prefixText 12 binds 12%
                // against UNIT_NBR.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "UNIT_NBR", prefixText + "%");
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ROWNUMBER", count);
                _daoImpl.AddRange(command, parameters);
                dataAdapterTemp.SelectCommand = command;
                dataAdapterTemp.Fill(dataSetTemp);

            }

            catch (Exception cause)
            {

                logger.fatal("Exception in VehicleDaoSql.getVehicleUnitNoAmendforAutoComplete()@" + cause.Message, cause);

                throw new Exception("Exception in VehicleDaoSql.getVehicleUnitNoAmendforAutoComplete()@" + cause.Message, cause);

            }

            #endregion try

            finally
            {

                if (connection != null)

                    connection.Close();

                if (reader != null)

                    reader.Close();

                if (command != null)

                    command.Dispose();

            }

            logger.debug("exiting VehicleDaoSql.getVehicleUnitNoAmendforAutoComplete()");

            return dataSetTemp;

        }

        /// <summary>
        /// Mirrors the unit-number lookup's branch layout but returns VIN_ID values beginning with
        /// prefixText. Each query reaches the VIN by joining MCS_IR_VEH on both VEH_ID and SEQ_NBR.
        /// </summary>
        public DataSet getVehicleVinAmendforAutoComplete(string prefixText, int count, string suppType, string actions, int accountNbr, Int16 fleetNbr, Int16 fleetExpCcYy, Int16 fleetExpMm, Int16 supplementNbr)
        {

            logger.debug("Entering VehicleDaoSql.getVehicleVinAmendforAutoComplete()");

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;

            DataSet dataSetTemp = new DataSet();
            IDbDataAdapter dataAdapterTemp = null;
            bool issupnbr = false;
            // As in the unit lookup, there are 6 parameters by default and 7 once a branch binds
            // SUP_NBR, and index is then reset and used as the fill cursor.
            int index = 6;
            #region try

            try
            {
                dataAdapterTemp = _daoImpl.CreateIDbDataAdapter();

                string sql = String.Empty;
                // CVF, CVN and CMB apply the unit lookup's filters and read VIN_ID through
                // MCS_IR_VEH. The RWC branch that follows wraps its SELECT in a derived table
                // named tempTable and applies TOP to that.
                if (StringUtil.equalsIgnoreCaseOr(suppType, "CVF", "CVN", "CMB"))
                {
                    /* IRP129 */
                    sql = @"  SELECT TOP (@ROWNUMBER) VEH.VIN_ID FROM " + SCHEMA_TRANS + @".MCS_IR_FL_VEH A , " + SCHEMA_TRANS + @".MCS_IR_REG R, " + SCHEMA_TRANS + @".MCS_IR_VEH VEH WHERE  A.VEH_STATUS_IND ='A' AND A.ACCOUNT_NBR = @ACCOUNT_NBR AND A.FL_NBR = @FL_NBR AND A.FL_EXP_CCYY = @FL_EXP_CCYY AND A.FL_EXP_MM = @FL_EXP_MM AND A.REG_ID=R.REG_ID AND A.VEH_ID=VEH.VEH_ID AND A.SEQ_NBR=VEH.SEQ_NBR AND A.VEH_ID NOT IN ( SELECT B.VEH_ID FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP B WHERE B.ACCOUNT_NBR = A.ACCOUNT_NBR AND B.FL_NBR = A.FL_NBR AND B.FL_EXP_CCYY = A.FL_EXP_CCYY AND B.FL_EXP_MM=A.FL_EXP_MM AND B.SUP_NBR= @SUP_NBR) AND R.REG_STATUS_CD not in ('" + RegistrantDto.RegistrationStatus.SUSPENDED + @"','" + RegistrantDto.RegistrationStatus.TRANSFERRED + @"') AND VEH.VIN_ID LIKE @VIN_ID";
                    issupnbr = true;
                    index = 7;
                }
                else if (StringUtil.equalsIgnoreCase(suppType, "RWC"))
                {
                    /* IRP129 */
                    sql = @" SELECT TOP (@ROWNUMBER) * FROM (Select  VEH.VIN_ID from " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS, " + SCHEMA_TRANS + @".MCS_IR_VEH VEH WHERE VS.VEH_ID=VEH.VEH_ID AND VS.SEQ_NBR=VEH.SEQ_NBR AND VS.ACCOUNT_NBR= @ACCOUNT_NBR AND VS.FL_NBR = @FL_NBR AND VS.FL_EXP_CCYY= @FL_EXP_CCYY AND VS.FL_EXP_MM= @FL_EXP_MM AND VS.SRVC_TYPE_IND ='RWC' AND VEH.VIN_ID LIKE @VIN_ID) as tempTable";
                }
                else if (StringUtil.equalsIgnoreCase(suppType, "AVE") && StringUtil.equalsIgnoreCase(actions, "VEHICLE REINSTATEMENT")) /* IRP129 */
                {
                    // AVE reinstatement follows the unit lookup's two halves, again each with its
                    // own TOP, so up to twice count VINs can return. In the second half, the
                    // exclusion subquery matches B.FL_NBR against RF.FL_NBR rather than against
                    // the bound @FL_NBR.
                    sql = @" SELECT TOP (@ROWNUMBER) V.VIN_ID FROM " + SCHEMA_TRANS + @".MCS_IR_VEH V," + SCHEMA_TRANS + @".MCS_IR_REG R, " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS WHERE R.REG_ID = VS.REG_ID AND V.VEH_ID = R.VEH_ID AND V.VEH_ID = VS.VEH_ID AND V.SEQ_NBR = VS.SEQ_NBR AND VS.ACCOUNT_NBR = @ACCOUNT_NBR AND VS.FL_EXP_CCYY = @FL_EXP_CCYY AND VS.SUP_NBR = 0AND VS.VEH_ID NOT IN ( SELECT B.VEH_ID FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP B WHERE B.ACCOUNT_NBR = VS.ACCOUNT_NBR AND B.FL_NBR = VS.FL_NBR AND B.FL_NBR = @FL_NBR AND B.FL_EXP_CCYY = VS.FL_EXP_CCYY AND B.SUP_NBR = @SUP_NBR) AND VS.SRVC_TYPE_IND = 'DEV' AND V.VIN_ID LIKE @VIN_ID " +
                    @"Union All" +
                    @" SELECT TOP (@ROWNUMBER) PV.VIN_ID FROM " + SCHEMA_TRANS + @".MCS_IR_FL RF," + SCHEMA_TRANS + @".MCS_IR_FL PF," + SCHEMA_TRANS + @".MCS_IR_FL_VEH PFV," + SCHEMA_TRANS + @".MCS_IR_VEH PV," + SCHEMA_TRANS + @".MCS_IR_REG PR WHERE RF.ACCOUNT_NBR=PF.ACCOUNT_NBR AND RF.FL_NBR=PF.FL_NBR AND (RF.FL_EXP_CCYY = PF.FL_EXP_CCYY + 1 or (RF.FL_EXP_MM > PF.FL_EXP_MM and RF.FL_EXP_CCYY = pf.FL_EXP_CCYY)) AND PF.ACCOUNT_NBR=PFV.ACCOUNT_NBR AND PF.FL_NBR=PFV.FL_NBR AND PF.FL_EXP_CCYY=PFV.FL_EXP_CCYY AND PF.FL_EXP_MM=PFV.FL_EXP_MM AND PV.VEH_ID=PFV.VEH_ID AND PV.SEQ_NBR=PFV.SEQ_NBR AND PFV.REG_ID=PR.REG_ID AND PFV.VEH_ID NOT IN (SELECT B.VEH_ID FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP B WHERE B.ACCOUNT_NBR = RF.ACCOUNT_NBR AND B.FL_NBR =  RF.FL_NBR AND B.FL_EXP_CCYY = RF.FL_EXP_CCYY AND B.SUP_NBR = @SUP_NBR) AND NOT EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR=RF.ACCOUNT_NBR AND FL_NBR=RF.FL_NBR AND FL_EXP_CCYY=RF.FL_EXP_CCYY AND FL_EXP_MM=RF.FL_EXP_MM AND VEH_ID=PFV.VEH_ID AND SUP_NBR < @SUP_NBR) AND PFV.VEH_STATUS_IND='A' AND RF.ACCOUNT_NBR = @ACCOUNT_NBR AND RF.FL_EXP_CCYY = @FL_EXP_CCYY AND PV.VIN_ID LIKE @VIN_ID ";
                    // Both halves reference @SUP_NBR, so the binding below adds it and the array
                    // holds seven slots.
                    issupnbr = true;
                    index = 7;
                }

                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, index);
                index = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY", fleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM", fleetExpMm);
                if (issupnbr)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR", supplementNbr);
                }
                // VIN_ID is matched by prefix, so prefixText 1FT binds 1FT%.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VIN_ID", prefixText + "%");
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ROWNUMBER", count);
                _daoImpl.AddRange(command, parameters);
                dataAdapterTemp.SelectCommand = command;
                // The filled DataSet is returned after finally closes the connection, so its rows
                // stay usable without a live connection.
                dataAdapterTemp.Fill(dataSetTemp);

            }

            catch (Exception cause)
            {

                logger.fatal("Exception in VehicleDaoSql.getVehicleVinAmendforAutoComplete()@" + cause.Message, cause);

                throw new Exception("Exception in VehicleDaoSql.getVehicleVinAmendforAutoComplete()@" + cause.Message, cause);

            }

            #endregion try

            finally
            {

                // This block closes and disposes the same way as the two lookups above, on both
                // exit paths.
                if (connection != null)

                    connection.Close();

                if (reader != null)

                    reader.Close();

                if (command != null)

                    command.Dispose();

            }

            logger.debug("exiting VehicleDaoSql.getVehicleVinAmendforAutoComplete()");

            return dataSetTemp;

        }

    }

}
