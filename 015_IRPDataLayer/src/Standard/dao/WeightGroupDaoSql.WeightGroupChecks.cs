/*
 * Runs four read-only weight-group lookups against the database and returns each result set as a
 * list of DTOs. Every method follows the same sequence: get a connection from _daoImpl, build a
 * command from a SQL constant, create and fill a fixed-size parameter array, bind it, execute a
 * reader, and turn each row into one DTO. Any failure is logged at fatal level with the input
 * values and rethrown wrapped, with the original as the inner exception. The finally blocks close
 * or dispose whatever was acquired, so each call gets its own connection and holds none
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class WeightGroupDaoSql: BasicDao, WeightGroupDao
    {
        /// <summary>
        /// Looks up rows matching an account, fleet and weight group number, and copies each row's
        /// three key columns into a WeightGroupDto.
        /// </summary>
        public List<WeightGroupDto> CheckWeightGroup(int can, short fleetNo, int wgtGrpNo)
        {
            logger.debug("entering WeightGroupDaoSql.CheckWeightGroup()");

            IDbConnection con = null;
            IDbCommand preStmt = null;
            IDataReader rs = null;

            // These values are only for the fatal log message. The dictionary is built before the
            // try so that the catch block can always read it.
            Dictionary<String, Object> dictionary = new Dictionary<String, Object>();
            dictionary.Add("carrierAcNbr", can);
            dictionary.Add("fleetNbr", fleetNo);
            dictionary.Add("wgtGrp", wgtGrpNo);

            // Created before the query runs, so a query that matches nothing returns an empty list
            // rather than null.
            List<WeightGroupDto> weightGrpList = new List<WeightGroupDto>();
            try
            {
                // If this throws, con, preStmt and rs are all still null, which the finally
                // block's null checks allow for.
                con = _daoImpl.getDatabaseConnection();

                preStmt = _daoImpl.CreateIDbCommand(con, SQL_CHECK_WGT_GRP);

                // The array size must cover every index filled below. Here the size is 3 for
                // indexes 0 to 2, and a smaller size would throw IndexOutOfRangeException before
                // the query runs.
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(preStmt, 3);


                _daoImpl.PopulateIDbDataParameter(para[0], "ACCOUNT_NBR_IN", can);
                _daoImpl.PopulateIDbDataParameter(para[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(para[2], "WGT_GROUP_NBR_IN", wgtGrpNo);


                _daoImpl.AddRange(preStmt, para);
                // Parameters must be bound by AddRange before this call, or the command runs
                // without them.
                rs = preStmt.ExecuteReader();

                // Produces one DTO per row, in the order the reader returns them. For example, two
                // matching rows give a list of two and zero rows give an empty list.
                while (rs.Read())
                {
                    WeightGroupDto dto = new WeightGroupDto();

                    // Columns are read by name, so the query must return columns called
                    // ACCOUNT_NBR, FL_NBR and WGT_GROUP_NBR. The fleet number is read as a short
                    // to match the DTO setter.
                    int ACCOUNT_NBR = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                    dto.setCarrierAcNbr(ACCOUNT_NBR);

                    short FL_NBR = _daoImpl.getShortValue(rs, "FL_NBR");
                    dto.setFltNbr(FL_NBR);
                  
                    int WGT_GROUP_NBR = _daoImpl.getIntValue(rs, "WGT_GROUP_NBR");
                    dto.setWgtGroupNbr(WGT_GROUP_NBR);

                    weightGrpList.Add(dto);
                }
          
            }
            catch (Exception ex)
            {
                // The full exception is written to the log together with the input values. Callers
                // see a new Exception whose message carries ex.Message and whose InnerException is
                // the original.
                logger.fatal("Exception in  WeightGroupDaoSql.CheckWeightGroup() -Data[" + SerializationUtil.GiveStringOfParas(dictionary) + "] Exception @ " + ex);
                throw new Exception("Exception @ WeightGroupDaoSql.CheckWeightGroup() @ " + ex.Message, ex);
            }
            finally
            {

                // Each resource is released only if it was acquired, so a failure partway through
                // the try does not cause a NullReferenceException here that would hide the
                // original exception.
                if (con != null)
                    con.Close();

                if (rs != null)
                    rs.Close();

                if (preStmt != null)
                    preStmt.Dispose();
            }

            logger.debug("exiting WeightGroupDaoSql.CheckWeightGroup()");

            // Reached only when no exception occurred. On failure the method exits through the
            // rethrow instead.
            return weightGrpList;
        }

        /// <summary>
        /// Works like CheckWeightGroup but also binds the fleet expiry year, maps rows into
        /// WeightDto, and copies FL_EXP_CCYY from each row into the DTO.
        /// </summary>
        public List<WeightDto> getWeightDtosInOtherYear(int can, short fleetNo, int wgtGrpNo, short flExpCcYy)
        {
            logger.debug("entering WeightGroupDaoSql.getWeightDtosInOtherYear()");

            IDbConnection con = null;
            IDbCommand preStmt = null;
            IDataReader rs = null;

            Dictionary<String, Object> dictionary = new Dictionary<String, Object>();
            dictionary.Add("carrierAcNbr", can);
            dictionary.Add("fleetNbr", fleetNo);
            dictionary.Add("wgtGrp", wgtGrpNo);
            dictionary.Add("flExpYr", flExpCcYy);

            List<WeightDto> weightGrpList = new List<WeightDto>();
            try
            {
                con = _daoImpl.getDatabaseConnection();

                preStmt = _daoImpl.CreateIDbCommand(con, SQL_CHECK_WGT_GRP_FOR_YEAR);

                // Four parameters, one for each of indexes 0 to 3 filled below.
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(preStmt, 4);


                _daoImpl.PopulateIDbDataParameter(para[0], "ACCOUNT_NBR_IN", can);
                _daoImpl.PopulateIDbDataParameter(para[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(para[2], "WGT_GROUP_NBR_IN", wgtGrpNo);
                _daoImpl.PopulateIDbDataParameter(para[3], "FL_EXP_CCYY", flExpCcYy);


                _daoImpl.AddRange(preStmt, para);
                rs = preStmt.ExecuteReader();

                while (rs.Read())
                {
                    WeightDto dto = new WeightDto();

                    int ACCOUNT_NBR = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                    dto.setAccountNbr(ACCOUNT_NBR);

                    short FL_NBR = _daoImpl.getShortValue(rs, "FL_NBR");
                    dto.setFltNbr(FL_NBR);

                    int WGT_GROUP_NBR = _daoImpl.getIntValue(rs, "WGT_GROUP_NBR");
                    dto.setWgtGroupNbr(WGT_GROUP_NBR);

                    // The year is read as a short, the same type as the flExpCcYy argument bound
                    // above.
                    short FL_EXP_CCYY = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                    dto.setFltExpCcYy(FL_EXP_CCYY);

                    weightGrpList.Add(dto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WeightGroupDaoSql.getWeightDtosInOtherYear() -Data[" + SerializationUtil.GiveStringOfParas(dictionary) + "] Exception @ " + ex);
                throw new Exception("Exception @ WeightGroupDaoSql.getWeightDtosInOtherYear() @ " + ex.Message, ex);
            }
            finally
            {

                if (con != null)
                    con.Close();

                if (rs != null)
                    rs.Close();

                if (preStmt != null)
                    preStmt.Dispose();
            }

            logger.debug("exiting WeightGroupDaoSql.getWeightDtosInOtherYear()");

            return weightGrpList;
        }

        /// <summary>
        /// Binds account, fleet, expiry year and expiry month, and leaves the conversion of each
        /// row to rsToDto. The expiry year comes in as an int here, while the other methods take it
        /// as a short.
        /// </summary>
        public List<WeightGroupDto> fetchWeightGroupForaudit(int carrierAcNbr, short fleetNbr, int fltExpYr, int fltExpMnth)
        {
            logger.debug("entering WeightGroupDaoSql.fetchWeightGroupForaudit()");

            IDbConnection con = null;
            IDbCommand preStmt = null;
            IDataReader rs = null;
            List<WeightGroupDto> wgtGroupDtoList = new List<WeightGroupDto>();

            // Holds the values reported in the fatal log if the query fails.
            Dictionary<String, Object> dictionary = new Dictionary<String, Object>();
            dictionary.Add("carrierAcNbr", carrierAcNbr);
            dictionary.Add("fleetNbr", fleetNbr);
            dictionary.Add("fleetExpYYYY", fltExpYr);

            try
            {
                con = _daoImpl.getDatabaseConnection();
                preStmt = _daoImpl.CreateIDbCommand(con, SQL_FETCH_WEIGHT_GRP_AUDIT);
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(preStmt, 4);

                _daoImpl.PopulateIDbDataParameter(para[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(para[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(para[2], "FL_EXP_CCYY", fltExpYr);
                _daoImpl.PopulateIDbDataParameter(para[3], "FL_EXP_MM", fltExpMnth);

                // Adds each parameter to the command's collection one at a time, in array order
                // from index 0 to 3.
                for (int i = 0; i < para.Length; i++)
                {
                    preStmt.Parameters.Add(para[i]);
                }

                rs = preStmt.ExecuteReader();

                while (rs.Read())
                {
                    // Every row is converted through the shared rsToDto helper, so the columns
                    // this query returns must be the ones that helper reads.
                    wgtGroupDtoList.Add(rsToDto(rs));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WeightGroupDaoSql.fetchWeightGroupForaudit() -Data[" + SerializationUtil.GiveStringOfParas(dictionary) + "] Exception @ " + ex);
                throw new Exception("Exception @ WeightGroupDaoSql.fetchWeightGroupForaudit() @ " + ex.Message, ex);
            }
            finally
            {
                if (con != null)
                    con.Close();

                if (rs != null)
                    rs.Close();

                if (preStmt != null)
                    preStmt.Dispose();
            }

            logger.debug("Exiting WeightGroupDaoSql.fetchWeightGroupForaudit()");
            return wgtGroupDtoList;
        }

        /// <summary>
        /// Binds five values, adding expiry month and supplement number to account, fleet and year,
        /// and returns one rsToDto result per row.
        /// </summary>
        public List<WeightGroupDto> getWeightGroupDtosForCurrentSupplement(int account_Nbr, short fleet_Nbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            logger.debug("entering WeightGroupDaoSql.getWeightGroupDtosForCurrentSupplement()");
            IDbConnection con = null;
            IDbCommand preStmt = null;
            IDataReader rs = null;
            List<WeightGroupDto> wtgGrps = new List<WeightGroupDto>();
            // The keys here are the column-style names, unlike the camel-case keys used by the
            // other methods' log dictionaries.
            Dictionary<string, object> logDictionary = new Dictionary<string, object>();
            logDictionary.Add("ACCOUNT_NBR", account_Nbr);
            logDictionary.Add("FL_NBR", fleet_Nbr);
            logDictionary.Add("FL_EXP_CCYY", flExpCcYy);
            logDictionary.Add("FL_EXP_MM", flExpMm);
            logDictionary.Add("SUP_NBR", supNbr);

            try
            {
                con = _daoImpl.getDatabaseConnection();
                preStmt = _daoImpl.CreateIDbCommand(con, GET_WEIGHTGROUP_DTOS_FOR_CURRENT_SUPPLEMENT);
                // Five parameters for indexes 0 to 4. Their names carry no _IN suffix, unlike the
                // names used in the other three methods.
                IDbDataParameter[] para = this._daoImpl.CreateIDbDataParameter(preStmt, 5);
                this._daoImpl.PopulateIDbDataParameter(para[0], "ACCOUNT_NBR", account_Nbr);
                this._daoImpl.PopulateIDbDataParameter(para[1], "FL_NBR", fleet_Nbr);
                this._daoImpl.PopulateIDbDataParameter(para[2], "FL_EXP_CCYY", flExpCcYy);
                this._daoImpl.PopulateIDbDataParameter(para[3], "FL_EXP_MM", flExpMm);
                this._daoImpl.PopulateIDbDataParameter(para[4], "SUP_NBR", supNbr);
                this._daoImpl.AddRange(preStmt, para);
                rs = preStmt.ExecuteReader();
                while (rs.Read())
                {
                    // Uses the same row mapping as fetchWeightGroupForaudit, so both methods
                    // return DTOs filled the same way.
                    wtgGrps.Add(this.rsToDto(rs));
                }
            }
            catch (Exception ex)
            {
                // As in the other methods, the input values are logged before the exception is
                // wrapped and rethrown with the original kept as InnerException.
                logger.fatal("exiting WeightGroupDaoSql.getWeightGroupDtosForCurrentSupplement() -Data[" + SerializationUtil.GiveStringOfParas(logDictionary) + "] Exception @ " + ex);
                throw new Exception("Exception in WeightGroupDaoSql.getWeightGroupDtosForCurrentSupplement() @" + ex.Message, ex);
            }
            finally
            {
                if (con != null)
                    con.Close();
                if (rs != null)
                    rs.Close();
                if (preStmt != null)
                {
                    preStmt.Dispose();
                }
            }
            // Like the other methods, this returns the list only after the finally block has
            // closed the connection and released the reader and command.
            logger.debug("exiting WeightGroupDaoSql.getWeightGroupDtosForCurrentSupplement()");
            return wtgGrps;
        }
    }
}
