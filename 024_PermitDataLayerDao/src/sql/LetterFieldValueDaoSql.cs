/*
 * Reads and writes rows of coo.LETTER_FIELD_VALUE, which stores values keyed by letter and field
 * together with a TABLE_ID and a ROW_ID. Inserts and updates take a LetterFieldValueDto and send
 * its values as named parameters. Single-row reads map the current reader row through rsToDto.
 * getLetterFieldValueVODto joins in each field's label and category from coo.LETTER_CD_FIELD and
 * maps through rsToDtoForVo. Each method opens its own connection through BasicDaoSql, logs the
 * input and wraps any DbException in DaoException, and releases the command, the reader and the
 * connection in its finally block.
 */
using PermitDataLayer.Dao;
using GenUtil.Dto.OO;
using System;
using System.Collections.Generic;
using GenUtil.Util;
using System.Data.Common;


namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    ///DaoClass : LetterFieldValueDaoSql  - For accessing table LETTER_FIELD_VALUE
    /// </summary>
    public class LetterFieldValueDaoSql : BasicDaoSql, LetterFieldValueDao
    {
        private static AppLogger logger = new AppLogger(typeof(LetterFieldValueDaoSql));

        /// <summary>
        /// No generated key is read back, so unlike the letter insert this runs with
        /// ExecuteNonQuery and returns nothing to the caller.
        /// </summary>
        private static string SQL_INSERT_LETTER_FIELD_VALUE = @"Insert into coo.LETTER_FIELD_VALUE
            (CREATE_TS,
             FIELD_ID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LETTER_ID,
             TABLE_ID,
             ROW_ID,
             VALUE
            )
            values
            (@CREATE_TS,
             @FIELD_ID,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @LETTER_ID,
             @TABLE_ID,
             @ROW_ID,
             @VALUE)";
      
        public void insertLetterFieldValueDto(LetterFieldValueDto letterFieldValueDto)
        {
            logger.debug("Entering LetterFieldValueDaoDb2sp.insertLetterFieldValueDto()");

            DbConnection dbConn = null;
            DbCommand dbCmd = null;

            try
            {
                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, SQL_INSERT_LETTER_FIELD_VALUE);

                 // Eight parameters for the eight placeholders. They are filled in a different
                 // order from the column list, which works because the placeholders are matched by
                 // name.
                 DbParameter[] paras = CreateDBParameter(dbCmd,8);
                 int paraCnt = 0;
                 PopulateDBParameter(paras[paraCnt++], "CREATE_TS", letterFieldValueDto.getCreateTs());
                 PopulateDBParameter(paras[paraCnt++], "FIELD_ID", letterFieldValueDto.getFieldId());
                 PopulateDBParameter(paras[paraCnt++], "LAST_UPD_TS", letterFieldValueDto.getLastUpdTs());
                 PopulateDBParameter(paras[paraCnt++], "LAST_UPD_USERID", letterFieldValueDto.getLastUpdUserid());
                 PopulateDBParameter(paras[paraCnt++], "LETTER_ID", letterFieldValueDto.getLetterId());
                 PopulateDBParameter(paras[paraCnt++], "VALUE", letterFieldValueDto.getValue());
                 PopulateDBParameter(paras[paraCnt++], "TABLE_ID", letterFieldValueDto.getTableId());
                 PopulateDBParameter(paras[paraCnt++], "ROW_ID", letterFieldValueDto.getRowId());
                dbCmd.Parameters.AddRange(paras);

                //There are no output parameters to be fetched for cmd

                dbCmd.ExecuteNonQuery();
                
            }
            //DbException is parent class for all DB .NET exceptions
            catch (DbException exp)
            {
                logger.fatal("Exception in LetterFieldValueDaoDb2sp.insertLetterFieldValueDto()-Data["+
                    StringUtil.InvokeMethods(letterFieldValueDto) + "]" + exp.Message, exp);
                throw new DaoException("Exception in LetterFieldValueDaoDb2sp.insertLetterFieldValueDto():" 
                    + exp.Message, exp);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (dbConn != null) dbConn.Close();
            }

                    logger.debug("Exiting LetterFieldValueDaoDb2sp.insertLetterFieldValueDto()");
        }

        /// <summary>
        /// Matches on LETTER_ID and FIELD_ID only, not on TABLE_ID or ROW_ID.
        /// </summary>
        private static string SQL_GET_LETTER_FIELD_VALUE = @"Select * from coo.LETTER_FIELD_VALUE
            where LETTER_ID = @LETTER_ID
              and FIELD_ID = @FIELD_ID";
      
        /// <summary>
        /// Returns the first row read for fieldId and letterId, or null when none matches. If
        /// several rows share those two keys with different TABLE_ID or ROW_ID values, only the
        /// first one returned is mapped and the rest are ignored.
        /// </summary>
        public LetterFieldValueDto getLetterFieldValueDto(string fieldId, int letterId)
        {
            logger.debug("Entering LetterFieldValueDaoDb2sp.getLetterFieldValueDto()");
            Dictionary<string, object> criteriaInfo = new Dictionary<string, object>();
            criteriaInfo.Add("fieldId", fieldId);
            criteriaInfo.Add("letterId", letterId);

            LetterFieldValueDto letterFieldValueDto = null;

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dr = null;
            try
            {
                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, SQL_GET_LETTER_FIELD_VALUE);

                 DbParameter[] paras = CreateDBParameter(dbCmd,2);
                 int paraCnt = 0;
                 PopulateDBParameter(paras[paraCnt++], "LETTER_ID", letterId);
                 PopulateDBParameter(paras[paraCnt++], "FIELD_ID", fieldId);
                dbCmd.Parameters.AddRange(paras);

                //There are no output parameters to be fetched for cmd

                dr = dbCmd.ExecuteReader();
                if (dr.Read())
                {
                    letterFieldValueDto = rsToDto(dr);
                }
                
            }
            //DbException is parent class for all DB .NET exceptions
            catch (DbException exp)
            {
                // criteriaInfo holds fieldId and letterId only so that the log entry shows which
                // lookup failed.
                logger.fatal("Exception in LetterFieldValueDaoDb2sp.getLetterFieldValueDto()-Data["+
                    StringUtil.GiveStringOfParas(criteriaInfo) + "]" + exp.Message, exp);
                throw new DaoException("Exception in LetterFieldValueDaoDb2sp.getLetterFieldValueDto():" 
                    + exp.Message, exp);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (dr != null) dr.Close();
                if (dbConn != null) dbConn.Close();
            }

                    logger.debug("Exiting LetterFieldValueDaoDb2sp.getLetterFieldValueDto()");

             return letterFieldValueDto;
        }

        /// <summary>
        /// The WHERE clause matches FIELD_ID, LETTER_ID, TABLE_ID and ROW_ID, so only that one row
        /// gets the new VALUE and timestamps. CREATE_TS is overwritten as well.
        /// </summary>
        private static string SQL_UPDATE_LETTER_FIELD_VALUE = @"Update coo.LETTER_FIELD_VALUE
            set CREATE_TS = @CREATE_TS,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                VALUE = @VALUE
            where FIELD_ID = @FIELD_ID
              and LETTER_ID = @LETTER_ID
              and TABLE_ID = @TABLE_ID
              and ROW_ID = @ROW_ID
";
      
        /// <summary>
        /// Changes VALUE and the timestamp and user columns of the row identified by the DTO's four
        /// key fields. A key combination that matches no row updates nothing and raises no error,
        /// because the count from ExecuteNonQuery is ignored.
        /// </summary>
        public void updateLetterFieldValueDto(LetterFieldValueDto letterFieldValueDto)
        {
            logger.debug("Entering LetterFieldValueDaoDb2sp.updateLetterFieldValueDto()");

            DbConnection dbConn = null;
            DbCommand dbCmd = null;

            try
            {
                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, SQL_UPDATE_LETTER_FIELD_VALUE);

                 // Eight parameters. FIELD_ID, LETTER_ID, TABLE_ID and ROW_ID serve only as keys and are not changed.
                 DbParameter[] paras = CreateDBParameter(dbCmd,8);
                 int paraCnt = 0;
                 PopulateDBParameter(paras[paraCnt++], "CREATE_TS", letterFieldValueDto.getCreateTs());
                 PopulateDBParameter(paras[paraCnt++], "FIELD_ID", letterFieldValueDto.getFieldId());
                 PopulateDBParameter(paras[paraCnt++], "LAST_UPD_TS", letterFieldValueDto.getLastUpdTs());
                 PopulateDBParameter(paras[paraCnt++], "LAST_UPD_USERID", letterFieldValueDto.getLastUpdUserid());
                 PopulateDBParameter(paras[paraCnt++], "LETTER_ID", letterFieldValueDto.getLetterId());
                 PopulateDBParameter(paras[paraCnt++], "VALUE", letterFieldValueDto.getValue());
                 PopulateDBParameter(paras[paraCnt++], "TABLE_ID", letterFieldValueDto.getTableId());
                 PopulateDBParameter(paras[paraCnt++], "ROW_ID", letterFieldValueDto.getRowId());
                dbCmd.Parameters.AddRange(paras);

                //There are no output parameters to be fetched for cmd

                dbCmd.ExecuteNonQuery();
                
            }
            //DbException is parent class for all DB .NET exceptions
            catch (DbException exp)
            {
                logger.fatal("Exception in LetterFieldValueDaoDb2sp.updateLetterFieldValueDto()-Data["+
                    StringUtil.InvokeMethods(letterFieldValueDto) + "]" + exp.Message, exp);
                throw new DaoException("Exception in LetterFieldValueDaoDb2sp.updateLetterFieldValueDto():" 
                    + exp.Message, exp);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (dbConn != null) dbConn.Close();
            }

                    logger.debug("Exiting LetterFieldValueDaoDb2sp.updateLetterFieldValueDto()");
        }

        /// <summary>
        /// The WHERE clause tests F.LETTER_ID, a column on the outer-joined side. Field definitions
        /// that have no value row for the letter therefore carry NULL there and are filtered out,
        /// so only fields that have a value for letterId come back.
        /// </summary>
        private string GET_SQL_LETTER_FIELD_VALUE = @"SELECT F.LETTER_ID, F.FIELD_ID,C.FIELD_LABEL,F.VALUE,C.FIELD_CATEGORY,F.TABLE_ID,F.ROW_ID FROM coo.LETTER_CD_FIELD C 
        LEFT OUTER JOIN coo.LETTER_FIELD_VALUE F ON C.FIELD_ID = F.FIELD_ID
        WHERE F.LETTER_ID=@LETTER_ID";
         
        /// <summary>
        /// Returns one LetterFieldValueVODto for each value row of letterId, each carrying the
        /// field's label and category from LETTER_CD_FIELD. A letterId with no values gives an
        /// empty list.
        /// </summary>
        public List<LetterFieldValueVODto> getLetterFieldValueVODto(int letterId)
        {
            logger.debug("Entering LetterFieldValueDaoDb2sp.getLetterFieldValueVODto()");
            Dictionary<string, object> criteriaInfo = new Dictionary<string, object>();
            criteriaInfo.Add("letterId", letterId);
            
            List<LetterFieldValueVODto> letterFieldValueVoDtos = new List<LetterFieldValueVODto>();

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dr = null;
            try
            {
                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, GET_SQL_LETTER_FIELD_VALUE);

                 DbParameter[] paras = CreateDBParameter(dbCmd,1);
                 int paraCnt = 0;
                 PopulateDBParameter(paras[paraCnt++], "LETTER_ID", letterId);
                dbCmd.Parameters.AddRange(paras);

                //There are no output parameters to be fetched for cmd

                dr = dbCmd.ExecuteReader();
                while(dr.Read())
                {
                    var letterFieldValueVODto = rsToDtoForVo(dr);
                    letterFieldValueVoDtos.Add(letterFieldValueVODto);
                }
                
            }
            //DbException is parent class for all DB .NET exceptions
            catch (DbException exp)
            {
                logger.fatal("Exception in LetterFieldValueDaoDb2sp.getLetterFieldValueVODto()-Data["+
                    StringUtil.GiveStringOfParas(criteriaInfo) + "]" + exp.Message, exp);
                throw new DaoException("Exception in LetterFieldValueDaoDb2sp.getLetterFieldValueVODto():" 
                    + exp.Message, exp);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (dr != null) dr.Close();
                if (dbConn != null) dbConn.Close();
            }

                    logger.debug("Exiting LetterFieldValueDaoDb2sp.getLetterFieldValueVODto()");

             return letterFieldValueVoDtos;
        }


        /// <summary>
        /// Maps a row of the join. The columns read here are exactly those selected by
        /// GET_SQL_LETTER_FIELD_VALUE, so a column removed from that SELECT must also be removed
        /// here. No timestamps or user id are read, because the join does not select them.
        /// </summary>
        private LetterFieldValueVODto rsToDtoForVo(DbDataReader  dr)
        {
            LetterFieldValueVODto letterFieldValueVODto = null;

            if(dr != null)
            { 
                letterFieldValueVODto = new LetterFieldValueVODto();
                letterFieldValueVODto.setFieldId(getStringValue(dr, "FIELD_ID"));
                letterFieldValueVODto.setLetterId(getIntValue(dr, "LETTER_ID"));
                letterFieldValueVODto.setValue(getStringValue(dr, "VALUE"));
                letterFieldValueVODto.setFieldLabel(getStringValue(dr, "FIELD_LABEL"));
                letterFieldValueVODto.setFieldCategory(getStringValue(dr, "FIELD_CATEGORY"));
                letterFieldValueVODto.setTableId(getIntValue(dr, "TABLE_ID"));
                letterFieldValueVODto.setRowId(getIntValue(dr, "ROW_ID"));

            }
            return letterFieldValueVODto;
        }

        /// <summary>
        /// Maps a full LETTER_FIELD_VALUE row returned by SELECT *. A null reader yields null, and
        /// the caller must already have advanced the reader with Read().
        /// </summary>
        private LetterFieldValueDto rsToDto(DbDataReader  dr)
        {
            LetterFieldValueDto letterFieldValueDto = null;

            if(dr != null)
            { 
                letterFieldValueDto = new LetterFieldValueDto();
                letterFieldValueDto.setCreateTs(getDateTimeValue(dr, "CREATE_TS"));
                letterFieldValueDto.setFieldId(getStringValue(dr, "FIELD_ID"));
                letterFieldValueDto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                letterFieldValueDto.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
                letterFieldValueDto.setLetterId(getIntValue(dr, "LETTER_ID"));
                letterFieldValueDto.setValue(getStringValue(dr, "VALUE"));
                letterFieldValueDto.setTableId(getIntValue(dr, "TABLE_ID"));
                letterFieldValueDto.setRowId(getIntValue(dr, "ROW_ID"));


            }
            return letterFieldValueDto;
        }
    }
}
