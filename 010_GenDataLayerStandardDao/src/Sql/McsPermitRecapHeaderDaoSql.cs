/*
 * Reads and writes rows of the MCS_PERMIT_RECAP_HEADER table in the OOSCHEMA_TRANS schema,
 * converting between table rows and McsPermitRecapHeaderDto objects. Each public method takes the
 * same path: it gets a connection from the IDao passed to the constructor, builds a command from
 * one of the static SQL strings, binds named parameters where the statement has any, executes it,
 * and then disposes the command and closes the connection in a finally block. The single-row read,
 * update and delete find their row by the six columns ACCOUNT_NBR, PERMIT_CCYY, PERMIT_CD,
 * PERMIT_MM, SEQ_NBR and SUP_NBR. Both readers turn rows into objects through rsToDto. Each
 * DbException is logged and rethrown as a DaoException that carries the original as its inner
 * exception. No connection or command is kept between calls; each call opens and releases its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.OO;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Data Access Object implementation for the MCS_PERMIT_RECAP_HEADER table. This class
    /// provides all the DML functions for accessing the MCS_PERMIT_RECAP_HEADER table.
    /// The schema name is taken from OOSCHEMA_TRANS.
    /// Table : MCS_PERMIT_RECAP_HEADER
    /// </summary>
    public class McsPermitRecapHeaderDaoSql : BasicDao, McsPermitRecapHeaderDao
    {
        /// <summary>
        /// Setting up of instance required for acccess for the class
        /// McsPermitRecapHeaderDaoSql
        /// </summary>
        /// <param name="daoImpl"> The daoImpl is the database specific implementation 
        /// it could be a SQL command, Java Stored Procedure Call and is
        /// passed from the DAO Factory </param>

        public McsPermitRecapHeaderDaoSql(IDao daoImpl)
        {
            // Every method goes through this IDao for connections, commands, parameter creation
            // and typed column reads, so the database-specific behaviour comes from whichever
            // implementation is passed here.
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsPermitRecapHeaderDaoSql));
            // _isInitialized is set only after the IDao and the logger have been assigned.
            _isInitialized = true;
        }


        /// <summary>
        /// This method insert a record into the MCS_PERMIT_RECAP_HEADER
        /// </summary>
        /// <param name="mcsPermitRecapHeaderDto">Dto that has the data to be inserted</param>

        public void insertMcsPermitRecapHeaderDto(McsPermitRecapHeaderDto mcsPermitRecapHeaderDto)
        {
            logger.debug("Entering McsPermitRecapHeaderDaoSql.insertMcsPermitRecapHeaderDto()");

            // These are declared outside the try so the finally block can release whichever of
            // them was created before a failure; each stays null if its creation step never ran.
            IDbConnection dbConn = null;
            IDbCommand insertMcsPermitRecapHeaderDtoCmd = null;

            try
            {

                // A new connection is requested on every call, and the finally block closes it
                // whether or not the statement succeeds.
                dbConn = _daoImpl.getDatabaseConnection();

                insertMcsPermitRecapHeaderDtoCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_INSERT_MCS_PERMIT_RECAP_HEADER);

                // The count 21 must equal the number of PopulateIDbDataParameter calls below:
                // parmCount starts at 0 and the last call fills parms[20]. Adding or removing a
                // column means changing this count, the calls and the insert SQL text together.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(insertMcsPermitRecapHeaderDtoCmd, 21);

                int parmCount = 0;

                // Each name here matches a @ placeholder in the insert statement. The DTO
                // properties are passed as they are, with no validation or defaulting in this
                // method.
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "ACCOUNT_NBR", mcsPermitRecapHeaderDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "INVOICE_NBR", mcsPermitRecapHeaderDto.InvoiceNbr);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "ISSUE_DATE", mcsPermitRecapHeaderDto.IssueDate);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "LAST_UPD_TS", mcsPermitRecapHeaderDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "LAST_UPD_USERID", mcsPermitRecapHeaderDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "LOCATION", mcsPermitRecapHeaderDto.Location);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "NO_OF_MONTH", mcsPermitRecapHeaderDto.NoOfMonth);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "OFFICE_ID", mcsPermitRecapHeaderDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PAYMENT_DT", mcsPermitRecapHeaderDto.PaymentDt);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PERMIT_CCYY", mcsPermitRecapHeaderDto.PermitCcyy);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PERMIT_CD", mcsPermitRecapHeaderDto.PermitCd);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PERMIT_MM", mcsPermitRecapHeaderDto.PermitMm);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PERMIT_NBR", mcsPermitRecapHeaderDto.PermitNbr);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "REMITTED_DT", mcsPermitRecapHeaderDto.RemittedDt);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "RPT_FROM_DT", mcsPermitRecapHeaderDto.RptFromDt);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "RPT_TO_DT", mcsPermitRecapHeaderDto.RptToDt);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "SEQ_NBR", mcsPermitRecapHeaderDto.SeqNbr);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "STATUS", mcsPermitRecapHeaderDto.Status);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "SUP_NBR", mcsPermitRecapHeaderDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "USER_ID", mcsPermitRecapHeaderDto.UserId);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "WORKSTATION_ID", mcsPermitRecapHeaderDto.WorkstationId);

                // AddRange attaches the filled array to the command, so it has to run after all 21
                // parameters are populated and before the statement executes.
                _daoImpl.AddRange(insertMcsPermitRecapHeaderDtoCmd, parms);

                // The affected-row count is not read, so the method returns normally whenever the
                // database accepts the insert; a rejected insert surfaces as the DbException
                // handled below.
                insertMcsPermitRecapHeaderDtoCmd.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                // Only DbException is translated here; any other exception leaves the method
                // unwrapped and unlogged at this level. Because the throw ends the method, the
                // exiting debug line is written only on success.
                logger.fatal("Exception in McsPermitRecapHeaderDaoSql.insertMcsPermitRecapHeaderDto()" + dbe.Message);
                throw new DaoException("Exception in McsPermitRecapHeaderDaoSql.insertMcsPermitRecapHeaderDto():" + dbe.Message, dbe);
            }
            finally
            {
                // The command is disposed before its connection is closed. Both null checks cover
                // the case where getDatabaseConnection or CreateIDbCommand threw before assigning
                // its variable.
                if (insertMcsPermitRecapHeaderDtoCmd != null)
                    insertMcsPermitRecapHeaderDtoCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Exiting McsPermitRecapHeaderDaoSql.insertMcsPermitRecapHeaderDto()");

        } // end of method

        /// <summary>
        /// This method return a  record from the MCS_PERMIT_RECAP_HEADER table for the primary
        /// key passed in.
        /// </summary>
        /// <param name="accountNbr"> </param>
        /// <param name="permitCcyy"> </param>
        /// <param name="permitCd"> </param>
        /// <param name="permitMm"> </param>
        /// <param name="seqNbr"> </param>
        /// <param name="supNbr"> </param>
        /// <returns> McsPermitRecapHeaderDto </returns>

        public McsPermitRecapHeaderDto getMcsPermitRecapHeaderDto(int accountNbr, short permitCcyy, string permitCd, short permitMm, int seqNbr, short supNbr)
        {
            logger.debug("Entering McsPermitRecapHeaderDaoSql.getMcsPermitRecapHeaderDto()");
            Dictionary<string, object> paramsMap = new Dictionary<string, object>();
            paramsMap.Add("accountNbr", accountNbr);
            paramsMap.Add("permitCcyy", permitCcyy);
            paramsMap.Add("permitCd", permitCd);
            paramsMap.Add("permitMm", permitMm);
            paramsMap.Add("seqNbr", seqNbr);
            paramsMap.Add("supNbr", supNbr);

            // This stays null when no row matches, and that null is what callers receive for a
            // missing key.
            McsPermitRecapHeaderDto mcsPermitRecapHeaderDto = null;

            IDbConnection dbConn = null;
            IDbCommand getMcsPermitRecapHeaderDtoCmd = null;
            IDataReader reader = null;
            try
            {

                dbConn = _daoImpl.getDatabaseConnection();

                getMcsPermitRecapHeaderDtoCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_PERMIT_RECAP_HEADER);

                // Six parameters, one per key column, matching the six Populate calls below and
                // the six placeholders in SQL_GET_MCS_PERMIT_RECAP_HEADER.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(getMcsPermitRecapHeaderDtoCmd, 6);

                int parmCount = 0;


                // Values are bound in the column order of the where clause. For example,
                // accountNbr 1001, permitCcyy 2020, permitCd "A", permitMm 7, seqNbr 1 and supNbr
                // 0 select only a row whose six columns all equal those values.
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PERMIT_CCYY", permitCcyy);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PERMIT_CD", permitCd);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PERMIT_MM", permitMm);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "SEQ_NBR", seqNbr);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "SUP_NBR", supNbr);

                _daoImpl.AddRange(getMcsPermitRecapHeaderDtoCmd, parms);

                reader = getMcsPermitRecapHeaderDtoCmd.ExecuteReader();

                // Only the first row is read. Any further rows with the same six values are
                // ignored, and with no row the method returns null rather than throwing.
                if (reader.Read())
                {
                    mcsPermitRecapHeaderDto = rsToDto(reader);
                }
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsPermitRecapHeaderDaoSql.getMcsPermitRecapHeaderDto()" + dbe.Message);
                throw new DaoException("Exception in McsPermitRecapHeaderDaoSql.getMcsPermitRecapHeaderDto():" + dbe.Message, dbe);
            }
            finally
            {
                if (getMcsPermitRecapHeaderDtoCmd != null)
                    getMcsPermitRecapHeaderDtoCmd.Dispose();
                if (reader != null)
                    reader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Exiting McsPermitRecapHeaderDaoSql.getMcsPermitRecapHeaderDto()");

            // Returns either null or a DTO filled from every column that rsToDto maps.
            return mcsPermitRecapHeaderDto;

        } // end of method

        /// <summary>
        /// This method updates records in the MCS_PERMIT_RECAP_HEADER table
        /// </summary>
        /// <param name="mcsPermitRecapHeaderDto">Dto that contains the data to be updated</param>

        public void updateMcsPermitRecapHeaderDto(McsPermitRecapHeaderDto mcsPermitRecapHeaderDto)
        {
            logger.debug("Entering McsPermitRecapHeaderDaoSql.updateMcsPermitRecapHeaderDto()");

            IDbConnection dbConn = null;
            IDbCommand updateMcsPermitRecapHeaderDtoCmd = null;

            try
            {

                dbConn = _daoImpl.getDatabaseConnection();

                updateMcsPermitRecapHeaderDtoCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_UPDATE_MCS_PERMIT_RECAP_HEADER);

                // These 21 parameters cover all columns. The six key columns feed the where clause
                // and the other fifteen feed the set list, so 15 plus 6 gives 21.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(updateMcsPermitRecapHeaderDtoCmd, 21);

                int parmCount = 0;

                // The key values held in the DTO choose which row changes. They cannot change the
                // key itself, because the update statement does not set those six columns.
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "ACCOUNT_NBR", mcsPermitRecapHeaderDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "INVOICE_NBR", mcsPermitRecapHeaderDto.InvoiceNbr);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "ISSUE_DATE", mcsPermitRecapHeaderDto.IssueDate);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "LAST_UPD_TS", mcsPermitRecapHeaderDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "LAST_UPD_USERID", mcsPermitRecapHeaderDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "LOCATION", mcsPermitRecapHeaderDto.Location);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "NO_OF_MONTH", mcsPermitRecapHeaderDto.NoOfMonth);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "OFFICE_ID", mcsPermitRecapHeaderDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PAYMENT_DT", mcsPermitRecapHeaderDto.PaymentDt);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PERMIT_CCYY", mcsPermitRecapHeaderDto.PermitCcyy);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PERMIT_CD", mcsPermitRecapHeaderDto.PermitCd);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PERMIT_MM", mcsPermitRecapHeaderDto.PermitMm);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PERMIT_NBR", mcsPermitRecapHeaderDto.PermitNbr);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "REMITTED_DT", mcsPermitRecapHeaderDto.RemittedDt);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "RPT_FROM_DT", mcsPermitRecapHeaderDto.RptFromDt);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "RPT_TO_DT", mcsPermitRecapHeaderDto.RptToDt);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "SEQ_NBR", mcsPermitRecapHeaderDto.SeqNbr);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "STATUS", mcsPermitRecapHeaderDto.Status);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "SUP_NBR", mcsPermitRecapHeaderDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "USER_ID", mcsPermitRecapHeaderDto.UserId);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "WORKSTATION_ID", mcsPermitRecapHeaderDto.WorkstationId);

                _daoImpl.AddRange(updateMcsPermitRecapHeaderDtoCmd, parms);

                // If no row has these key values, the statement affects zero rows and the method
                // still returns normally, since the count is not checked. Every non-key column of
                // a matched row receives whatever the DTO holds, so callers must send a fully
                // populated DTO, not only the changed fields.
                updateMcsPermitRecapHeaderDtoCmd.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                // As in the other methods, the database message is appended to both the log text
                // and the DaoException message, and the original exception is kept as the inner
                // exception.
                logger.fatal("Exception in McsPermitRecapHeaderDaoSql.updateMcsPermitRecapHeaderDto()" + dbe.Message);
                throw new DaoException("Exception in McsPermitRecapHeaderDaoSql.updateMcsPermitRecapHeaderDto():" + dbe.Message, dbe);
            }
            finally
            {
                if (updateMcsPermitRecapHeaderDtoCmd != null)
                    updateMcsPermitRecapHeaderDtoCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Exiting McsPermitRecapHeaderDaoSql.updateMcsPermitRecapHeaderDto()");

        } // end of method

        /// <summary>
        /// This method deletes a record from the MCS_PERMIT_RECAP_HEADER table.
        /// </summary>
        /// <param name="accountNbr"> </param>
        /// <param name="permitCcyy"> </param>
        /// <param name="permitCd"> </param>
        /// <param name="permitMm"> </param>
        /// <param name="seqNbr"> </param>
        /// <param name="supNbr"> </param>

        public void deleteMcsPermitRecapHeaderDto(int accountNbr, short permitCcyy, string permitCd, short permitMm, int seqNbr, short supNbr)
        {
            logger.debug("Entering McsPermitRecapHeaderDaoSql.deleteMcsPermitRecapHeaderDto()");
            Dictionary<string, object> paramsMap = new Dictionary<string, object>();
            paramsMap.Add("accountNbr", accountNbr);
            paramsMap.Add("permitCcyy", permitCcyy);
            paramsMap.Add("permitCd", permitCd);
            paramsMap.Add("permitMm", permitMm);
            paramsMap.Add("seqNbr", seqNbr);
            paramsMap.Add("supNbr", supNbr);

            IDbConnection dbConn = null;
            IDbCommand deleteMcsPermitRecapHeaderDtoCmd = null;

            try
            {

                dbConn = _daoImpl.getDatabaseConnection();

                deleteMcsPermitRecapHeaderDtoCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_MCS_PERMIT_RECAP_HEADER);

                // Six parameters, one for each key column named in the where clause of
                // SQL_DELETE_MCS_PERMIT_RECAP_HEADER.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(deleteMcsPermitRecapHeaderDtoCmd, 6);

                int parmCount = 0;


                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PERMIT_CCYY", permitCcyy);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PERMIT_CD", permitCd);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PERMIT_MM", permitMm);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "SEQ_NBR", seqNbr);
                _daoImpl.PopulateIDbDataParameter(parms[parmCount++], "SUP_NBR", supNbr);

                _daoImpl.AddRange(deleteMcsPermitRecapHeaderDtoCmd, parms);


                // A key with no matching row deletes nothing and raises no error, because the
                // returned row count is ignored.
                deleteMcsPermitRecapHeaderDtoCmd.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsPermitRecapHeaderDaoSql.deleteMcsPermitRecapHeaderDto()" + dbe.Message);
                throw new DaoException("Exception in McsPermitRecapHeaderDaoSql.deleteMcsPermitRecapHeaderDto():" + dbe.Message, dbe);
            }
            finally
            {
                if (deleteMcsPermitRecapHeaderDtoCmd != null)
                    deleteMcsPermitRecapHeaderDtoCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Exiting McsPermitRecapHeaderDaoSql.deleteMcsPermitRecapHeaderDto()");

        } // end of method

        /// <summary>
        /// This method deletes all records from the MCS_PERMIT_RECAP_HEADER table.
        /// </summary>

        public void deleteRecapHeader()
        {
            logger.debug("Entering McsPermitRecapHeaderDaoSql.deleteRecapHeader()");

            IDbConnection dbConn = null;
            IDbCommand deleteRecapHeaderCmd = null;

            try
            {

                dbConn = _daoImpl.getDatabaseConnection();

                // This uses the truncate statement, which has no placeholders, so no parameter
                // array is built or attached; one call removes every row in the table.
                deleteRecapHeaderCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_MCS_PERMIT_RECAP_HEADER_ALL);

                deleteRecapHeaderCmd.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsPermitRecapHeaderDaoSql.deleteRecapHeader()" + dbe.Message);
                throw new DaoException("Exception in McsPermitRecapHeaderDaoSql.deleteRecapHeader():" + dbe.Message, dbe);
            }
            finally
            {
                if (deleteRecapHeaderCmd != null)
                    deleteRecapHeaderCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Exiting McsPermitRecapHeaderDaoSql.deleteRecapHeader()");

        } // end of method

        /// <summary>
        /// This method returns all the records in the MCS_PERMIT_RECAP_HEADER table.
        /// </summary>
        /// <returns>List of McsPermitRecapHeaderDto </returns>

        public List<McsPermitRecapHeaderDto> getMcsPermitRecapHeaderDtos()
        {
            logger.debug("Entering McsPermitRecapHeaderDaoSql.getMcsPermitRecapHeaderDtos()");

            // The list is created before the try, so an empty table yields an empty list, never
            // null.
            List<McsPermitRecapHeaderDto> mcsPermitRecapHeaderDtos = new List<McsPermitRecapHeaderDto>();


            IDbConnection dbConn = null;
            IDbCommand getMcsPermitRecapHeaderDtosCmd = null;
            IDataReader reader = null;
            try
            {

                dbConn = _daoImpl.getDatabaseConnection();

                getMcsPermitRecapHeaderDtosCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_PERMIT_RECAP_HEADER_ALL);

                reader = getMcsPermitRecapHeaderDtosCmd.ExecuteReader();

                // Each row is converted by rsToDto as soon as it is read. Rows are added in the
                // order the reader returns them, and the select has no order by clause.
                while (reader.Read())
                {
                    mcsPermitRecapHeaderDtos.Add(rsToDto(reader));
                }
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsPermitRecapHeaderDaoSql.getMcsPermitRecapHeaderDtos()" + dbe.Message);
                throw new DaoException("Exception in McsPermitRecapHeaderDaoSql.getMcsPermitRecapHeaderDtos():" + dbe.Message, dbe);
            }
            finally
            {
                if (getMcsPermitRecapHeaderDtosCmd != null)
                    getMcsPermitRecapHeaderDtosCmd.Dispose();
                if (reader != null)
                    reader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Exiting McsPermitRecapHeaderDaoSql.getMcsPermitRecapHeaderDtos()");

            // The list is returned only after the finally block has released the reader, the
            // command and the connection. The DTOs it holds are plain objects with no link to the
            // database.
            return mcsPermitRecapHeaderDtos;

        } // end of method

        /// <summary>
        /// This function returns a McsPermitRecapHeaderDto from the result set
        /// </summary>
        /// <param name="dr">
        /// </param> 
        /// <returns> mcsPermitRecapHeaderDto
        /// </returns> 
        /// <exception cref="DbException"> </exception>
        private McsPermitRecapHeaderDto rsToDto(IDataReader dr)
        {
            // Returns null only when given a null reader. Both callers pass a reader that a
            // successful Read has already placed on a row.
            McsPermitRecapHeaderDto mcsPermitRecapHeaderDto = null;
            if (dr != null)
            {
                mcsPermitRecapHeaderDto = new McsPermitRecapHeaderDto();

                // Columns are looked up by name, so their position in the select * result does not
                // matter. The getter chosen for each column decides the DTO type: ISSUE_DATE and
                // LAST_UPD_TS are read as DateTime, while PAYMENT_DT, REMITTED_DT, RPT_FROM_DT and
                // RPT_TO_DT are read as strings.
                mcsPermitRecapHeaderDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                mcsPermitRecapHeaderDto.InvoiceNbr = _daoImpl.getIntValue(dr, "INVOICE_NBR");
                mcsPermitRecapHeaderDto.IssueDate = _daoImpl.getDateTimeValue(dr, "ISSUE_DATE");
                mcsPermitRecapHeaderDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsPermitRecapHeaderDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsPermitRecapHeaderDto.Location = _daoImpl.getStringValue(dr, "LOCATION");
                // NO_OF_MONTH, PERMIT_CCYY, PERMIT_MM and SUP_NBR use getShortValue, which matches
                // the short key parameters of the get and delete methods. ACCOUNT_NBR, INVOICE_NBR
                // and SEQ_NBR use getIntValue.
                mcsPermitRecapHeaderDto.NoOfMonth = _daoImpl.getShortValue(dr, "NO_OF_MONTH");
                mcsPermitRecapHeaderDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsPermitRecapHeaderDto.PaymentDt = _daoImpl.getStringValue(dr, "PAYMENT_DT");
                mcsPermitRecapHeaderDto.PermitCcyy = _daoImpl.getShortValue(dr, "PERMIT_CCYY");
                mcsPermitRecapHeaderDto.PermitCd = _daoImpl.getStringValue(dr, "PERMIT_CD");
                mcsPermitRecapHeaderDto.PermitMm = _daoImpl.getShortValue(dr, "PERMIT_MM");
                mcsPermitRecapHeaderDto.PermitNbr = _daoImpl.getStringValue(dr, "PERMIT_NBR");
                mcsPermitRecapHeaderDto.RemittedDt = _daoImpl.getStringValue(dr, "REMITTED_DT");
                mcsPermitRecapHeaderDto.RptFromDt = _daoImpl.getStringValue(dr, "RPT_FROM_DT");
                mcsPermitRecapHeaderDto.RptToDt = _daoImpl.getStringValue(dr, "RPT_TO_DT");
                mcsPermitRecapHeaderDto.SeqNbr = _daoImpl.getIntValue(dr, "SEQ_NBR");
                mcsPermitRecapHeaderDto.Status = _daoImpl.getStringValue(dr, "STATUS");
                mcsPermitRecapHeaderDto.SupNbr = _daoImpl.getShortValue(dr, "SUP_NBR");
                mcsPermitRecapHeaderDto.UserId = _daoImpl.getStringValue(dr, "USER_ID");
                mcsPermitRecapHeaderDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");

            }
            return mcsPermitRecapHeaderDto;
        }

        //-----------------------------------------------------
        // SQL Statements
        //-----------------------------------------------------
        // The following variables hold the SQL commands that are used to 
        // perform the DML operations on the MCS_PERMIT_RECAP_HEADER table.
        // The schema name is taken from OOSCHEMA_TRANS.

        private static String SQL_INSERT_MCS_PERMIT_RECAP_HEADER = "Insert into " + OOSCHEMA_TRANS + ".MCS_PERMIT_RECAP_HEADER\r\n            (ACCOUNT_NBR,\r\n             INVOICE_NBR,\r\n             ISSUE_DATE,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             LOCATION,\r\n             NO_OF_MONTH,\r\n             OFFICE_ID,\r\n             PAYMENT_DT,\r\n             PERMIT_CCYY,\r\n             PERMIT_CD,\r\n             PERMIT_MM,\r\n             PERMIT_NBR,\r\n             REMITTED_DT,\r\n             RPT_FROM_DT,\r\n             RPT_TO_DT,\r\n             SEQ_NBR,\r\n             STATUS,\r\n             SUP_NBR,\r\n             USER_ID,\r\n             WORKSTATION_ID)\r\n            values\r\n            (@ACCOUNT_NBR,\r\n             @INVOICE_NBR,\r\n             @ISSUE_DATE,\r\n             @LAST_UPD_TS,\r\n             @LAST_UPD_USERID,\r\n             @LOCATION,\r\n             @NO_OF_MONTH,\r\n             @OFFICE_ID,\r\n             @PAYMENT_DT,\r\n             @PERMIT_CCYY,\r\n             @PERMIT_CD,\r\n             @PERMIT_MM,\r\n             @PERMIT_NBR,\r\n             @REMITTED_DT,\r\n             @RPT_FROM_DT,\r\n             @RPT_TO_DT,\r\n             @SEQ_NBR,\r\n             @STATUS,\r\n             @SUP_NBR,\r\n             @USER_ID,\r\n             @WORKSTATION_ID)";
        /// <summary>
        /// These static strings are concatenated once, when the class's static fields are
        /// initialized, so the OOSCHEMA_TRANS prefix is fixed from then on. This select serves
        /// getMcsPermitRecapHeaderDto, and its six placeholder names must match the names bound in
        /// that method.
        /// </summary>
        private static String SQL_GET_MCS_PERMIT_RECAP_HEADER = "Select * from " + OOSCHEMA_TRANS + ".MCS_PERMIT_RECAP_HEADER\r\n            where ACCOUNT_NBR = @ACCOUNT_NBR\r\n              and PERMIT_CCYY = @PERMIT_CCYY\r\n              and PERMIT_CD = @PERMIT_CD\r\n              and PERMIT_MM = @PERMIT_MM\r\n              and SEQ_NBR = @SEQ_NBR\r\n              and SUP_NBR = @SUP_NBR";
        /// <summary>
        /// The set list leaves out the six key columns, which appear only in the where clause. Any
        /// column added to the set list also needs a matching parameter in
        /// updateMcsPermitRecapHeaderDto and a raised parameter count.
        /// </summary>
        private static String SQL_UPDATE_MCS_PERMIT_RECAP_HEADER = "Update " + OOSCHEMA_TRANS + ".MCS_PERMIT_RECAP_HEADER\r\n             set INVOICE_NBR = @INVOICE_NBR,\r\n                ISSUE_DATE = @ISSUE_DATE,\r\n                LAST_UPD_TS = @LAST_UPD_TS,\r\n                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n                LOCATION = @LOCATION,\r\n                NO_OF_MONTH = @NO_OF_MONTH,\r\n                OFFICE_ID = @OFFICE_ID,\r\n                PAYMENT_DT = @PAYMENT_DT,\r\n                PERMIT_NBR = @PERMIT_NBR,\r\n                REMITTED_DT = @REMITTED_DT,\r\n                RPT_FROM_DT = @RPT_FROM_DT,\r\n                RPT_TO_DT = @RPT_TO_DT,\r\n                STATUS = @STATUS,\r\n                USER_ID = @USER_ID,\r\n                WORKSTATION_ID = @WORKSTATION_ID\r\n            where ACCOUNT_NBR = @ACCOUNT_NBR\r\n              and PERMIT_CCYY = @PERMIT_CCYY\r\n              and PERMIT_CD = @PERMIT_CD\r\n              and PERMIT_MM = @PERMIT_MM\r\n              and SEQ_NBR = @SEQ_NBR\r\n              and SUP_NBR = @SUP_NBR\r\n";
        /// <summary>
        /// Deletes at most the rows that match all six key values, each bound in
        /// deleteMcsPermitRecapHeaderDto under the same placeholder name.
        /// </summary>
        private static String SQL_DELETE_MCS_PERMIT_RECAP_HEADER = "Delete from " + OOSCHEMA_TRANS + ".MCS_PERMIT_RECAP_HEADER\r\n            where ACCOUNT_NBR = @ACCOUNT_NBR\r\n              and PERMIT_CCYY = @PERMIT_CCYY\r\n              and PERMIT_CD = @PERMIT_CD\r\n              and PERMIT_MM = @PERMIT_MM\r\n              and SEQ_NBR = @SEQ_NBR\r\n              and SUP_NBR = @SUP_NBR";
        /// <summary>
        /// TRUNCATE TABLE removes every row without a where clause and takes no parameters, unlike
        /// the keyed delete above.
        /// </summary>
        private static String SQL_DELETE_MCS_PERMIT_RECAP_HEADER_ALL = "truncate table  " + OOSCHEMA_TRANS + ".MCS_PERMIT_RECAP_HEADER";
        /// <summary>
        /// Feeds getMcsPermitRecapHeaderDtos. With no where or order by clause, it returns every
        /// row in no guaranteed order.
        /// </summary>
        private static String SQL_GET_MCS_PERMIT_RECAP_HEADER_ALL = "select * from " + OOSCHEMA_TRANS + ".MCS_PERMIT_RECAP_HEADER";
    }
}
