/*
 * Runs update, delete and single-row fetch statements for correction vehicle supplement records.
 * Each method opens its own connection through _daoImpl, builds a command from one of the class's
 * SQL constants, binds its inputs and runs it. update hands the whole DTO to SetStatement for
 * binding, while the delete and get methods bind typed parameters named with an _IN suffix. On any
 * exception a method logs its inputs at fatal level and rethrows a new Exception that wraps the
 * original. In every outcome the finally block closes the reader, disposes the command and then
 * closes the connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Util;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql;

public partial class CorrectionVehicleSupplementDaoSql : BasicDao, CorrectionVehicleSupplementDao
{
    /// <summary>
    /// Writes the DTO's values through SQL_UP_COR_VEH_SUP. The affected-row count from
    /// ExecuteNonQuery is not read, so an update that matches no row still returns normally.
    /// </summary>
    public void update(CorrectionVehicleSupplementDto correctionVehicleSupplementDto)
    {
        logger.debug("Entering CorrectionVehicleSupplementDaoSql.update()");
        IDbConnection dbConnection = null;
        IDbCommand dbCommand = null;
        IDataReader dataReader = null;
        try
        {
            dbConnection = _daoImpl.getDatabaseConnection();
            dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_UP_COR_VEH_SUP);
            // SetStatement binds the DTO's fields to the command, with null passed as its first
            // argument; binding has to finish before the command runs.
            SetStatement(null, dbCommand, correctionVehicleSupplementDto);
            dbCommand.ExecuteNonQuery();
        }
        catch (Exception ex)
        {
            // The log line carries the DTO rendered by SerializationUtil.InvokeMethods, so the
            // failing record's values show up next to the error message.
            logger.fatal("Exception in  CorrectionVehicleSupplementDaoSql.update()-Data[" + SerializationUtil.InvokeMethods(correctionVehicleSupplementDto) + "]" + ex.Message);
            // Passing ex as the inner exception keeps the original stack trace and provider error
            // available to callers.
            throw new Exception("Exception @ CorrectionVehicleSupplementDaoSql.update()@" + ex.Message, ex);
        }
        finally
        {
            // The null-conditional calls cover a failure partway through the try block; for
            // example, if getDatabaseConnection throws, all three locals are still null and
            // nothing is closed.
            dataReader?.Close();
            dbCommand?.Dispose();
            dbConnection?.Close();
        }
        logger.debug("Exiting CorrectionVehicleSupplementDaoSql.update()");
    }

    /// <summary>
    /// Removes rows matched by a seven-part key: account, fleet number, fleet expiry year and
    /// month, supplement number, correction id and vehicle id.
    /// </summary>
    public void delete(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid, int vehId)
    {
        logger.debug("Entering CorrectionVehicleSupplementDaoSql.delete()");
        IDbConnection dbConnection = null;
        IDbCommand dbCommand = null;
        IDataReader dataReader = null;
        // The dictionary exists only for the failure log, where GiveStringOfParas turns it into
        // text; it plays no part in building the SQL.
        Dictionary<string, object> values = new Dictionary<string, object>
        {
            ["accountNbr"] = accountNbr,
            ["fltNbr"] = fltNbr,
            ["fltExpCcYy"] = fltExpCcYy,
            ["fltExpMm"] = fltExpMm,
            ["suppNbr"] = suppNbr,
            ["corUid"] = corUid,
            ["vehId"] = vehId
        };
        try
        {
            dbConnection = _daoImpl.getDatabaseConnection();
            dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_DEL_COR_VEH_SUP);
            // The array length of 7 matches the seven populate calls below. Adding a key means
            // raising this count and adding a call at the next index, or the command is left with
            // an unfilled parameter.
            IDbDataParameter[] iDbDataParameterArray = _daoImpl.CreateIDbDataParameter(dbCommand, 7);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameterArray[0], "ACCOUNT_NBR_IN", accountNbr);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameterArray[1], "FL_NBR_IN", fltNbr);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameterArray[2], "FL_EXP_CCYY_IN", fltExpCcYy);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameterArray[3], "FL_EXP_MM_IN", fltExpMm);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameterArray[4], "SUP_NBR_IN", suppNbr);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameterArray[5], "COR_UID_IN", corUid);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameterArray[6], "VEH_ID_IN", vehId);
            // The parameters are attached to the command only after all of them are populated, so
            // the command is never run with a partial set.
            _daoImpl.AddRange(dbCommand, iDbDataParameterArray);
            dbCommand.ExecuteNonQuery();
        }
        catch (Exception ex)
        {
            logger.fatal("Exception in  CorrectionVehicleSupplementDaoSql.delete()-Data[" + SerializationUtil.GiveStringOfParas(values) + "]" + ex.Message);
            throw new Exception("Exception @ CorrectionVehicleSupplementDaoSql.delete()@" + ex.Message, ex);
        }
        finally
        {
            dataReader?.Close();
            dbCommand?.Dispose();
            dbConnection?.Close();
        }
        logger.debug("Exiting CorrectionVehicleSupplementDaoSql.delete()");
    }

    /// <summary>
    /// Runs SQL_DEL_COR_VEH_SUP_DETAILS keyed only by account, fleet, expiry and correction id,
    /// leaving out the supplement number and vehicle id that delete uses.
    /// </summary>
    public void deleteInitialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
    {
        logger.debug("Entering CorrectionVehicleSupplementDaoSql.deleteInitialValues()");
        IDbConnection dbConnection = null;
        IDbCommand dbCommand = null;
        IDataReader dataReader = null;
        Dictionary<string, object> values = new Dictionary<string, object>
        {
            ["accountNbr"] = accountNbr,
            ["fltNbr"] = fltNbr,
            ["fltExpCcYy"] = fltExpCcYy,
            ["fltExpMm"] = fltExpMm,
            ["corUid"] = corUid
        };
        try
        {
            dbConnection = _daoImpl.getDatabaseConnection();
            dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_DEL_COR_VEH_SUP_DETAILS);
            // Five parameters here against seven in delete; the count, indices 0–4 and the
            // populate calls must stay in step.
            IDbDataParameter[] iDbDataParameterArray = _daoImpl.CreateIDbDataParameter(dbCommand, 5);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameterArray[0], "ACCOUNT_NBR_IN", accountNbr);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameterArray[1], "FL_NBR_IN", fltNbr);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameterArray[2], "FL_EXP_CCYY_IN", fltExpCcYy);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameterArray[3], "FL_EXP_MM_IN", fltExpMm);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameterArray[4], "COR_UID_IN", corUid);
            _daoImpl.AddRange(dbCommand, iDbDataParameterArray);
            dbCommand.ExecuteNonQuery();
        }
        catch (Exception ex)
        {
            logger.fatal("Exception in  CorrectionVehicleSupplementDaoSql.deleteInitialValues()-Data[" + SerializationUtil.GiveStringOfParas(values) + "]" + ex.Message);
            throw new Exception("Exception @ CorrectionVehicleSupplementDaoSql.deleteInitialValues()@" + ex.Message, ex);
        }
        finally
        {
            dataReader?.Close();
            dbCommand?.Dispose();
            dbConnection?.Close();
        }
        logger.debug("Exiting CorrectionVehicleSupplementDaoSql.deleteInitialValues()");
    }

    /// <summary>
    /// Fetches a single record by the same seven-part key as delete and returns null when nothing
    /// matches.
    /// </summary>
    public CorrectionVehicleSupplementDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid, int vehId)
    {
        logger.debug("Entering CorrectionVehicleSupplementDaoSql.get()");
        IDbConnection dbConnection = null;
        IDbCommand dbCommand = null;
        IDataReader dataReader = null;
        CorrectionVehicleSupplementDto dto = null;
        // The entry order here differs from the parameter order below, with corUid before suppNbr;
        // this changes only how the failure log reads.
        Dictionary<string, object> values = new Dictionary<string, object>
        {
            ["accountNbr"] = accountNbr,
            ["fltNbr"] = fltNbr,
            ["fltExpCcYy"] = fltExpCcYy,
            ["fltExpMm"] = fltExpMm,
            ["corUid"] = corUid,
            ["suppNbr"] = suppNbr,
            ["vehId"] = vehId
        };
        try
        {
            dbConnection = _daoImpl.getDatabaseConnection();
            dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_COR_VEH_SUP);
            IDbDataParameter[] iDbDataParameterArray = _daoImpl.CreateIDbDataParameter(dbCommand, 7);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameterArray[0], "ACCOUNT_NBR_IN", accountNbr);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameterArray[1], "FL_NBR_IN", fltNbr);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameterArray[2], "FL_EXP_CCYY_IN", fltExpCcYy);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameterArray[3], "FL_EXP_MM_IN", fltExpMm);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameterArray[4], "SUP_NBR_IN", suppNbr);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameterArray[5], "COR_UID_IN", corUid);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameterArray[6], "VEH_ID_IN", vehId);
            _daoImpl.AddRange(dbCommand, iDbDataParameterArray);
            dataReader = dbCommand.ExecuteReader();
            // Only the first row is read; any further rows the query returns are ignored.
            if (dataReader.Read())
            {
                // rsToDto maps the reader's current row, so it must be called after a successful
                // Read.
                dto = rsToDto(dataReader);
            }
        }
        catch (Exception ex)
        {
            logger.fatal("Exception in  CorrectionVehicleSupplementDaoSql.get()-Data[" + SerializationUtil.GiveStringOfParas(values) + "]" + ex.Message);
            throw new Exception("Exception @ CorrectionVehicleSupplementDaoSql.get() @ " + ex.Message, ex);
        }
        finally
        {
            dataReader?.Close();
            dbCommand?.Dispose();
            dbConnection?.Close();
        }
        logger.debug("Exiting CorrectionVehicleSupplementDaoSql.get()");
        // dto stays null when Read returned false, so callers must handle a null result for a
        // missing record.
        return dto;
    }
}
