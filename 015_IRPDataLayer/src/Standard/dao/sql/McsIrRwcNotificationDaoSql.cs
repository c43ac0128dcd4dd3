/*
 * Reads and writes rows of the MCS_IR_RWC_NOTIFICATION table through an injected IDao, which
 * supplies connections, commands, parameters and typed column readers. Each public method opens
 * its own connection, fills a parameter array slot by slot in a fixed order, runs one statement
 * and, in its finally block, disposes the command and closes any reader and the connection. Rows
 * are addressed either by UID or by a supplement key of account, fleet number, fleet expiry year
 * and month and supplement number, optionally narrowed by module. Failures are logged with the
 * inputs and rethrown as DaoException wrapping the original exception, and the DTO-returning reads
 * map rows through rsToDto.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao.Sql
{
	/// <summary>
	/// Description:	This class is used to connect to the database to perform database activities.
	/// </summary>
    public class McsIrRwcNotificationDaoSql : BasicDao, McsIrRwcNotificationDao
	{

        /// <summary>
        /// Keeps the IDao used by every query below; the constructor does no database work.
        /// </summary>
        public McsIrRwcNotificationDaoSql(IDao daoImpl)
		{
			// _daoImpl, logger and _isInitialized are not declared in this class, so they are
			// members inherited from BasicDao.
			this._daoImpl = daoImpl;
			logger = new AppLogger(typeof(McsIrRwcNotificationDaoSql));
			_isInitialized = true;
		}

        /// <summary>
        /// Ten columns and ten placeholders; UID, LAST_UPD_TS and LAST_UPD_USERID are left out, so
        /// those columns get whatever the table supplies on insert. SCHEMA is concatenated into the
        /// text once, when the static field is initialised.
        /// </summary>
        private static readonly string SQL_INSERT_MCS_IR_RWC_NOTIFICATION = "Insert into " + BasicDao.SCHEMA + @".MCS_IR_RWC_NOTIFICATION
            (ACCOUNT_NBR,
             CREATE_TS,
             CREATE_USERID,
             FL_EXP_CCYY,
             FL_EXP_MM,
             FL_NBR,
             MODULE,
             NOTIFICATION_TXT,
             SUP_NBR,
             WORKSTATION_ID)
            values
            (@ACCOUNT_NBR,
             @CREATE_TS,
             @CREATE_USERID,
             @FL_EXP_CCYY,
             @FL_EXP_MM,
             @FL_NBR,
             @MODULE,
             @NOTIFICATION_TXT,
             @SUP_NBR,
             @WORKSTATION_ID)";

        /// <summary>
        /// Selects every column, so the result carries all columns rsToDto reads;
        /// getMcsIrRwcNotificationDto maps only the first row returned.
        /// </summary>
        private static readonly string SQL_GET_MCS_IR_RWC_NOTIFICATION = "Select * from " + BasicDao.SCHEMA + @".MCS_IR_RWC_NOTIFICATION
            where UID = @UID";

		private static readonly string SQL_GET_MCS_IR_RWC_NOTIFICATION_DTO_BY_SUP = "WITH CTE AS (" +
            @"
            SELECT  *
                   ,row_number() OVER(PARTITION BY ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, module, NOTIFICATION_TXT ORDER BY uid desc) AS row_num
            FROM     " + BasicDao.SCHEMA + @".MCS_IR_RWC_NOTIFICATION
                    where ACCOUNT_NBR = @ACCOUNT_NBR
	                    and FL_NBR = @FL_NBR
	                    and FL_EXP_CCYY = @FL_EXP_CCYY
	                    and FL_EXP_MM =  @FL_EXP_MM
	                    and SUP_NBR = @SUP_NBR
        )
        SELECT  *
        FROM    cte
        WHERE   row_num = 1";

        /// <summary>
        /// Returns UIDs for the supplement key without the duplicate collapsing of the query above,
        /// so identical notifications each contribute their own UID.
        /// </summary>
        private static readonly string SQL_GET_MCS_IR_RWC_NOTIFICATION_UID = "Select UID from " + BasicDao.SCHEMA + @".MCS_IR_RWC_NOTIFICATION
            where ACCOUNT_NBR = @ACCOUNT_NBR
	            and FL_NBR = @FL_NBR
	            and FL_EXP_CCYY = @FL_EXP_CCYY
	            and FL_EXP_MM = @FL_EXP_MM
	            and SUP_NBR = @SUP_NBR";

        /// <summary>
        /// Only the two last-update columns are written; every other column of the row, including
        /// the notification text, keeps its stored value whatever the DTO holds.
        /// </summary>
        private static readonly string SQL_UPDATE_MCS_IR_RWC_NOTIFICATION = "Update " + BasicDao.SCHEMA + @".MCS_IR_RWC_NOTIFICATION
            set LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID
            where UID = @UID
";

		private static readonly string SQL_DELETE_MCS_IR_RWC_NOTIFICATION = "Delete from " + BasicDao.SCHEMA + @".MCS_IR_RWC_NOTIFICATION
            where UID = @UID";

		/// <summary>
		/// Removes every notification of the supplement key; the caller can append a MODULE
		/// condition to limit it to one module.
		/// </summary>
		private static readonly string SQL_DELETE_MCS_IR_RWC_NOTIFICATION_BY_SUPPLEMENT = "Delete from " + BasicDao.SCHEMA + @".MCS_IR_RWC_NOTIFICATION
            where ACCOUNT_NBR = @ACCOUNT_NBR
	            and FL_NBR = @FL_NBR
	            and FL_EXP_CCYY = @FL_EXP_CCYY
	            and FL_EXP_MM = @FL_EXP_MM
	            and SUP_NBR = @SUP_NBR";

        /// <summary>
        /// Inserts one notification from the DTO's ten mapped fields; nothing is returned, so the
        /// UID of the new row is not reported to the caller.
        /// </summary>
        public void insertMcsIrRwcNotificationDto(McsIrRwcNotificationDto mcsIrRwcNotificationDto)
		{
			logger.debug("Entering McsIrRwcNotificationDaoSql.InsertMcsIrRwcNotificationDto()");

			// Declared outside the try so the finally block can release them; they stay null if
			// acquisition fails partway.
			IDbConnection conn = null; IDbCommand cmd=null; 
			try
			{
				conn			= _daoImpl.getDatabaseConnection();
				cmd 			= _daoImpl.CreateIDbCommand( conn,SQL_INSERT_MCS_IR_RWC_NOTIFICATION );
				// The array size must equal the number of PopulateIDbDataParameter calls below,
				// since i++ walks the slots in order; adding a column means raising this count and
				// adding both the column and its placeholder to the SQL text.
				IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter( cmd, 10 );
				int i = 0;

				// Each call gives one slot the name of an @ placeholder in the insert text
				// together with the DTO value to bind.
				_daoImpl.PopulateIDbDataParameter( parms[i++], "ACCOUNT_NBR", mcsIrRwcNotificationDto.AccountNbr );
				_daoImpl.PopulateIDbDataParameter( parms[i++], "CREATE_TS", mcsIrRwcNotificationDto.CreateTs );
				_daoImpl.PopulateIDbDataParameter( parms[i++], "CREATE_USERID", mcsIrRwcNotificationDto.CreateUserid );
				_daoImpl.PopulateIDbDataParameter( parms[i++], "FL_EXP_CCYY", mcsIrRwcNotificationDto.FlExpCcyy );
				_daoImpl.PopulateIDbDataParameter( parms[i++], "FL_EXP_MM", mcsIrRwcNotificationDto.FlExpMm );
				_daoImpl.PopulateIDbDataParameter( parms[i++], "FL_NBR", mcsIrRwcNotificationDto.FlNbr );
				_daoImpl.PopulateIDbDataParameter( parms[i++], "MODULE", mcsIrRwcNotificationDto.Module );
				_daoImpl.PopulateIDbDataParameter( parms[i++], "NOTIFICATION_TXT", mcsIrRwcNotificationDto.NotificationTxt );
				_daoImpl.PopulateIDbDataParameter( parms[i++], "SUP_NBR", mcsIrRwcNotificationDto.SupNbr );
				_daoImpl.PopulateIDbDataParameter( parms[i++], "WORKSTATION_ID", mcsIrRwcNotificationDto.WorkstationId );

                // The parameters are attached to the command only here, after every slot has been
                // filled.
                _daoImpl.AddRange(cmd, parms);

                // The affected-row count is discarded.
                cmd.ExecuteNonQuery();
			}
			catch (Exception exp)
			{
				// The log line carries the DTO's values through SerializationUtil.InvokeMethods so
				// the failing input can be traced; the rethrown DaoException keeps the original
				// exception as its inner exception.
				logger.fatal ("Exception in McsIrRwcNotificationDaoSql.InsertMcsIrRwcNotificationDto()" + "-Data[" 
					+ SerializationUtil.InvokeMethods(mcsIrRwcNotificationDto) +"]:" + exp.Message);
                throw new DaoException("Exception in McsIrRwcNotificationDaoSql.InsertMcsIrRwcNotificationDto():" 
                    + exp.Message, exp);
			}
			finally
			{
				// Runs on success and failure alike; the null checks cover a failure before the
				// command or connection existed.
				if (cmd != null ) cmd.Dispose();
				if (conn != null) conn.Close();
			}

			// Reached only on success, because the catch block always rethrows.
			logger.debug("Exiting McsIrRwcNotificationDaoSql.InsertMcsIrRwcNotificationDto()");
		}

        /// <summary>
        /// Returns the notification with the given UID, or null when no row matches; dataMap exists
        /// only to describe the input in the failure log.
        /// </summary>
        public McsIrRwcNotificationDto getMcsIrRwcNotificationDto(int uid)
		{
			logger.debug("Entering McsIrRwcNotificationDaoSql.GetMcsIrRwcNotificationDto()");

			Dictionary<string,object> dataMap = new Dictionary<string,object>();

			dataMap.Add("uid",uid);

            McsIrRwcNotificationDto mcsIrRwcNotificationDto = null;

			// The reader is declared here as well so the finally block can close it whether or not
			// ExecuteReader was reached.
			IDbConnection conn = null; IDbCommand cmd=null; IDataReader dr=null;
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand( conn,SQL_GET_MCS_IR_RWC_NOTIFICATION );
				IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter( cmd, 1 );
				int i = 0;

				_daoImpl.PopulateIDbDataParameter( parms[i++], "UID", uid );

                _daoImpl.AddRange(cmd, parms);

                dr = cmd.ExecuteReader();
				// Only the first row is mapped; any further rows are ignored.
				if ( dr.Read() )
				{
					mcsIrRwcNotificationDto = rsToDto(dr);
				}

			}
			catch(Exception exp)
			{
				logger.fatal ("Exception in McsIrRwcNotificationDaoSql.GetMcsIrRwcNotificationDto()" + "-Data[" 
					+ SerializationUtil.GiveStringOfParas(dataMap) + "]:" + exp.Message);
                // Wrapping gives callers a single exception type, DaoException, for every data
                // failure in this class, with the cause kept as the inner exception.
                throw new DaoException("Exception in McsIrRwcNotificationDaoSql.GetMcsIrRwcNotificationDto():" 
                    + exp.Message, exp);
			}
			finally
			{
				if (cmd != null ) cmd.Dispose();
				if (dr != null) dr.Close();
				if ( conn != null ) conn.Close();
			}

			logger.debug("Exiting McsIrRwcNotificationDaoSql.GetMcsIrRwcNotificationDto()");

			return mcsIrRwcNotificationDto;
        }

        /// <summary>
        /// Returns the de-duplicated notifications of one supplement, ordered by LAST_UPD_TS and
        /// then UID, optionally only those of one module; the list is empty rather than null when
        /// nothing matches.
        /// </summary>
        public List<McsIrRwcNotificationDto> getMcsIrRwcNotificationDtoBySupplement(int AccountNbr, short flNbr, short flExpCcyy, short flExpMm, short supNbr, string module = null)
        {
            logger.debug("Entering McsIrRwcNotificationDaoSql.GetMcsIrRwcNotificationDto()");

            Dictionary<string, object> dataMap = new Dictionary<string, object>();

            dataMap.Add("AccountNbr", AccountNbr);
            dataMap.Add("flNbr", flNbr);
            dataMap.Add("flExpCcyy", flExpCcyy);
            dataMap.Add("flExpMm", flExpMm);
            dataMap.Add("supNbr", supNbr);
            
            // parmCount must equal the number of parameters bound below: 5 for the supplement key,
            // 6 when a non-blank module adds the MODULE filter. The three isNotBlank checks on
            // module must agree, or the parameter array and the SQL text fall out of step.
            int parmCount = 5;
            if (StringUtil.isNotBlank(module))
            {
                dataMap.Add("MODULE", module);
                parmCount = 6;
            }

            List<McsIrRwcNotificationDto> mcsIrRwcNotificationDtoList = new List<McsIrRwcNotificationDto>();

            IDbConnection conn = null; IDbCommand cmd = null; IDataReader dr = null;
            try
            {
                string Sql = SQL_GET_MCS_IR_RWC_NOTIFICATION_DTO_BY_SUP;
                // When isNotBlank is false for module, no MODULE condition is added and
                // notifications of every module are returned.
                if (StringUtil.isNotBlank(module))
                {
                    // The condition lands in the outer WHERE after row_num = 1, so duplicates are
                    // collapsed first and the module filter is applied to the survivors; because
                    // the partition already includes module, this yields the same rows as
                    // filtering before numbering.
                    Sql = SQL_GET_MCS_IR_RWC_NOTIFICATION_DTO_BY_SUP + " and MODULE =  @MODULE";
                }
                // ORDER BY is appended last, after any module condition, because it must follow
                // the WHERE clause; rows with equal LAST_UPD_TS fall back to UID order.
                Sql += " order by LAST_UPD_TS, uid";

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, Sql);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, parmCount);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR", AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_NBR", supNbr);
                if (StringUtil.isNotBlank(module))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "MODULE", module);
                }
                
                _daoImpl.AddRange(cmd, parms);

                IDbDataAdapter dataAdapter = _daoImpl.CreateIDbDataAdapter();

                dr = cmd.ExecuteReader();
                // Each row read becomes one DTO through rsToDto, in the order the query returns
                // them.
                while (dr.Read())
                {
                    mcsIrRwcNotificationDtoList.Add(rsToDto(dr));
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in McsIrRwcNotificationDaoSql.GetMcsIrRwcNotificationDto()" + "-Data["
                    + SerializationUtil.GiveStringOfParas(dataMap) + "]:" + exp.Message);
                throw new DaoException("Exception in McsIrRwcNotificationDaoSql.GetMcsIrRwcNotificationDto():"
                    + exp.Message, exp);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIrRwcNotificationDaoSql.GetMcsIrRwcNotificationDto()");

            return mcsIrRwcNotificationDtoList;
        }

        /// <summary>
        /// Returns the UIDs of every notification of the supplement, optionally of one module, as
        /// an array that is empty when none match; no ORDER BY is added, so their order is whatever
        /// the database returns.
        /// </summary>
        public int[] getMcsIrRwcNotificationUid(int AccountNbr, short flNbr, short flExpCcyy, short flExpMm, short supNbr, string module = null)
        {
            logger.debug("Entering McsIrRwcNotificationDaoSql.getMcsIrRwcNotificationUid()");

            Dictionary<string, object> dataMap = new Dictionary<string, object>();

            dataMap.Add("AccountNbr", AccountNbr);
            dataMap.Add("flNbr", flNbr);
            dataMap.Add("flExpCcyy", flExpCcyy);
            dataMap.Add("flExpMm", flExpMm);
            dataMap.Add("supNbr", supNbr);

            // Same 5-or-6 parameter rule as the supplement read: the count, the SQL suffix and the
            // MODULE binding all depend on the same isNotBlank test.
            int parmCount = 5;
            if (StringUtil.isNotBlank(module))
            {
                dataMap.Add("MODULE", module);
                parmCount = 6;
            }

            IDbConnection conn = null; IDbCommand cmd = null; IDataReader dr = null;
            List<int> uid = new List<int>();
            try
            {
                string Sql = SQL_GET_MCS_IR_RWC_NOTIFICATION_UID;
                if (StringUtil.isNotBlank(module))
                {
                    Sql = SQL_GET_MCS_IR_RWC_NOTIFICATION_UID + " and MODULE =  @MODULE";
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, Sql);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, parmCount);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR", AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_NBR", supNbr);
                if (StringUtil.isNotBlank(module))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "MODULE", module);
                }

                _daoImpl.AddRange(cmd, parms);

                // Each row's UID is read by column name and converted with Convert.ToInt32 rather
                // than through the IDao getters; a conversion failure ends the whole call as a
                // DaoException.
                dr = cmd.ExecuteReader();
                while (dr.Read()) uid.Add(Convert.ToInt32(dr["UID"]));
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in McsIrRwcNotificationDaoSql.getMcsIrRwcNotificationUid()" + "-Data["
                    + SerializationUtil.GiveStringOfParas(dataMap) + "]:" + exp.Message);
                throw new DaoException("Exception in McsIrRwcNotificationDaoSql.getMcsIrRwcNotificationUid():"
                    + exp.Message, exp);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIrRwcNotificationDaoSql.GetMcsIrRwcNotificationDto()");

            return uid.ToArray();
        }

        /// <summary>
        /// Stamps LAST_UPD_TS and LAST_UPD_USERID from the DTO onto the row whose UID the DTO
        /// carries; the other DTO fields are not used, and a UID that matches no row updates
        /// nothing without raising an error, since the row count is not checked.
        /// </summary>
        public void updateMcsIrRwcNotificationDto(McsIrRwcNotificationDto mcsIrRwcNotificationDto)
		{
			logger.debug("Entering McsIrRwcNotificationDaoSql.UpdateMcsIrRwcNotificationDto()");

			IDbConnection conn = null; IDbCommand cmd=null; 
			try
			{
				conn			= _daoImpl.getDatabaseConnection();
				cmd 			= _daoImpl.CreateIDbCommand( conn,SQL_UPDATE_MCS_IR_RWC_NOTIFICATION );
				// Three slots, bound in the order LAST_UPD_TS, LAST_UPD_USERID, UID, matching the
				// update text.
				IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter( cmd, 3 );
				int i = 0;

				_daoImpl.PopulateIDbDataParameter( parms[i++], "LAST_UPD_TS", mcsIrRwcNotificationDto.LastUpdTs );
				_daoImpl.PopulateIDbDataParameter( parms[i++], "LAST_UPD_USERID", mcsIrRwcNotificationDto.LastUpdUserid );
				_daoImpl.PopulateIDbDataParameter( parms[i++], "UID", mcsIrRwcNotificationDto.Uid );

                _daoImpl.AddRange(cmd, parms);

                cmd.ExecuteNonQuery();
			}
			catch (Exception exp)
			{
				logger.fatal ("Exception in McsIrRwcNotificationDaoSql.UpdateMcsIrRwcNotificationDto()" + "-Data[" 
					+ SerializationUtil.InvokeMethods(mcsIrRwcNotificationDto) +"]:" + exp.Message);
                throw new DaoException("Exception in McsIrRwcNotificationDaoSql.UpdateMcsIrRwcNotificationDto():" 
                    + exp.Message, exp);
			}
			finally
			{
				if (cmd != null ) cmd.Dispose();
				if (conn != null) conn.Close();
			}

			logger.debug("Exiting McsIrRwcNotificationDaoSql.UpdateMcsIrRwcNotificationDto()");
		}

		/// <summary>
		/// Deletes the row with the given UID; a UID that matches nothing is not reported, as the
		/// affected-row count is ignored.
		/// </summary>
		public void deleteMcsIrRwcNotificationDto(int uid)
		{
			logger.debug("Entering McsIrRwcNotificationDaoSql.DeleteMcsIrRwcNotificationDto()");

			Dictionary<string,object> dataMap = new Dictionary<string,object>();

			dataMap.Add("uid",uid);

			IDbConnection conn = null; IDbCommand cmd=null; 
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand( conn,SQL_DELETE_MCS_IR_RWC_NOTIFICATION );
				IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter( cmd, 1 );
				int i = 0;
				
				_daoImpl.PopulateIDbDataParameter( parms[i++], "UID", uid );

                _daoImpl.AddRange(cmd, parms);

                cmd.ExecuteNonQuery();
			}
			catch(Exception exp)
			{
				logger.fatal ("Exception in McsIrRwcNotificationDaoSql.DeleteMcsIrRwcNotificationDto()" + "-Data[" 
					+ SerializationUtil.GiveStringOfParas(dataMap) + "]:" + exp.Message);
                throw new DaoException("Exception in McsIrRwcNotificationDaoSql.DeleteMcsIrRwcNotificationDto():" 
                    + exp.Message, exp);
			}
			finally
			{
				if (cmd != null ) cmd.Dispose();
				if ( conn != null ) conn.Close();
			}

			logger.debug("Exiting McsIrRwcNotificationDaoSql.DeleteMcsIrRwcNotificationDto()");
		}

        /// <summary>
        /// Deletes every notification of the supplement key, or with a non-blank module only that
        /// module's; unlike the supplement read there is no duplicate collapsing, so all matching
        /// rows are removed.
        /// </summary>
        public void deleteMcsIrRwcNotificationDtoBySupplement(int AccountNbr, short flNbr, short flExpCcyy, short flExpMm, short supNbr, string module = null)
        {
            logger.debug("Entering McsIrRwcNotificationDaoSql.deleteMcsIrRwcNotificationDtoBySupplement()");

            Dictionary<string, object> dataMap = new Dictionary<string, object>();

            dataMap.Add("AccountNbr", AccountNbr);
            dataMap.Add("flNbr", flNbr);
            dataMap.Add("flExpCcyy", flExpCcyy);
            dataMap.Add("flExpMm", flExpMm);
            dataMap.Add("supNbr", supNbr);

            // As in the reads, parmCount, the appended MODULE condition and the MODULE binding all
            // follow one isNotBlank test and must stay in step.
            int parmCount = 5;
            if (StringUtil.isNotBlank(module))
            {
                dataMap.Add("MODULE", module);
                parmCount = 6;
            }

            IDbConnection conn = null; IDbCommand cmd = null;
            try
            {
                string Sql = SQL_DELETE_MCS_IR_RWC_NOTIFICATION_BY_SUPPLEMENT;
                if (StringUtil.isNotBlank(module))
                {
                    Sql = SQL_DELETE_MCS_IR_RWC_NOTIFICATION_BY_SUPPLEMENT + " and MODULE =  @MODULE";
                }
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, Sql);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, parmCount);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR", AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_NBR", supNbr);
                if (StringUtil.isNotBlank(module))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "MODULE", module);
                }

                _daoImpl.AddRange(cmd, parms);

                cmd.ExecuteNonQuery();
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in McsIrRwcNotificationDaoSql.deleteMcsIrRwcNotificationDtoBySupplement()" + "-Data["
                    + SerializationUtil.GiveStringOfParas(dataMap) + "]:" + exp.Message);
                throw new DaoException("Exception in McsIrRwcNotificationDaoSql.deleteMcsIrRwcNotificationDtoBySupplement():"
                    + exp.Message, exp);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIrRwcNotificationDaoSql.deleteMcsIrRwcNotificationDtoBySupplement()");
        }

        /// <summary>
        /// Maps the reader's current row to a new DTO by column name through the IDao typed
        /// getters, so the caller must already have called Read; a null reader yields null. Both
        /// queries that feed it select *, so all thirteen mapped columns are present, and the CTE's
        /// extra row_num column is simply not read.
        /// </summary>
        private McsIrRwcNotificationDto rsToDto(IDataReader dr)
        {
            McsIrRwcNotificationDto mcsIrRwcNotificationDto = null;
			if (dr != null) 
			{
				mcsIrRwcNotificationDto = new McsIrRwcNotificationDto();
				mcsIrRwcNotificationDto.AccountNbr = _daoImpl.getIntValue(dr,"ACCOUNT_NBR");
				mcsIrRwcNotificationDto.CreateTs = _daoImpl.getDateTimeValue(dr,"CREATE_TS");
				mcsIrRwcNotificationDto.CreateUserid = _daoImpl.getStringValue(dr,"CREATE_USERID");
				mcsIrRwcNotificationDto.FlExpCcyy = _daoImpl.getShortValue(dr,"FL_EXP_CCYY");
				mcsIrRwcNotificationDto.FlExpMm = _daoImpl.getShortValue(dr,"FL_EXP_MM");
				mcsIrRwcNotificationDto.FlNbr = _daoImpl.getShortValue(dr,"FL_NBR");
				mcsIrRwcNotificationDto.LastUpdTs = _daoImpl.getDateTimeValue(dr,"LAST_UPD_TS");
				mcsIrRwcNotificationDto.LastUpdUserid = _daoImpl.getStringValue(dr,"LAST_UPD_USERID");
				mcsIrRwcNotificationDto.Module = _daoImpl.getStringValue(dr,"MODULE");
				mcsIrRwcNotificationDto.NotificationTxt = _daoImpl.getStringValue(dr,"NOTIFICATION_TXT");
				mcsIrRwcNotificationDto.SupNbr = _daoImpl.getShortValue(dr,"SUP_NBR");
				mcsIrRwcNotificationDto.Uid = _daoImpl.getIntValue(dr,"UID");
                mcsIrRwcNotificationDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            return mcsIrRwcNotificationDto;
        }

	}
}
