/*
 * Reads and deletes correction rows for original vehicle supplements through SQL statements held
 * in named constants of this class, such as SQL_FETCH_COR_ORI_VEH_SUP_DETAILS and
 * SQL_DEL_COR_ORI_SUP. Every method follows the same path: it records its arguments in a
 * dictionary for error logging, gets a connection from _daoImpl, builds a command, fills a
 * fixed-size parameter set slot by slot, runs the statement, and releases what it opened in a
 * finally block. The fetch methods turn each row into a CorrectionVehicleSupplementDto through
 * rsToDto, while the delete methods run ExecuteNonQuery and return nothing. A failure is logged at
 * fatal level with the argument values and rethrown as a plain Exception that wraps the original.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Util;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    /**
     * Sql implementation (for custom needs)
     */
    public partial class CorrectionOriginalVehicleSupplementDaoSql : BasicDao, CorrectionOriginalVehicleSupplementDao
    {
        /// <summary>
        /// Returns every row matched by SQL_FETCH_COR_ORI_VEH_SUP_DETAILS for one fleet (account,
        /// fleet number, expiry year and month), one supplement number and one correction id, each
        /// row mapped by rsToDto. When nothing matches, the result is an empty array rather than
        /// null, so callers can loop over it without a null check.
        /// </summary>
        public CorrectionVehicleSupplementDto[] fetchCorrOriVehDetails(int accountNbr,
            short fltNbr,
            short fltExpCcYy,
            short fltExpMm,
            short oldSuppNbr,
            int corUid)
        {
            logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.fetchCorrOriVehDetails()");
            var conn = default(IDbConnection);
            var cmd = default(IDbCommand);
            var rs = default(IDataReader);
            // Rows go into a list because their count is not known until the reader is exhausted;
            // the list becomes an array only at the end.
            var dtos = new List<CorrectionVehicleSupplementDto>();

            // This dictionary is never sent to the database; its only use is to render the
            // arguments into the fatal log entry through SerializationUtil.GiveStringOfParas when
            // the call fails.
            var dataMap = new Dictionary<string, object>();
            dataMap.Add("accountNbr", accountNbr);
            dataMap.Add("fltNbr", fltNbr);
            dataMap.Add("fltExpCcYy", fltExpCcYy);
            dataMap.Add("fltExpMm", fltExpMm);
            dataMap.Add("oldSuppNbr", oldSuppNbr);
            dataMap.Add("corUid", corUid);

            try
            {
                // A connection is requested on every call and closed in the finally block, so the
                // method does not keep it after returning.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_COR_ORI_VEH_SUP_DETAILS);


                // The size passed here must equal the number of slots filled below, six here, one
                // per argument. Adding a filter therefore means raising this number as well as
                // adding a Populate call.
                var parameters = _daoImpl.CreateIDbDataParameter(cmd, 6);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", oldSuppNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "COR_UID_IN", corUid);
                // Parameters are attached only after every slot is filled, so the command is not
                // given a partial set.
                _daoImpl.AddRange(cmd, parameters);
                // The open reader holds the connection until it is closed, which is why the
                // finally block closes the reader before touching the command or connection.
                rs = cmd.ExecuteReader();
                // Each Read advances one row and returns false once none remain, so a query with
                // zero rows skips the loop and leaves the list empty.
                while (rs.Read())
                {
                    var vehSuppDto = default(CorrectionVehicleSupplementDto);
                    vehSuppDto = rsToDto(rs);
                    dtos.Add(vehSuppDto);
                }
            }
            catch (Exception e)
            {
                // Concatenating the exception puts its full ToString text, including type, message
                // and stack trace, into the log next to the argument values from dataMap.
                logger.fatal(
                    "Exception in  CorrectionOriginalVehicleSupplementDaoSql.fetchCorrOriVehDetails() -Data[" +
                    SerializationUtil.GiveStringOfParas(dataMap) + "] Exception @ " + e);
                // The original exception is kept as InnerException, so a caller that needs the
                // database error type must look there; the thrown type is always System.Exception,
                // with the method name prefixed to the message.
                throw new Exception(
                    "SQLException @ CorrectionOriginalVehicleSupplementDaoSql.fetchCorrOriVehDetails() @ " +
                    e.Message, e);
            }
            finally
            {
                // Resources are released in reverse order of creation: reader, then command, then
                // connection. Each is null-checked because a failure in getDatabaseConnection,
                // CreateIDbCommand or ExecuteReader leaves the later ones unassigned.
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            // Reached only when no exception occurred, so an entry line in the log without its
            // matching exit line marks a failed call.
            logger.debug("Exiting CorrectionOriginalVehicleSupplementDaoSql.fetchCorrOriVehDetails()");
            // With no matching rows, this is a zero-length array.
            return dtos.ToArray();
        }

        /// <summary>
        /// Same flow as fetchCorrOriVehDetails, but it runs
        /// SQL_FETCH_COR_ORI_VEH_SUP_DETAILS_FOR_WEIGHT_CHANGE and adds a weight group number as a
        /// seventh filter value. Rows are mapped by the same rsToDto, so this query must return the
        /// columns that mapper reads.
        /// </summary>
        public CorrectionVehicleSupplementDto[] fetchCorrOriVehDetailsForWeightChange(int accountNbr,
            short fltNbr,
            short fltExpCcYy,
            short fltExpMm,
            short oldSuppNbr,
            int corUid,
            int weightGroupNbr)
        {
            logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.fetchCorrOriVehDetailsForWeightChange()");
            var conn = default(IDbConnection);
            var cmd = default(IDbCommand);
            var rs = default(IDataReader);
            var dtos = new List<CorrectionVehicleSupplementDto>();

            var dataMap = new Dictionary<string, object>();
            dataMap.Add("accountNbr", accountNbr);
            dataMap.Add("fltNbr", fltNbr);
            dataMap.Add("fltExpCcYy", fltExpCcYy);
            dataMap.Add("fltExpMm", fltExpMm);
            dataMap.Add("oldSuppNbr", oldSuppNbr);
            dataMap.Add("corUid", corUid);
            // weightGroupNbr is logged with the rest so a failed weight-change fetch shows which
            // group was requested.
            dataMap.Add("weightGroupNbr", weightGroupNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_COR_ORI_VEH_SUP_DETAILS_FOR_WEIGHT_CHANGE);


                // Seven slots: the six shared with fetchCorrOriVehDetails, plus WGT_GROUP_NBR_IN
                // in the last position.
                var parameters = _daoImpl.CreateIDbDataParameter(cmd, 7);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", oldSuppNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(parameters[6], "WGT_GROUP_NBR_IN", weightGroupNbr);
                _daoImpl.AddRange(cmd, parameters);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    var vehSuppDto = default(CorrectionVehicleSupplementDto);
                    vehSuppDto = rsToDto(rs);
                    dtos.Add(vehSuppDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal(
                    "Exception in  CorrectionOriginalVehicleSupplementDaoSql.fetchCorrOriVehDetailsForWeightChange() -Data[" +
                    SerializationUtil.GiveStringOfParas(dataMap) + "] Exception @ " + e);
                throw new Exception(
                    "SQLException @ CorrectionOriginalVehicleSupplementDaoSql.fetchCorrOriVehDetailsForWeightChange() @ " +
                    e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting CorrectionOriginalVehicleSupplementDaoSql.fetchCorrOriVehDetailsForWeightChange()");
            // As in fetchCorrOriVehDetails, no match yields an empty array, not null.
            return dtos.ToArray();
        }

        /// <summary>
        /// Runs SQL_DEL_COR_ORI_SUP with the fleet key, an old and a new supplement number, and a
        /// correction id. It returns nothing, and the caller learns only whether the statement
        /// threw.
        /// </summary>
        public void deleteBetweenSupplement(int accountNbr,
            short fltNbr,
            short fltExpCcYy,
            short fltExpMm,
            short oldSuppNbr,
            int corUid,
            int newSuppNbr)
        {
            logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.deleteBetweenSupplement()");
            var conn = default(IDbConnection);
            var cmd = default(IDbCommand);
            var rs = default(IDataReader);

            var dataMap = new Dictionary<string, object>();
            dataMap.Add("accountNbr", accountNbr);
            dataMap.Add("fltNbr", fltNbr);
            dataMap.Add("fltExpCcYy", fltExpCcYy);
            dataMap.Add("fltExpMm", fltExpMm);
            dataMap.Add("oldSuppNbr", oldSuppNbr);
            dataMap.Add("corUid", corUid);
            dataMap.Add("newSuppNbr", newSuppNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The statement constant is the only thing that separates this overload's SQL from
                // the eight-argument one, which uses SQL_DEL_COR_ORI_SUP_NEW.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DEL_COR_ORI_SUP);

                var parameters = _daoImpl.CreateIDbDataParameter(cmd, 7);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fltExpMm);
                // The slot order differs from the argument order here: slot 5 takes newSuppNbr and
                // slot 6 takes corUid, so edits must keep each value in the slot
                // SQL_DEL_COR_ORI_SUP uses. These supplement names also lack the _IN suffix used
                // by the other delete methods.
                _daoImpl.PopulateIDbDataParameter(parameters[4], "OLD_SUP_NBR", oldSuppNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "NEW_SUP_NBR", newSuppNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[6], "COR_UID_IN", corUid);
                _daoImpl.AddRange(cmd, parameters);
                // The affected-row count from ExecuteNonQuery is discarded, so a delete that
                // matches no rows returns normally.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The same argument dump as the fetch methods, including newSuppNbr, goes to the
                // fatal log before the wrapped exception is thrown.
                logger.fatal(
                    "Exception in  CorrectionOriginalVehicleSupplementDaoSql.deleteBetweenSupplement() -Data[" +
                    SerializationUtil.GiveStringOfParas(dataMap) + "] Exception @ " + e);
                throw new Exception(
                    "Exception @ CorrectionOriginalVehicleSupplementDaoSql.deleteBetweenSupplement() @ " +
                    e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null) rs.Close();
                    if (cmd != null) cmd.Dispose();
                    if (conn != null) conn.Close();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            logger.debug("Exiting CorrectionOriginalVehicleSupplementDaoSql.deleteBetweenSupplement()");
        }

        /// <summary>
        /// Same shape as the eight-argument deleteBetweenSupplement, but it runs
        /// SQL_DEL_COR_ORI_SUP_NEW_FOR_UNDO. Besides the current correction id, it passes
        /// oldCorUid, a second correction id, which the statement receives as OLD_COR_UID_IN.
        /// </summary>
        public void deleteBetweenSupplementForUndo(int accountNbr,
            short fltNbr,
            short fltExpCcYy,
            short fltExpMm,
            short oldSuppNbr,
            int corUid,
            int newSuppNbr,
            int oldCorUid)
        {
            logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.deleteBetweenSupplementForUndo()");
            var conn = default(IDbConnection);
            var cmd = default(IDbCommand);
            var rs = default(IDataReader);

            var dataMap = new Dictionary<string, object>();
            dataMap.Add("accountNbr", accountNbr);
            dataMap.Add("fltNbr", fltNbr);
            dataMap.Add("fltExpCcYy", fltExpCcYy);
            dataMap.Add("fltExpMm", fltExpMm);
            dataMap.Add("oldSuppNbr", oldSuppNbr);
            dataMap.Add("corUid", corUid);
            dataMap.Add("newSuppNbr", newSuppNbr);
            dataMap.Add("oldCorUid", oldCorUid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Choosing this method instead of the eight-argument deleteBetweenSupplement
                // changes only this constant; the values and slots are identical.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DEL_COR_ORI_SUP_NEW_FOR_UNDO);

                // Eight slots. Unlike the seven-argument deleteBetweenSupplement, the supplement
                // names carry the _IN suffix, and oldCorUid takes the last slot.
                var parameters = _daoImpl.CreateIDbDataParameter(cmd, 8);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "OLD_SUP_NBR_IN", oldSuppNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "NEW_SUP_NBR_IN", newSuppNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[6], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(parameters[7], "OLD_COR_UID_IN", oldCorUid);
                _daoImpl.AddRange(cmd, parameters);
                // As with the other deletes, the number of rows removed is not read.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal(
                    "Exception in  CorrectionOriginalVehicleSupplementDaoSql.deleteBetweenSupplementForUndo() -Data[" +
                    SerializationUtil.GiveStringOfParas(dataMap) + "] Exception @ " + e);
                throw new
                    Exception(
                        "Exception @ CorrectionOriginalVehicleSupplementDaoSql.deleteBetweenSupplementForUndo() @ " +
                        e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null) rs.Close();
                    if (cmd != null) cmd.Dispose();
                    if (conn != null) conn.Close();
                }
                catch (Exception)
                {
                }
            }

            logger.debug("Exiting CorrectionOriginalVehicleSupplementDaoSql.deleteBetweenSupplementForUndo()");
        }

        /// <summary>
        /// Overload of deleteBetweenSupplement that takes an extra oldCorUid and runs
        /// SQL_DEL_COR_ORI_SUP_NEW instead of SQL_DEL_COR_ORI_SUP. Which overload a caller picks
        /// decides which statement runs, not just whether one more filter value is sent.
        /// </summary>
        public void deleteBetweenSupplement(int accountNbr,
            short fltNbr,
            short fltExpCcYy,
            short fltExpMm,
            short oldSuppNbr,
            int corUid,
            int newSuppNbr,
            int oldCorUid)
        {
            logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.deleteBetweenSupplement()");
            var conn = default(IDbConnection);
            var cmd = default(IDbCommand);
            var rs = default(IDataReader);

            var dataMap = new Dictionary<string, object>();
            dataMap.Add("accountNbr", accountNbr);
            dataMap.Add("fltNbr", fltNbr);
            dataMap.Add("fltExpCcYy", fltExpCcYy);
            dataMap.Add("fltExpMm", fltExpMm);
            dataMap.Add("oldSuppNbr", oldSuppNbr);
            dataMap.Add("corUid", corUid);
            dataMap.Add("newSuppNbr", newSuppNbr);
            dataMap.Add("oldCorUid", oldCorUid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // This is the only line that differs from deleteBetweenSupplementForUndo; both
                // send the same eight values in the same slots.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DEL_COR_ORI_SUP_NEW);

                var parameters = _daoImpl.CreateIDbDataParameter(cmd, 8);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "OLD_SUP_NBR_IN", oldSuppNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "NEW_SUP_NBR_IN", newSuppNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[6], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(parameters[7], "OLD_COR_UID_IN", oldCorUid);
                _daoImpl.AddRange(cmd, parameters);
                // The return value is ignored, so zero deleted rows is not reported as an error.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal(
                    "Exception in  CorrectionOriginalVehicleSupplementDaoSql.deleteBetweenSupplement() -Data[" +
                    SerializationUtil.GiveStringOfParas(dataMap) + "] Exception @ " + e);
                throw new
                    Exception(
                        "Exception @ CorrectionOriginalVehicleSupplementDaoSql.deleteBetweenSupplement() @ " +
                        e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null) rs.Close();
                    if (cmd != null) cmd.Dispose();
                    if (conn != null) conn.Close();
                }
                catch (Exception)
                {
                }
            }

            logger.debug("Exiting CorrectionOriginalVehicleSupplementDaoSql.deleteBetweenSupplement()");
        }

        /*
         * Fetch CorrectionVehicleSupplementDtos
         */
        public CorrectionVehicleSupplementDto[]
            fetchCorOriVehSuppDtoForVinCorrection(int accountNo,
                short fltNo,
                short fltExpYear,
                short fltExpMonth,
                short supNoFrom,
                short supNoTo,
                int corUid,
                int vehId)
        {
            // Returns rows from FETCH_COR_ORI_VEH_SUP_DTO_FOR_VIN_CORRECTION for one vehicle id
            // within a fleet and correction, with supNoFrom and supNoTo as the supplement bounds.
            // An empty array comes back when nothing matches.
            var conn = default(IDbConnection);
            var cmd = default(IDbCommand);
            var rs = default(IDataReader);
            var correctionDtos = new List<CorrectionVehicleSupplementDto>();

            var dataMap = new Dictionary<string, object>();
            dataMap.Add("accountNo", accountNo);
            dataMap.Add("fltNo", fltNo);
            dataMap.Add("fltExpYear", fltExpYear);
            dataMap.Add("fltExpMonth", fltExpMonth);
            dataMap.Add("supNoFrom", supNoFrom);
            dataMap.Add("supNoTo", supNoTo);
            dataMap.Add("corUid", corUid);
            dataMap.Add("vehId", vehId);

            logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.fetchCorOriVehSuppDtoForVinCorrection()");
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The result set is mapped by rsToDto like the other fetches, so it must carry the
                // columns that mapper reads.
                cmd = _daoImpl.CreateIDbCommand(conn, FETCH_COR_ORI_VEH_SUP_DTO_FOR_VIN_CORRECTION);

                var parameters = _daoImpl.CreateIDbDataParameter(cmd, 8);
                // These parameter names carry no _IN suffix and match those used by
                // deleteCorOriVehSuppDtoForVinCorrection, which takes the same eight values.
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR", fltNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_FROM", supNoFrom);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "SUP_NBR_TO", supNoTo);
                _daoImpl.PopulateIDbDataParameter(parameters[6], "COR_UID", corUid);
                _daoImpl.PopulateIDbDataParameter(parameters[7], "VEH_ID", vehId);
                _daoImpl.AddRange(cmd, parameters);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    // Each row is mapped and appended in one step, so the array keeps the order in
                    // which the reader returns rows.
                    correctionDtos.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                // This log call passes the exception as a separate argument instead of appending
                // it to the text, and the message text holds only e.Message.
                logger.fatal(
                    "Exception in CorrectionOriginalVehicleSupplementDaoSql.fetchCorOriVehSuppDtoForVinCorrection()-Data[" +
                    SerializationUtil.GiveStringOfParas(dataMap) + "]" + e.Message, e);
                throw new
                    Exception(
                        "Exception in CorrectionOriginalVehicleSupplementDaoSql.fetchCorOriVehSuppDtoForVinCorrection()@" +
                        e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting CorrectionOriginalVehicleSupplementDaoSql.fetchCorOriVehSuppDtoForVinCorrection()");
            // As with the other fetches, zero rows gives a zero-length array.
            return correctionDtos.ToArray();
        }

        /*
         * Delete CorrectionVehicleSupplementDto
         */
        public void deleteCorOriVehSuppDtoForVinCorrection(int accountNo,
            short fltNo,
            short fltExpYear,
            short fltExpMonth,
            short supNoFrom,
            short supNoTo,
            int corUid,
            int vehId)
        {
            // Deletes with DELETE_COR_ORI_VEH_SUP_DTO_FOR_VIN_CORRECTION, sending the same eight
            // values, names and slot order as fetchCorOriVehSuppDtoForVinCorrection, so both
            // statements receive identical filter values. No reader is declared, because the
            // statement returns no rows.
            var conn = default(IDbConnection);
            var cmd = default(IDbCommand);
            logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.deleteCorOriVehSuppDtoForVinCorrection()");

            var dataMap = new Dictionary<string, object>();
            dataMap.Add("accountNo", accountNo);
            dataMap.Add("fltNo", fltNo);
            dataMap.Add("fltExpYear", fltExpYear);
            dataMap.Add("fltExpMonth", fltExpMonth);
            dataMap.Add("supNoFrom", supNoFrom);
            dataMap.Add("supNoTo", supNoTo);
            dataMap.Add("corUid", corUid);
            dataMap.Add("vehId", vehId);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd =
                    _daoImpl.CreateIDbCommand(conn, DELETE_COR_ORI_VEH_SUP_DTO_FOR_VIN_CORRECTION);

                // The slot order follows the argument order exactly: fleet key, the two supplement
                // bounds, then correction id and vehicle id.
                var parameters = _daoImpl.CreateIDbDataParameter(cmd, 8);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR", fltNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_FROM", supNoFrom);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "SUP_NBR_TO", supNoTo);
                _daoImpl.PopulateIDbDataParameter(parameters[6], "COR_UID", corUid);
                _daoImpl.PopulateIDbDataParameter(parameters[7], "VEH_ID", vehId);
                _daoImpl.AddRange(cmd, parameters);
                // The affected-row count is not checked, so deleting nothing is not treated as an
                // error.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal(
                    "Exception in CorrectionOriginalVehicleSupplementDaoSql.deleteCorOriVehSuppDtoForVinCorrection()-Data[" +
                    SerializationUtil.GiveStringOfParas(dataMap) + "]" + e.Message, e);
                throw new
                    Exception(
                        "Exception in CorrectionOriginalVehicleSupplementDaoSql.deleteCorOriVehSuppDtoForVinCorrection()@" +
                        e.Message, e);
            }
            finally
            {
                // The command is disposed before the connection is closed.
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting CorrectionOriginalVehicleSupplementDaoSql.deleteCorOriVehSuppDtoForVinCorrection()");
        }

        /// <summary>
        /// Returns the single CorrectionVehicleSupplementDto matched by
        /// GET_FROM_COR_ORI_VEH_SUP_AXV for one fleet, supplement number, correction id and vehicle
        /// id, or null when no row matches. Only the first row is read, and any further rows are
        /// ignored.
        /// </summary>
        public CorrectionVehicleSupplementDto getFromCorrOriVehSuppAXV(int accountNbr,
            short fleetNo,
            short fleetExpYear,
            short fleetExpMonth,
            short suppNo,
            int corUid,
            int vehicleId)
        {
            logger.debug("Entering CorrectionVehicleSupplementDaoDb2sp.getFromCorrOriVehSuppAXV()");
            var conn = default(IDbConnection);
            var cmd = default(IDbCommand);
            var rs = default(IDataReader);
            // This stays null unless a row is read, which is how the no-match case reaches the
            // caller.
            var dto = default(CorrectionVehicleSupplementDto);

            var dataMap = new Dictionary<string, object>();
            dataMap.Add("accountNbr", accountNbr);
            dataMap.Add("fleetNo", fleetNo);
            dataMap.Add("fleetExpYear", fleetExpYear);
            dataMap.Add("fleetExpMonth", fleetExpMonth);
            dataMap.Add("suppNo", suppNo);
            dataMap.Add("corUid", corUid);
            dataMap.Add("vehicleId", vehicleId);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_FROM_COR_ORI_VEH_SUP_AXV);

                var parameters = _daoImpl.CreateIDbDataParameter(cmd, 7);
                // count is post-incremented, so the seven calls fill slots 0 through 6 and count
                // ends at 7, the size requested. An inserted call shifts the later slots
                // automatically, but the requested size must grow with it.
                var count = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "account_nbr", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "fl_nbr", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "fl_exp_ccyy", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "fl_exp_mm", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "sup_nbr", suppNo);
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "cor_uid", corUid);
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "veh_id", vehicleId);
                _daoImpl.AddRange(cmd, parameters);
                rs = cmd.ExecuteReader();
                // Using if instead of while means at most one row is turned into a DTO.
                if (rs.Read())
                {
                    dto = rsToDto(rs);
                }
            }
            catch (DbException e)
            {
                // Database errors reach this handler first, and any other exception falls to the
                // general handler below. Both rethrow a message of the same form around the
                // original, so the split changes only the log text.
                logger.fatal(
                    "Exception in  CorrectionVehicleSupplementDaoDb2sp.getFromCorrOriVehSuppAXV() -Data[" +
                    SerializationUtil.GiveStringOfParas(dataMap) + "] Exception @ " + e);
                throw new
                    Exception(
                        "Exception @ CorrectionVehicleSupplementDaoDb2sp.getFromCorrOriVehSuppAXV() @ " +
                        e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal(
                    "Exception occured in fetching CorrectionVehicleSupplementDaoDb2sp.getFromCorrOriVehSuppAXV()-Data[" +
                    SerializationUtil.GiveStringOfParas(dataMap) + "]@->" + e);
                throw new
                    Exception(
                        "Exception @ CorrectionVehicleSupplementDaoDb2sp.getFromCorrOriVehSuppAXV() @ " +
                        e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
                if (cmd != null) cmd.Dispose();
            }

            logger.debug("Exiting CorrectionVehicleSupplementDaoDb2sp.getFromCorrOriVehSuppAXV()");
            // This may be null, so callers must check it before use.
            return dto;
        }
    } /* end of class CorrectionOriginalVehicleSupplementDaoSql */
} /* end of package */
