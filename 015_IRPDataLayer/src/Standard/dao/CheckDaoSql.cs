/*
 * Records checks in MCS_CHECK and reads them back by financial transaction. insertCheck opens a
 * connection and then, under a process-wide lock, has setStatement bind the values. setStatement
 * calls fetchMaxCheckSeqNbr on a second connection to take MAX(CHECK_SEQ_NBR) + 1 as the new key
 * before the insert runs. getCheckDetailForInquiry selects every check for one financial
 * transaction and maps each row through rsToCheckDto into an array. The insert and the MAX read
 * wrap failures in System.Exception, while the inquiry logs and rethrows the caught exception
 * itself.
 */
using System;
using System.Data;
using System.Collections;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Interface;
using Utility.Standard.DataLayer.Abstract;

namespace IRPDataLayer.Standard.Dao
{
    public class CheckDaoSql : BasicDao,CheckDao 
    {
        private static String INSERT_CHECK = "INSERT INTO " + SCHEMA +".MCS_CHECK(CHECK_SEQ_NBR,FINANCIAL_TRANS, \r\n         \t\t  CHECK_M,ACCOUNT_NBR,CHECK_NBR,CHECK_DT,LAST_UPD_TS,LAST_UPD_USERID)VALUES( @CHECK_SEQ_NBR_IN,\r\n" +
                                             "\t\t\t\t@FINANCIAL_TRANS_IN, @CHECK_M_IN, @CARRIER_AC_NBR_IN, @CHECK_NBR_IN, @CHECK_DT_IN, @LAST_UPD_TS_IN,\r\n" +
                                             @"				@LAST_UPD_USERID_IN)" ;

        /// <summary>
        /// fetchMaxCheckSeqNbr reads the alias MAX_CHECK_SEQ_NBR_IN. On an empty table MAX yields
        /// NULL, but one row still comes back.
        /// </summary>
        private static String FETCH_MAX_CHK_SEQ = "SELECT MAX(CHECK_SEQ_NBR) AS MAX_CHECK_SEQ_NBR_IN FROM "+ SCHEMA +".MCS_CHECK";

        /// <summary>
        /// Static, so every CheckDaoSql instance in the process shares this one lock.
        /// </summary>
        private static readonly object INSERT_CHECK_LOCK = new object();

        /// <summary>
        /// Every column of every check for one financial transaction; there is no ORDER BY, so rows
        /// come back in no set order.
        /// </summary>
        private static String GET_IF_CHECK_DETAIL = @" Select * from  " + BasicDao.SCHEMA +
                                                            ".MCS_CHECK WHERE FINANCIAL_TRANS = @FINANCIAL_TRANS_IN ";

        /// <summary>
        /// Keeps the injected data access object used for all connections, commands and value
        /// reads.
        /// </summary>
        public CheckDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(CheckDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Assigns nothing; unlike the other constructor, it sets no data access object or logger.
        /// </summary>
        public CheckDaoSql()
        {
        }


        /// <summary>
        /// When methodName is null, as insertCheck passes it, binds the eight insert parameters to
        /// cStmt. The new key is computed here, so this must run inside insertCheck's lock,
        /// directly before ExecuteNonQuery.
        /// </summary>
        private void setStatement(String methodName, IDbCommand cStmt, CheckDto checkDto)
        {

            if (methodName != null)
            {
            }
            else
            {
                // Parameters are created on this command directly rather than through
                // CreateIDbDataParameter; the eight slots match the eight placeholders in
                // INSERT_CHECK.
                IDbDataParameter[] idaDataParameter = new IDbDataParameter[8];
                for (int i = 0; i <= 7; i++)
                    idaDataParameter[i] = cStmt.CreateParameter();

                idaDataParameter[0].ParameterName = _daoImpl.getParameterString("CHECK_SEQ_NBR_IN");
                // The next sequence number is MAX + 1, read on its own connection before the
                // insert runs; insertCheck serialises this read and the insert within the process.
                int chkSeqNbr = fetchMaxCheckSeqNbr();
                // On an empty table, MAX is NULL and read as 0, so the first check gets 1; with
                // MAX 41, the new check gets 42.
                if (chkSeqNbr == 0)
                {
                    idaDataParameter[0].Value = 1;
                }
                else
                {
                    idaDataParameter[0].Value = (chkSeqNbr + 1);
                }                
                _daoImpl.PopulateIDbDataParameter(idaDataParameter[1], "FINANCIAL_TRANS_IN", checkDto.getFinancialTransId());
                _daoImpl.PopulateIDbDataParameter(idaDataParameter[2], "CHECK_M_IN", checkDto.getCheckM());               
                _daoImpl.PopulateIDbDataParameter(idaDataParameter[3], "CARRIER_AC_NBR_IN", checkDto.getCarrierAcctNo());                
                _daoImpl.PopulateIDbDataParameter(idaDataParameter[4], "CHECK_NBR_IN", checkDto.getCheckNbr());                
                _daoImpl.PopulateIDbDataParameter(idaDataParameter[5], "CHECK_DT_IN", checkDto.getCheckDt());                
                _daoImpl.PopulateIDbDataParameter(idaDataParameter[6], "LAST_UPD_TS_IN", checkDto.getLastUpdTs());                
                // The user id is stored upper-cased. A null id throws NullReferenceException here,
                // which insertCheck catches and wraps.
                _daoImpl.PopulateIDbDataParameter(idaDataParameter[7], "LAST_UPD_USERID_IN", checkDto.getLastUpdUserId().ToUpper());
                _daoImpl.AddRange(cStmt, idaDataParameter);

            }
        }

        /// <summary>
        /// Maps the reader's current row to a CheckDto, or returns null for a null reader. CHECK_M
        /// is narrowed from decimal to float, so amounts beyond float's roughly seven significant
        /// digits lose precision.
        /// </summary>
        private CheckDto rsToDto(IDataReader rs)
        {
            logger.debug("Entering in  CheckDaoSql.rsToDto()");
            CheckDto checkDto = null;
            if (rs != null)
            {
                checkDto = new CheckDto();
                checkDto.setCheckSeqNbr(_daoImpl.getIntValue(rs, "CHECK_SEQ_NBR"));
                checkDto.setFinancialTransId(_daoImpl.getIntValue(rs, "FINANCIAL_TRANS"));
                checkDto.setCheckM((float)_daoImpl.getDecimalValue(rs, "CHECK_M"));
                checkDto.setCarrierAcctNo(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                checkDto.setCheckNbr(_daoImpl.getStringValue(rs, "CHECK_NBR"));
                checkDto.setCheckDt(_daoImpl.getDateTimeValue(rs, "CHECK_DT"));
                checkDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                checkDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));             
            }

            logger.debug("Ending CheckDaoSql.rsToDto()");
            return checkDto;
        }

        /// <summary>
        /// Returns 1 after a successful insert. Any failure throws, so the initial -1 is never
        /// returned.
        /// </summary>
        public int insertCheck(CheckDto checkDto)
        {
            logger.debug("Entering in  CheckDaoSql.insertCheck()");
            IDbConnection cnn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;

            int ret = -1;
            try
            {
                // This connection stays open while setStatement opens a second one for the MAX
                // read, so each insert briefly holds two connections.
                cnn = _daoImpl.getDatabaseConnection();
                cStmt = this._daoImpl.CreateIDbCommand(cnn, INSERT_CHECK);
                // The key read, parameter binding and insert all run inside the lock; opening the
                // connection and creating the command happen before it.
                lock (INSERT_CHECK_LOCK)
                {
                    setStatement(null, cStmt, checkDto);
                    cStmt.ExecuteNonQuery();
                }
                ret = 1;
            }
            catch (Exception sqlE)
            {
                logger.fatal("Exception in fetching CheckDaoSql.insertCheck()-Data[" + SerializationUtil.InvokeMethods(checkDto) + "]Exception @" + sqlE.Message, sqlE);
                throw new Exception("SQLException @ CheckDaoSql.insertCheck() @ " + sqlE.Message, sqlE);
            }
            finally
            {
                // The reader and command are released and the connection closed.
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();

                if (cnn != null) cnn.Close();

            }
            logger.debug("Ending CheckDaoSql.insertCheck()");
            return ret;
        }

        /// <summary>
        /// Returns the highest CHECK_SEQ_NBR, or 0 when the table has no rows.
        /// </summary>
        public int fetchMaxCheckSeqNbr()
        {
            logger.debug("Entering in CheckDaoSql.fetchMaxCheckSeqNbr()");
            IDbConnection cnn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;

            int maxSeqNo = 0;
            try
            {
                cnn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(cnn, FETCH_MAX_CHK_SEQ);
                rs = cStmt.ExecuteReader();
                if (rs.Read())
                {
                    // The DBNull check covers MAX over no rows; Convert.ToInt32 accepts whichever
                    // numeric type the column returns.
                    maxSeqNo = rs["MAX_CHECK_SEQ_NBR_IN"] == DBNull.Value ? 0 : Convert.ToInt32(rs["MAX_CHECK_SEQ_NBR_IN"]);
                }
            }
            catch (Exception sqlE)
            {
                logger.fatal("Exception in fetching CheckDaoSql.fetchMaxCheckSeqNbr() from database." + sqlE.Message, sqlE);
                throw new Exception("SQLException @ CheckDaoSql.fetchMaxCheckSeqNbr()@ " + sqlE.Message, sqlE);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();
                if (cnn != null) cnn.Close();

            }
            logger.debug("Ending CheckDaoSql.fetchMaxCheckSeqNbr()");
            return maxSeqNo;
        }

        /// <summary>
        /// Returns every check for the financial transaction as an array, empty when none match,
        /// never null.
        /// </summary>
        public CheckDto[] getCheckDetailForInquiry(int financialId)
        {
            logger.debug("Entering in CheckDaoSql.getCheckDetailForInquiry()");
            IDbConnection cnn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            CheckDto checkDto = null;
            ArrayList checkDtos = new ArrayList();

            // paramList is used only to put the id into the failure log.
            System.Collections.Generic.Dictionary<string, Object> paramList = new System.Collections.Generic.Dictionary<string, Object>();
            paramList.Add("financialId", financialId);            

            try
            {
                //Connecting to the database                
                cnn = this._daoImpl.getDatabaseConnection();
                cStmt = this._daoImpl.CreateIDbCommand(cnn, GET_IF_CHECK_DETAIL);

                IDbDataParameter[] idaPara = new IDbDataParameter[1];
                idaPara[0] = cStmt.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(idaPara[0], "FINANCIAL_TRANS_IN", financialId);
                _daoImpl.AddRange(cStmt, idaPara);
                rs = cStmt.ExecuteReader();
                while (rs.Read())
                {
                    checkDto = new CheckDto(); 
                    checkDto = this.rsToCheckDto(rs);
                    checkDtos.Add(checkDto);
                }
            }
            catch (Exception se)
            {
                logger.fatal("Exception in fetching CheckDaoSql.getCheckDetailForInquiry()-Data[" + SerializationUtil.GiveStringOfParas(paramList) + "]" + se.Message, se);
                // Rethrows the caught exception itself, without the wrapping that insertCheck and
                // fetchMaxCheckSeqNbr apply.
                throw se;
            }
            finally
            {
                if (rs != null) rs.Close();

                if (cStmt != null) cStmt.Dispose();
                //closing connection
                if (cnn != null) cnn.Close();

            }
            logger.debug("Ending CheckDaoSql.getCheckDetailForInquiry()");
            // ToArray with typeof(CheckDto) builds a typed array; the cast holds because only
            // CheckDto references are added.
            return (CheckDto[])checkDtos.ToArray(typeof(CheckDto));

        }        

        /// <summary>
        /// Same mapping as rsToDto but converts CHECK_M with Convert.ToSingle;
        /// getCheckDetailForInquiry uses this one.
        /// </summary>
        private CheckDto rsToCheckDto(IDataReader rs)
        {
            logger.debug("entering CheckDaoSql.rsToCheckDto()");
            CheckDto checkDto = null;
            if (rs != null)
            {
                checkDto = new CheckDto();
                checkDto.setCheckSeqNbr(_daoImpl.getIntValue(rs, "CHECK_SEQ_NBR"));
                checkDto.setFinancialTransId(_daoImpl.getIntValue(rs, "FINANCIAL_TRANS"));
                checkDto.setCheckM(Convert.ToSingle(_daoImpl.getDecimalValue(rs, "CHECK_M")));
                checkDto.setCarrierAcctNo(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                checkDto.setCheckNbr(_daoImpl.getStringValue(rs, "CHECK_NBR"));
                checkDto.setCheckDt(_daoImpl.getDateTimeValue(rs, "CHECK_DT"));
                checkDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                checkDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
            }
            logger.debug("Ending CheckDaoSql.rsToCheckDto()");
            return checkDto;
        }
    }
}
