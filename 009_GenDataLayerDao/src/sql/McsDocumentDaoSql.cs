/*
 * Reads and writes rows of dbo.MCS_DOCUMENT with parameterized SQL kept in static strings. Each
 * public method opens its own connection through the inherited getDatabaseConnection, builds a
 * command and a parameter array with the base-class helpers, runs it, and then disposes the
 * command and closes the connection in finally. Inserting a DTO whose DocNbr is zero first calls
 * getmcsDocumentNbrSeq, which draws the number from a database sequence on a separate connection,
 * and writes that number back into the DTO. Both lookups turn only the first matching row into a
 * DTO through rsToDto and return null when nothing matches. Failures are logged at fatal level and
 * rethrown as a plain Exception that keeps the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using GenUtil.Dto;
using System.Data.Common;
using GenUtil.Util;

namespace GenDataLayer.Dao.Sql
{
    /// <summary>
    /// The class declares no instance fields, so each call works only with its own local
    /// connection, command and reader.
    /// </summary>
    public class McsDocumentDaoSql:BasicDaoSql,  McsDocumentDao 
    {
    /// <summary>
    /// One logger is shared by all instances; it writes entry and exit messages at debug level and
    /// failures at fatal level.
    /// </summary>
    private static AppLogger logger = new AppLogger(typeof(McsDocumentDaoSql));
    
    /// <summary>
    /// Ten columns, each matched to an @-placeholder of the same name. DOC_NBR is supplied by the
    /// caller or the sequence, so the value this statement writes is the one the DTO holds.
    /// </summary>
    private static string SQL_INSERT_MCS_DOCUMENT =
            @"Insert into dbo.MCS_DOCUMENT
            (ACCOUNT_NBR,
             APPLICATION_TYPE,
             DOC_NBR,
             DOC_REF_NBR,
             DOC_STAT_IND,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,WORKSTATION_ID,QUEUE_ID)
            values
            (@ACCOUNT_NBR,
             @APPLICATION_TYPE,
             @DOC_NBR,
             @DOC_REF_NBR,
             @DOC_STAT_IND,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID,@WORKSTATION_ID,@QUEUE_ID)";
    /// <summary>
    /// rsToDto reads columns by name, so columns it does not map are ignored.
    /// </summary>
    private static string SQL_GET_MCS_DOCUMENT =
            @"Select * from dbo.MCS_DOCUMENT
            where DOC_NBR = @DOC_NBR";
    /// <summary>
    /// Nine columns are rewritten, keyed on DOC_NBR, which itself is never changed. When no row has
    /// that DOC_NBR nothing is updated and no error is raised, because the row count is discarded.
    /// </summary>
    private static string SQL_UPDATE_MCS_DOCUMENT =
            @"Update dbo.MCS_DOCUMENT
            set ACCOUNT_NBR = @ACCOUNT_NBR,
                APPLICATION_TYPE = @APPLICATION_TYPE,
                DOC_REF_NBR = @DOC_REF_NBR,
                DOC_STAT_IND = @DOC_STAT_IND,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID, 
                WORKSTATION_ID=@WORKSTATION_ID,
                QUEUE_ID=@QUEUE_ID
            where DOC_NBR = @DOC_NBR
";
    /// <summary>
    /// Deleting a DOC_NBR that does not exist is not reported, because the affected-row count is
    /// not checked.
    /// </summary>
    private static string SQL_DELETE_MCS_DOCUMENT =
            @"Delete from dbo.MCS_DOCUMENT
            where DOC_NBR = @DOC_NBR";

    /// <summary>
    /// Each run of NEXT VALUE FOR consumes a new value, even if the insert that follows fails. The
    /// alias seq is the name getmcsDocumentNbrSeq reads.
    /// </summary>
    private static string GET_DOCUMENT_NBR_SEQ =
        @"SELECT NEXT VALUE FOR dbo.SEQ_MCS_DOCUMENT__DOC_NBR AS seq";

    /// <summary>
    /// The query has no ORDER BY, so when several rows share a QUEUE_ID this statement does not
    /// determine which one is read first.
    /// </summary>
    private static string SQL_GET_MCS_DOCUMENT_BY_QUEUE_ID =
            @"Select * from dbo.MCS_DOCUMENT D
            where QUEUE_ID = @QUEUE_ID ";


    /// <summary>
    /// The DTO is changed in place when a document number is assigned, so the caller can read the
    /// new DocNbr after the call returns.
    /// </summary>
    public void insertMcsDocumentDto(McsDocumentDto mcsDocumentDto)
    {
        DbConnection dbConn = null;
        DbCommand dbCmd = null;

        logger.debug("Entering McsDocumentDaoSql.insertMcsDocumentDto()");

        try
        {
          // Zero means "no number yet". For example, DocNbr 0 with the sequence returning 1001
          // makes the DTO's DocNbr 1001, and 1001 is bound to @DOC_NBR. Errors from the sequence
          // call arrive already wrapped as a plain Exception, which the DbException handler below
          // does not catch, so they pass up without being logged a second time.
          if(mcsDocumentDto.DocNbr == 0)
          {
            mcsDocumentDto.DocNbr = getmcsDocumentNbrSeq();
          }

            dbConn = getDatabaseConnection();
            dbCmd = CreateDBCommand(dbConn, SQL_INSERT_MCS_DOCUMENT);

            // The size 10 must equal the number of PopulateDBParameter calls that follow, because
            // counter walks the array in order. An eleventh call without raising the size would
            // run past the end of the array.
            DbParameter[] parameters = this.CreateDBParameter(dbCmd, 10);

            int counter = 0;
            this.PopulateDBParameter(parameters[counter++], "ACCOUNT_NBR", mcsDocumentDto.AccountNbr);
            this.PopulateDBParameter(parameters[counter++], "APPLICATION_TYPE", mcsDocumentDto.ApplicationType);
            this.PopulateDBParameter(parameters[counter++], "DOC_NBR", mcsDocumentDto.DocNbr);
            this.PopulateDBParameter(parameters[counter++], "DOC_REF_NBR", mcsDocumentDto.DocRefNbr);
            this.PopulateDBParameter(parameters[counter++], "DOC_STAT_IND", mcsDocumentDto.DocStatInd);
            this.PopulateDBParameter(parameters[counter++], "LAST_UPD_TS", mcsDocumentDto.LastUpdTs);
            this.PopulateDBParameter(parameters[counter++], "LAST_UPD_USERID", mcsDocumentDto.LastUpdUserid);
            this.PopulateDBParameter(parameters[counter++], "OFFICE_ID", mcsDocumentDto.OfficeId);
            this.PopulateDBParameter(parameters[counter++], "WORKSTATION_ID", mcsDocumentDto.WorkStationId);
            this.PopulateDBParameter(parameters[counter++], "QUEUE_ID", mcsDocumentDto.QueueId);



            // Parameters are matched to placeholders by name, not position, so a new column needs
            // a matching name in the SQL, an entry here and a larger array.
            dbCmd.Parameters.AddRange(parameters);

            dbCmd.ExecuteNonQuery();


        }
        catch (DbException ex)
        {
            // Only DbException is caught here, so other errors, such as a null DTO, reach the
            // caller unwrapped and unlogged.
            logger.fatal("Exception in McsDocumentDaoSql.insertMcsDocumentDto():" + ex.Message);
            throw new Exception("Exception in McsDocumentDaoSql.insertMcsDocumentDto():" + ex.Message, ex);

        }
        finally
        {
            // The null checks cover failures that happen before the command or connection is
            // assigned, for example when getDatabaseConnection throws.
            if (dbCmd != null)
            {
                dbCmd.Dispose();
            }
            if (dbConn != null)
            {
                dbConn.Close();
            }

        }
        // This line is reached only on success, because every handled failure is rethrown.
        logger.debug("Exiting McsDocumentDaoSql.insertMcsDocumentDto()");

    }

    /// <summary>
    /// Returns null when no row has the given docNbr.
    /// </summary>
    public McsDocumentDto getMcsDocumentDto(int docNbr)
    {

        McsDocumentDto mcsDocumentDto = null;
        DbConnection dbConn = null;
        DbCommand dbCmd = null;
        DbDataReader dataReader = null;

        logger.debug("Entering McsDocumentDaoSql.getMcsDocumentDto()");

        try
        {
            dbConn = getDatabaseConnection();
            dbCmd = CreateDBCommand(dbConn, SQL_GET_MCS_DOCUMENT);

            DbParameter[] parameters = this.CreateDBParameter(dbCmd, 1);


              int counter = 0;
            this.PopulateDBParameter(parameters[counter++], "DOC_NBR", docNbr);
            
            

            dbCmd.Parameters.AddRange(parameters);

            //execute method
            dataReader = dbCmd.ExecuteReader();


            //Store data from DB into DTO
            if (dataReader.Read())
            {

                // Only the first row is mapped, and the reader stays positioned on it while
                // rsToDto runs.
                mcsDocumentDto = rsToDto(dataReader);

            }



        }

        catch (DbException ex)
        {
            logger.fatal("Exception in McsDocumentDaoSql.getMcsDocumentDto():" + ex.Message);
            throw new Exception("Exception in McsDocumentDaoSql.getMcsDocumentDto():" + ex.Message, ex);

        }

        finally
        {
            if (dbCmd != null)
            {
                dbCmd.Dispose();
            }
            // The reader is closed before the connection, after the command has been disposed.
            if (dataReader != null)
            {
                dataReader.Close();
            }
            if (dbConn != null)
            {
                dbConn.Close();
            }

        }
        logger.debug("Exiting McsDocumentDaoSql.getMcsDocumentDto()");

        return mcsDocumentDto;


    }

    /// <summary>
    /// No sequence lookup is done here, so the DTO must already carry the DocNbr of an existing
    /// row. A DocNbr of 0 only matches a row stored with DOC_NBR 0.
    /// </summary>
    public void updateMcsDocumentDto(McsDocumentDto mcsDocumentDto)
    {
        DbConnection dbConn = null;
        DbCommand dbCmd = null;

        logger.debug("Entering McsDocumentDaoSql.updateMcsDocumentDto()");

        try
        {
            dbConn = getDatabaseConnection();
            dbCmd = CreateDBCommand(dbConn, SQL_UPDATE_MCS_DOCUMENT);
            DbParameter[] parameters = this.CreateDBParameter(dbCmd, 10);

            int counter = 0;
            this.PopulateDBParameter(parameters[counter++], "ACCOUNT_NBR", mcsDocumentDto.AccountNbr);
            this.PopulateDBParameter(parameters[counter++], "APPLICATION_TYPE", mcsDocumentDto.ApplicationType);
            this.PopulateDBParameter(parameters[counter++], "DOC_REF_NBR", mcsDocumentDto.DocRefNbr);
            this.PopulateDBParameter(parameters[counter++], "DOC_STAT_IND", mcsDocumentDto.DocStatInd);
            this.PopulateDBParameter(parameters[counter++], "LAST_UPD_TS", mcsDocumentDto.LastUpdTs);
            this.PopulateDBParameter(parameters[counter++], "LAST_UPD_USERID", mcsDocumentDto.LastUpdUserid);
            this.PopulateDBParameter(parameters[counter++], "OFFICE_ID", mcsDocumentDto.OfficeId);
             // DOC_NBR is bound out of the SQL's order, which works because binding is by name.
             this.PopulateDBParameter(parameters[counter++], "DOC_NBR", mcsDocumentDto.DocNbr);
            this.PopulateDBParameter(parameters[counter++], "WORKSTATION_ID", mcsDocumentDto.WorkStationId);
            this.PopulateDBParameter(parameters[counter++], "QUEUE_ID", mcsDocumentDto.QueueId);

            dbCmd.Parameters.AddRange(parameters);

            dbCmd.ExecuteNonQuery();
        }
        catch (DbException ex)
        {
            logger.fatal("Exception in McsDocumentDaoSql.updateMcsDocumentDto():" + ex.Message);
            throw new Exception("Exception in McsDocumentDaoSql.updateMcsDocumentDto():" + ex.Message, ex);

        }
        finally
        {
            if (dbCmd != null)
            {
                dbCmd.Dispose();
            }
            if (dbConn != null)
            {
                dbConn.Close();
            }

        }
        logger.debug("Exiting McsDocumentDaoSql.updateMcsDocumentDto()");

    }

    /// <summary>
    /// Removes at most the rows matching docNbr and reports nothing about how many were removed.
    /// </summary>
    public void deleteMcsDocumentDto(int docNbr)
    {
        DbConnection dbConn = null;
        DbCommand dbCmd = null;

        logger.debug("Entering McsDocumentDaoSql.deleteMcsDocumentDto()");
        try
        {
            dbConn = getDatabaseConnection();
            dbCmd = CreateDBCommand(dbConn, SQL_DELETE_MCS_DOCUMENT);
            DbParameter[] parameters = this.CreateDBParameter(dbCmd, 1);

            int counter = 0;
            this.PopulateDBParameter(parameters[counter++], "DOC_NBR", docNbr);
            
            dbCmd.Parameters.AddRange(parameters);
            dbCmd.ExecuteNonQuery();
        }
        catch (DbException ex)
        {
            logger.fatal("Exception in McsDocumentDaoSql.deleteMcsDocumentDto():" + ex.Message);
            throw new Exception("Exception in McsDocumentDaoSql.deleteMcsDocumentDto():" + ex.Message, ex);

        }
        finally
        {
            if (dbCmd != null)
            {
                dbCmd.Dispose();
            }
            if (dbConn != null)
            {
                dbConn.Close();
            }

        }
        logger.debug("Exiting McsDocumentDaoSql.deleteMcsDocumentDto()");

    }

    /// <summary>
    /// Fills a new DTO from the reader's current row column by column, using the base-class typed
    /// getters. A null reader gives null. QUEUE_ID is read as a long, which matches the long
    /// parameter of the queue lookup.
    /// </summary>
    private McsDocumentDto rsToDto(DbDataReader dr)
    {
        McsDocumentDto dto = null;

        if (dr != null)
        {
            dto = new McsDocumentDto();
            dto.AccountNbr = getIntValue(dr, "ACCOUNT_NBR");
            dto.ApplicationType = getStringValue(dr, "APPLICATION_TYPE");
            dto.DocNbr = getIntValue(dr, "DOC_NBR");
            dto.DocRefNbr = getIntValue(dr, "DOC_REF_NBR");
            dto.DocStatInd = getStringValue(dr, "DOC_STAT_IND");
            dto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
            dto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
            dto.OfficeId = getStringValue(dr, "OFFICE_ID");
            dto.WorkStationId = getStringValue(dr, "WORKSTATION_ID");
            dto.QueueId = getLongValue(dr, "QUEUE_ID");

        }

        return dto;
    }

    /// <summary>
    /// Public, so callers can reserve a document number before building a DTO. It uses its own
    /// connection, separate from any insert it serves.
    /// </summary>
    public int getmcsDocumentNbrSeq()
    {
        DbConnection dbConn = null;
        DbCommand dbCmd = null;
        DbDataReader dataReader = null;

        logger.debug("Entering McsDocumentDaoSql.getmcsDocumentNbrSeq()");

        // The value stays 0 when the query returns no row. An insert relying on it would then
        // write DOC_NBR 0.
        int appNbr = 0;

        try
        {

            dbConn = getDatabaseConnection();
            dbCmd = CreateDBCommand(dbConn, GET_DOCUMENT_NBR_SEQ);


            dataReader = dbCmd.ExecuteReader();

            if (dataReader.Read())
            {
                // Convert.ToInt32 throws OverflowException for values above 2,147,483,647. That
                // error is caught by the general handler below and wrapped.
                appNbr = Convert.ToInt32(dataReader["seq"]);               
            }
        }
        catch (DbException ex)
        {
            logger.fatal("DbException in McsDocumentDaoSql.getmcsDocumentNbrSeq():" + ex);
            throw new Exception("DbException in McsDocumentDaoSql.getmcsDocumentNbrSeq():" + ex.Message, ex);
        }
        catch (Exception e)
        {
            // This handler catches every non-database failure, including a failed conversion of
            // the sequence value.
            logger.fatal("Exception in McsDocumentDaoSql.getmcsDocumentNbrSeq():" + e);
            throw new Exception("Exception in McsDocumentDaoSql.getmcsDocumentNbrSeq():" + e.Message, e);
        }
        finally
        {

            if (dbCmd != null)
            {
                dbCmd.Dispose();
            }
            if (dbConn != null)
            {
                dbConn.Close();
            }

        }




        logger.debug("Exiting McsDocumentDaoSql.getmcsDocumentNbrSeq()");

        return appNbr;


    }

    /// <summary>
    /// Unlike getMcsDocumentDto, this lookup catches every exception type, so any failure reaches
    /// the caller logged and wrapped.
    /// </summary>
    public McsDocumentDto getMcsDocumentDtoByQueueId(long queueId)
    {

        McsDocumentDto mcsDocumentDto = null;
        DbConnection dbConn = null;
        DbCommand dbCmd = null;
        DbDataReader dataReader = null;

        logger.debug("Entering McsDocumentDaoSql.getMcsDocumentDtoByQueueId()");

        try
        {
            dbConn = getDatabaseConnection();
            dbCmd = CreateDBCommand(dbConn, SQL_GET_MCS_DOCUMENT_BY_QUEUE_ID);

            DbParameter[] parameters = this.CreateDBParameter(dbCmd, 1);


            int counter = 0;
            // queueId is bound as a long, matching the type rsToDto reads for QUEUE_ID.
            this.PopulateDBParameter(parameters[counter++], "QUEUE_ID", queueId);



            dbCmd.Parameters.AddRange(parameters);

            //execute method
            dataReader = dbCmd.ExecuteReader();


            //Store data from DB into DTO
            if (dataReader.Read())
            {

                mcsDocumentDto = rsToDto(dataReader);

            }



        }

        catch (Exception ex)
        {
            logger.fatal("Exception in McsDocumentDaoSql.getMcsDocumentDtoByQueueId():" + ex.Message);
            throw new Exception("Exception in McsDocumentDaoSql.getMcsDocumentDtoByQueueId():" + ex.Message, ex);

        }

        finally
        {
            if (dbCmd != null)
            {
                dbCmd.Dispose();
            }
            if (dataReader != null)
            {
                dataReader.Close();
            }
            if (dbConn != null)
            {
                dbConn.Close();
            }

        }
        logger.debug("Exiting McsDocumentDaoSql.getMcsDocumentDtoByQueueId()");

        // Null when no row has this QUEUE_ID.
        return mcsDocumentDto;


    }
    }
}
