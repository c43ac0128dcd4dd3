/*
 * Stores, reads and deletes supplement fee rows in coo.MCS_PERMIT_ODOW_SUP_FEE, mapping them to
 * and from ODSuppFeeDto with the connection, command and parameter helpers inherited from
 * BasicDaoSql. Each public method opens its own connection, builds a parameterized command from
 * one of the static SQL strings, runs it, and closes the connection in finally, so calls share no
 * state beyond the static SQL text and logger. Both query methods pass each row to rsToDto, so a
 * new column must be added to the insert SQL, the insert parameters and rsToDto together. Failures
 * inside the try blocks are logged with the call's inputs and rethrown as DaoException.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    /**
     * ODSupplementFeeDaoSql Create: 18/Jun/2021
     * 
     * The OD Supplement Fee Sql Dao
     */
    public class ODSupplementFeeDaoSql : BasicDaoSql, ODSupplementFeeDao
    {
        private static AppLogger logger = new AppLogger(typeof(ODSupplementFeeDaoSql));

        /// <summary>
        /// Columns and VALUES placeholders pair up by position, and each @ name must match a
        /// parameter name set in insertPermitSuppFee; there are fourteen of each, which is why that
        /// method allocates exactly 14 parameters.
        /// </summary>
        private static string SQL_INSERT_MCS_PERMIT_SUP_FEE = "INSERT INTO coo.MCS_PERMIT_ODOW_SUP_FEE\r\n           ([ACCOUNT_NBR],[PERMIT_CD],[PERMIT_CCYY],[SEQ_NBR],[SUP_NBR],[ADM_FEE_TYPE],[ADM_FEE_M],[WAIVE_F],[ORI_FEE_M],[GL_CD],[LAST_UPD_TS],[LAST_UPD_USERID],[OFFICE_ID], PERMIT_MM )\r\n            VALUES\r\n           (@ACCOUNT_NBR,@PERMIT_CD,@PERMIT_CCYY,@SEQ_NBR,@SUP_NBR,@ADM_FEE_TYPE,@ADM_FEE_M ,@WAIVE_F,@ORI_FEE_M,@GL_CD,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID, @PERMIT_MM )";
        /// <summary>
        /// Only the account filter is fixed here; getSupplementFee trims this text and appends
        /// further AND clauses, each starting with a space so they join cleanly after the trim.
        /// </summary>
        private static string SQL_GET_SUPPLEMENT_FEE_DTO = "SELECT * FROM coo.MCS_PERMIT_ODOW_SUP_FEE WHERE\r\n                    ACCOUNT_NBR = @ACCOUNT_NBR_IN ";
        /// <summary>
        /// All seven key columns must match, so a delete removes only rows of one fee type for one
        /// permit supplement.
        /// </summary>
        private static string SQL_DELETE_SUPPLEMENT_FEE = " DELETE  FROM coo.MCS_PERMIT_ODOW_SUP_FEE  WHERE ACCOUNT_NBR = @ACCOUNT_NBR  AND PERMIT_CD = @PERMIT_CD  AND PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM  AND SEQ_NBR = @SEQ_NBR  AND SUP_NBR = @SUP_NBR AND ADM_FEE_TYPE = @ADM_FEE_TYPE";
        /// <summary>
        /// Unlike the delete, this has no ADM_FEE_TYPE filter, so it can match several rows for one
        /// permit supplement.
        /// </summary>
        private static string SQL_GET_SUPPLEMENT_FEE_DTO_LIST = "SELECT * FROM coo.MCS_PERMIT_ODOW_SUP_FEE  WHERE ACCOUNT_NBR = @ACCOUNT_NBR  AND PERMIT_CD = @PERMIT_CD  AND PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM   AND SEQ_NBR = @SEQ_NBR  AND SUP_NBR = @SUP_NBR";

        /// <summary>
        ///  function  to insert for MCS_PERMIT_ODOW_SUP_FEE table
        /// </summary>
        /// <param name="suppFeeDto">  ODSuppFeeDto- Data transfer object</param>
        public void insertPermitSuppFee(ODSuppFeeDto suppFeeDto)
        {
            logger.debug("entering ODSUpplementFeeDaoDb2sp.insertPermitSuppFee()");
            DbConnection con = null;
            DbCommand cmd = null;
            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, SQL_INSERT_MCS_PERMIT_SUP_FEE);
                // The array size must equal the number of placeholders in the insert SQL; count
                // walks the slots in order and ends at 14.
                DbParameter[] ps = CreateDBParameter(cmd, 14);
                int count = 0;
                PopulateDBParameter(ps[count++], "ACCOUNT_NBR", suppFeeDto.getAccountNbr());
                PopulateDBParameter(ps[count++], "PERMIT_CD", suppFeeDto.getPermitCode());
                PopulateDBParameter(ps[count++], "PERMIT_CCYY", suppFeeDto.getPermitYear());
                PopulateDBParameter(ps[count++], "SEQ_NBR", suppFeeDto.getPermitSeqNbr());
                PopulateDBParameter(ps[count++], "SUP_NBR", suppFeeDto.getSuppNbr());
                PopulateDBParameter(ps[count++], "ADM_FEE_TYPE", suppFeeDto.getAdm_FeeType());
                PopulateDBParameter(ps[count++], "ADM_FEE_M", suppFeeDto.getAdm_FeeAmount());
                PopulateDBParameter(ps[count++], "WAIVE_F", suppFeeDto.getWaiverF());
                PopulateDBParameter(ps[count++], "ORI_FEE_M", suppFeeDto.getOri_FeeAmount());
                PopulateDBParameter(ps[count++], "GL_CD", suppFeeDto.getGlCode());
                PopulateDBParameter(ps[count++], "LAST_UPD_TS", suppFeeDto.getLastUpdTs());
                PopulateDBParameterToUpper(ps[count++], "LAST_UPD_USERID", suppFeeDto.getLastUpdUserId());
                PopulateDBParameterToUpper(ps[count++], "OFFICE_ID", suppFeeDto.OfficeId);
                PopulateDBParameter(ps[count++], "PERMIT_MM", suppFeeDto.PermitMm);

                // Parameters are attached only after every slot is filled, so a failure while
                // reading the DTO leaves the command without partial parameters.
                cmd.Parameters.AddRange(ps);

                cmd.ExecuteNonQuery();
            }

            catch (Exception e)
            {
                logger.fatal("Excepton ODSupplementFeeDaoDb2sp.insertPermitSuppFee()" + "-Data[" + StringUtil.InvokeMethods(suppFeeDto) + "] " + "Exception :" + e.Message, e);
                throw new DaoException("Exception : ODSupplementFeeDaoDb2sp.insertPermitSuppFee() : " + e.Message, e);
            }
            finally
            {
                // Runs on success and failure, so the connection is closed even when the insert
                // throws.
                if (cmd != null) { cmd.Cancel();}
                if (con != null) { con.Close(); }
            }
            logger.debug("exiting ODSupplementFeeDaoDb2sp.insertPermitSuppFee()");
        }

        /// <summary>
        /// getSupplementFee  function to get Supplement Fee details
        /// </summary>
        /// <param name="accountNumber"> integer-account Number</param>
        /// <param name="permitCd"> string-permit code</param>
        /// <param name="permitCcyy"> short-permit year</param>
        /// <param name="seqNbr"> integer-permit sequence number</param>
        /// <param name="supNbr"> short-Supplement number</param>
        /// <param name="adm_FeeType">string-Adm Fee Type</param>
        /// <param name="permitMm">short-permit month</param>
        /// <returns>ODSuppFeeDto- Supplement Fee details</returns>
        public ODSuppFeeDto getSupplementFee(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, string adm_FeeType, short permitMm)
        {
            logger.debug("Entering ODSupplementFeeDaoDb2sp.getSupplementFee()");
            DbConnection con = null;
            DbDataReader rs = null;
            DbCommand cmd = null;
            // Stays null when no row matches, which is what the caller receives in that case.
            ODSuppFeeDto suppFeeDto = null;
            // Starts at 1 for the account number parameter, which is always bound; each optional
            // filter below adds one.
            int count = 1;
            int index = 0;
            string strQuery = "";
            strQuery = SQL_GET_SUPPLEMENT_FEE_DTO.Trim();

            // Used only to print the inputs in the failure log.
            Dictionary<string, object> inputParaMap = new Dictionary<string, object>();
            inputParaMap.Add("accountNumber", accountNumber);
            inputParaMap.Add("permitCd", permitCd);
            inputParaMap.Add("permitCcyy", permitCcyy);
            inputParaMap.Add("seqNbr", seqNbr);
            inputParaMap.Add("supNbr", supNbr);
            inputParaMap.Add("adm_Fee_Type", adm_FeeType);
            inputParaMap.Add("permitMm", permitMm);

            try
            {
                con = getDatabaseConnection();

                // An empty permitCd leaves the permit code unfiltered; any other value, including
                // null, adds the filter.
                if (permitCd != "")
                {
                    strQuery += " AND PERMIT_CD=@PERMIT_CD_IN ";
                    count += 1;
                }
                // Year and month use > 0, so zero means no filter, while sequence and supplement
                // numbers use >= 0, so zero is a real filter value and only a negative number
                // skips them.
                if (permitCcyy > 0)
                {
                    strQuery += " AND PERMIT_CCYY=@PERMIT_CCYY_IN";
                    count += 1;
                }

                if (seqNbr >= 0)
                {
                    strQuery += " AND SEQ_NBR=@SEQ_NBR_IN";
                    count += 1;
                }

                if (supNbr >= 0)
                {
                    strQuery += " AND SUP_NBR=@SUP_NBR_IN";
                    count += 1;
                }

                if (adm_FeeType != "")
                {
                    strQuery += " AND ADM_FEE_TYPE=@ADM_FEE_TYPE_IN";
                    count += 1;
                }

                if (permitMm > 0)
                {
                    strQuery += " AND PERMIT_MM = @PERMIT_MM";
                    count += 1;
                }

                // Example: permitCd "A", permitCcyy 0, seqNbr -1, supNbr 0, adm_FeeType "",
                // permitMm 3 adds the code, supplement and month clauses, so count is 4 and four
                // parameter slots are created.
                cmd = CreateDBCommand(con, strQuery);
                DbParameter[] ps = CreateDBParameter(cmd, count);

                // These conditions must repeat the clause-building conditions in the same order,
                // so that index ends equal to count and every placeholder in strQuery gets a
                // value.
                PopulateDBParameter(ps[index++], "ACCOUNT_NBR_IN", accountNumber);

                if (permitCd != "")
                {
                    PopulateDBParameter(ps[index++], "PERMIT_CD_IN", permitCd);
                }

                if (permitCcyy > 0)
                {
                    PopulateDBParameter(ps[index++], "PERMIT_CCYY_IN", permitCcyy);
                }

                if (seqNbr >= 0)
                {
                    PopulateDBParameter(ps[index++], "SEQ_NBR_IN", seqNbr);
                }

                if (supNbr >= 0)
                {
                    PopulateDBParameter(ps[index++], "SUP_NBR_IN", supNbr);
                }

                if (adm_FeeType != "")
                {
                    PopulateDBParameter(ps[index++], "ADM_FEE_TYPE_IN", adm_FeeType);
                }

                if (permitMm > 0)
                {
                    PopulateDBParameter(ps[index++], "PERMIT_MM", permitMm);
                }

                cmd.Parameters.AddRange(ps);
                rs = cmd.ExecuteReader();
                // Each row overwrites suppFeeDto, so when several rows match, the last row read is
                // returned.
                while (rs.Read())
                {
                    suppFeeDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  ODSupplementFeeDaoDb2sp.getSupplementFee()" + "-Data[" + StringUtil.GiveStringOfParas(inputParaMap) + "]" + e.Message, e);
                throw new DaoException("Exception in ODSupplementFeeDaoDb2sp.getSupplementFee()" + "-" + e.Message, e);
            }
            finally
            {
                // Closing the reader before the connection releases the result set first.
                if (rs != null) { rs.Close(); }
                if (con != null) { con.Close(); }
            }
            logger.debug("Exiting from ODSupplementFeeDaoDb2sp.getSupplementFee() ");

            return suppFeeDto;
        }

        /// <summary>
        /// rsToDto function to get the Supp Fee Details
        /// </summary>
        /// <param name="rs">dbDataReader- resultSet</param>
        /// <returns>ODSuppFeeDto- Supplement Fee details</returns>
        public ODSuppFeeDto rsToDto(DbDataReader rs)
        {
            ODSuppFeeDto suppFeeDto = null;
            if (rs != null)
            {
                suppFeeDto = new ODSuppFeeDto();

                // Each column goes through the typed getter matching its DTO field, for example
                // PERMIT_CCYY and SUP_NBR as short and the fee amounts as decimal.
                suppFeeDto.setAccountNbr(this.getIntValue(rs, "ACCOUNT_NBR"));
                suppFeeDto.setPermitCode(this.getStringValue(rs, "PERMIT_CD"));
                suppFeeDto.setPermitYear(this.getShortValue(rs, "PERMIT_CCYY"));
                suppFeeDto.setPermitSeqNbr(this.getIntValue(rs, "SEQ_NBR"));
                suppFeeDto.setSuppNbr(this.getShortValue(rs, "SUP_NBR"));
                suppFeeDto.setAdm_FeeType(this.getStringValue(rs, "ADM_FEE_TYPE"));
                suppFeeDto.setAdm_FeeAmount(this.getDecimalValue(rs, "ADM_FEE_M"));
                suppFeeDto.setOri_FeeAmount(this.getDecimalValue(rs, "ORI_FEE_M"));
                suppFeeDto.setWaiverF(this.getStringValue(rs, "WAIVE_F"));
                suppFeeDto.setGlCode(this.getStringValue(rs, "GL_CD"));
                suppFeeDto.setLastUpdTs(this.getDateTimeValue(rs, "LAST_UPD_TS"));
                suppFeeDto.setLastUpdUserId(this.getStringValue(rs, "LAST_UPD_USERID"));
                suppFeeDto.OfficeId = this.getStringValue(rs, "OFFICE_ID");
                suppFeeDto.PermitMm = this.getShortValue(rs, "PERMIT_MM");

            }
            return suppFeeDto;
        }
        #region deleteSupplementFee

        /// <summary>
        /// deleteSupplementFee  function to delete Supplement Fee details
        /// </summary>
        /// <param name="accountNumber"> integer-account Number</param>
        /// <param name="permityear"> short-permit year</param>
        /// <param name="seqno"> integer-permit sequence number</param>
        /// <param name="permitcode"> string-permit code</param>
        /// <param name="suppNo"> short-Supplement number</param>
        /// <param name="adm_FeeType">string-Adm Fee Type</param>
        /// <param name="permitMm">short-permit month</param>

        public void deleteSupplementFee(int accountNumber, short permityear, int seqno, string permitcode, short suppNo, string adm_FeeType, short permitMm)
        {
            logger.debug("Entering ODSupplementFeeDaoDb2sp.deleteSupplementFee()");
            DbConnection con = null;

            DbCommand cmd = null;
            // Used only to print the inputs in the failure log.
            Dictionary<string, object> inputParaMap = new Dictionary<string, object>();
            inputParaMap.Add("accountNumber", accountNumber);
            inputParaMap.Add("permitcode", permitcode);
            inputParaMap.Add("permityear", permityear);
            inputParaMap.Add("seqno", seqno);
            inputParaMap.Add("suppNo", suppNo);
            inputParaMap.Add("adm_FeeType", adm_FeeType);
            inputParaMap.Add("permitMm", permitMm);


            try
            {
                con = getDatabaseConnection();
                // Unlike getSupplementFee, every key column is bound as given, so zero or empty
                // values are matched literally instead of being skipped.
                cmd = CreateDBCommand(con, SQL_DELETE_SUPPLEMENT_FEE);
                // Slots are filled by fixed index; the order does not matter to the SQL because
                // each parameter is bound by name.
                DbParameter[] ps = CreateDBParameter(cmd, 7);
                PopulateDBParameter(ps[0], "ACCOUNT_NBR", accountNumber);
                PopulateDBParameter(ps[1], "PERMIT_CD", permitcode);
                PopulateDBParameter(ps[2], "PERMIT_CCYY", permityear);
                PopulateDBParameter(ps[3], "SEQ_NBR", seqno);
                PopulateDBParameter(ps[4], "SUP_NBR", suppNo);
                PopulateDBParameter(ps[5], "ADM_FEE_TYPE", adm_FeeType);
                PopulateDBParameter(ps[6], "PERMIT_MM", permitMm);

                cmd.Parameters.AddRange(ps);
                // The affected row count is not checked, so deleting a row that does not exist
                // completes without error.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in ODSupplementFeeDaoDb2sp.deleteSupplementFee()" + "-Data[" + StringUtil.GiveStringOfParas(inputParaMap) + "] :" + e.Message);
                throw new DaoException("Exception : ODSupplementFeeDaoDb2sp.deleteSupplementFee() : " + e.Message, e);
            }
            finally
            {
                // Runs on success and failure, releasing the command before closing the
                // connection.
                if (cmd != null) { cmd.Dispose(); }
                if (con != null) { con.Close(); }
            }
            logger.debug("Exiting ODSupplementFeeDaoDb2sp.deleteSupplementFee()");
        }

        #endregion deleteSupplementFee
        #region getSupplementFeeList

        /// <summary>
        ///  getSupplementFeeList function to get Supplement Fee details
        /// </summary>
        /// <param name="accountNumber"> integer-account Number</param>
        /// <param name="permitCd"> string-permit code</param>
        /// <param name="permitCcyy"> short-permit year</param>
        /// <param name="seqNbr"> integer-permit sequence number</param>
        /// <param name="supNbr"> short-Supplement number</param>
        /// <param name="permitMm">short-permit month</param>
        /// <returns>List of ODSuppFeeDto</returns>

        public List<ODSuppFeeDto> getSupplementFeeList(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            logger.debug("Entering ODSupplementFeeDaoDb2sp.getSupplementFeeList()");
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            ODSuppFeeDto suppFeeDto = null;
            // Created before the query runs, so a search with no matching rows returns an empty
            // list rather than null.
            List<ODSuppFeeDto> suppFeeDtoList = new List<ODSuppFeeDto>();
            // Used only to print the inputs in the failure log.
            Dictionary<string, object> inputParaMap = new Dictionary<string, object>();
            inputParaMap.Add("accountNumber", accountNumber);
            inputParaMap.Add("permitCd", permitCd);
            inputParaMap.Add("permitCcyy", permitCcyy);
            inputParaMap.Add("seqNbr", seqNbr);
            inputParaMap.Add("supNbr", supNbr);
            inputParaMap.Add("permitMm", permitMm);

            try
            {

                con = getDatabaseConnection();
                // All six filters are always applied, so zero or empty arguments are matched
                // literally; callers cannot leave a key out as they can with getSupplementFee.
                cmd = CreateDBCommand(con, SQL_GET_SUPPLEMENT_FEE_DTO_LIST);
                DbParameter[] ps = CreateDBParameter(cmd, 6);
                PopulateDBParameter(ps[0], "ACCOUNT_NBR", accountNumber);
                PopulateDBParameter(ps[1], "PERMIT_CD ", permitCd);
                PopulateDBParameter(ps[2], "PERMIT_CCYY ", permitCcyy);
                PopulateDBParameter(ps[3], "SEQ_NBR ", seqNbr);
                PopulateDBParameter(ps[4], "SUP_NBR ", supNbr);
                PopulateDBParameter(ps[5], "PERMIT_MM ", permitMm);

                cmd.Parameters.AddRange(ps);
                rs = cmd.ExecuteReader();
                // rsToDto builds a new DTO for each row, so each list entry is a separate object,
                // in the order the reader returns the rows.
                while (rs.Read())
                {
                    suppFeeDto = rsToDto(rs);
                    suppFeeDtoList.Add(suppFeeDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODSupplementFeeDaoDb2sp.getSupplementFeeList()" + "-Data[" + StringUtil.GiveStringOfParas(inputParaMap) + "] " + "Exception :" + e.Message, e);
                throw new DaoException("Exception : ODSupplementFeeDaoDb2sp.getSupplementFeeList() : " + e.Message, e);
            }
            finally
            {
                // Runs on success and failure; the command is cancelled before the reader is
                // closed and disposed afterwards, and the connection is closed last.
                if (cmd != null) { cmd.Cancel(); }
                if (rs != null) { rs.Close(); }
                if (cmd != null) { cmd.Dispose(); }
                if (con != null) { con.Close(); }
            }
            logger.debug("Exiting ODSupplementFeeDaoDb2sp.getSupplementFeeList()");

            // May hold rows of several fee types, since this query does not filter on
            // ADM_FEE_TYPE.
            return suppFeeDtoList;
        }
        #endregion getSupplementFeeList
    }
}
