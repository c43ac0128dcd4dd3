/*
 * Provides database access for self-registration questions and the answers users give to them.
 * Questions are read from MV_QUESTIONS in the SCHEMA_TRANS schema, answers are inserted into
 * MV_USER_ANSWERS in the SCHEMA_CD schema, and a join of the two returns each answer together with
 * its question text. Every query method follows the same sequence through the injected IDao: get a
 * connection, create a command from a static SQL string, bind named parameters into a pre-sized
 * array, execute, map each row with rsToDto or rsToDtoForQuesAns, then close the reader, command
 * and connection in a finally block. Any exception is logged as fatal and rethrown wrapped in a
 * new Exception that keeps the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao.Sql
{
    public class MvSelfRegQuestionDaoSql : BasicDao, MvSelfRegQuestionDao
    {
        /// <summary>
        /// The schema name is interpolated once, when the static field is initialised, so it stays
        /// fixed for the life of the process. All columns are selected because rsToDto reads
        /// sixteen of them by name, and each of those names must exist in the result.
        /// </summary>
        private static string SQL_GET_ALL_QUESTIONS = $"Select *from {SCHEMA_TRANS}.MV_QUESTIONS";
        /// <summary>
        /// Parameter uses the '@' prefix like the other statements, and reads from the same schema
        /// and table as SQL_GET_ALL_QUESTIONS.
        /// </summary>
        private static string SQL_GET_ALL_QUESTIONS_SQL = $"Select *from {SCHEMA_TRANS}.MV_QUESTIONS WHERE QUES_ID = @QUES_ID";

        /// <summary>
        /// The column list and the values list line up one to one by position. The thirteen
        /// placeholders must match the thirteen names bound in insertMvSelfRegUserAnswerDto, or the
        /// insert fails when it is executed.
        /// </summary>
        private static string SQL_INSERT_MV_USER_ANSWERS = $@"Insert into {SCHEMA_CD}.MV_USER_ANSWERS
                 (SELF_REG_UID1,   
                  ANSWER_ID,       
                  QUES_ID,         
                  USER_ANS,        
                  ACTUAL_ANS,
                  IS_BOTH_MATCH,      
                  WORKSTATION_ID,  
                  CREATE_TS,       
                  CREATE_USERID,   
                  LAST_UPD_TS,     
                  LAST_UPD_USERID, 
                  SUPPORT_USERID,  
                  OFFICE_ID     
                  )
                 values
                      (@SELF_REG_UID1,  
                       @ANSWER_ID,      
                       @QUES_ID,        
                       @USER_ANS,       
                       @ACTUAL_ANS,
                       @IS_BOTH_MATCH,     
                       @WORKSTATION_ID, 
                       @CREATE_TS,      
                       @CREATE_USERID,  
                       @LAST_UPD_TS,
                       @LAST_UPD_USERID,
                       @SUPPORT_USERID, 
                       @OFFICE_ID)";

        /// <summary>
        /// The inner join returns only questions that already have an answer row for the given
        /// registration uid, and ordering by QUES_ID gives callers a stable ascending sequence of
        /// questions.
        /// </summary>
        private static string SQL_GET_QUESTIONANSWER = $@"Select UQ.QUES_ID,UQ.QUES_DESC,UA.USER_ANS,UA.ACTUAL_ANS,UA.IS_BOTH_MATCH,NO_OF_INPUT 
                                                                FROM {SCHEMA_CD}.MV_USER_ANSWERS UA
                                                                  INNER JOIN {SCHEMA_TRANS}.MV_QUESTIONS UQ 
                                                                  ON UA.QUES_ID = UQ.QUES_ID
                                                                  WHERE UA.SELF_REG_UID1 = @SELF_REG_UID1 order by UQ.QUES_ID";

        /// <summary>
        /// _daoImpl, logger and _isInitialized are inherited from BasicDao. Every data call in this
        /// class goes through the IDao passed in here.
        /// </summary>
        public MvSelfRegQuestionDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvSelfRegQuestionDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Returns one DTO per row of MV_QUESTIONS, in whatever order the database returns them. An
        /// empty table gives an empty list, never null.
        /// </summary>
        public List<MvSelfRegQuestionDto> getMvSelfRegQuestionDao()
        {
            logger.debug("Entering in MvSelfRegQuestionDaoSql.getMvSelfRegQuestionDao()");
            // These are declared outside the try block so the finally block can release whichever
            // of them was actually created before a failure.
            IDbConnection DBConn = null;
            IDbCommand dbCmd = null;
            IDataReader reader = null;
            List<MvSelfRegQuestionDto> mvSelfRegQuestionDto = new List<MvSelfRegQuestionDto>();
            try
            {

                DBConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(DBConn, SQL_GET_ALL_QUESTIONS);
                reader = dbCmd.ExecuteReader();

                // The reader is already positioned on the current row when rsToDto maps it, so the
                // mapper must not call Read itself.
                while (reader.Read())
                {
                    mvSelfRegQuestionDto.Add(rsToDto(reader));

                }
            }
            catch (Exception e)
            {

                logger.fatal("Exception in MvSelfRegQuestionDaoSql.getMvSelfRegQuestionDao() : " + e.Message, e);
                throw new Exception("Exception in MvSelfRegQuestionDaoSql.getMvSelfRegQuestionDao() : " + e.Message, e);
            }
            finally
            {

                // Cleanup runs in reverse order of creation: reader, then command, then
                // connection. Each null check covers a failure that happened before that object
                // was assigned.
                if (reader != null)
                    reader.Close();

                if (dbCmd != null)
                    dbCmd.Dispose();

                if (DBConn != null)
                    DBConn.Close();
            }
            logger.debug("Ending MvSelfRegQuestionDaoSql.getMvSelfRegQuestionDao()");

            return mvSelfRegQuestionDto;
        }



        /// <summary>
        /// Only the first matching row is mapped. When no question has this id, the result is the
        /// default-constructed DTO created below, not null, so callers cannot use a null check to
        /// detect a missing question.
        /// </summary>
        public MvSelfRegQuestionDto getMvSelfRegQuestionDaoByQuesId(int QuesId)
        {
            logger.debug("Entering in MvSelfRegQuestionDaoSql.getMvSelfRegQuestionDaoByQuesId()");
            IDbConnection DBConn = null;
            IDbCommand dbCmd = null;
            IDataReader reader = null;

            MvSelfRegQuestionDto mvSelfRegQuestionDto = new MvSelfRegQuestionDto();
            try
            {

                DBConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(DBConn, SQL_GET_ALL_QUESTIONS_SQL);

                // The parameter array is sized for exactly one slot. The running index i follows
                // the same pattern as the multi-parameter insert.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "QUES_ID", QuesId);
                _daoImpl.AddRange(dbCmd, dbParams);
                reader = dbCmd.ExecuteReader();
                // An if rather than a while is used because QUES_ID is looked up as a single
                // question, and any further rows would be ignored.
                if (reader.Read())
                {
                    mvSelfRegQuestionDto = rsToDto(reader);

                }
            }
            catch (Exception e)
            {

                logger.fatal("Exception in MvSelfRegQuestionDaoSql.getMvSelfRegQuestionDaoByQuesId() : " + e.Message, e);
                throw new Exception("Exception in MvSelfRegQuestionDaoSql.getMvSelfRegQuestionDaoByQuesId() : " + e.Message, e);
            }
            finally
            {

                if (reader != null)
                    reader.Close();

                if (dbCmd != null)
                    dbCmd.Dispose();

                if (DBConn != null)
                    DBConn.Close();
            }
            logger.debug("Ending MvSelfRegQuestionDaoSql.getMvCustomerDtosByCustType()");

            return mvSelfRegQuestionDto;
        }

        public MvSelfRegQuestionDtoVO getMvSelfRegUserAnswerDto(string Sql, Dictionary<string, object> AnsPara)
        {
            logger.debug("Entering in MvSelfRegQuestionDaoSql.getMvSelfRegUserAnswerDto()");

            MvSelfRegQuestionDtoVO mvSelfRegQuestionDtoVO = null;

            return mvSelfRegQuestionDtoVO;
        }

        /// <summary>
        /// Inserts a registration question answer in MV_USER_ANSWERS
        /// </summary>
        /// <param name="mvSelfRegUserAnswerDto"></param>
        public void insertMvSelfRegUserAnswerDto(MvSelfRegUserAnswerDto mvSelfRegUserAnswerDto)
        {
            // Inserts exactly one row. The affected-row count returned by ExecuteNonQuery is
            // discarded, so the caller only learns of a failure through the rethrown exception.
            logger.debug("Entering MvSelfRegQuestionDaoSql.insertMvSelfRegUserAnswerDto()");
            IDbConnection DBConn = null;
            IDbCommand dbCmd = null;
            try
            {

                DBConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(DBConn, SQL_INSERT_MV_USER_ANSWERS);

                // Thirteen parameter slots are created and thirteen are populated below, one for each
                // value taken from the DTO.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 13);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "SELF_REG_UID1", mvSelfRegUserAnswerDto.SelfRegUid);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "ANSWER_ID", mvSelfRegUserAnswerDto.AnswerId);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "QUES_ID", mvSelfRegUserAnswerDto.QuesId);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "USER_ANS", mvSelfRegUserAnswerDto.UserAnswer);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "ACTUAL_ANS", mvSelfRegUserAnswerDto.ActualAnswer);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "IS_BOTH_MATCH", mvSelfRegUserAnswerDto.IsBothAnsMatch);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "WORKSTATION_ID", mvSelfRegUserAnswerDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "CREATE_TS", mvSelfRegUserAnswerDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "CREATE_USERID", mvSelfRegUserAnswerDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "LAST_UPD_TS", mvSelfRegUserAnswerDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "LAST_UPD_USERID", mvSelfRegUserAnswerDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "SUPPORT_USERID", mvSelfRegUserAnswerDto.SupportUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "OFFICE_ID", mvSelfRegUserAnswerDto.Officeid);


                // The parameters are attached only after all thirteen slots are filled, so the
                // command is executed with the complete set.
                _daoImpl.AddRange(dbCmd, dbParams);

                dbCmd.ExecuteNonQuery();

            }
            catch (Exception e)
            {

                // The log message includes the DTO's contents as produced by
                // SerializationUtil.InvokeMethods, so the failing input can be seen in the log.
                logger.fatal("Exception in MvSelfRegQuestionDaoSql.insertMvSelfRegUserAnswerDto()-Data[" + SerializationUtil.InvokeMethods(mvSelfRegUserAnswerDto) + "]:" + e.Message);
                throw new Exception("Exception in MvSelfRegQuestionDaoSql.insertMvSelfRegUserAnswerDto():" + e.Message, e);
            }
            finally
            {

                // There is no reader in this method, so only the command and the connection need
                // releasing.
                if (dbCmd != null)
                    dbCmd.Dispose();

                if (DBConn != null)
                    DBConn.Close();
            }

            logger.debug("Exiting MvSelfRegQuestionDaoSql.insertMvSelfRegUserAnswerDto()");
        }

        /// <summary>
        /// SelfRegId is bound to SELF_REG_UID1. The list holds one entry per answered question in
        /// ascending QUES_ID order, and is empty when the registration has no answers.
        /// </summary>
        public List<SelfRegQuestionVO> getMvSelfregQuestionAnswerById(int SelfRegId)
        {
            logger.debug("Entering in MvSelfRegQuestionDaoSql.getMvSelfregQuestionAnswerById()");
            IDbConnection DBConn = null;
            IDbCommand dbCmd = null;
            IDataReader reader = null;

            List<SelfRegQuestionVO> mvSelfRegQuestionDto = new List<SelfRegQuestionVO>();
            try
            {

                DBConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(DBConn, SQL_GET_QUESTIONANSWER);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "SELF_REG_UID1", SelfRegId);
                _daoImpl.AddRange(dbCmd, dbParams);
                reader = dbCmd.ExecuteReader();

                // Each row is mapped with rsToDtoForQuesAns rather than rsToDto because the join
                // returns only six columns, not the full question row.
                while (reader.Read())
                {
                    mvSelfRegQuestionDto.Add(rsToDtoForQuesAns(reader));

                }
            }
            catch (Exception e)
            {

                logger.fatal("Exception in MvSelfRegQuestionDaoSql.getMvSelfregQuestionAnswerById() : " + e.Message, e);
                throw new Exception("Exception in MvSelfRegQuestionDaoSql.getMvSelfregQuestionAnswerById() : " + e.Message, e);
            }
            finally
            {

                if (reader != null)
                    reader.Close();

                if (dbCmd != null)
                    dbCmd.Dispose();

                if (DBConn != null)
                    DBConn.Close();
            }
            logger.debug("Ending MvSelfRegQuestionDaoSql.getMvSelfregQuestionAnswerById()");

            return mvSelfRegQuestionDto;
        }


        /// <summary>
        /// returns populated SelfRegQuestionVO class using IDataReader, to use in getMvSelfregQuestionAnswerById method
        /// </summary>
        SelfRegQuestionVO rsToDtoForQuesAns(IDataReader dr)
        {
            SelfRegQuestionVO entityDto = null;
            string[] userAnsList = null;
            string[] actualAnsList = null;


            // The shown callers pass the reader only after Read returned true, so this branch is
            // always taken for them.
            if (dr != null)
            {
                entityDto = new SelfRegQuestionVO();
                entityDto.QuestionID = _daoImpl.getIntValue(dr, "QUES_ID");
                entityDto.QuestionDesc = _daoImpl.getStringValue(dr, "QUES_DESC");
                // A stored answer holds up to five inputs joined by the '¿' character. For
                // example, "red¿blue¿¿¿" splits into the five parts "red", "blue", "", "" and "".
                userAnsList = _daoImpl.getStringValue(dr, "USER_ANS").Split('¿');
                entityDto.NoOfInput = _daoImpl.getIntValue(dr, "NO_OF_INPUT");
                // IS_BOTH_MATCH is read as a string and turned into a bool by
                // StringUtil.ConvertToBool, which is shown here being handed the column's text.
                entityDto.IsBothMatch = StringUtil.ConvertToBool(_daoImpl.getStringValue(dr, "IS_BOTH_MATCH"));
                // These five indexes are read without a length check, so USER_ANS must split into
                // at least five parts, which means four separators. A value such as "red¿blue"
                // throws IndexOutOfRangeException, which the caller's catch block wraps and
                // rethrows.
                entityDto.UserAnswer1 = userAnsList[0];
                entityDto.UserAnswer2 = userAnsList[1];
                entityDto.UserAnswer3 = userAnsList[2];
                entityDto.UserAnswer4 = userAnsList[3];
                entityDto.UserAnswer5 = userAnsList[4];
                // ACTUAL_ANS is split on the same '¿' separator, but unlike USER_ANS it may hold
                // fewer than five parts.
                actualAnsList = _daoImpl.getStringValue(dr, "ACTUAL_ANS").Split('¿');
                entityDto.ActualAnswer1 = actualAnsList[0];
                // Each slot beyond the split length is set to null. For example, "red¿blue" gives
                // ActualAnswer1 "red", ActualAnswer2 "blue", and ActualAnswer3 to ActualAnswer5
                // null.
                entityDto.ActualAnswer2 = actualAnsList.Length > 1 ? actualAnsList[1] : null;
                entityDto.ActualAnswer3 = actualAnsList.Length > 2 ? actualAnsList[2] : null;
                entityDto.ActualAnswer4 = actualAnsList.Length > 3 ? actualAnsList[3] : null;
                entityDto.ActualAnswer5 = actualAnsList.Length > 4 ? actualAnsList[4] : null;
            }

            return entityDto;
        }


        /// <summary>
        /// Copies one full MV_QUESTIONS row, read by column name, into a new MvSelfRegQuestionDto.
        /// It returns null only when no reader is passed, and reads the row the reader is currently
        /// on without advancing it.
        /// </summary>
        MvSelfRegQuestionDto rsToDto(IDataReader dr)
        {
            MvSelfRegQuestionDto entityDto = null;

            if (dr != null)
            {
                entityDto = new MvSelfRegQuestionDto();
                // QUES_ID and NO_OF_INPUT are read as integers and CREATE_TS and LAST_UPD_TS as
                // dates, so those columns must hold values that the matching IDao getters can
                // convert.
                entityDto.QuesId = _daoImpl.getIntValue(dr, "QUES_ID");
                entityDto.AppType = _daoImpl.getStringValue(dr, "APP_TYPE");
                entityDto.QuesType = _daoImpl.getStringValue(dr, "QUES_TYPE");
                entityDto.QuesDesc = _daoImpl.getStringValue(dr, "QUES_DESC");
                entityDto.Paramiters = _daoImpl.getStringValue(dr, "PARAMITERS");
                entityDto.NoOfInput = _daoImpl.getIntValue(dr, "NO_OF_INPUT");
                entityDto.QuesSql = _daoImpl.getStringValue(dr, "QUES_SQL");
                entityDto.DataType = _daoImpl.getStringValue(dr, "DATA_TYPE");
                entityDto.QuesStatus = _daoImpl.getStringValue(dr, "QUES_STATUS");
                entityDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                entityDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                entityDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                entityDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                entityDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                entityDto.SupportUserid = _daoImpl.getStringValue(dr, "SUPPORT_USERID");
                entityDto.Officeid = _daoImpl.getStringValue(dr, "OFFICE_ID");
            }

            return entityDto;
        }

    }
}
