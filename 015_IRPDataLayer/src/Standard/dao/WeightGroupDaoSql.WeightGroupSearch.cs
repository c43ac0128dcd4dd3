/*
 * Runs read-only queries for weight-group and weight rows of a carrier account and fleet, each
 * time through the shared _daoImpl helper, and returns the rows as data transfer objects. Every
 * public method follows one path: open a connection, build a command from a SQL constant or from
 * SQL assembled in place, bind named parameters, read rows, and map them (mostly through rsToDto)
 * into a list that becomes a typed array. On any failure the call's arguments are logged at fatal
 * level and the error is rethrown wrapped in System.Exception. The finally blocks close the
 * connection, reader and command whether or not the query succeeded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class WeightGroupDaoSql : BasicDao, WeightGroupDao
    {
        /// <summary>
        /// Returns every weight-group row the SQL_FETCH_WGT_NO_MAX_WEIGHT query yields for the
        /// given account, fleet and fleet expiration year and month, each mapped by rsToDto; an
        /// empty result gives a zero-length array, not null.
        /// </summary>
        public WeightGroupDto[] getWeightGroupNoMaxWeight(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            logger.debug("Entering WeightGroupDaoSql.getWeightGroupNoMaxWeight()");
            IDbConnection dbConnection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            ArrayList weightGroupList = new ArrayList();

            // Built before the try only so that the catch block can log the exact arguments of the
            // failing call; it plays no part in the query itself.
            System.Collections.Generic.Dictionary<string, object> AppLoggerParams = new System.Collections.Generic.Dictionary<string, object>();
            AppLoggerParams.Add("carrierAcNbr", carrierAcNbr);
            AppLoggerParams.Add("fleetNbr", fleetNbr);
            AppLoggerParams.Add("flExpCcYy", flExpCcYy);
            AppLoggerParams.Add("flExpMm", flExpMm);
            AppLoggerParams.Add("supNbr", supNbr);

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(dbConnection, SQL_FETCH_WGT_NO_MAX_WEIGHT);
                // The query uses the account, fleet, expiration year and expiration month four
                // times under distinct names (plain, then suffixes 2, 3 and 4), so each use needs
                // its own parameter; the count of 16 must equal the number of populated entries
                // below, or the loop that adds them will hit an unset one.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 16);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "ACCOUNT_NBR2_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "FL_NBR2_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[6], "FL_EXP_CCYY2_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[7], "FL_EXP_MM2_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[8], "ACCOUNT_NBR3_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[9], "FL_NBR3_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[10], "FL_EXP_CCYY3_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[11], "FL_EXP_MM3_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[12], "ACCOUNT_NBR4_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[13], "FL_NBR4_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[14], "FL_EXP_CCYY4_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[15], "FL_EXP_MM4_IN", flExpMm);
                // The parameters are created against the command but only take part in execution
                // once added to its Parameters collection here.
                for (int i = 0; i < parameters.Length; i++)
                {
                    command.Parameters.Add(parameters[i]);
                }
                // Each row read is turned into a DTO by rsToDto, so the query must return every
                // column that rsToDto reads by name.
                dataReader = command.ExecuteReader();
                while (dataReader.Read())
                {
                    WeightGroupDto weightgroup = rsToDto(dataReader);
                    weightGroupList.Add(weightgroup);

                }
            }
            catch (System.Exception ex)
            {
                // The serialized argument dictionary goes into the log so a failure can be traced
                // to the inputs; the exception's ToString supplies the stack trace.
                logger.fatal("Exception in  WeightGroupDaoSql.getWeightGroupNoMaxWeight() -Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(AppLoggerParams) + "] Exception @ " + ex);
                // Callers receive a plain System.Exception whose message names this method and
                // whose InnerException holds the original provider error, so code above catches
                // System.Exception rather than a provider-specific type.
                throw new System.Exception("Exception @ WeightGroupDaoSql.getWeightGroupNoMaxWeight() @ " + ex.Message, ex);
            }
            finally
            {
                // Each resource is checked for null because the try can fail before it is
                // assigned, for example when getting the connection throws and no command or
                // reader exists yet.
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
            }
            // ToArray with the element type produces a WeightGroupDto[]; with no rows it returns
            // an empty array, so callers can loop over the result without a null check.
            weightGroupList.TrimToSize();
            logger.debug("exiting WeightGroupDaoSql.getWeightGroupNoMaxWeight()");
            return (WeightGroupDto[])weightGroupList.ToArray(typeof(WeightGroupDto));
        }

        /// <summary>
        /// Returns the weight groups for one account, fleet, expiration year, expiration month and
        /// supplement number using SQL_WGT_GRP_TBL, each row mapped by rsToDto.
        /// </summary>
        public WeightGroupDto[] getWeightGroupFor(int account_Nbr, short fleet_Nbr, short fleet_Exp_CcYy, short fleet_Exp_Mm, short supp_Nbr)
        {
            logger.debug("Entering WeightGroupDaoSql.getWeightGroupFor()");
            ArrayList al = new ArrayList();
            System.Data.IDataReader rs = null;
            System.Data.IDbConnection conn = null;
            System.Data.IDbCommand dbCommand = null;
            // Argument values are captured here for the fatal log entry written if the query
            // fails.
            System.Collections.Generic.Dictionary<string, object> AppLoggerParams = new System.Collections.Generic.Dictionary<string, object>();
            AppLoggerParams.Add("account_Nbr", account_Nbr);
            AppLoggerParams.Add("fleet_Nbr", fleet_Nbr);
            AppLoggerParams.Add("fleet_Exp_CcYy", fleet_Exp_CcYy);
            AppLoggerParams.Add("fleet_Exp_Mm", fleet_Exp_Mm);
            AppLoggerParams.Add("supp_Nbr", supp_Nbr);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(conn, SQL_WGT_GRP_TBL);
                // Five parameters, one per argument including the supplement number, all bound by
                // name, so the names must match the placeholders in SQL_WGT_GRP_TBL.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 5);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", account_Nbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleet_Nbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleet_Exp_CcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleet_Exp_Mm);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", supp_Nbr);
                for (int i = 0; i < parameters.Length; i++)
                {
                    dbCommand.Parameters.Add(parameters[i]);
                }

                // Rows are consumed in the order the SQL returns them; no sorting is done here.
                rs = dbCommand.ExecuteReader();
                while (rs.Read())
                {
                    WeightGroupDto wgtGroupDto = rsToDto(rs);
                    al.Add(wgtGroupDto);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  WeightGroupDaoSql.getWeightGroupFor() -Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(AppLoggerParams) + "] Exception @ " + ex);
                throw new System.Exception("Exception @ WeightGroupDaoSql.getWeightGroupFor() @ " + ex.Message, ex);
            }
            finally
            {
                // Same cleanup as the other queries: each resource is released only if it was
                // created before any failure.
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (dbCommand != null) dbCommand.Dispose();
            }
            // An empty reader leaves the list empty and produces a zero-length array.
            al.TrimToSize();
            logger.debug("Exiting WeightGroupDaoSql.getWeightGroupFor()");
            return (WeightGroupDto[])al.ToArray(typeof(WeightGroupDto));
        }

        /// <summary>
        /// Returns one entry per row of GET_WGT_GRP_JUR_FOR for the account, fleet, expiration,
        /// supplement and jurisdiction code given; the entries carry a single value rather than a
        /// full weight-group record.
        /// </summary>
        public WeightGroupDto[] getWeightGroupJurFor(int account_Nbr, short fleet_Nbr, short fleet_Exp_CcYy, short fleet_Exp_Mm, short supp_Nbr, string jur)
        {
            logger.debug("Entering WeightGroupDaoSql.getWeightGroupJurFor()");
            ArrayList al = new ArrayList();
            System.Data.IDataReader rs = null;
            System.Data.IDbConnection conn = null;
            System.Data.IDbCommand dbCommand = null;
            System.Collections.Generic.Dictionary<string, object> AppLoggerParams = new System.Collections.Generic.Dictionary<string, object>();
            AppLoggerParams.Add("account_Nbr", account_Nbr);
            AppLoggerParams.Add("fleet_Nbr", fleet_Nbr);
            AppLoggerParams.Add("fleet_Exp_CcYy", fleet_Exp_CcYy);
            AppLoggerParams.Add("fleet_Exp_Mm", fleet_Exp_Mm);
            AppLoggerParams.Add("supp_Nbr", supp_Nbr);
            AppLoggerParams.Add("jur", jur);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(conn, GET_WGT_GRP_JUR_FOR);
                // Six parameters: the five fleet keys plus the jurisdiction string, passed as
                // given to PopulateIDbDataParameter.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 6);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", account_Nbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleet_Nbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleet_Exp_CcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleet_Exp_Mm);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", supp_Nbr);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "JUR_IN", jur);
                for (int i = 0; i < parameters.Length; i++)
                {
                    dbCommand.Parameters.Add(parameters[i]);
                }
                rs = dbCommand.ExecuteReader();
                while (rs.Read())
                {
                    // Only WGT_GROUP_NBR is read from each row and it is stored through
                    // setCarrierAcNbr, so callers read the group number back from the carrier
                    // account field; every other field keeps the DTO's default.
                    WeightGroupDto wgtGroupDto = new WeightGroupDto();
                    wgtGroupDto.setCarrierAcNbr(_daoImpl.getIntValue(rs, "WGT_GROUP_NBR"));
                    al.Add(wgtGroupDto);
                }

            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  WeightGroupDaoSql.getWeightGroupJurFor() -Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(AppLoggerParams) + "] Exception @ " + ex);
                throw new System.Exception("Exception @ WeightGroupDaoSql.getWeightGroupJurFor() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (dbCommand != null) dbCommand.Dispose();
            }
            al.TrimToSize();
            logger.debug("Exiting WeightGroupDaoSql.getWeightGroupJurFor()");
            return (WeightGroupDto[])al.ToArray(typeof(WeightGroupDto));
        }

        /// <summary>
        /// Returns a single WeightDto for one account, fleet, expiration year and month,
        /// jurisdiction and weight-group number, or null when SQL_FETCH_WGT yields no row.
        /// </summary>
        public WeightDto fetchWeight(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth, string jur, int weightGroupNbr)
        {
            logger.debug("Entering WeightDto.fetchWeight()");
            System.Data.IDbConnection conn = null;
            System.Data.IDbCommand dbCommand = null;
            System.Data.IDataReader rs = null;
            // Stays null unless at least one row is read, which is how callers learn that nothing
            // matched.
            WeightDto wgtDto = null;

            System.Collections.Generic.Dictionary<string, object> AppLoggerParams = new System.Collections.Generic.Dictionary<string, object>();
            AppLoggerParams.Add("accountnumber", accountnumber);
            AppLoggerParams.Add("fleetNumber", fleetNumber);
            AppLoggerParams.Add("fleetYear", fleetYear);
            AppLoggerParams.Add("fleetMonth", fleetMonth);
            AppLoggerParams.Add("jur", jur);
            AppLoggerParams.Add("weightGroupNbr", weightGroupNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_WGT);
                // Parameters are bound by name, so the jurisdiction placed at index 2 only needs
                // its name to match a placeholder in SQL_FETCH_WGT.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 6);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountnumber);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "JUR_IN", jur);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_CCYY_IN", fleetYear);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "FL_EXP_MM_IN", fleetMonth);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "WGT_GROUP_NBR_IN", weightGroupNbr);
                for (int i = 0; i < parameters.Length; i++)
                {
                    dbCommand.Parameters.Add(parameters[i]);
                }
                rs = dbCommand.ExecuteReader();
                // A new DTO is created on every row and assigned to the same variable, so if
                // several rows match, only the last one read is returned.
                while (rs.Read())
                {
                    wgtDto = new WeightDto();
                    wgtDto.setAccountNbr(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                    wgtDto.setFltNbr(_daoImpl.getShortValue(rs, "FL_NBR"));
                    wgtDto.setWgtGroupNbr(_daoImpl.getIntValue(rs, "WGT_GROUP_NBR"));
                    wgtDto.setJuris(_daoImpl.getStringValue(rs, "JUR"));
                    wgtDto.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                    wgtDto.setFltExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                    wgtDto.setSupNbr(_daoImpl.getShortValue(rs, "SUP_NBR"));
                    wgtDto.setWgtQ(_daoImpl.getIntValue(rs, "WGT_LBS"));
                    // OLD_WGT_LBS is copied only when it reads as non-zero; for a zero value the
                    // DTO's old weight keeps whatever default WeightDto gives it.
                    if (_daoImpl.getIntValue(rs, "OLD_WGT_LBS") != 0)
                    {
                        wgtDto.setOldWgtQ(_daoImpl.getIntValue(rs, "OLD_WGT_LBS"));
                    }
                    wgtDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                    wgtDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  WeightGroupDaoSql.fetchWeight() -Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(AppLoggerParams) + "] Exception @ " + ex);
                throw new System.Exception("Exception @ WeightGroupDaoSql.fetchWeight() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
            logger.debug("Exiting WeightGroupDaoSql.fetchWeight()");
            // Null when no row was read; otherwise the DTO filled from the last row.
            return wgtDto;
        }

        /// <summary>
        /// Searches weight groups with optional filters, where -1 for any argument means that
        /// column is not filtered; the SQL text and the parameter array are both built from the
        /// same four checks, in the same order.
        /// </summary>
        public WeightGroupDto[] fetchWeightGroupSearch(int carrierAcNbr,
                                     short fltNbr,
                                     short regYear,
                                     int weightgrpNbr)
        {
            logger.debug("entering WeightGroupDaoSql.fetchWeightGroupSearch()");
            ArrayList wgtGrpArrayList = new ArrayList();
            System.Data.IDbConnection conn = null;
            System.Data.IDbCommand dbCommand = null;
            System.Data.IDataReader rs = null;
            // Marker passed to concateSqlQuery: empty for the first condition appended and a
            // single space for each later one, so the helper can treat the first condition
            // differently from those that follow.
            string AND = "";

            System.Collections.Generic.Dictionary<string, object> AppLoggerParams = new System.Collections.Generic.Dictionary<string, object>();
            AppLoggerParams.Add("carrierAcNbr", carrierAcNbr);
            AppLoggerParams.Add("fltNbr", fltNbr);
            AppLoggerParams.Add("regYear", regYear);
            AppLoggerParams.Add("weightgrpNbr", weightgrpNbr);


            try
            {
                // Lists every column rsToDto reads, so each row can be mapped with no
                // missing-column failure; the table name is prefixed with the SCHEMA_TRANS schema.
                string strWgtGrpSearch = "SELECT ACCOUNT_NBR,                           " +
                                        "       FL_EXP_CCYY,                             " +
                                        "       FL_EXP_MM,                               " +
                                        "       FL_NBR,                                  " +
                                        "       LAST_UPD_TS,                             " +
                                        "       LAST_UPD_USERID,                         " +
                                        "       MAX_GROSS_WGT_LBS,                           " +
                                        "       OLD_MAX_GROSS_WGT_LBS,                       " +
                                        "       MAX_GROSS_WGT_KGS,                           " +
                                        "       OLD_MAX_GROSS_WGT_KGS,                       " +
                                        "       OFFICE_ID,                                   " +
                                        "       SUP_NBR,                                 " +
                                        "       WGT_GROUP_NBR,                           " +
                                        "       WGT_GROUP_TYPE_IND ,WORKSTATION_ID                      " +
                                        "FROM                                            " +
                                        SCHEMA_TRANS + ".MCS_IR_WGT_GROUP";

                // First pass: counts the conditions that will be appended, so the parameter array
                // can be sized to match the placeholders in the finished SQL.
                int paramCount = 0;

                // The value -1 is the sentinel for "do not filter"; any other value, 0 included,
                // adds an equality condition on that column.
                if (carrierAcNbr != -1)
                {
                    strWgtGrpSearch += Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(AND, "ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    AND = " ";
                    paramCount = paramCount + 1;
                }
                if (fltNbr != -1)
                {
                    strWgtGrpSearch += Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(AND, "FL_NBR = @FL_NBR_IN ");
                    AND = " ";
                    paramCount = paramCount + 1;
                }
                if (regYear != -1)
                {
                    strWgtGrpSearch += Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(AND, "FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    AND = " ";
                    paramCount = paramCount + 1;
                }
                if (weightgrpNbr != -1)
                {
                    // This clause has no trailing space; the ORDER BY text below starts with one,
                    // so the two stay separated.
                    strWgtGrpSearch += Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(AND, "WGT_GROUP_NBR = @WGT_GROUP_NBR_IN");
                    AND = " ";
                    paramCount = paramCount + 1;
                }

                // Results come by account, then newest expiration year first, then fleet and group
                // number; with every argument -1 no condition is added and all rows of the table
                // come back in this order.
                strWgtGrpSearch += " ORDER BY ACCOUNT_NBR,FL_EXP_CCYY DESC,FL_NBR,WGT_GROUP_NBR ";

                conn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(conn, strWgtGrpSearch);
                // Sized from the first pass; with no filters the count is zero and an empty
                // parameter array is created.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, paramCount);

                // Second pass: paramCount is reset and reused as the next free slot, so the
                // parameters fill the array in the same order the conditions were added. Example:
                // account 1234, fleet -1, year 2020, group -1 gives a count of 2, with
                // ACCOUNT_NBR_IN in slot 0 and FL_EXP_CCYY_IN in slot 1.
                paramCount = 0;

                if (carrierAcNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount], "ACCOUNT_NBR_IN", carrierAcNbr);
                    paramCount = paramCount + 1;
                }
                if (fltNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount], "FL_NBR_IN", fltNbr);
                    paramCount = paramCount + 1;
                }
                if (regYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount], "FL_EXP_CCYY_IN", regYear);
                    paramCount = paramCount + 1;
                }
                if (weightgrpNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount], "WGT_GROUP_NBR_IN", weightgrpNbr);
                    paramCount = paramCount + 1;
                }

                // Every slot has been populated by the second pass, since both passes test the
                // same four conditions.
                for (int i = 0; i < parameters.Length; i++)
                {
                    dbCommand.Parameters.Add(parameters[i]);
                }
                rs = dbCommand.ExecuteReader();
                while (rs.Read())
                {
                    WeightGroupDto wgtGrpDto = rsToDto(rs);
                    wgtGrpArrayList.Add(wgtGrpDto);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  WeightGroupDaoSql.fetchWeightGroupSearch() -Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(AppLoggerParams) + "] Exception @ " + ex);
                throw new System.Exception("Exception @ WeightGroupDaoSql.fetchWeightGroupSearch() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
            // A search that matches nothing returns an empty array.
            wgtGrpArrayList.TrimToSize();
            logger.debug("exiting WeightGroupDaoSql.fetchWeightGroupSearch()");
            return (WeightGroupDto[])wgtGrpArrayList.ToArray(typeof(WeightGroupDto));
        }

        /// <summary>
        /// Returns weight groups for vehicle use from SQL_FETCH_VEH_WGT_GRP_DTO, each row mapped by
        /// rsToDto.
        /// </summary>
        public WeightGroupDto[] fetchVehWeightGroup(int carrierAcNbr,
                                      short fleetNbr,
                                      short flExpCcYy,
                                      short flExpMm,
                                      short supNbr)
        {
            logger.debug("entering WeightGroupDaoSql.fetchVehWeightGroup()");
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dataReader = null;
            ArrayList vehicleWeightGroupArrayList = new ArrayList();
            System.Collections.Generic.Dictionary<string, object> AppLoggerParams = new System.Collections.Generic.Dictionary<string, object>();
            AppLoggerParams.Add("carrierAcNbr", carrierAcNbr);
            AppLoggerParams.Add("fleetNbr", fleetNbr);
            AppLoggerParams.Add("flExpCcYy", flExpCcYy);
            AppLoggerParams.Add("flExpMm", flExpMm);
            AppLoggerParams.Add("supNbr", supNbr);
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_FETCH_VEH_WGT_GRP_DTO);
                // Three parameters are created and bound: account, fleet number and fleet
                // expiration year.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 3);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", flExpCcYy);
                for (int i = 0; i < parameters.Length; i++)
                {
                    dbCommand.Parameters.Add(parameters[i]);
                }
                dataReader = dbCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    // Rows map through rsToDto, so SQL_FETCH_VEH_WGT_GRP_DTO must project every
                    // column rsToDto reads.
                    WeightGroupDto weightgroup = rsToDto(dataReader);
                    vehicleWeightGroupArrayList.Add(weightgroup);

                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  WeightGroupDaoSql.fetchVehWeightGroup() -Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(AppLoggerParams) + "] Exception @ " + ex);
                throw new System.Exception("Exception @ WeightGroupDaoSql.fetchVehWeightGroup() @ " + ex.Message, ex);
            }
            finally
            {
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
            vehicleWeightGroupArrayList.TrimToSize();
            logger.debug("Exiting WeightGroupDaoSql.fetchVehWeightGroup()");
            return (WeightGroupDto[])vehicleWeightGroupArrayList.ToArray(typeof(WeightGroupDto));
        }

        /// <summary>
        /// Same shape as fetchVehWeightGroup but runs SQL_FETCH_VEH_WGT_GRP_DTO_FOR_CWT and also
        /// binds the supplement number.
        /// </summary>
        public WeightGroupDto[] fetchVehWeightGroupForCwt(int carrierAcNbr,
                                     short fleetNbr,
                                     short flExpCcYy,
                                     short flExpMm,
                                     short supNbr)
        {
            logger.debug("entering WeightGroupDaoSql.fetchVehWeightGroupForCwt()");
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dataReader = null;
            ArrayList vehicleWeightGroupArrayList = new ArrayList();
            System.Collections.Generic.Dictionary<string, object> AppLoggerParams = new System.Collections.Generic.Dictionary<string, object>();
            AppLoggerParams.Add("carrierAcNbr", carrierAcNbr);
            AppLoggerParams.Add("fleetNbr", fleetNbr);
            AppLoggerParams.Add("flExpCcYy", flExpCcYy);
            AppLoggerParams.Add("flExpMm", flExpMm);
            AppLoggerParams.Add("supNbr", supNbr);
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_FETCH_VEH_WGT_GRP_DTO_FOR_CWT);
                // Four parameters: account, fleet, expiration year and supplement number.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 4);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", flExpCcYy);
                // Bound by name, so SUP_NBR must match the placeholder used in
                // SQL_FETCH_VEH_WGT_GRP_DTO_FOR_CWT exactly, even though the other names carry the
                // _IN suffix.
                _daoImpl.PopulateIDbDataParameter(parameters[3], "SUP_NBR", supNbr);
                for (int i = 0; i < parameters.Length; i++)
                {
                    dbCommand.Parameters.Add(parameters[i]);
                }
                dataReader = dbCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    WeightGroupDto weightgroup = rsToDto(dataReader);
                    vehicleWeightGroupArrayList.Add(weightgroup);

                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  WeightGroupDaoSql.fetchVehWeightGroupForCwt() -Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(AppLoggerParams) + "] Exception @ " + ex);
                throw new System.Exception("Exception @ WeightGroupDaoSql.fetchVehWeightGroupForCwt() @ " + ex.Message, ex);
            }
            finally
            {
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
            vehicleWeightGroupArrayList.TrimToSize();
            logger.debug("Exiting WeightGroupDaoSql.fetchVehWeightGroupForCwt()");
            return (WeightGroupDto[])vehicleWeightGroupArrayList.ToArray(typeof(WeightGroupDto));
        }

        /// <summary>
        /// Maps the reader's current row into a WeightGroupDto by column name through the _daoImpl
        /// getters; it must be called only after Read has returned true, and it returns null when
        /// given a null reader.
        /// </summary>
        private WeightGroupDto rsToDto(IDataReader rs)
        {
            logger.debug("Entering WeightGroupDaoSql.rsToDto()");
            WeightGroupDto weightGroupDto = null;
            // A null reader yields a null DTO instead of an exception; every caller here passes
            // the live reader, so they always receive an object.
            if (rs != null)
            {
                weightGroupDto = new WeightGroupDto();
                int carrierAcNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                weightGroupDto.setCarrierAcNbr(carrierAcNbr);
                short fltNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                weightGroupDto.setFltNbr(fltNbr);
                int wgtGroupNbr = _daoImpl.getIntValue(rs, "WGT_GROUP_NBR");
                weightGroupDto.setWgtGroupNbr(wgtGroupNbr);
                short fltExpCcYy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                weightGroupDto.setFltExpCcYy(fltExpCcYy);
                short fltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                weightGroupDto.setFltExpMm(fltExpMm);
                // Maximum gross weight is read in both pounds and kilograms, current and old; the
                // four values are copied as stored, with no conversion between units.
                int maxGrossWgt = _daoImpl.getIntValue(rs, "MAX_GROSS_WGT_LBS");
                weightGroupDto.setMaxGrossWgtQ(maxGrossWgt);
                int oldMaxGrossWgt = _daoImpl.getIntValue(rs, "OLD_MAX_GROSS_WGT_LBS");
                weightGroupDto.setOldMaxGrossWgtQ(oldMaxGrossWgt);

                int MaxGrossWgtKgs = _daoImpl.getIntValue(rs, "MAX_GROSS_WGT_KGS");
                // The kilogram values and the office and workstation IDs are set through
                // properties, while the other fields use setter methods.
                weightGroupDto.MaxGrossWgtKgs = MaxGrossWgtKgs;
                int OldMaxGrossWgtKgs = _daoImpl.getIntValue(rs, "OLD_MAX_GROSS_WGT_KGS");
                weightGroupDto.OldMaxGrossWgtKgs = OldMaxGrossWgtKgs;

                short supNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
                weightGroupDto.setSupNbr(supNbr);
                string wgtGrpTypeInd = _daoImpl.getStringValue(rs, "WGT_GROUP_TYPE_IND");
                weightGroupDto.setWgtGrpTypeInd(wgtGrpTypeInd);
                // The last-update timestamp and user ID are copied so the DTO carries the row's
                // audit data with it.
                DateTime lastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                weightGroupDto.setLastUpdTs(lastUpdTs);
                string lastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                weightGroupDto.setlastUpdUserId(lastUpdUserId);
                // OFFICE_ID and WORKSTATION_ID come last; any query whose rows pass through here
                // must include both columns.
                weightGroupDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                weightGroupDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");

            }
            logger.debug("exiting WeightGroupDaoSql.rsToDto()");
            return weightGroupDto;
        }
    }
}
