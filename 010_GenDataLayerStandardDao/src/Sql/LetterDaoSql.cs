/*
 * Stores and reads rows of the LETTER table through ADO.NET interfaces. Every connection, command
 * and parameter comes from an injected IDao. Each public method opens its own connection, binds
 * named parameters by position, runs one statement and maps result rows to LetterDto through
 * rsToDto. The two search methods build their SQL at run time: they append one AND clause per
 * supplied criterion and count the clauses so the parameter array has the right size. Any failure
 * is logged with the input data and rethrown as a DaoException, and the finally blocks release the
 * reader, command and connection whether or not the call succeeded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
  /// <summary>
  /// The SQL text uses @-named parameters, SCOPE_IDENTITY and CONVERT style 101, which ties it to
  /// the SQL Server dialect. Beyond the injected IDao and the logger, instances keep no state
  /// between calls, so the methods do not depend on each other's call order.
  /// </summary>
  public class LetterDaoSql : BasicDao, LetterDao
  {
        // INSERT
        private static string SQL_INSERT_LETTER = @"Insert into " + SCHEMA + @".LETTER
            (BATCH_IND,
             CAN,
             CREATE_TS,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LETTER_STAT,
             RECORD_ID,
             TEMPLATE_ID,
             TEMPLATE_TYPE,
             TEMPLATE_VERSION,
             OFFICE_ID)
            values
            (@BATCH_IND,@CAN,@CREATE_TS,@LAST_UPD_TS,@LAST_UPD_USERID,@LETTER_STAT,@RECORD_ID,@TEMPLATE_ID,@TEMPLATE_TYPE,@TEMPLATE_VERSION,@OFFICE_ID);
            select SCOPE_IDENTITY();";

        // SELECT
        private static string SQL_GET_LETTER = @"Select * from " + SCHEMA + @".LETTER
            where LETTER_ID =@LETTER_ID";

        /// <summary>
        /// This base query already has a WHERE clause. fetchLetterDtosForBatchProcess can therefore
        /// append its optional date bounds as plain AND clauses and then add an ORDER BY.
        /// </summary>
        private static string SQL_GET_LETTER_FOR_BATCH_PROCESS = @"Select * from " + SCHEMA + @".LETTER
            where BATCH_IND = 'Y'";

        /// <summary>
        /// Overwrites every data column of the row matched by LETTER_ID, CREATE_TS included. A
        /// caller that passes a partly filled DTO replaces the stored values with whatever the
        /// unset fields hold.
        /// </summary>
        private static string SQL_UPDATE_LETTER =
                      @"Update " + SCHEMA + @".LETTER
            set BATCH_IND =@BATCH_IND,
                CAN =@CAN,
                CREATE_TS =@CREATE_TS,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                LETTER_STAT =@LETTER_STAT,
                RECORD_ID =@RECORD_ID,
                TEMPLATE_ID =@TEMPLATE_ID,
                TEMPLATE_TYPE =@TEMPLATE_TYPE,
                TEMPLATE_VERSION =@TEMPLATE_VERSION,
                OFFICE_ID =@OFFICE_ID
            where LETTER_ID =@LETTER_ID
";
        // SQL DETAIL
        private static string SQL_GET_LETTER_DETAIL =
          @"Select * from " + SCHEMA + @".LETTER
            WHERE 1=1";

        // SQL MAX
        private static string SQL_GET_MAX_LETTER_ID =
          @"SELECT MAX(LETTER_ID) from " + SCHEMA + @".LETTER";

        /// <summary>
        /// Returns the full row with the highest LETTER_ID among the rows that carry the given
        /// TEMPLATE_ID. When no row has that template, the subquery yields NULL, the equality is
        /// never true and the result set is empty.
        /// </summary>
        private static string SQL_GET_MAX_LETTER_ID_WITH_TEMPLATE_ID =
          @"Select * from " + SCHEMA + @".LETTER WHERE LETTER_ID = (SELECT MAX(LETTER_ID) from " + SCHEMA + @".LETTER WHERE TEMPLATE_ID=@TEMPLATE_ID)";

      /// <summary>
      /// Finds the highest RECORD_ID stored for one LETTER_ID. With no matching row, MAX still
      /// yields a single NULL row, which getMaxRecordId turns into 0.
      /// </summary>
      private static string SQL_GET_MAX_RECORD_ID =
          @"SELECT MAX(RECORD_ID) from " + SCHEMA + @".LETTER WHERE LETTER_ID=@LETTER_ID";

        // IMPLEMENTATIONS
        public LetterDaoSql(IDao daoImpl)
        {
            // Every method uses the injected IDao to open connections, create commands and
            // parameters, and read typed column values.
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(LetterDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Inserts one letter and writes the new identity back into letterDto.LetterId, so the
        /// caller's object holds the database key after the call. The statement ends with select
        /// SCOPE_IDENTITY(), which is why it runs through ExecuteReader rather than
        /// ExecuteNonQuery: the first column of the first row is the key this insert generated.
        /// </summary>
        public void insertLetterDto(LetterDto letterDto) {
            logger.debug("Entering LetterDaoSql.insertLetterDto()");
            IDbConnection con=null;
            IDbCommand cmd=null;
            IDataReader rs=null;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_INSERT_LETTER);
                // The parameter array is filled by position through the running index i. Its size
                // must cover every PopulateIDbDataParameter call below, or the index runs past the
                // end.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 12);
                int i =0;
                _daoImpl.PopulateIDbDataParameter(paras[i++], "BATCH_IND", letterDto.getBatchInd());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "CAN", letterDto.getCan());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "CREATE_TS", letterDto.getCreateTs());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_TS", letterDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_USERID", letterDto.getLastUpdUserid());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LETTER_ID", letterDto.getLetterId());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LETTER_STAT", letterDto.getLetterStat());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "RECORD_ID", letterDto.getRecordId());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "TEMPLATE_ID", letterDto.getTemplateId());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "TEMPLATE_TYPE", letterDto.getTemplateType());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "TEMPLATE_VERSION", letterDto.getTemplateVersion());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "OFFICE_ID", letterDto.OfficeId);
                _daoImpl.AddRange(cmd, paras);
                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    // If SCOPE_IDENTITY comes back as NULL, the key is set to 0. A LetterId of 0
                    // after the call therefore signals that no identity value came back.
                    letterDto.LetterId = (rs[0] == DBNull.Value) ? 0 : Convert.ToInt32(rs[0]);
                }
            }
            catch(Exception e)
            {
                // The whole DTO is serialized into the log entry so the failing input can be seen
                // there. The original exception is kept as the inner exception of the
                // DaoException.
                logger.fatal("Exception in LetterDaoSql.insertLetterDto()-Data[" + SerializationUtil.InvokeMethods(letterDto) + "]" + e.Message, e);
                throw new DaoException("Exception in LetterDaoSql.insertLetterDto():" + e.Message, e);
            }
            finally
            {
                // Each resource is checked for null because an exception can occur before it is
                // assigned, for example when opening the connection fails.
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (con != null) con.Close();
            }
            logger.debug("Exiting LetterDaoSql.insertLetterDto()");
        }


        /// <summary>
        /// Looks up one letter by primary key and reads only the first row. It returns null, not an
        /// empty DTO, when no row matches.
        /// </summary>
        public LetterDto getLetterDto(int letterId)
        {
            logger.debug("Entering LetterDaoSql.getLetterDto()");
            // This dictionary is used only to describe the input in the log message on failure.
            var data=new Dictionary<string,object>();
            data.Add("letterId", letterId);
            LetterDto letterDto = null;
            IDbConnection con=null;
            IDbCommand cmd=null;
            IDataReader rs=null;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_LETTER);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd,1);
                int i =0;
                // The name LETTER_ID matches the @LETTER_ID placeholder in SQL_GET_LETTER.
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LETTER_ID", letterId);
                _daoImpl.AddRange(cmd, paras);
                rs = cmd.ExecuteReader();

                if (rs.Read())
                {
                    letterDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in LetterDaoSql.getLetterDto()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new DaoException("Exception in LetterDaoSql.getLetterDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rs!=null) rs.Close();
                if (con!=null) con.Close();
            }
            logger.debug("Exiting LetterDaoSql.getLetterDto()");
            return letterDto;
        }

      
      /// <summary>
      /// Searches letters by any combination of criteria. A criterion counts as absent when it is 0
      /// or less for the integers, blank after trimming for templateId, or DateTime.MinValue for
      /// createTS. With every criterion absent, the query is just WHERE 1=1 and all rows come back.
      /// templateId must not be null, because Trim is called on it.
      /// </summary>
      public List<LetterDto> getLetterDto(int letterId, int recordId, string templateId, int can, DateTime createTS)
        {
            logger.debug("Entering LetterDaoSql.getLetterDto()");
          var data=new Dictionary<string,object>();
          data.Add("accountNo", can);
          data.Add("letterId", letterId);
          data.Add("recordId", recordId);
          data.Add("templateId", templateId);
          data.Add("createTS", createTS);
          
          List<LetterDto> list=new List<LetterDto>();
          IDbConnection con=null;
          IDbCommand cmd=null;
          IDataReader rs=null;

            try
            {   
                // SQL_GET_LETTER_DETAIL ends in WHERE 1=1 so that each optional filter can be
                // added as " AND ..." without tracking whether it is the first condition.
                String Query=SQL_GET_LETTER_DETAIL;
                // argCount counts the appended clauses and later sizes the parameter array. For
                // example, letterId 0, recordId 5, templateId "", can 7 and createTS MinValue give
                // two clauses, RECORD_ID and CAN, and argCount 2.
                int argCount=0;
                if(letterId>0)
                {
                    Query+=" AND LETTER_ID =@LETTER_ID";
                    argCount++;
                }

                if(recordId>0)
                {
                    Query+=" AND RECORD_ID =@RECORD_ID";
                    argCount++;
                }

                if(templateId.Trim()!="")
                {
                    Query+=" AND TEMPLATE_ID =@TEMPLATE_ID";
                    argCount++;
                }
                if(can>0)
                {
                    Query+=" AND CAN =@CAN";
                    argCount++;
                }
                if(createTS!=DateTime.MinValue)
                {
                    // Style 101 turns both the stored timestamp and the argument into an
                    // mm/dd/yyyy string. The comparison therefore matches any time on the same
                    // calendar day as createTS.
                    Query+=" AND CONVERT(CHAR(10), CREATE_TS,101) = CONVERT(CHAR(10)," +
                        "@CREATE_TS,101)";
                    argCount++;
                }
                
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, Query);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, argCount);
                // These tests must stay in the same order and under the same conditions as the
                // ones that built the query. Otherwise the index j runs past argCount or leaves a
                // slot unfilled.
                int j=0;
                if(letterId>0)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[j++], "LETTER_ID", letterId);
                }
                if(recordId>0)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[j++], "RECORD_ID", recordId);
                }
                if(templateId.Trim()!="")
                {
                    _daoImpl.PopulateIDbDataParameter(paras[j++], "TEMPLATE_ID", templateId);
                }
                if(can>0)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[j++], "CAN", can);
                } 
                if(createTS!=DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[j++], "CREATE_TS", createTS);
                }
                _daoImpl.AddRange(cmd, paras);
                rs = cmd.ExecuteReader();
                // Rows are mapped in the order the database returns them, and no ORDER BY is
                // added, so that order is not fixed. An empty list comes back when nothing
                // matches.
                while (rs.Read())
                {
                    LetterDto letterDto = null;
                    letterDto = rsToDto(rs);
                    list.Add(letterDto);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Excepton LetterDaoSql.getLetterDto()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new DaoException("Exception : LetterDaoSql.getLetterDto() : " + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rs!=null) rs.Close();
                if (con!=null) con.Close();
            }

            logger.debug("Exiting LetterDaoSql.getLetterDto()");
            return list;
        }

        /// <summary>
        /// Writes all fields of letterDto to the row with its LetterId. The affected-row count from
        /// ExecuteNonQuery is not checked, so an id that matches no row changes nothing and raises
        /// no error.
        /// </summary>
        public void updateLetterDto(LetterDto letterDto)
        {
            logger.debug("Entering LetterDaoSql.updateLetterDto()");
            IDbConnection con=null;
            IDbCommand cmd=null;

            try
            {
                con=_daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_UPDATE_LETTER);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 12);
                int i =0;
                _daoImpl.PopulateIDbDataParameter(paras[i++], "BATCH_IND", letterDto.getBatchInd());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "CAN", letterDto.getCan());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "CREATE_TS", letterDto.getCreateTs());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_TS", letterDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_USERID", letterDto.getLastUpdUserid());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LETTER_ID", letterDto.getLetterId());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LETTER_STAT", letterDto.getLetterStat());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "RECORD_ID", letterDto.getRecordId());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "TEMPLATE_ID", letterDto.getTemplateId());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "TEMPLATE_TYPE", letterDto.getTemplateType());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "TEMPLATE_VERSION", letterDto.getTemplateVersion());
                _daoImpl.PopulateIDbDataParameter(paras[i++], "OFFICE_ID", letterDto.OfficeId);
                _daoImpl.AddRange(cmd, paras);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in LetterDaoSql.updateLetterDto()-Data[" + SerializationUtil.InvokeMethods(letterDto) + "]" + e.Message, e);
                throw new DaoException("Exception in LetterDaoSql.updateLetterDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (con!=null) con.Close();
            }
            logger.debug("Exiting LetterDaoSql.updateLetterDto()");
        }

        
        /// <summary>
        /// Copies each column of the current reader row into a new LetterDto by column name, using
        /// the IDao typed getters. It never advances the reader, so callers must call Read first. A
        /// null reader yields null.
        /// </summary>
        private LetterDto rsToDto(IDataReader dr)
        {
            LetterDto objLetterDto = null;

            if (dr != null)
            {
                objLetterDto = new LetterDto();
                objLetterDto.setBatchInd(_daoImpl.getStringValue(dr, "BATCH_IND"));
                objLetterDto.setCan(_daoImpl.getIntValue(dr, "CAN"));
                objLetterDto.setCreateTs(_daoImpl.getDateTimeValue(dr, "CREATE_TS"));
                objLetterDto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                objLetterDto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                objLetterDto.setLetterId(_daoImpl.getIntValue(dr, "LETTER_ID"));
                objLetterDto.setLetterStat(_daoImpl.getStringValue(dr, "LETTER_STAT"));
                objLetterDto.setRecordId(_daoImpl.getIntValue(dr, "RECORD_ID"));
                objLetterDto.setTemplateId(_daoImpl.getStringValue(dr, "TEMPLATE_ID"));
                objLetterDto.setTemplateType(_daoImpl.getStringValue(dr, "TEMPLATE_TYPE"));
                objLetterDto.setTemplateVersion(_daoImpl.getIntValue(dr, "TEMPLATE_VERSION"));
                objLetterDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            }
          
            return objLetterDto;
        }

        
         /// <summary>
         /// Returns the largest LETTER_ID in the table, or 0 when the table is empty, because MAX
         /// then returns NULL. No parameters are bound, since the query has none.
         /// </summary>
         public int getMaxLetterId()
        {
            logger.debug("Entering LetterDaoSql.getMaxLetterId()");
          
            IDbConnection con=null;
            IDbCommand cmd=null;
            IDataReader rs = null;
            int retValue=0;

            try
            {
                
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_MAX_LETTER_ID);
                rs = cmd.ExecuteReader();
                
                if (rs.Read())
                {
                    retValue = (rs[0] == DBNull.Value) ? 0 : Convert.ToInt32(rs[0]);
                }
           
            }
            catch (Exception e)
            {
                logger.fatal("Exception in LetterDaoSql.getMaxLetterId():" + e);
                throw new DaoException("Exception in LetterDaoSql.getMaxLetterId():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rs!=null) rs.Close();
                if (con!=null) con.Close();
            }
            logger.debug("Exiting LetterDaoSql.getMaxLetterId()");
            return retValue;
        }

         /// <summary>
         /// Returns the largest RECORD_ID stored under letterId. It returns 0 when no row has that
         /// id or when all of that row's RECORD_ID values are NULL.
         /// </summary>
         public int getMaxRecordId(int letterId)
         {
             logger.debug("Entering LetterDaoSql.getMaxRecordId()");
           var data=new Dictionary<string,object>();
          data.Add("letterId", letterId);
             IDbConnection con=null;
             IDbCommand cmd=null;
             IDataReader rs = null;
           

             int retValue=0;
             try
             {
                 con = _daoImpl.getDatabaseConnection();
                 cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_MAX_RECORD_ID);
                 IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 1);
                 int i =0;
                 _daoImpl.PopulateIDbDataParameter(paras[i++], "LETTER_ID", letterId);
                 _daoImpl.AddRange(cmd, paras);
                 rs = cmd.ExecuteReader();
                
                 if(rs.Read())
                 {
                     retValue = (rs[0]==DBNull.Value) ? 0 : Convert.ToInt32(rs[0]);
                 }
                
             }
             catch(Exception e)
             {
                 logger.fatal("Exception in LetterDaoSql.getMaxRecordId()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                 throw new DaoException("Exception in LetterDaoSql.getMaxRecordId():" + e.Message, e);
             }
             finally
             {
                 if (cmd != null) cmd.Dispose();
                 if (rs!=null) rs.Close();
                 if (con!=null) con.Close();
             }
         
             logger.debug("Exiting LetterDaoSql.getMaxRecordId()");
             return retValue;
         }

         /// <summary>
         /// Lists letters whose BATCH_IND is 'Y', ordered by LETTER_ID, optionally limited to a
         /// creation window. A bound equal to DateTime.MinValue is left out, so passing MinValue
         /// for both returns every batch letter.
         /// </summary>
         public List<LetterDto> fetchLetterDtosForBatchProcess(DateTime fromDt, DateTime toDt)
         {
             logger.debug("Entering LetterDaoSql.fetchLetterDtosForBatchProcess()");
             var data=new Dictionary<string,object>();
             data.Add("fromDt", fromDt);
             data.Add("toDt", toDt);
             IDbConnection con=null;
             IDbCommand cmd=null;
             IDataReader rs = null;

             List<LetterDto> letterDtoList = new List<LetterDto>();
             int argCount=0;
             try
             {
                 String Query=SQL_GET_LETTER_FOR_BATCH_PROCESS;
                 if(fromDt!=DateTime.MinValue)
                 {
                     // The lower bound is inclusive and compares the full timestamp, time of day
                     // included.
                     Query = Query + " AND CREATE_TS >=@FROM_DT";
                     argCount++;
                 }
                 if(toDt!=DateTime.MinValue)
                 {
                     Query = Query + " AND CREATE_TS < @TO_DT";
                     argCount++;
                 }
                 
                 Query = Query + " order by LETTER_ID";

                 con = _daoImpl.getDatabaseConnection();
                 cmd = _daoImpl.CreateIDbCommand(con, Query);
                 IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, argCount);
                 int i =0;
                 if(fromDt!=DateTime.MinValue)
                 {
                     _daoImpl.PopulateIDbDataParameter(paras[i++], "FROM_DT", fromDt);
                 }
                 if(toDt!=DateTime.MinValue)
                 {
                     // The upper bound is sent one day later and compared with <. A toDt at
                     // midnight therefore includes every row created during that day: 00:00 on
                     // some day becomes 00:00 the next day. A toDt with a time of 15:00 becomes
                     // 15:00 on the following day.
                     _daoImpl.PopulateIDbDataParameter(paras[i++], "TO_DT", toDt.AddDays(1));
                 }
                 
                 _daoImpl.AddRange(cmd, paras);
                 rs = cmd.ExecuteReader();
                
                 while(rs.Read())	
                 {
                     // Each call maps the row the reader is currently on, so one DTO is added per
                     // successful Read.
                     letterDtoList.Add(rsToDto(rs));
                 }
                
             }
             catch(Exception e)
             {
                 logger.fatal("Exception in LetterDaoSql.fetchLetterDtosForBatchProcess()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                 throw new DaoException("Exception in LetterDaoSql.fetchLetterDtosForBatchProcess():" + e.Message, e);
             }
             finally
             {
                 if (cmd != null) cmd.Dispose();
                 if (rs!=null) rs.Close();
                 if (con!=null) con.Close();
             }
         
             logger.debug("Exiting LetterDaoSql.fetchLetterDtosForBatchProcess()");
             return letterDtoList;
         }
         
         /// <summary>
         /// Returns the letter with the highest LETTER_ID for templateId. Unlike getLetterDto, it
         /// returns a new empty LetterDto rather than null when no letter uses the template, so a
         /// null test cannot detect a miss.
         /// </summary>
         public LetterDto fetchLetterDto(string templateId)
         {
             logger.debug("Entering LetterDaoSql.fetchLetterDto()");
            
             IDbConnection con=null;
             IDbCommand cmd=null;
             IDataReader rs = null;
             var data=new Dictionary<string,object>();
                  data.Add("TEMPLATE_ID", templateId);

             int argCount=1;
			 // retVal stays an empty DTO unless a row is read and replaces it.
			 LetterDto retVal=new LetterDto();
             try
             {

                 string Query=SQL_GET_MAX_LETTER_ID_WITH_TEMPLATE_ID;
                 
                 con = _daoImpl.getDatabaseConnection();
                 cmd = _daoImpl.CreateIDbCommand(con, Query);
                 IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, argCount);
                 int i =0;
                 _daoImpl.PopulateIDbDataParameter(paras[i++], "TEMPLATE_ID", templateId);
                 _daoImpl.AddRange(cmd, paras);
                 rs = cmd.ExecuteReader();
                 
                 if(rs.Read())
                 {
                      retVal=rsToDto(rs);
                 }
                
             }
             catch(Exception e)
             {
                 logger.fatal("Exception in LetterDaoSql.fetchLetterDto() "+ e.Message, e);
                 throw new DaoException("Exception in LetterDaoSql.fetchLetterDto():"+ e.Message, e);
             }
             finally
             {
                 if (cmd != null) cmd.Dispose();
                 if (rs!=null) rs.Close();
                 if (con!=null) con.Close();
             }
         
            logger.debug("Exiting LetterDaoSql.fetchLetterDto()");
            return retVal;
         }

    }


}
