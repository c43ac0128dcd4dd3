/*
 * Stores, looks up and marks as corrected rows of the MCS_IR_CLR_ERRORS table in the
 * BasicDao.SCHEMA_TRANS schema, doing all database work through the injected IDao. Each public
 * method follows the same sequence: get a connection, build a command from a static SQL string,
 * fill a parameter array slot by slot, attach it with AddRange, execute, then dispose the command
 * and close the connection in finally. The lookup turns each result row into a DTO with rsToDto.
 * The UID1 each row carries is the key the update method uses to set IS_CORRECTED to 'Y'. No state
 * is kept between calls beyond the IDao and logger set in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;


namespace IRPDataLayer.Standard.Dao
{
    public class McsIrClrErrorsDaoSql : BasicDao, McsIrClrErrorsDao
    {
        #region insert
        private static String SQL_INSERT_MCS_IR_CLR_ERRORS = "Insert into " + BasicDao.SCHEMA_TRANS + ".MCS_IR_CLR_ERRORS\r\n            (CH_ACCOUNT_NBR,\r\n             CREATE_TS,\r\n             CREATE_USERID,\r\n             CRS_ACCOUNT_NBR,\r\n             ERROR_IND,\r\n             FL_EXP_CCYY,\r\n             FL_EXP_MM,\r\n             FL_NBR,\r\n             IS_CORRECTED,\r\n             JUR,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             OFFICE_ID,\r\n             PAYMENT_DT,\r\n             RUN_DT,\r\n             SUP_NBR,\r\n             SUPP_TYPE,\r\n             VIN_ID,\r\n             WORKSTATION_ID)\r\n            values\r\n            (@CH_ACCOUNT_NBR,\r\n             @CREATE_TS,\r\n             @CREATE_USERID,\r\n             @CRS_ACCOUNT_NBR,\r\n             @ERROR_IND,\r\n             @FL_EXP_CCYY,\r\n             @FL_EXP_MM,\r\n             @FL_NBR,\r\n             @IS_CORRECTED,\r\n             @JUR,\r\n             @LAST_UPD_TS,\r\n             @LAST_UPD_USERID,\r\n             @OFFICE_ID,\r\n             @PAYMENT_DT,\r\n             @RUN_DT,\r\n             @SUP_NBR,\r\n             @SUPP_TYPE,\r\n             @VIN_ID,\r\n             @WORKSTATION_ID)";

        /// <summary>
        /// _daoImpl, logger and _isInitialized are not declared in this class, so they come from
        /// BasicDao. Every method below depends on _daoImpl being the IDao passed here.
        /// </summary>
        public McsIrClrErrorsDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrClrErrorsDaoSql));

            _isInitialized = true;
        }
        /// <summary>
        /// Writes every field of the DTO except Uid1 as one new row. The method closes the
        /// connection it obtains from the IDao before it returns.
        /// </summary>
        public void insertMcsIrClrErrorsDto(McsIrClrErrorsDto mcsIrClrErrorsDto)
        {
            logger.debug("Entering McsIrClrErrorsDaoSql.insertMcsIrClrErrorsDto()");

            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                int inxPara = 0;
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_MCS_IR_CLR_ERRORS);

                // The 19 here must cover all of the Populate calls below. Each call takes the next
                // slot through inxPara++, so a twentieth call without raising this count would
                // index past the array.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 19);

                // Binding uses the names given here, which match the @ placeholders in the SQL.
                // The slot order has no effect on which value goes to which column.
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "CH_ACCOUNT_NBR", mcsIrClrErrorsDto.ChAccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "CREATE_TS", mcsIrClrErrorsDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "CREATE_USERID", mcsIrClrErrorsDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "CRS_ACCOUNT_NBR", mcsIrClrErrorsDto.CrsAccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "ERROR_IND", mcsIrClrErrorsDto.ErrorInd);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "FL_EXP_CCYY", mcsIrClrErrorsDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "FL_EXP_MM", mcsIrClrErrorsDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "FL_NBR", mcsIrClrErrorsDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "IS_CORRECTED", mcsIrClrErrorsDto.IsCorrected);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "JUR", mcsIrClrErrorsDto.Jur);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "LAST_UPD_TS", mcsIrClrErrorsDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "LAST_UPD_USERID", mcsIrClrErrorsDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "OFFICE_ID", mcsIrClrErrorsDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "PAYMENT_DT", mcsIrClrErrorsDto.PaymentDt);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "RUN_DT", mcsIrClrErrorsDto.RunDt);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "SUP_NBR", mcsIrClrErrorsDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "SUPP_TYPE", mcsIrClrErrorsDto.SuppType);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "VIN_ID", mcsIrClrErrorsDto.VinId);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "WORKSTATION_ID", mcsIrClrErrorsDto.WorkstationId);


                _daoImpl.AddRange(command, parameters);

                // The affected-row count is ignored, so success is only the absence of an
                // exception.
                command.ExecuteNonQuery();

            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrClrErrorsDaoSql.insertMcsIrClrErrorsDto()-Data["
                        + AppUtil.InvokeMethods(mcsIrClrErrorsDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrClrErrorsDaoSql.insertMcsIrClrErrorsDto():" + e.Message, e);

            }
            finally
            {
                // The command is disposed before its connection is closed. Both null checks cover
                // a failure in getDatabaseConnection or CreateIDbCommand, where one or both are
                // still unassigned.
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsIrClrErrorsDaoSql.insertMcsIrClrErrorsDto()");
        }

        #endregion insert

        /// <summary>
        /// SELECT * is used, so rsToDto finds columns by name, and every column it reads must exist
        /// in the table. A row must match all five filters to be returned.
        /// </summary>
        public static String GET_CLEAR_ERRORS_RECORDS = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_CLR_ERRORS\r\n" + "                                                        WHERE CRS_Account_Nbr = @CRS_Account_Nbr\r\n" + "                                                        AND Fl_Nbr = @Fl_Nbr\r\n" + "                                                        AND Fl_Exp_Ccyy = @Fl_Exp_Ccyy\r\n" + "                                                        AND Sup_Nbr = @Sup_Nbr\r\n" + "                                                        AND PAYMENT_DT = @PAYMENT_DT";
        /// <summary>
        /// Returns every row matching the account, fleet number, fleet expiry year, supplement
        /// number and payment date. The short arguments are bound as given.
        /// </summary>
        public List<McsIrClrErrorsDto> getMcsIrClrErrorsDtos(int CRSaccountNo, short fleetNo, short fltExpCCYY, short suppNbr, DateTime payDate)
        {
            logger.debug("Entering ClearFeeDao.getMcsIrClrErrorsDtos()");
            List<McsIrClrErrorsDto> ret = new List<McsIrClrErrorsDto>();

            McsIrClrErrorsDto McsIrClrErrorsDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            String sql = GET_CLEAR_ERRORS_RECORDS;

            Dictionary<String, Object> parmValues = new Dictionary<String, Object>();
            parmValues.Add("CRS_Account_Nbr", CRSaccountNo);
            parmValues.Add("FleetNbr", fleetNo);
            parmValues.Add("FleetExpYear", fltExpCCYY);
            parmValues.Add("SupplementNbr", suppNbr);
            parmValues.Add("payDate", payDate);

            try
            {
                // inxPara is first the number of parameters to create, matching the five
                // placeholders in GET_CLEAR_ERRORS_RECORDS. It is then reset to 0 and reused as
                // the slot index.
                int inxPara = 5;
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, inxPara);
                inxPara = 0;
                // The names bound here are the ones the SQL's @ placeholders use. They differ from
                // the keys put into parmValues above.
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "CRS_Account_Nbr", CRSaccountNo);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "Fl_Nbr", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "Fl_Exp_Ccyy", fltExpCCYY);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "Sup_Nbr", suppNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "PAYMENT_DT", payDate);

                _daoImpl.AddRange(command, parameters);

                reader = command.ExecuteReader();
                // If no row matches, the loop body never runs and an empty list is returned, never
                // null.
                while (reader.Read())
                {
                    McsIrClrErrorsDto = rsToDto(reader);
                    ret.Add(McsIrClrErrorsDto);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Excepton ClearFeeDaoSql.getMcsIrClrErrorsDtos() - Exception @ " + e);
                throw new Exception("Exception @ ClearFeeDaoSql.getMcsIrClrErrorsDtos() @ " + e.Message, e);
            }
            finally
            {
                // The reader is closed before the connection. The command is disposed, as in the
                // insert and update methods.
                if (reader != null) reader.Close();
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }

            logger.debug("Exiting ClearFeeDao.getMcsIrClrErrorsDtos()");
            return ret;
        }


        #region update
        /// <summary>
        /// Sets the flag to the literal 'Y' for the single row whose UID1 matches. No other column,
        /// including LAST_UPD_TS, is changed.
        /// </summary>
        private static String SQL_UPDATE_MCS_IR_CLR_CUST = "Update " + BasicDao.SCHEMA_TRANS + ".MCS_IR_CLR_ERRORS\r\n            set IS_CORRECTED = 'Y'\r\n            where UID1 = @UID1";

        /// <summary>
        /// errorUid is expected to be a Uid1 read back through getMcsIrClrErrorsDtos, since insert
        /// never supplies that column.
        /// </summary>
        public void updateIsCorrectedMcsIrClrError(int errorUid)
        {
            logger.debug("Entering McsIrClrCustDaoSql.updateIsCorrectedMcsIrClrError()");

            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                int inxPara = 0;
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MCS_IR_CLR_CUST);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[inxPara++], "UID1", errorUid);

                _daoImpl.AddRange(command, parameters);

                // If no row has that UID1, nothing is updated and no error is raised, because the
                // row count is not checked.
                command.ExecuteNonQuery();

            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrClrCustDaoSql.updateIsCorrectedMcsIrClrError()-Data["
                        + errorUid + "]:" + e.Message);
                throw new DaoException("Exception in McsIrClrCustDaoSql.updateIsCorrectedMcsIrClrError():" + e.Message, e);

            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsIrClrCustDaoSql.updateIsCorrectedMcsIrClrError()");
        }

        #endregion update

        /// <summary>
        /// Copies the reader's current row into a new DTO, so the caller must already have had Read
        /// return true. A null reader yields null rather than an exception.
        /// </summary>
        private McsIrClrErrorsDto rsToDto(IDataReader dr)
        {
            McsIrClrErrorsDto ret = null;

            if (dr != null)
            {
                ret = new McsIrClrErrorsDto();
                ret.ChAccountNbr = _daoImpl.getIntValue(dr, "CH_ACCOUNT_NBR");
                ret.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                ret.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                ret.CrsAccountNbr = _daoImpl.getIntValue(dr, "CRS_ACCOUNT_NBR");
                ret.ErrorInd = _daoImpl.getStringValue(dr, "ERROR_IND");
                ret.FlExpCcyy = _daoImpl.getIntValue(dr, "FL_EXP_CCYY");
                ret.FlExpMm = _daoImpl.getIntValue(dr, "FL_EXP_MM");
                ret.FlNbr = _daoImpl.getIntValue(dr, "FL_NBR");
                ret.IsCorrected = _daoImpl.getStringValue(dr, "IS_CORRECTED");
                ret.Jur = _daoImpl.getStringValue(dr, "JUR");
                ret.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                ret.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                ret.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                ret.PaymentDt = _daoImpl.getDateTimeValue(dr, "PAYMENT_DT");
                ret.RunDt = _daoImpl.getDateTimeValue(dr, "RUN_DT");
                ret.SupNbr = _daoImpl.getIntValue(dr, "SUP_NBR");
                ret.SuppType = _daoImpl.getStringValue(dr, "SUPP_TYPE");
                // Uid1 is filled only here, from the row key, which is what later lets a caller
                // mark this error as corrected.
                ret.Uid1 = _daoImpl.getIntValue(dr, "UID1");
                ret.VinId = _daoImpl.getStringValue(dr, "VIN_ID");
                ret.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");

            }

            return ret;

        }  // End rsToDto
    }
}
