/*
 * Reads and writes rows of the LETTER_NOTIFICATION table, turning LetterNotificationDto objects
 * into parameterised SQL and turning reader rows back into DTOs. Each data method follows the same
 * pattern. It gets a connection from the injected daoImpl, builds a command from one of the SQL
 * strings held in fields, creates and fills a parameter array in placeholder order, executes the
 * command, and closes the connection in a finally block. The reader-based methods share rsToDto,
 * which maps columns to DTO properties by column name. Failures are logged and rethrown wrapped:
 * as DaoException everywhere except getNextNotificationId, which throws a plain Exception.
 */
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.Util;
using Utility.Standard.DataLayer;
using Utility.Standard.Interface;
using Utility.Standard.DataLayer.Abstract;

///
/// This class is the SQL Server implemented DAO for accessing
/// notifications to be used for letters
///
namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// SQL Server implementation of LetterNotificationDao; it holds no per-call state, so the only
    /// instance data is the injected daoImpl, the logger and the SQL strings.
    /// </summary>
    public class LetterNotificationDaoSql : BasicDao, LetterNotificationDao
    {
	    /// <summary>
	    /// NOTIFICATION_ID is not in the column list, so this insert never writes the DTO's
	    /// NotificationId. CAN is written here, but the update statement never changes it
	    /// afterwards.
	    /// </summary>
	    private static string SQL_INSERT_LETTER_NOTIFICATION = @"Insert into " + SCHEMA_CD + @".LETTER_NOTIFICATION
            (LETTER_ID	,
             NOTIFICATION_TYPE	,
             NOTIFICATION_TARGET	,
             ACCOUNT_NBR	,
             FL_NBR	,
             FL_EXP_CCYY	,
             FL_EXP_MM	,
             SUP_NBR	,
             EMAIL_TEMPLATE_ID	,
             NOTIFY_PARAMETERS	,
             NOTIFY_STATUS	,
             NOTIFY_DT	,
             ATTACH_PATH	,
             LOCATION_OF_RECORD	,
             WORKSTATION_ID	,
             LAST_UPD_TS	,
             LAST_UPD_USERID,
             OFFICE_ID,
             CAN)
            values
            (@LETTER_ID	,@NOTIFICATION_TYPE	,@NOTIFICATION_TARGET	,@ACCOUNT_NBR	,@FL_NBR	,@FL_EXP_CCYY	,@FL_EXP_MM	,@SUP_NBR	,@EMAIL_TEMPLATE_ID	,@NOTIFY_PARAMETERS	,@NOTIFY_STATUS	,@NOTIFY_DT	,@ATTACH_PATH	,@LOCATION_OF_RECORD	,@WORKSTATION_ID	,@LAST_UPD_TS	,@LAST_UPD_USERID	,@OFFICE_ID	,@CAN)";

	    /// <summary>
	    /// The row is located by LETTER_ID, NOTIFICATION_ID and NOTIFICATION_TYPE together. Those
	    /// three columns are matched but never set, and CAN is not in the set list, so an update
	    /// leaves all four as stored.
	    /// </summary>
	    private static string SQL_UPDATE_LETTER_NOTIFICATION = @"Update " + SCHEMA_CD + @".LETTER_NOTIFICATION
            set NOTIFICATION_TARGET	=@NOTIFICATION_TARGET,
                ACCOUNT_NBR	=@ACCOUNT_NBR,
                FL_NBR	=@FL_NBR,
                FL_EXP_CCYY	=@FL_EXP_CCYY,
                FL_EXP_MM	=@FL_EXP_MM,
                SUP_NBR	=@SUP_NBR,
                EMAIL_TEMPLATE_ID	=@EMAIL_TEMPLATE_ID,
                NOTIFY_PARAMETERS	=@NOTIFY_PARAMETERS,
                NOTIFY_STATUS	=@NOTIFY_STATUS,
                NOTIFY_DT	=@NOTIFY_DT,
                ATTACH_PATH	=@ATTACH_PATH,
                LOCATION_OF_RECORD	=@LOCATION_OF_RECORD,
                WORKSTATION_ID	=@WORKSTATION_ID,
                LAST_UPD_TS	=@LAST_UPD_TS,
                LAST_UPD_USERID	=@LAST_UPD_USERID,
                OFFICE_ID	=@OFFICE_ID
            where LETTER_ID =@LETTER_ID
              and NOTIFICATION_ID =@NOTIFICATION_ID
              and NOTIFICATION_TYPE =@NOTIFICATION_TYPE
";

	    /// <summary>
	    /// NEXT VALUE FOR takes a new value from the sequence on every call, whether or not the
	    /// caller then uses it, so consecutive ids can have gaps.
	    /// </summary>
	    private static string SQL_GET_NOTIFICATION_ID = "SELECT NEXT VALUE FOR "+SCHEMA_CD+".SEQ_LETTER_NOTIFICATION__NOTIFICATION_ID AS seq";

	    /// <summary>
	    /// The six-column filter is not guaranteed to match a single row; getLetterNotificationDto
	    /// keeps only the first row it reads.
	    /// </summary>
	    private static string SQL_GET_LETTER_NOTIFICATION2 = @"SELECT * FROM "+SCHEMA_CD+@".LETTER_NOTIFICATION
                WHERE ACCOUNT_NBR    =@ACCOUNT_NBR
                AND FL_NBR           =@FL_NBR
                AND FL_EXP_CCYY      =@FL_EXP_CCYY
                AND FL_EXP_MM        =@FL_EXP_MM
                AND SUP_NBR          =@SUP_NBR
                AND EMAIL_TEMPLATE_ID=@EMAIL_TEMPLATE_ID";

	    /// <summary>
	    /// Unlike the other statements this one is built per instance from SCHEMA rather than
	    /// SCHEMA_CD, and it joins LETTER so results can be filtered by LT.CAN.
	    /// </summary>
	    private string SQL_GET_LETTER_NOTIFICATION = @"Select * from "+SCHEMA+@".LETTER_NOTIFICATION LN,"+SCHEMA+@".LETTER LT Where LN.LETTER_ID=LT.LETTER_ID";

	    /// <summary>
	    /// On an empty table MAX still returns one row, whose value is NULL; getMaxNotificationId
	    /// turns that into 0.
	    /// </summary>
	    private static string SQL_GET_MAX_NOTIFICATION_ID = "SELECT MAX(NOTIFICATION_ID) from "+SCHEMA_CD+".LETTER_NOTIFICATION";

	    /// <summary>
	    /// The always-true WHERE 1=1 lets getLetterNotificationDtos append its status fragment
	    /// starting with AND, without checking whether a condition already exists.
	    /// </summary>
	    private static string SQL_GET_LETTER_NOTIFICATION_BY_STATUS = @"SELECT * FROM "+SCHEMA_CD+@".LETTER_NOTIFICATION WHERE 1=1 ";

        /// <summary>
        /// All database work in this class goes through the supplied IDao, so the same DAO can run
        /// against whatever connection handling that object provides.
        /// </summary>
        public LetterNotificationDaoSql(IDao daoImpl)
	    : base()
	    {
		    _daoImpl = daoImpl;
            logger = new AppLogger(typeof(LetterNotificationDaoSql));
		    // Marks the instance as ready once the IDao and logger are set.
		    _isInitialized = true;
	    }

	    /// <Summary>
	    /// This method inserts into the LetterNotification table
	    /// using LetterNotificationDto.
	    /// @param letterNotificationDto
	    /// @throws DaoException
	    /// </Summary>
        public void insertLetterNotificationDto(LetterNotificationDto letterNotificationDto)
	    {
		    logger.debug("Entering LetterNotificationDaoSql.insertLetterNotificationDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
		    IDbDataParameter[] dbParams = null;
		    try {
			    // A connection is obtained per call and closed in finally, so no connection is
			    // held between calls.
			    conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_LETTER_NOTIFICATION);
                // Exactly 19 parameters are created, one per column placeholder in the insert;
                // adding a column means raising this count and adding a populate call.
                dbParams = _daoImpl.CreateIDbDataParameter(cmd, 19);

			    // paramCount walks the array in the same order as the populate calls below;
			    // inserting a call in the middle shifts every later index.
			    int paramCount = 0;
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "LETTER_ID", letterNotificationDto.getLetterId());
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "NOTIFICATION_TYPE", letterNotificationDto.getNotificationType());
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "NOTIFICATION_TARGET", letterNotificationDto.getNotificationTarget());
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "ACCOUNT_NBR", letterNotificationDto.AccountNbr);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "FL_NBR", letterNotificationDto.FltNbr);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "FL_EXP_CCYY", letterNotificationDto.FltExpCcyy);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "FL_EXP_MM", letterNotificationDto.FltExpMm);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "SUP_NBR", letterNotificationDto.SupNbr);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "EMAIL_TEMPLATE_ID", letterNotificationDto.EmailTemplateId);
			    // NotifyParameters is filled through PopulateDBParameterNoCase rather than
			    // PopulateIDbDataParameter, unlike every other column; keep that helper when
			    // editing this line.
			    _daoImpl.PopulateDBParameterNoCase(dbParams[paramCount++], "NOTIFY_PARAMETERS", letterNotificationDto.NotifyParameters);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "NOTIFY_STATUS", letterNotificationDto.NotifyStatus);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "NOTIFY_DT", letterNotificationDto.NotifyDt);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "ATTACH_PATH", letterNotificationDto.AttachPath);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "LOCATION_OF_RECORD", letterNotificationDto.getLocationOfRecord());
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "WORKSTATION_ID", letterNotificationDto.WorkstationId);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "LAST_UPD_TS", letterNotificationDto.getLastUpdTs());
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "LAST_UPD_USERID", letterNotificationDto.getLastUpdUserid());
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "OFFICE_ID", letterNotificationDto.OfficeId);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "CAN", letterNotificationDto.getCAN());
			
			    // Parameters must be attached before execution, otherwise the named placeholders
			    // in the insert have no values.
			    _daoImpl.AddRange(cmd, dbParams);
			    cmd.ExecuteNonQuery();
		    } catch(Exception e) {
			    // The log entry includes the DTO's data as serialized by SerializationUtil, so the
			    // failing row can be seen in the log.
			    logger.fatal("Exception in LetterNotificationDaoSql.insertLetterNotificationDto()" +
					    "-Data[" + SerializationUtil.InvokeMethods(letterNotificationDto) + "]" + e.Message,e);
			    throw new DaoException("Exception in LetterNotificationDaoSql.insertLetterNotificationDto():" + e.Message, e);
		    } finally {
			    // Both objects are null-checked because getDatabaseConnection or CreateIDbCommand
			    // may throw before they are assigned, which leaves them null here.
			    if (cmd != null) cmd.Dispose();
			    if (conn != null) conn.Close();
		    }
		    logger.debug("Exiting LetterNotificationDaoSql.insertLetterNotificationDto()");
	    }

        /// <Summary>
	    /// This method gets the next sequence for NOTIFICATION_ID of LETTER_NOTIFICATION table.
	    /// @return int NOTIFICATION_ID
	    /// @throws Exception
	    /// </Summary>
        public int getNextNotificationId()
	    {
		    logger.debug("Entering LetterNotificationDaoSql.getNextNotificationId()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
		    IDataReader rs = null;
		    // Starts at 1, which is returned unchanged if the reader yields no row.
		    int notificationId = 1;
		    try{
			    conn = _daoImpl.getDatabaseConnection();
			    cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_NOTIFICATION_ID);
			    rs = cmd.ExecuteReader();
			    if (rs.Read()){
				    // Convert.ToInt32 throws OverflowException once the sequence passes
				    // int.MaxValue (2,147,483,647); that exception is then wrapped by the catch
				    // below.
				    notificationId = Convert.ToInt32(rs.GetValue(0));
			    }
		    } catch (Exception e) {
			    logger.fatal("Exception in  LetterNotificationDaoSql.getNextNotificationId() - Exception @ " + e);
			    // The wrapper here is a plain Exception, not a DaoException, so a caller that
			    // catches only DaoException will not catch failures from this method.
			    throw new Exception("Exception @ LetterNotificationDaoSql.getNextNotificationId() @ " + e.Message, e );
		    } finally {
			    // The reader is closed before the connection, because a reader still open on a
			    // connection keeps that connection busy.
			    if (rs != null) rs.Close();
			    if (cmd != null) cmd.Cancel();
			    if (conn != null) conn.Close();
		    }
		    logger.debug("Exiting EntClientBalDaoSql.getNextNotificationId()");
		    return notificationId;
	    }

        /// <Summary>
	    /// This method gets a LetterNotificationDto for the passed in values.
	    /// @param accountNbr
	    /// @param fltNbr
	    /// @param fltExpCcyy
	    /// @param fltExpMm
	    /// @param supNbr
	    /// @param emailTemplateId
	    /// @return LetterNotificationDto
	    /// @throws DaoException
	    /// </Summary>
        public LetterNotificationDto getLetterNotificationDto(int accountNbr, short fltNbr, short fltExpCcyy, short fltExpMm, short supNbr, string emailTemplateId)
	    {
		    logger.debug("Entering LetterNotificationDaoSql.getLetterNotificationDto()");
		    // Remains null when no row matches, and that null is what the caller receives.
		    LetterNotificationDto retDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

		    try {
			    conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_LETTER_NOTIFICATION2);
			    // Six parameters, one for each placeholder in SQL_GET_LETTER_NOTIFICATION2, filled
			    // in the order they appear in the WHERE clause.
			    IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 6);

			    int paramCount = 0;
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "ACCOUNT_NBR", accountNbr);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "FL_NBR", fltNbr);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "FL_EXP_CCYY", fltExpCcyy);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "FL_EXP_MM", fltExpMm);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "SUP_NBR", supNbr);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "EMAIL_TEMPLATE_ID", emailTemplateId);

			    _daoImpl.AddRange(cmd ,dbParams);
		    	rs = cmd.ExecuteReader();
		    	// Only the first matching row is mapped; any further matching rows are ignored.
		    	if (rs.Read()) {
		    		retDto = rsToDto(rs);
		    	}
		    } catch (Exception e) {
			    logger.fatal("Exception in LetterNotificationDaoSql.getLetterNotificationDto():"+e.Message,e);
		    	throw new DaoException("Exception in LetterNotificationDaoSql.getLetterNotificationDto():" + e.Message, e);
		    } finally {
		    	if (cmd != null) cmd.Dispose();
			    if (rs != null) rs.Close();
                if (conn != null) conn.Close();
		    }
		    logger.debug("Exiting LetterNotificationDaoSql.getLetterNotificationDto()");
		    return retDto;
	    }

        /// <Summary>
	    /// This method updates the LetterNotification table using LetterNotificationDto.
	    /// @param letterNotificationDto
	    /// @throws DaoException
	    /// </Summary>
        public void updateLetterNotificationDto(LetterNotificationDto letterNotificationDto)
	    {
		    logger.debug("Entering LetterNotificationDaoSql.updateLetterNotificationDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
		    IDbDataParameter[] dbParams = null;
		    try {
			    conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_LETTER_NOTIFICATION);
			    // The 19 parameters are the 16 SET columns plus the three key columns in the WHERE
			    // clause; CAN is absent and NOTIFICATION_ID takes its place compared with the
			    // insert.
			    dbParams = _daoImpl.CreateIDbDataParameter(cmd, 19);

			    int paramCount = 0;
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "LETTER_ID", letterNotificationDto.getLetterId());
			    // NotificationId must hold the stored id, since it is part of the row match and is
			    // never set by the update.
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "NOTIFICATION_ID", letterNotificationDto.NotificationId);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "NOTIFICATION_TYPE", letterNotificationDto.getNotificationType());
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "NOTIFICATION_TARGET", letterNotificationDto.getNotificationTarget());
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "ACCOUNT_NBR", letterNotificationDto.AccountNbr);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "FL_NBR", letterNotificationDto.FltNbr);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "FL_EXP_CCYY", letterNotificationDto.FltExpCcyy);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "FL_EXP_MM", letterNotificationDto.FltExpMm);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "SUP_NBR", letterNotificationDto.SupNbr);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "EMAIL_TEMPLATE_ID", letterNotificationDto.EmailTemplateId);
			    _daoImpl.PopulateDBParameterNoCase(dbParams[paramCount++], "NOTIFY_PARAMETERS", letterNotificationDto.NotifyParameters);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "NOTIFY_STATUS", letterNotificationDto.NotifyStatus);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "NOTIFY_DT", letterNotificationDto.NotifyDt);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "ATTACH_PATH", letterNotificationDto.AttachPath);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "LOCATION_OF_RECORD", letterNotificationDto.getLocationOfRecord());
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "WORKSTATION_ID", letterNotificationDto.WorkstationId);
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "LAST_UPD_TS", letterNotificationDto.getLastUpdTs());
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "LAST_UPD_USERID", letterNotificationDto.getLastUpdUserid());
			    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "OFFICE_ID", letterNotificationDto.OfficeId);
			
			    _daoImpl.AddRange(cmd, dbParams);
			    // The affected-row count is ignored, so an update whose three keys match no row
			    // finishes without error.
			    cmd.ExecuteNonQuery();
		    } catch(Exception e) {
			    logger.fatal("Exception in LetterNotificationDaoSql.updateLetterNotificationDto()" +
					    "-Data[" + SerializationUtil.InvokeMethods(letterNotificationDto)  + "]"+e.Message,e);
			    throw new DaoException("Exception in LetterNotificationDaoSql.updateLetterNotificationDto():" + e.Message, e);
		    } finally {
			    if (cmd != null) cmd.Dispose();
			    if (conn != null) conn.Close();
		    }
		    logger.debug("Exiting LetterNotificationDaoSql.updateLetterNotificationDto()");
	    }
	
        /// <Summary>
	    /// This method uses a result set from LetterNotificationDao and populates the fields of
	    /// LetterNotificationDto and returns the Dto.
	    /// </Summary>
        private LetterNotificationDto rsToDto(IDataReader dr)
	    {
		    // A null reader gives a null DTO; the callers here only pass a reader after Read() has
		    // returned true.
		    LetterNotificationDto dto = null;
		    if (dr != null)
		    {
			    dto = new LetterNotificationDto();
                // Reads the reader's current row only and never advances it, so the calling loop
                // controls iteration.
                dto.setLetterId(_daoImpl.getIntValue(dr, "LETTER_ID"));
                dto.setNotificationType(_daoImpl.getStringValue(dr, "NOTIFICATION_TYPE"));

                // NOTIFICATION_ID is read here even though the insert never writes it, so the
                // value comes from the stored row.
                dto.setNotificationId(_daoImpl.getIntValue(dr, "NOTIFICATION_ID"));
                dto.setNotificationTarget(_daoImpl.getStringValue(dr, "NOTIFICATION_TARGET"));
                dto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                dto.FltNbr = _daoImpl.getShortValue(dr, "FL_NBR");
                dto.FltExpCcyy = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
                dto.FltExpMm = _daoImpl.getShortValue(dr, "FL_EXP_MM");
                dto.SupNbr = _daoImpl.getShortValue(dr, "SUP_NBR");
                dto.EmailTemplateId = _daoImpl.getStringValue(dr, "EMAIL_TEMPLATE_ID");
                dto.NotifyParameters = _daoImpl.getStringValue(dr, "NOTIFY_PARAMETERS");
                dto.NotifyStatus = _daoImpl.getStringValue(dr, "NOTIFY_STATUS");
                dto.NotifyDt = _daoImpl.getDateTimeValue(dr, "NOTIFY_DT");
                dto.AttachPath = _daoImpl.getStringValue(dr, "ATTACH_PATH");
                dto.setLocationOfRecord(_daoImpl.getStringValue(dr, "LOCATION_OF_RECORD"));
                dto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                dto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                dto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                // Reads CAN, the notification's own column (its letter's account, written on insert);
                // in the LETTER join query it comes first, ahead of LT.CAN.
                dto.setCAN(_daoImpl.getIntValue(dr, "CAN"));
                // OFFICE_ID is read last, after CAN; the order of the setter calls does not affect
                // the result because each column is read by name.
                dto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            }
		    return dto;
	    }
	
        /// <Summary>
	    /// This method returns the max NOTIFICATION_ID for LetterNotification.
	    /// return max NOTIFICATION_ID
	    /// @throws DaoException
	    /// </Summary>
        public int getMaxNotificationId()
        {
            logger.debug("Entering LetterNotificationDaoSql.getMaxNotificationId()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            // Stays 0 if no row is read, the same value used for a NULL maximum below.
            int notificationId = 0;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MAX_NOTIFICATION_ID);
                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    // An empty table gives one row with DBNull, which yields 0; a table whose
                    // highest id is 42 yields 42.
                    notificationId = rs[0] == DBNull.Value ? 0 : Convert.ToInt32(rs[0]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in LetterNotificationDaoSql.getMaxNotificationId():" + e);
                throw new DaoException("Exception in LetterNotificationDaoSql.getMaxNotificationId():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting LetterNotificationDaoSql.getMaxNotificationId()");
            return notificationId;
        }
	
        /// <Summary>
	    /// This method gets all the LetterNotificationDtos
	    /// @param statusesNotIn notify statuses used to filter the notifications.
	    /// @return list of LetterNotificationDto.
	    /// @throws DaoException
	    /// </Summary>
        public List<LetterNotificationDto> getLetterNotificationDtos(String[] statusesNotIn)
	    {
		    logger.debug("Entering LetterNotificationDaoSql.getLetterNotificationDtos()");
            List<LetterNotificationDto> dtos = new List<LetterNotificationDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
		    
		    try {
		    	// The += below builds a new string, so the static query text is never changed
		    	// between calls.
		    	String sqlStr = SQL_GET_LETTER_NOTIFICATION_BY_STATUS;
			    // An empty array adds no filter and returns every row. A null array throws inside
			    // the try block and surfaces as a DaoException.
			    if (statusesNotIn.Length >0) {
                    // The status values are placed into the SQL text by addQueryArray, and no
                    // parameters are created, so the command runs with an empty parameter
                    // collection.
                    sqlStr += _daoImpl.addQueryArray("AND NOTIFY_STATUS",statusesNotIn,false);
			    }
		    	conn = _daoImpl.getDatabaseConnection();
		    	cmd = _daoImpl.CreateIDbCommand(conn, sqlStr);
		    	rs = cmd.ExecuteReader();		    	
		    	// Each row becomes its own DTO, in the order the database returns the rows.
		    	while(rs.Read()) {
		    		dtos.Add(rsToDto(rs)); // add dto to list
		    	}
		    } catch(Exception e) {
			    logger.fatal("Exception in LetterNotificationDaoSql.getLetterNotificationDtos():" + e.Message, e);
			    throw new DaoException("Exception in LetterNotificationDaoSql.getLetterNotificationDtos():" + e.Message, e);
		    } finally {
		    	if (cmd != null) cmd.Dispose();
		    	if (rs != null) rs.Close();
                if (conn != null) conn.Close();
		    }
		    logger.debug("Exiting LetterNotificationDaoSql.getLetterNotificationDtos()");
		    return dtos;
	    }

        /// <Summary>
	    /// This method gets all the LetterNotificationDtos
	    /// @param searchValues object that contains all possible search parameters, 
	    ///        only non-Null/populated params will be used for searching
	    /// @param can to be included while searching, if 0 then no can will be included 
	    /// @return list of LetterNotificationDto.
	    /// @throws DaoException
	    /// </Summary>
        public List<LetterNotificationDto> getLetterNotificationDtos(LetterNotificationDto searchValues, int can)
	    {
		    logger.debug("Entering LetterNotificationDaoSql.getLetterNotificationDtos()");
		    Dictionary<string,object> inputValues = new Dictionary<string, object>();
		    inputValues.Add("can", can);
		    LetterNotificationDto letterNotificationDto = null;
            List<LetterNotificationDto> dtos = new List<LetterNotificationDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            string sqlStr = String.Empty;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
		    	// Starts from the instance-level join query; every filter below is appended to
		    	// this text.
		    	sqlStr = SQL_GET_LETTER_NOTIFICATION;
		    	// The command is created with the unfiltered text, and its CommandText is replaced
		    	// after the filters are added.
		    	cmd = _daoImpl.CreateIDbCommand(conn,sqlStr);

                // paramNbr counts the filters that apply, so the parameter array is sized exactly.
                // Example: can=5 and NotificationId=7 with the other fields unset gives 2.
                int paramNbr = 0;
                // A can of 0 or less adds no CAN filter.
                if (can > 0)
                {
                    sqlStr += " And LT.CAN=@CAN";
                    paramNbr++;
                }
		    	// LetterId and NotificationId count as set only when they are positive; 0 means
		    	// "do not filter".
		    	if (searchValues.LetterId > 0) {
		    		sqlStr += " And LN.LETTER_ID = @LETTER_ID";
		    		paramNbr++;
		    	}
		    	if (searchValues.NotificationId > 0) {
		    		sqlStr += " And LN.NOTIFICATION_ID = @NOTIFICATION_ID";
		    		paramNbr++;
		    	}
		    	// A null or empty NotificationType means "do not filter" on type.
		    	if (!String.IsNullOrEmpty(searchValues.NotificationType)) {
		    		sqlStr += " And LN.NOTIFICATION_TYPE = @NOTIFICATION_TYPE";
		    		paramNbr++;
		    	}
		    	// DateTime.MinValue is the "unset" marker for LastUpdTs, so only a real timestamp
		    	// adds this filter.
		    	if (searchValues.LastUpdTs != DateTime.MinValue) {
		    		// CONVERT style 101 formats both sides as mm/dd/yyyy, so rows match on the
		    		// calendar day regardless of time of day.
		    		sqlStr += " And CONVERT(CHAR(10), LN.LAST_UPD_TS,101) = CONVERT(CHAR(10),@LAST_UPD_TS,101)";
		    		paramNbr++;
		    	}

		    	// With no filters paramNbr is 0 and the array is empty, so the query returns every
		    	// notification joined to its letter.
		    	IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, paramNbr);

		    	// This block must test the same conditions in the same order as the block above.
		    	// Otherwise paramCount runs past the array or leaves slots unfilled. In the can=5,
		    	// NotificationId=7 example, slot 0 holds CAN and slot 1 holds NOTIFICATION_ID.
		    	int paramCount = 0;
                if (can > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "CAN", can);
                }
		    	if (searchValues.LetterId > 0) {
		    		_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"LETTER_ID",searchValues.LetterId);
		    	}
		    	if (searchValues.NotificationId > 0) {
		    		_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"NOTIFICATION_ID",searchValues.NotificationId);
		    	}
		    	if (!String.IsNullOrEmpty(searchValues.NotificationType)) {
		    		_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"NOTIFICATION_TYPE",searchValues.NotificationType);
		    	}
		    	if (searchValues.LastUpdTs != DateTime.MinValue) {
		    		_daoImpl.PopulateIDbDataParameter(dbParams[paramCount++],"LAST_UPD_TS",searchValues.LastUpdTs);
		    	}
 
		     	_daoImpl.AddRange(cmd, dbParams);
				// Assigning the final text after the parameters have been added is what puts the
				// appended filters into effect, since the command was created with the bare join.
				cmd.CommandText = sqlStr;

                rs = cmd.ExecuteReader();
		    	// All rows are mapped through rsToDto, which reads columns by name from the joined
		    	// SELECT * result.
		    	while(rs.Read()) {
                    letterNotificationDto = rsToDto(rs);
                    dtos.Add(letterNotificationDto); // add dto to list
		    	}
		    } catch(Exception e) {
			    logger.fatal("Exception in LetterNotificationDaoSql.getLetterNotificationDtos()" +
					    "-Data" + e.Message, e);
			    throw new DaoException("Exception in LetterNotificationDaoSql.getLetterNotificationDtos():" + e.Message, e);
		    } finally {
		    	if (cmd != null) cmd.Dispose();
		    	if (rs != null) rs.Close();
                if (conn != null) conn.Close();
		    }
		    logger.debug("Exiting LetterNotificationDaoSql.getLetterNotificationDtos()");
		    return dtos;		    
	    }
    }
}
