/*
 * Reads and writes rows of the MCS_IR_COR_SUP_FEE table in the SCHEMA_TRANS schema through the
 * IDao helper passed to the constructor. Each method except rsToDto follows the same path: get a
 * connection from the helper, build a command from one of the static SQL strings at the bottom,
 * fill a fixed-size parameter array with named values, execute, then map reader rows onto
 * CorrectionSupplementFeeDto objects. The only shared state is the helper and the logger, and each
 * call opens and closes its own connection, so once the object is constructed its methods can be
 * called in any order. Any failure is written to the fatal log together with the inputs and
 * rethrown as a plain Exception that keeps the original as its inner exception.
 */
namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using Utility.Standard.DataLayer.Abstract;
    /// <summary>
    /// Contains all database access methods related to Supplement Fee corrections.
    /// </summary>
    /// <seealso cref="Utility.Standard.DataLayer.Abstract.BasicDao"/>
    /// <seealso cref="CorrectionSupplementFeeDao"/>
    public class CorrectionSupplementFeeDaoSql : BasicDao, CorrectionSupplementFeeDao
    {
        /// <summary>
        /// Constructor will create an instance of the Class CorrectionSupplementFeeDaoSql
        /// and initialize the logger object. 
        /// </summary>
        public CorrectionSupplementFeeDaoSql(Utility.Standard.Interface.IDao daoImpl)
        {
            // The helper is stored without a null check. Every data method goes through it for
            // connections, commands, parameters and typed column reads, so a null helper only
            // shows up on the first call, as a NullReferenceException that that method wraps. The
            // logger is created for this type so its lines are attributed to this class.
            this._daoImpl = daoImpl; logger = new Utility.Standard.Util.AppLogger(typeof(CorrectionSupplementFeeDaoSql));
            // Set last, after both the helper and the logger have been assigned; this constructor
            // never leaves the flag false.
            _isInitialized = true;
        }

        /// <summary>
        /// This method use to insert  CorrectionSupplementFeeDto records to physical storage of  Supplement Fee.
        /// </summary>
        /// <param name="correctionSupplementFeeDto">Object contain  CorrectionSupplementFeeDto records for insertion.</param>
        public void insert(Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto correctionSupplementFeeDto)
        {
            // The entry and exit debug lines bracket the work. The exit line is inside the try, so
            // it is written only when the insert succeeds.
            this.logger.debug("Entering CorrectionSupplementFeeDaoSql.insert()");
            // Both handles start as null so the finally block can tell which of them were actually
            // created when an early step throws.
            IDbConnection connection = null;
            IDbCommand command = null;
            // paraCnt is the next free slot in the parameter array. Each Populate call below uses
            // it and then advances it by one.
            int paraCnt = 0;
            try
            {
                connection = this._daoImpl.getDatabaseConnection();
                // SQL_IN_COR_SUP_FEE names fourteen columns and has fourteen matching @
                // placeholders.
                command = this._daoImpl.CreateIDbCommand(connection, SQL_IN_COR_SUP_FEE);
                // The array size must equal the number of Populate calls. With fourteen calls
                // paraCnt runs from 0 to 13 and ends at 14. A fifteenth call added without raising
                // this count would index dataParameters[14] and throw IndexOutOfRangeException,
                // which the catch turns into the generic wrapped exception.
                IDbDataParameter[] dataParameters = this._daoImpl.CreateIDbDataParameter(command, 14);
                // Each name is the matching placeholder in the statement without its @ sign, so a
                // column added to the SQL needs a new call here and a larger count above. The
                // statement refers to every value by name, so the order of these calls carries no
                // meaning of its own.
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "COR_UID_IN", correctionSupplementFeeDto.getUid());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "ACCOUNT_NBR_IN", correctionSupplementFeeDto.getAccountNbr());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "FL_NBR_IN", correctionSupplementFeeDto.getFltNbr());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "FL_EXP_CCYY_IN", correctionSupplementFeeDto.getFltExpCcyy());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "FL_EXP_MM_IN", correctionSupplementFeeDto.getFltExpMm());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "SUP_NBR_IN", correctionSupplementFeeDto.getSuppNbr());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "ADM_FEE_TYPE_IN", correctionSupplementFeeDto.getAdmFeeType());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "ADM_FEE_M_IN", correctionSupplementFeeDto.getAdmFeeM());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "LAST_UPD_TS_IN", correctionSupplementFeeDto.getLastUpdTs());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "LAST_UPD_USERID_IN", correctionSupplementFeeDto.getLastUpdUserid());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "WAIVE_F_IN", correctionSupplementFeeDto.getWaiveFlag());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "ORI_FEE_M_IN", correctionSupplementFeeDto.getOriFeeM());
                // OfficeId and WorkStationId are read as properties, while the other values come
                // from getter methods. All of them end up in the same parameter array.
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "OFFICE_ID_IN", correctionSupplementFeeDto.OfficeId);
                // This name has no _IN suffix because the statement's placeholder is
                // @WORKSTATION_ID, and the two must stay spelled alike.
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "WORKSTATION_ID", correctionSupplementFeeDto.WorkStationId);
                // Parameters are attached only after all fourteen are filled. If any Populate call
                // throws, the command is never executed.
                this._daoImpl.AddRange(command, dataParameters);
                // The affected-row count is discarded, so the caller learns of success only
                // because no exception is thrown.
                command.ExecuteNonQuery();
                logger.debug("Exiting CorrectionSupplementFeeDaoSql.insert()");
            }
            catch (Exception exception)
            {
                // The whole DTO is turned into text by SerializationUtil.InvokeMethods and placed
                // between the Data brackets, so the log shows the values that failed. The original
                // message follows the closing bracket.
                this.logger.fatal("Exception in  CorrectionSupplementFeeDaoSql.insert()" + "-Data[" + Utility.Standard.Util.SerializationUtil.InvokeMethods(correctionSupplementFeeDto) + "]" + exception.Message);
                // The new Exception keeps the original as InnerException. Callers lose the
                // specific exception type but can still reach it and its stack trace.
                throw new Exception("Exception @ CorrectionSupplementFeeDaoSql.insert()" + "@" + exception.Message, exception);
            }
            finally
            {
                // The command is disposed before the connection is closed. Each step has its own
                // null guard because either reference may still be null when getDatabaseConnection
                // or CreateIDbCommand threw.
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
        }

        /// <summary>
        /// This method updates  <code> CorrectionSupplementFeeDto </code> records to physical storage of 
        /// Supplement Fee.
        /// </summary>
        /// <param name="correctionSupplementFeeDto">Object contain <code> CorrectionSupplementFeeDto </code> 
        /// records for updation.</param>
        /// <returns>number of affected  rows</returns>
        public int update(Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto correctionSupplementFeeDto)
        {
            this.logger.debug("Entering CorrectionSupplementFeeDaoSql.update()");
            // Stays 0 unless ExecuteNonQuery completes. After that it holds the number of rows the
            // UPDATE changed, which is 0 when no row matches all seven key values.
            int returnVal = 0;
            int paraCnt = 0;
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                connection = this._daoImpl.getDatabaseConnection();
                // SQL_UP_COR_SUP_FEE sets seven columns and finds the row by seven others:
                // COR_UID, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR and ADM_FEE_TYPE.
                command = this._daoImpl.CreateIDbCommand(connection, SQL_UP_COR_SUP_FEE);

                // Fourteen slots, seven for the SET list and seven for the WHERE clause. The key
                // values only locate the row, so this method cannot change them.
                IDbDataParameter[] dataParameters = this._daoImpl.CreateIDbDataParameter(command, 14);
                // The calls are in a different order than in insert(). This does not matter for
                // the statement, which refers to every value by its placeholder name.
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "COR_UID_IN", correctionSupplementFeeDto.getUid());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "ADM_FEE_M_IN", correctionSupplementFeeDto.getAdmFeeM());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "LAST_UPD_TS_IN", correctionSupplementFeeDto.getLastUpdTs());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "LAST_UPD_USERID_IN", correctionSupplementFeeDto.getLastUpdUserid());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "ACCOUNT_NBR_IN", correctionSupplementFeeDto.getAccountNbr());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "FL_NBR_IN", correctionSupplementFeeDto.getFltNbr());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "FL_EXP_CCYY_IN", correctionSupplementFeeDto.getFltExpCcyy());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "FL_EXP_MM_IN", correctionSupplementFeeDto.getFltExpMm());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "SUP_NBR_IN", correctionSupplementFeeDto.getSuppNbr());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "ADM_FEE_TYPE_IN", correctionSupplementFeeDto.getAdmFeeType());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "WAIVE_F_IN", correctionSupplementFeeDto.getWaiveFlag());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "ORI_FEE_M_IN", correctionSupplementFeeDto.getOriFeeM());
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "OFFICE_ID_IN", correctionSupplementFeeDto.OfficeId);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "WORKSTATION_ID", correctionSupplementFeeDto.WorkStationId);
                this._daoImpl.AddRange(command, dataParameters);
                // Unlike insert(), this method keeps the row count and returns it.
                returnVal = command.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                // The full DTO is serialized into the log line, as in insert(), because this
                // method receives a DTO rather than separate key values.
                this.logger.fatal("Exception in  CorrectionSupplementFeeDaoSql.update()" + "-Data[" + Utility.Standard.Util.SerializationUtil.InvokeMethods(correctionSupplementFeeDto) + "]" + exception.Message);
                throw new Exception("Exception @ CorrectionSupplementFeeDaoSql.update()" + "@" + exception.Message, exception);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            // Reached only on success, because the catch always rethrows.
            this.logger.debug("Exiting CorrectionSupplementFeeDaoSql.update()");
            return returnVal;
        }

        /// <summary>
        /// This method use to delete  Supplement Fee table records.
        /// </summary>
        /// <param name="accountNbr">Contains account  number</param>
        /// <param name="fltNbr">Contains fleet number</param>
        /// <param name="fltExpCcYy">Contains fleet exp CCYY</param>
        /// <param name="fltExpMm">Contains fleet exp MM</param>
        /// <param name="uid">Contains   CorrectionSupplementFee uid</param>
        /// <param name="suppNbr">Contains   SupplementFee supp number</param>
        /// <param name="admFeeType">Contains   SupplementFee adm fee type</param>
        public void delete(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int uid, short suppNbr, String admFeeType)
        {
            this.logger.debug("Entering CorrectionSupplementFeeDaoSql.delete()");
            IDbConnection connection = null;
            IDbCommand command = null;
            // The inputs are copied into a name-to-value map before the try so that the catch can
            // log them with GiveStringOfParas. The map is used for nothing else.
            Dictionary<string, Object> inParaMap = new Dictionary<string, Object>();
            inParaMap.Add("accountNbr", accountNbr);
            inParaMap.Add("fltNbr", fltNbr);
            inParaMap.Add("fltExpCcYy", fltExpCcYy);
            inParaMap.Add("fltExpMm", fltExpMm);
            inParaMap.Add("uid", uid);
            inParaMap.Add("suppNbr", suppNbr);
            inParaMap.Add("admFeeType", admFeeType);
            try
            {

                connection = this._daoImpl.getDatabaseConnection();
                // SQL_DEL_COR_SUP_FEE matches all seven key columns, including ADM_FEE_TYPE. Only
                // rows with this exact fee type under this COR_UID and supplement number are
                // removed.
                command = this._daoImpl.CreateIDbCommand(connection, SQL_DEL_COR_SUP_FEE);
                // Fixed indexes 0 to 6 are used here instead of a counter, so the size 7 must stay
                // equal to the highest index plus one.
                IDbDataParameter[] dataParameters = this._daoImpl.CreateIDbDataParameter(command, 7);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[0], "ACCOUNT_NBR_IN", accountNbr);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[1], "FL_NBR_IN", fltNbr);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[3], "FL_EXP_MM_IN", fltExpMm);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[4], "COR_UID_IN", uid);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[5], "SUP_NBR_IN", suppNbr);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[6], "ADM_FEE_TYPE_IN", admFeeType);
                this._daoImpl.AddRange(command, dataParameters);
                // The row count is ignored, so deleting a row that does not exist completes
                // without error.
                command.ExecuteNonQuery();
                logger.debug("Exiting CorrectionSupplementFeeDaoSql.delete()");
            }
            catch (Exception exception)
            {
                // Only the scalar inputs are logged here, through the map built before the try.
                this.logger.fatal("Exception in  CorrectionSupplementFeeDaoSql.delete()" + "-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inParaMap) + "]" + exception.Message);
                throw new Exception("Exception @ CorrectionSupplementFeeDaoSql.delete()" + "@" + exception.Message, exception);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
        }

        /// <summary>
        /// This method use to delete   SupplementFeeDto table records.
        /// </summary>
        /// <param name="accountNbr">Contains account  number</param>
        /// <param name="fltNbr">Contains fleet number</param>
        /// <param name="fltExpCcYy">Contains fleet exp CCYY</param>
        /// <param name="fltExpMm">Contains fleet exp MM</param>
        /// <param name="uid">Contains   CorrectionSupplementFee uid</param>
        /// <param name="suppNbr">Contains   SupplementFee supp number</param>
        public void deleteAllCorSupplementFee(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int uid, short suppNbr)
        {
            this.logger.debug("Entering CorrectionSupplementFeeDaoSql.deleteAllCorSupplementFee()");

            IDbConnection connection = null;
            IDbCommand command = null;
            Dictionary<string, Object> inParaMap = new Dictionary<string, Object>();
            inParaMap.Add("accountNbr", accountNbr);
            inParaMap.Add("fltNbr", fltNbr);
            inParaMap.Add("fltExpCcYy", fltExpCcYy);
            inParaMap.Add("fltExpMm", fltExpMm);
            inParaMap.Add("uid", uid);
            inParaMap.Add("suppNbr", suppNbr);
            try
            {
                connection = this._daoImpl.getDatabaseConnection();
                // SQL_DEL_ALL_COR_SUP_FEE is the same delete as SQL_DEL_COR_SUP_FEE without the
                // ADM_FEE_TYPE condition, so every fee type under this COR_UID and supplement
                // number goes at once. For example, two rows for supplement 1 with different fee
                // types are both deleted by one call.
                command = this._daoImpl.CreateIDbCommand(connection, SQL_DEL_ALL_COR_SUP_FEE);
                IDbDataParameter[] dataParameters = this._daoImpl.CreateIDbDataParameter(command, 6);
                // Declared inside the try in this method. It runs from 0 to 5 for the six
                // parameters and ends equal to the array size.
                int paraCnt = 0;
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "ACCOUNT_NBR_IN", accountNbr);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "FL_NBR_IN", fltNbr);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "FL_EXP_CCYY_IN", fltExpCcYy);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "FL_EXP_MM_IN", fltExpMm);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "COR_UID_IN", uid);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++], "SUP_NBR_IN", suppNbr);
                this._daoImpl.AddRange(command, dataParameters);
                command.ExecuteNonQuery();
                // Written only when the delete completes. A failure skips this line and goes to
                // the catch.
                logger.debug("Exiting CorrectionSupplementFeeDaoSql.deleteAllCorSupplementFee()");
            }
            catch (Exception exception)
            {
                this.logger.fatal("Exception in  CorrectionSupplementFeeDaoSql.deleteAllCorSupplementFee()" + "-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inParaMap) + "]" + exception.Message);
                throw new Exception("Exception @ CorrectionSupplementFeeDaoSql.deleteAllCorSupplementFee()" + "@" + exception.Message, exception);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
        }

        /// <summary>
        /// This method fetch   CorrectionSupplementFee table records defined by 
        /// unique key and  returns   CorrectionSupplementFee Dto object.
        /// </summary>
        /// <param name="accountNbr">Contains account number</param>
        /// <param name="fltNbr">Contains fleet number</param>
        /// <param name="fltExpCcYy">Contains fleet expiry year</param>
        /// <param name="fltExpMm">Contains fleet expiry month</param>
        /// <param name="uid">Contains corresponding uid</param>
        /// <param name="suppNbr">Contains supplement number</param>
        /// <param name="admFeeType">Contains administrative fee type</param>
        /// <returns> CorrectionSupplementFee Dto object for   CorrectionSupplementFee table.</returns>
        public Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int uid, short suppNbr, String admFeeType)
        {
            this.logger.debug("Entering CorrectionSupplementFeeDaoSql.get()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            // Stays null when no row matches, and null is then what the caller receives.
            Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto correctionSupplementFeeDto = null;
            Dictionary<string, Object> inParaMap = new Dictionary<string, Object>();
            inParaMap.Add("accountNbr", accountNbr);
            inParaMap.Add("fltNbr", fltNbr);
            inParaMap.Add("fltExpCcYy", fltExpCcYy);
            inParaMap.Add("fltExpMm", fltExpMm);
            inParaMap.Add("uid", uid);
            inParaMap.Add("suppNbr", suppNbr);
            inParaMap.Add("admFeeType", admFeeType);
            try
            {
                connection = this._daoImpl.getDatabaseConnection();
                // The seven filters are the same full key that update() and delete() use, so the
                // query is expected to find at most one row.
                command = this._daoImpl.CreateIDbCommand(connection, SQL_GET_COR_SUP_ADM_FEE);
                IDbDataParameter[] dataParameters = this._daoImpl.CreateIDbDataParameter(command, 7);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[0], "ACCOUNT_NBR_IN", accountNbr);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[1], "FL_NBR_IN", fltNbr);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[3], "FL_EXP_MM_IN", fltExpMm);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[4], "COR_UID_IN", uid);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[5], "SUP_NBR_IN", suppNbr);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[6], "ADM_FEE_TYPE_IN", admFeeType);
                this._daoImpl.AddRange(command, dataParameters);
                dataReader = command.ExecuteReader();
                // Only the first row is read. If the filters ever matched several rows, the rest
                // would be ignored.
                if (dataReader.Read())
                {
                    // rsToDto maps the row the reader is currently on. Read() above has already
                    // advanced the reader, and rsToDto does not advance it itself.
                    correctionSupplementFeeDto = rsToDto(dataReader);
                }
            }
            catch (Exception exception)
            {
                this.logger.fatal("Exception in  CorrectionSupplementFeeDaoSql.get()" + "-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inParaMap) + "]" + exception.Message);
                throw new Exception("Exception @ CorrectionSupplementFeeDaoSql.get()" + "@" + exception.Message, exception);
            }
            finally
            {
                // The reader is closed first, then the command is disposed and the connection
                // closed, the reverse of the order in which they were opened.
                if (dataReader != null)
                    dataReader.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            this.logger.debug("Exiting CorrectionSupplementFeeDaoSql.get()");
            return correctionSupplementFeeDto;
        }

        /// <summary>
        /// This method fetch   CorrectionSupplementFee table records
        /// and returns array of  CorrectionSupplementFee Dto objects. 
        /// </summary>
        /// <param name="accountNbr">Contains account number</param>
        /// <param name="fltNbr">Contains fleet number</param>
        /// <param name="fltExpCcYy">Contains fleet expiry year</param>
        /// <param name="fltExpMm">Contains fleet expiry month</param>
        /// <param name="uid">Contains corresponding uid</param>
        /// <returns> array of  CorrectionSupplementFee Dto objects>.</returns>
        public Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto[] getSupplementFeeDetail(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int uid)
        {
            this.logger.debug("Entering CorrectionSupplementFeeDaoSql.getSupplementFeeDetail()");

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;

            // Because the list starts empty, a query with no matching rows returns an empty array,
            // not null.
            List<Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto> correctionSupplementFeeDtoList = new List<Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto>();
            Dictionary<string, Object> inParaMap = new Dictionary<string, Object>();
            inParaMap.Add("accountNbr", accountNbr);
            inParaMap.Add("fltNbr", fltNbr);
            inParaMap.Add("fltExpCcYy", fltExpCcYy);
            inParaMap.Add("fltExpMm", fltExpMm);
            inParaMap.Add("uid", uid);
            try
            {
                connection = this._daoImpl.getDatabaseConnection();
                // SQL_GET_COR_SUP_FEE filters only on account, fleet number, the two expiry
                // columns and COR_UID, so it returns every supplement and fee type recorded for
                // that correction uid.
                command = this._daoImpl.CreateIDbCommand(connection, SQL_GET_COR_SUP_FEE);
                IDbDataParameter[] dataParameters = this._daoImpl.CreateIDbDataParameter(command, 5);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[0], "ACCOUNT_NBR_IN", accountNbr);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[1], "FL_NBR_IN", fltNbr);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[3], "FL_EXP_MM_IN", fltExpMm);
                // The placeholder in SQL_GET_COR_SUP_FEE is spelled @UID_IN, unlike the
                // @COR_UID_IN used by most other statements, so this name must stay UID_IN.
                this._daoImpl.PopulateIDbDataParameter(dataParameters[4], "UID_IN", uid);
                this._daoImpl.AddRange(command, dataParameters);
                dataReader = command.ExecuteReader();
                // Each row becomes its own DTO through rsToDto, and the array keeps the rows in
                // the order the reader returns them. The statement has no ORDER BY, so that order
                // is whatever the database produces.
                while (dataReader.Read())
                {
                    Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto correctionSupplementFeeDto = new Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto();
                    correctionSupplementFeeDto = rsToDto(dataReader);
                    correctionSupplementFeeDtoList.Add(correctionSupplementFeeDto);
                }
            }
            catch (Exception exception)
            {
                // This is logged and wrapped the same way as get(), with the five filter values in
                // the Data brackets.
                this.logger.fatal("Exception in  CorrectionSupplementFeeDaoSql.getSupplementFeeDetail()" + "-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inParaMap) + "]" + exception.Message);
                throw new Exception("Exception @ CorrectionSupplementFeeDaoSql.getSupplementFeeDetail()" + "@" + exception.Message, exception);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            this.logger.debug("Exiting CorrectionSupplementFeeDaoSql.getSupplementFeeDetail()");
            // ToArray copies the collected DTOs into a new array to match the return type.
            return correctionSupplementFeeDtoList.ToArray();
        }

        /// <summary>
        /// This method use to convert a row of  CorrectionSupplementFee table to  Dto( Data Transfer Object.
        /// Return a   CorrectionSupplementFeeDto Object.
        /// returns object or null
        /// </summary>
        /// <param name="rs">result set object.</param>
        /// <returns>returns   CorrectionSupplementFeeDto Dto.</returns>
        public Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto rsToDto(IDataReader rs)
        {
            Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto dto = null;
            // A null reader gives a null result. A non-null reader is mapped without checking that
            // it is on a row, so the caller must already have called Read() and got true.
            if (rs != null)
            {
                // All fourteen table columns are read by name through the helper's typed getters,
                // so the query that produced the reader must return each of them, as the SELECT *
                // statements in this class do. How a NULL column value is converted is decided by
                // those getters.
                dto = new Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto();
                dto.setUid(this._daoImpl.getIntValue(rs, "COR_UID"));
                dto.setAccountNbr(this._daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                dto.setFltNbr(this._daoImpl.getShortValue(rs, "FL_NBR"));
                dto.setFltExpCcyy(this._daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                dto.setFltExpMm(this._daoImpl.getShortValue(rs, "FL_EXP_MM"));
                dto.setSuppNbr(this._daoImpl.getShortValue(rs, "SUP_NBR"));
                dto.setAdmFeeType(this._daoImpl.getStringValue(rs, "ADM_FEE_TYPE"));
                dto.setAdmFeeM(this._daoImpl.getDecimalValue(rs, "ADM_FEE_M"));
                dto.setlastUpdTs(this._daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                dto.setLastUpdUserid(this._daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                dto.setOriFeeM(this._daoImpl.getDecimalValue(rs, "ORI_FEE_M"));
                dto.setWaiveFlag(this._daoImpl.getStringValue(rs, "WAIVE_F"));
                // OfficeId and WorkStationId are set through properties rather than setter
                // methods. These two columns are the ones the inline mappings in the getSuppFee
                // overloads leave out.
                dto.OfficeId = this._daoImpl.getStringValue(rs, "OFFICE_ID");
                dto.WorkStationId = this._daoImpl.getStringValue(rs, "WORKSTATION_ID");
            }
            // Returns a new DTO for every non-null reader, so callers can keep each result without
            // it being overwritten by the next row.
            return dto;
        }

        /// <summary>
        /// This method use to delete   CorrectionSupplementFee table records.
        /// </summary>
        /// <param name="accountNbr">Contains account number</param>
        /// <param name="fltNbr">Contains fleet number</param>
        /// <param name="fltExpCcYy">Contains fleet expiry year</param>
        /// <param name="fltExpMm">Contains fleet expiry month</param>
        /// <param name="uid">Contains   CorrectionSupplementFee uid</param>
        public void deleteInitialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int uid)
        {
            this.logger.debug("Entering CorrectionSupplementFeeDaoSql.deleteInitialValues()");

            IDbConnection connection = null;
            IDbCommand command = null;
            // The uid is stored under the key COR_UID here, while the other methods use uid. This
            // only changes how the value is labelled in the log.
            Dictionary<string, Object> inParaMap = new Dictionary<string, Object>();
            inParaMap.Add("accountNbr", accountNbr);
            inParaMap.Add("fltNbr", fltNbr);
            inParaMap.Add("fltExpCcYy", fltExpCcYy);
            inParaMap.Add("fltExpMm", fltExpMm);
            inParaMap.Add("COR_UID", uid);
            try
            {
                connection = this._daoImpl.getDatabaseConnection();
                // SQL_DEL_COR_SUP_FEE_DETAILS has no SUP_NBR or ADM_FEE_TYPE condition. It removes
                // every row of this correction uid for the given account and fleet across all
                // supplements, the widest of the deletes here that are bound to a COR_UID.
                command = this._daoImpl.CreateIDbCommand(connection, SQL_DEL_COR_SUP_FEE_DETAILS);
                IDbDataParameter[] dataParameters = this._daoImpl.CreateIDbDataParameter(command, 5);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[0], "ACCOUNT_NBR_IN", accountNbr);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[1], "FL_NBR_IN", fltNbr);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[3], "FL_EXP_MM_IN", fltExpMm);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[4], "COR_UID_IN", uid);
                this._daoImpl.AddRange(command, dataParameters);
                // The row count is ignored, so zero matching rows is not treated as an error.
                command.ExecuteNonQuery();
                logger.debug("Exiting CorrectionSupplementFeeDaoSql.deleteInitialValues()");
            }
            catch (Exception exception)
            {
                // As in the other deletes, only the scalar inputs are logged.
                this.logger.fatal("Exception in  CorrectionSupplementFeeDaoSql.deleteInitialValues()" + "-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inParaMap) + "]" + exception.Message);
                throw new Exception("Exception @ CorrectionSupplementFeeDaoSql.deleteInitialValues()" + "@" + exception.Message, exception);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
        }

        /// <summary>queries to get Correction Supplement Fee table match with PK</summary>
        public Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto getSuppFee(
              int accountNumber,
              short fleetNumber,
              short fleetExpYear,
              short fleetExpMonth,
              short suppNo,
              String feeType)
        {
            logger.debug("Entering CorrectionSupplementFeeDaoSql.getSuppFee()");

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;

            // Stays null unless a row is found.
            Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto suppFeeDto = null;

            Dictionary<string, Object> inParaMap = new Dictionary<string, Object>();
            inParaMap.Add("accountNumber", accountNumber);
            inParaMap.Add("fleetNumber", fleetNumber);
            inParaMap.Add("fleetExpYear", fleetExpYear);
            inParaMap.Add("fleetExpMonth", fleetExpMonth);
            inParaMap.Add("suppNo", suppNo);
            inParaMap.Add("feeType", feeType);
            try
            {
                // SQL_GET_SUPP_FEE has no COR_UID condition, so the row found may belong to any
                // correction uid. When several correction uids match, only the first row the
                // reader returns is used.
                connection = this._daoImpl.getDatabaseConnection(); command = this._daoImpl.CreateIDbCommand(connection, SQL_GET_SUPP_FEE);
                IDbDataParameter[] dataParameters = this._daoImpl.CreateIDbDataParameter(command, 6);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[0], "ACCOUNT_NBR_IN", accountNumber);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[1], "FL_NBR_IN", fleetNumber);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[3], "FL_EXP_MM_IN", fleetExpMonth);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[4], "SUP_NBR_IN", suppNo);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[5], "ADM_FEE_TYPE_IN", feeType);
                this._daoImpl.AddRange(command, dataParameters);
                dataReader = command.ExecuteReader();

                if (dataReader.Read())
                {
                    // Columns are mapped inline rather than through rsToDto. Twelve fields are
                    // set, and OfficeId and WorkStationId keep whatever value the new DTO starts
                    // with.
                    suppFeeDto = new Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto();
                    suppFeeDto.setAccountNbr(this._daoImpl.getIntValue(dataReader, "ACCOUNT_NBR"));
                    suppFeeDto.setFltNbr(this._daoImpl.getShortValue(dataReader, "FL_NBR"));
                    suppFeeDto.setFltExpCcyy(this._daoImpl.getShortValue(dataReader, "FL_EXP_CCYY"));
                    suppFeeDto.setFltExpMm(this._daoImpl.getShortValue(dataReader, "FL_EXP_MM"));
                    suppFeeDto.setSuppNbr(this._daoImpl.getShortValue(dataReader, "SUP_NBR"));
                    suppFeeDto.setAdmFeeType(this._daoImpl.getStringValue(dataReader, "ADM_FEE_TYPE"));
                    suppFeeDto.setAdmFeeM(this._daoImpl.getDecimalValue(dataReader, "ADM_FEE_M"));
                    suppFeeDto.setlastUpdTs(this._daoImpl.getDateTimeValue(dataReader, "LAST_UPD_TS"));
                    suppFeeDto.setLastUpdUserid(this._daoImpl.getStringValue(dataReader, "LAST_UPD_USERID"));
                    // WaiveFlag is assigned through a property here, where rsToDto uses
                    // setWaiveFlag.
                    suppFeeDto.WaiveFlag = this._daoImpl.getStringValue(dataReader, "WAIVE_F");
                    suppFeeDto.setUid(this._daoImpl.getIntValue(dataReader, "COR_UID"));
                    suppFeeDto.setOriFeeM(this._daoImpl.getDecimalValue(dataReader, "ORI_FEE_M"));
                }
            }
            catch (DbException exception)
            {
                // Concatenating the exception calls its ToString, so the log line holds the
                // exception type, message and stack trace along with the parameter map. The
                // DbException branch and the general branch below do the same thing.
                this.logger.fatal("Exception in " + " CorrectionSupplementFeeDaoSql.getSuppFee() " + "-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inParaMap) + "] Exception @ " + exception);
                throw new Exception("Exception @ CorrectionSupplementFeeDaoSql.getSuppFee() @ " + exception.Message, exception);
            }
            catch (Exception exception)
            {
                this.logger.fatal("Exception in " + " CorrectionSupplementFeeDaoSql.getSuppFee() " + "-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inParaMap) + "] Exception @ " + exception);
                throw new Exception("Exception @ CorrectionSupplementFeeDaoSql.getSuppFee() @ " + exception.Message, exception);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting SuppFeeDaoDb2sp.getSuppFee()");
            return suppFeeDto;
        }

        /// <summary>queries to get Supplement Fee table match with PK</summary>
        public Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto getSuppFee(
              int accountNumber,
              short fleetNumber,
              short fleetExpYear,
              short fleetExpMonth,
              short suppNo,
              int uid,
              String feeType)
        {
            logger.debug("Entering CorrectionSupplementFeeDaoSql.getSuppFee()");

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;

            Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto suppFeeDto = null;

            Dictionary<string, Object> inParaMap = new Dictionary<string, Object>();
            inParaMap.Add("accountNumber", accountNumber);
            inParaMap.Add("fleetNumber", fleetNumber);
            inParaMap.Add("fleetExpYear", fleetExpYear);
            inParaMap.Add("fleetExpMonth", fleetExpMonth);
            inParaMap.Add("suppNo", suppNo);
            inParaMap.Add("feeType", feeType);
            inParaMap.Add("uid", uid);
            try
            {

                // SQL_GET_SUPP_FEE_WITH_UID adds a COR_UID = @UID_IN condition to the
                // SQL_GET_SUPP_FEE filters, so the seven values together form the full key.
                connection = this._daoImpl.getDatabaseConnection(); command = this._daoImpl.CreateIDbCommand(connection, SQL_GET_SUPP_FEE_WITH_UID);
                IDbDataParameter[] dataParameters = this._daoImpl.CreateIDbDataParameter(command, 7);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[0], "ACCOUNT_NBR_IN", accountNumber);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[1], "FL_NBR_IN", fleetNumber);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[3], "FL_EXP_MM_IN", fleetExpMonth);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[4], "SUP_NBR_IN", suppNo);
                // feeType fills slot 5 and uid fills slot 6, the reverse of their order in the
                // method signature. The names, not the slots, tie each value to the statement.
                this._daoImpl.PopulateIDbDataParameter(dataParameters[5], "ADM_FEE_TYPE_IN", feeType);
                // Named UID_IN to match the placeholder in SQL_GET_SUPP_FEE_WITH_UID.
                this._daoImpl.PopulateIDbDataParameter(dataParameters[6], "UID_IN", uid);
                this._daoImpl.AddRange(command, dataParameters);
                dataReader = command.ExecuteReader();

                if (dataReader.Read())
                {
                    // Ten fields are set. WAIVE_F, ORI_FEE_M, OFFICE_ID and WORKSTATION_ID are not
                    // copied even though SELECT * returns them, so a caller that needs those
                    // columns for the full key can use get(), which maps through rsToDto.
                    suppFeeDto = new Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto();
                    suppFeeDto.setAccountNbr(this._daoImpl.getIntValue(dataReader, "ACCOUNT_NBR"));
                    suppFeeDto.setFltNbr(this._daoImpl.getShortValue(dataReader, "FL_NBR"));
                    suppFeeDto.setFltExpCcyy(this._daoImpl.getShortValue(dataReader, "FL_EXP_CCYY"));
                    suppFeeDto.setFltExpMm(this._daoImpl.getShortValue(dataReader, "FL_EXP_MM"));
                    suppFeeDto.setSuppNbr(this._daoImpl.getShortValue(dataReader, "SUP_NBR"));
                    suppFeeDto.setAdmFeeType(this._daoImpl.getStringValue(dataReader, "ADM_FEE_TYPE"));
                    suppFeeDto.setAdmFeeM(this._daoImpl.getDecimalValue(dataReader, "ADM_FEE_M"));
                    suppFeeDto.setlastUpdTs(this._daoImpl.getDateTimeValue(dataReader, "LAST_UPD_TS"));
                    suppFeeDto.setLastUpdUserid(this._daoImpl.getStringValue(dataReader, "LAST_UPD_USERID"));
                    suppFeeDto.setUid(this._daoImpl.getIntValue(dataReader, "COR_UID"));
                }
            }
            catch (DbException exception)
            {
                // Logged and wrapped as in the six-argument overload, with the uid included in the
                // map.
                this.logger.fatal("Exception in " + " CorrectionSupplementFeeDaoSql.getSuppFee() " + "-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inParaMap) + "] Exception @ " + exception);
                throw new Exception("Exception @ CorrectionSupplementFeeDaoSql.getSuppFee() @ " + exception.Message, exception);
            }
            catch (Exception exception)
            {
                this.logger.fatal("Exception in " + " CorrectionSupplementFeeDaoSql.getSuppFee() " + "-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inParaMap) + "] Exception @ " + exception);
                throw new Exception("Exception @ CorrectionSupplementFeeDaoSql.getSuppFee() @ " + exception.Message, exception);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting CorrectionSupplementFeeDaoSql.getSuppFee()");
            return suppFeeDto;
        }

        /// <summary>queries to get Supplement Fee table match with PK</summary>
        public Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto[] getSuppFeeFor(
              int accountNumber,
              short fleetNumber,
              short fleetExpYear,
              short fleetExpMonth,
              short suppNo,
              int corUid)
        {
            logger.debug("Entering CorrectionSupplementFeeDaoSql.getSuppFeeFor()");

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            List<Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto> correctionSupplementFeeDtoList = new List<Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto>();
            // The map only feeds the log line in the two catch blocks.
            Dictionary<string, Object> inParaMap = new Dictionary<string, Object>();
            inParaMap.Add("accountNumber", accountNumber);
            inParaMap.Add("fleetNumber", fleetNumber);
            inParaMap.Add("fleetExpYear", fleetExpYear);
            inParaMap.Add("fleetExpMonth", fleetExpMonth);
            inParaMap.Add("suppNo", suppNo);
            try
            {
                // SQL_GET_SUPP_FEE_FOR filters on account, fleet, the expiry columns, supplement
                // number and COR_UID but not on fee type, so rows for several fee types of one
                // supplement can come back.
                connection = this._daoImpl.getDatabaseConnection(); command = this._daoImpl.CreateIDbCommand(connection, SQL_GET_SUPP_FEE_FOR);
                IDbDataParameter[] dataParameters = this._daoImpl.CreateIDbDataParameter(command, 6);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[0], "ACCOUNT_NBR_IN", accountNumber);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[1], "FL_NBR_IN", fleetNumber);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[3], "FL_EXP_MM_IN", fleetExpMonth);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[4], "SUP_NBR_IN", suppNo);
                // The value passed as corUid is bound to the @COR_UID_IN placeholder.
                this._daoImpl.PopulateIDbDataParameter(dataParameters[5], "COR_UID_IN", corUid);
                this._daoImpl.AddRange(command, dataParameters);
                dataReader = command.ExecuteReader();

                // Each row gives a DTO with nine fields: account, fleet number, the two expiry
                // columns, supplement number, fee type, fee amount, waive flag and workstation id.
                // The correction uid, timestamp, user id, original fee and office id are not set.
                while (dataReader.Read())
                {
                    Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto correctionSupplementFeeDto = new Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto();
                    correctionSupplementFeeDto.setAccountNbr(this._daoImpl.getIntValue(dataReader, "ACCOUNT_NBR"));
                    correctionSupplementFeeDto.setFltNbr(this._daoImpl.getShortValue(dataReader, "FL_NBR"));
                    correctionSupplementFeeDto.setFltExpCcyy(this._daoImpl.getShortValue(dataReader, "FL_EXP_CCYY"));
                    correctionSupplementFeeDto.setFltExpMm(this._daoImpl.getShortValue(dataReader, "FL_EXP_MM"));
                    correctionSupplementFeeDto.setSuppNbr(this._daoImpl.getShortValue(dataReader, "SUP_NBR"));
                    correctionSupplementFeeDto.setAdmFeeType(this._daoImpl.getStringValue(dataReader, "ADM_FEE_TYPE"));
                    correctionSupplementFeeDto.setAdmFeeM(this._daoImpl.getDecimalValue(dataReader, "ADM_FEE_M"));
                    correctionSupplementFeeDto.setWaiveFlag(this._daoImpl.getStringValue(dataReader, "WAIVE_F"));
                    correctionSupplementFeeDto.WorkStationId = this._daoImpl.getStringValue(dataReader, "WORKSTATION_ID");
                    correctionSupplementFeeDtoList.Add(correctionSupplementFeeDto);
                }
            }
            catch (DbException exception)
            {
                this.logger.fatal("Exception in " + " CorrectionSupplementFeeDaoSql.getSuppFeeFor() " + "-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inParaMap) + "] Exception @ " + exception);
                throw new Exception("Exception @ CorrectionSupplementFeeDaoSql.getSuppFeeFor() @ " + exception.Message, exception);
            }
            catch (Exception exception)
            {
                this.logger.fatal("Exception in " + " CorrectionSupplementFeeDaoSql.getSuppFeeFor() " + "-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inParaMap) + "] Exception @ " + exception);
                throw new Exception("Exception @ CorrectionSupplementFeeDaoSql.getSuppFeeFor() @ " + exception.Message, exception);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting CorrectionSupplementFeeDaoSql.getSuppFeeFor()");
            // Returns an empty array, not null, when nothing matches.
            return correctionSupplementFeeDtoList.ToArray();
        }

        /// <summary>queries to get Supplement Fee table match with PK</summary>
        public Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto[] getSuppFeeFor(
              int accountNumber,
              short fleetNumber,
              short fleetExpYear,
              short fleetExpMonth,
              int corUid)
        {
            logger.debug("Entering CorrectionSupplementFeeDaoSql.getSuppFeeFor()");

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            List<Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto> correctionSupplementFeeDtoList = new List<Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto>();
            Dictionary<string, Object> inParaMap = new Dictionary<string, Object>();
            inParaMap.Add("accountNumber", accountNumber);
            inParaMap.Add("fleetNumber", fleetNumber);
            inParaMap.Add("fleetExpYear", fleetExpYear);
            inParaMap.Add("fleetExpMonth", fleetExpMonth);
            try
            {
                // SQL_GET_SUPP_FEE_FOR1 drops the SUP_NBR condition and returns rows of every
                // supplement recorded under this COR_UID for the account and fleet.
                connection = this._daoImpl.getDatabaseConnection(); command = this._daoImpl.CreateIDbCommand(connection, SQL_GET_SUPP_FEE_FOR1);
                IDbDataParameter[] dataParameters = this._daoImpl.CreateIDbDataParameter(command, 5);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[0], "ACCOUNT_NBR_IN", accountNumber);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[1], "FL_NBR_IN", fleetNumber);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[3], "FL_EXP_MM_IN", fleetExpMonth);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[4], "COR_UID_IN", corUid);
                this._daoImpl.AddRange(command, dataParameters);
                dataReader = command.ExecuteReader();

                // Seven fields are mapped for each row: account, fleet number, the two expiry
                // columns, fee type, fee amount and workstation id.
                while (dataReader.Read())
                {
                    Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto correctionSupplementFeeDto = new Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto();
                    correctionSupplementFeeDto.setAccountNbr(this._daoImpl.getIntValue(dataReader, "ACCOUNT_NBR"));
                    correctionSupplementFeeDto.setFltNbr(this._daoImpl.getShortValue(dataReader, "FL_NBR"));
                    correctionSupplementFeeDto.setFltExpCcyy(this._daoImpl.getShortValue(dataReader, "FL_EXP_CCYY"));
                    correctionSupplementFeeDto.setFltExpMm(this._daoImpl.getShortValue(dataReader, "FL_EXP_MM"));
                    correctionSupplementFeeDto.setAdmFeeType(this._daoImpl.getStringValue(dataReader, "ADM_FEE_TYPE"));
                    correctionSupplementFeeDto.setAdmFeeM(this._daoImpl.getDecimalValue(dataReader, "ADM_FEE_M"));
                    correctionSupplementFeeDto.WorkStationId = this._daoImpl.getStringValue(dataReader, "WORKSTATION_ID");
                    correctionSupplementFeeDtoList.Add(correctionSupplementFeeDto);
                }
            }
            catch (DbException exception)
            {
                this.logger.fatal("Exception in " + " CorrectionSupplementFeeDaoSql.getSuppFeeFor() " + "-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inParaMap) + "] Exception @ " + exception);
                throw new Exception("Exception @ CorrectionSupplementFeeDaoSql.getSuppFeeFor() @ " + exception.Message, exception);
            }
            catch (Exception exception)
            {
                this.logger.fatal("Exception in " + " CorrectionSupplementFeeDaoSql.getSuppFeeFor() " + "-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inParaMap) + "] Exception @ " + exception);
                throw new Exception("Exception @ CorrectionSupplementFeeDaoSql.getSuppFeeFor() @ " + exception.Message, exception);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting CorrectionSupplementFeeDaoSql.getSuppFeeFor()");
            // Returns an empty array, not null, when nothing matches.
            return correctionSupplementFeeDtoList.ToArray();
        }

        /// <summary>queries to delete from Supplement Fee all rows match with PK</summary>
        public int deleteAllSupplementFee(
              int accountNumber,
              short fleetNumber,
              short fleetExpYear,
              short fleetExpMonth,
              short suppNo)
        {
            logger.debug("Entering at CorrectionSupplementFeeDaoSql.deleteAllSupplementFee()");
            // Carries the ExecuteNonQuery row count back to the caller. It stays 0 when nothing
            // matched.
            int result = 0;

            IDbConnection connection = null;
            IDbCommand command = null;
            Dictionary<string, Object> inParaMap = new Dictionary<string, Object>();
            inParaMap.Add("accountNumber", accountNumber);
            inParaMap.Add("fleetNumber", fleetNumber);
            inParaMap.Add("fleetExpYear", fleetExpYear);
            inParaMap.Add("fleetExpMonth", fleetExpMonth);
            inParaMap.Add("suppNo", suppNo);
            try
            {
                connection = this._daoImpl.getDatabaseConnection();
                // DELETE_ALL_SUPP_FEE_SQL has no COR_UID or ADM_FEE_TYPE condition, so it removes
                // the supplement's rows for every correction uid and fee type. For example, one
                // row under COR_UID 1 and one under COR_UID 2, both for supplement 3 of the same
                // fleet, are both deleted, and result becomes 2.
                command = this._daoImpl.CreateIDbCommand(connection, DELETE_ALL_SUPP_FEE_SQL);
                IDbDataParameter[] dataParameters = this._daoImpl.CreateIDbDataParameter(command, 5);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[0], "ACCOUNT_NBR_IN", accountNumber);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[1], "FL_NBR_IN", fleetNumber);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[3], "FL_EXP_MM_IN", fleetExpMonth);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[4], "SUP_NBR_IN", suppNo);
                this._daoImpl.AddRange(command, dataParameters);
                // The count is read here, after the delete completes, and returned below.
                result = command.ExecuteNonQuery();
            }
            catch (DbException exception)
            {
                this.logger.fatal("Exception in " + " CorrectionSupplementFeeDaoSql.deleteAllSupplementFee() " + "-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inParaMap) + "] Exception @ " + exception);
                throw new Exception("Exception @ CorrectionSupplementFeeDaoSql.deleteAllSupplementFee() @ " + exception.Message, exception);
            }
            catch (Exception exception)
            {
                // This branch logs only the parameters, not the exception text. The cause still
                // travels in the wrapped exception's message and InnerException.
                this.logger.fatal("Exception occured at CorrectionSupplementFeeDaoSql.deleteAllSupplementFee()" + "-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inParaMap) + "]");
                throw new Exception("Exception @ CorrectionSupplementFeeDaoSql.deleteAllSupplementFee() @ " + exception.Message, exception);
            }
            finally
            {
                // The command is disposed and the connection is closed in this method.
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            // Reached only when the delete succeeded, because both catch blocks rethrow.
            logger.debug("Exiting from CorrectionSupplementFeeDaoSql.deleteAllSupplementFee()");
            return result;
        }

        /// <summary>
        /// Query to get Supplement Fee table match with ADM_FEE_TYPE.
        /// Will use in Audit staff report.
        /// </summary>
        /// <param name="admFeeType">String admFeeType</param>
        /// <param name="fromDate">DateTime fromDate</param>
        /// <param name="toDate">DateTime toDate</param>
        /// <returns>decimal amt of given type</returns>
        public decimal getAuditSuppFeeByFeeType(String admFeeType,
            DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering CorrectionSupplementFeeDaoSql.getAuditSuppFeeByFeeType()");
            // Stays 0 only if the reader yields no row at all.
            decimal amt = 0M;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;

            try
            {
                connection = this._daoImpl.getDatabaseConnection();
                // SQL_GET_SUPP_FEE_BY_TYPE sums ADM_FEE_M over all rows of the given fee type
                // whose LAST_UPD_TS falls in the half-open range from fromDate, inclusive, to
                // toDate, exclusive, across every account and correction.
                command = this._daoImpl.CreateIDbCommand(connection, SQL_GET_SUPP_FEE_BY_TYPE);
                // The parameter names here are ADM_FEE_TYPE, FROMDATE and TODATE, with no _IN
                // suffix, to match this statement's placeholders.
                IDbDataParameter[] dataParameters = this._daoImpl.CreateIDbDataParameter(command, 3);
                int paraCnt = 0;
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++],
                    "ADM_FEE_TYPE", admFeeType);
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++],
                    "FROMDATE", fromDate);
                // Because toDate is exclusive, passing midnight of the day after the last wanted
                // day covers that whole day. Ranges that share a boundary count each row only
                // once.
                this._daoImpl.PopulateIDbDataParameter(dataParameters[paraCnt++],
                  "TODATE", toDate);
                this._daoImpl.AddRange(command, dataParameters);

                dataReader = command.ExecuteReader();
                // A SUM without GROUP BY returns exactly one row even when nothing matches, with a
                // NULL total in that case. This branch is therefore taken, and the result then
                // depends on how getDecimalValue treats NULL.
                if (dataReader.Read())
                {
                    // AMT is the alias given to the SUM in the statement.
                    amt = this._daoImpl.getDecimalValue(dataReader, "AMT");
                }
            }
            catch (Exception ex)
            {
                // Unlike the other methods, no inputs are logged here, only the exception's
                // ToString text.
                logger.fatal("Exception in CorrectionSupplementFeeDaoSql.getAuditSuppFeeByFeeType():"
                    + ex);
                throw new Exception("Exception in CorrectionSupplementFeeDaoSql.getAuditSuppFeeByFeeType():"
                    + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                // Each resource is released under its own null check, so a failure at any stage
                // still reaches the connection close.
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting CorrectionSupplementFeeDaoSql.getAuditSuppFeeByFeeType()");
            return amt;
        }

        #region static variables
        /// <summary>
        /// Every statement targets MCS_IR_COR_SUP_FEE, prefixed with the schema held in
        /// SCHEMA_TRANS. These static strings are built once for the type and shared by all
        /// instances. The verbatim @ strings keep the line breaks and padding, which the database
        /// ignores.
        /// </summary>
        private static string SQL_IN_COR_SUP_FEE = " INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_COR_SUP_FEE 
                            (
                             COR_UID,
                             ACCOUNT_NBR,                               
                             FL_NBR,                                    
                             FL_EXP_CCYY,                               
                             FL_EXP_MM,                                 
                             SUP_NBR,                                   
                             ADM_FEE_TYPE,                              
                             ADM_FEE_M,                                 
                             LAST_UPD_TS,                               
                             LAST_UPD_USERID,
                             WAIVE_F,
                             ORI_FEE_M,
                             OFFICE_ID,WORKSTATION_ID)
                    VALUES  ( @COR_UID_IN,
				@ACCOUNT_NBR_IN,
				@FL_NBR_IN,
				@FL_EXP_CCYY_IN,
				@FL_EXP_MM_IN,
				@SUP_NBR_IN,
				@ADM_FEE_TYPE_IN,
				@ADM_FEE_M_IN,
				@LAST_UPD_TS_IN,
				@LAST_UPD_USERID_IN,
				@WAIVE_F_IN,
				@ORI_FEE_M_IN,
				@OFFICE_ID_IN, @WORKSTATION_ID)";

        /// <summary>
        /// Only the seven non-key columns change, and the other seven form the WHERE clause. A
        /// changed key value in the DTO therefore selects a different row rather than rewriting the
        /// key.
        /// </summary>
        private static string SQL_UP_COR_SUP_FEE = " UPDATE " + SCHEMA_TRANS + @".MCS_IR_COR_SUP_FEE 
                        SET                                       
                            ADM_FEE_M= @ADM_FEE_M_IN,                  
                            LAST_UPD_TS= @LAST_UPD_TS_IN,              
                            LAST_UPD_USERID= @LAST_UPD_USERID_IN,
                            WAIVE_F= @WAIVE_F_IN,
                            ORI_FEE_M= @ORI_FEE_M_IN,
                            OFFICE_ID= @OFFICE_ID_IN,WORKSTATION_ID= @WORKSTATION_ID       
                            WHERE COR_UID = @COR_UID_IN
                                    AND ACCOUNT_NBR= @ACCOUNT_NBR_IN        
                                    AND FL_NBR= @FL_NBR_IN             
                                    AND FL_EXP_CCYY= @FL_EXP_CCYY_IN   
                                    AND FL_EXP_MM= @FL_EXP_MM_IN       
                                    AND SUP_NBR= @SUP_NBR_IN           
                                    AND ADM_FEE_TYPE= @ADM_FEE_TYPE_IN ";

        /// <summary>
        /// Matches on all seven key columns. It is used by delete().
        /// </summary>
        private static string SQL_DEL_COR_SUP_FEE = " DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_SUP_FEE 
                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                     AND FL_NBR = @FL_NBR_IN  
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                     And FL_EXP_MM = @FL_EXP_MM_IN  
                     AND COR_UID = @COR_UID_IN  
                     AND SUP_NBR = @SUP_NBR_IN  
                     AND ADM_FEE_TYPE = @ADM_FEE_TYPE_IN ";

        /// <summary>
        /// The same as SQL_DEL_COR_SUP_FEE without the ADM_FEE_TYPE condition. It is used by
        /// deleteAllCorSupplementFee().
        /// </summary>
        private static string SQL_DEL_ALL_COR_SUP_FEE = " DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_SUP_FEE 
                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                     AND FL_NBR = @FL_NBR_IN  
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                     And FL_EXP_MM = @FL_EXP_MM_IN  
                     AND COR_UID = @COR_UID_IN  
                     AND SUP_NBR = @SUP_NBR_IN ";

        /// <summary>
        /// SELECT * supplies all fourteen columns that rsToDto reads. It is used by get().
        /// </summary>
        private static string SQL_GET_COR_SUP_ADM_FEE = " SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_SUP_FEE 
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
             AND FL_NBR = @FL_NBR_IN  
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
             And FL_EXP_MM = @FL_EXP_MM_IN  
             AND COR_UID = @COR_UID_IN  
             AND SUP_NBR = @SUP_NBR_IN  
             AND ADM_FEE_TYPE = @ADM_FEE_TYPE_IN ";

        private static string SQL_GET_COR_SUP_FEE = " SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_SUP_FEE 
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
             AND FL_NBR = @FL_NBR_IN  
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
             And FL_EXP_MM = @FL_EXP_MM_IN  
             AND COR_UID = @UID_IN ";


        /// <summary>
        /// Matches on account, fleet number, the two expiry columns and COR_UID only. It is used by
        /// deleteInitialValues().
        /// </summary>
        private static string SQL_DEL_COR_SUP_FEE_DETAILS = " DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_SUP_FEE 
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
             AND FL_NBR = @FL_NBR_IN  
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
             AND FL_EXP_MM = @FL_EXP_MM_IN  
             AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Six conditions with no COR_UID. It is used by the six-argument getSuppFee().
        /// </summary>
        private static string SQL_GET_SUPP_FEE = " SELECT * " +
          " FROM " + SCHEMA_TRANS + @".MCS_IR_COR_SUP_FEE  
          WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
              AND FL_NBR = @FL_NBR_IN  
              AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
              AND FL_EXP_MM = @FL_EXP_MM_IN  
              AND SUP_NBR = @SUP_NBR_IN  
              AND ADM_FEE_TYPE= @ADM_FEE_TYPE_IN ";

        private static string SQL_GET_SUPP_FEE_WITH_UID = " SELECT * " +
          " FROM " + SCHEMA_TRANS + @".MCS_IR_COR_SUP_FEE 
          WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
              AND FL_NBR = @FL_NBR_IN  
              AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
              AND FL_EXP_MM = @FL_EXP_MM_IN  
              AND SUP_NBR = @SUP_NBR_IN  
              AND ADM_FEE_TYPE= @ADM_FEE_TYPE_IN  
            AND COR_UID= @UID_IN";
        /// <summary>
        /// No ADM_FEE_TYPE condition. It is used by the six-argument getSuppFeeFor().
        /// </summary>
        private static string SQL_GET_SUPP_FEE_FOR = " SELECT * " +
        " FROM " + SCHEMA_TRANS + @".MCS_IR_COR_SUP_FEE  
        WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
           AND FL_NBR = @FL_NBR_IN  
           AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
           AND FL_EXP_MM = @FL_EXP_MM_IN  
           AND SUP_NBR = @SUP_NBR_IN  
           AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// No SUP_NBR or ADM_FEE_TYPE condition. It is used by the five-argument getSuppFeeFor().
        /// </summary>
        private static string SQL_GET_SUPP_FEE_FOR1 = " SELECT * " +
        " FROM " + SCHEMA_TRANS + @".MCS_IR_COR_SUP_FEE  
        WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
           AND FL_NBR = @FL_NBR_IN  
           AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
           AND FL_EXP_MM = @FL_EXP_MM_IN 
           AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// No COR_UID or ADM_FEE_TYPE condition, so it can delete rows across several corrections.
        /// It is used by deleteAllSupplementFee().
        /// </summary>
        private static String DELETE_ALL_SUPP_FEE_SQL =
          " DELETE " +
                  " FROM  " + SCHEMA_TRANS + @".MCS_IR_COR_SUP_FEE   
                  WHERE ACCOUNT_NBR= @ACCOUNT_NBR_IN     
                     AND FL_NBR= @FL_NBR_IN              
                     AND FL_EXP_CCYY= @FL_EXP_CCYY_IN    
                     AND FL_EXP_MM= @FL_EXP_MM_IN        
                     AND SUP_NBR= @SUP_NBR_IN";

        /// <summary>
        /// Sums a single fee type over the whole table within a timestamp range, giving one AMT
        /// value. It is used by getAuditSuppFeeByFeeType().
        /// </summary>
        private static String SQL_GET_SUPP_FEE_BY_TYPE =
            @"SELECT Sum(ADM_FEE_M) AMT
                 FROM " + SCHEMA_TRANS + @".MCS_IR_COR_SUP_FEE
                    WHERE  ADM_FEE_TYPE = @ADM_FEE_TYPE
                          AND LAST_UPD_TS >= @FROMDATE
                          AND LAST_UPD_TS < @TODATE";
        #endregion
    }
}
