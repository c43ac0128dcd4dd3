/*
 * Reads and deletes weight group rows through parameterized commands that the shared _daoImpl
 * helper builds. The methods return a single DTO, a number, an array, a list or a DataSet. Every
 * method follows the same steps: open a connection, create the command from a query-text constant,
 * fill a fixed-size parameter array, attach it, execute, and map rows with rsToDto or read single
 * columns. Each method opens and closes its own connection, so no state carries from one call to
 * the next and the methods can be called in any order. Failures are logged as fatal and rethrown
 * wrapped in a plain Exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Utility.Standard.DataLayer;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class WeightGroupDaoSql : BasicDao, WeightGroupDao
    {
        /// <summary>
        /// Looks up a weight group by account, fleet, weight group number, expiry year and month,
        /// and sup number, then maps the row with rsToDto. It returns null when the query yields no
        /// row. When several rows come back, only the first is read.
        /// </summary>
        public WeightGroupDto fetchMaxWeightGroup(int carrierAcNbr, short fleetNbr, int weightNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            logger.debug("entering WeightGroupDaoSql.fetchMaxWeightGroup()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            WeightGroupDto weightDto = null;

            // The inputs are gathered only for the fatal log message in the catch block, so a
            // failure report shows what was asked for. This dictionary never reaches the database.
            Dictionary<String, Object> logParams = new Dictionary<String, Object>();
            logParams.Add("carrierAcNbr", carrierAcNbr);
            logParams.Add("fleetNbr", fleetNbr);
            logParams.Add("flExpCcYy", flExpCcYy);
            logParams.Add("flExpMm", flExpMm);
            logParams.Add("supNbr", supNbr);
            logParams.Add("weightNbr", weightNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The parameter array size 6 must match the six Populate calls below. The loop
                // after them adds every entry to the command, so an unfilled slot would be
                // attached as well.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_MAX_GROSS_WGT);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 6);

                // The post-increment fills entries 0 through 5 in order. Adding a seventh Populate
                // line without raising the size to 7 would index past the array and throw inside
                // the try, and that error would then be wrapped.
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "ACCOUNT_NBR", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FL_NBR", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "WGT_GROUP_NBR", weightNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FL_EXP_CCYY", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(param[i++], "SUP_NBR", supNbr);

                // None of the populated parameters belong to the command until this loop adds
                // them. Executing before it runs would send the query with no values bound.
                for (int j = 0; j < param.Length; j++)
                {
                    cmd.Parameters.Add(param[j]);
                }

                rs = cmd.ExecuteReader();
                // The call uses if rather than while, so at most one row is mapped.
                if (rs.Read())
                {
                    weightDto = rsToDto(rs);
                }
            }
            catch (Exception ex)
            {
                // The full exception text is logged along with the serialized inputs. The method
                // then throws a plain Exception whose message names the method and whose
                // InnerException holds the original, so callers find the provider's error there.
                logger.fatal("Exception in" + " WeightGroupDaoSql.fetchMaxWeightGroup()" +
                            " -Data[" + SerializationUtil.GiveStringOfParas(logParams) +
                                "] Exception @ " + ex);
                throw new Exception("Exception @ WeightGroupDaoSql.fetchMaxWeightGroup()" +
                                    " @ " + ex.Message, ex);
            }
            finally
            {
                // The finally block runs after success and after the rethrow. The null checks
                // cover failures before assignment: if getDatabaseConnection throws, all three
                // objects are still null and nothing is closed.
                if (conn != null)
                {
                    conn.Close();
                }
                logger.debug("Exiting WeightGroupDaoSql.fetchMaxWeightGroup()");
                if (rs != null)
                {
                    rs.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            // This point is reached only on success, because the catch block always throws.
            logger.debug("Exiting WeightGroupDaoSql.fetchMaxWeightGroup()");
            return weightDto;
        }

        /// <summary>
        /// Reads the WGT_GROUP_NBR column from the first result row through getIntValue. It returns
        /// 0 when no row comes back, so an empty result looks the same as a stored zero.
        /// </summary>
        public int fetchWeightGroupNo(int carrierAcNbr, short fleetNbr, int weightNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            logger.debug("entering WeightGroupDaoSql.fetchWeightGroupNo()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            int wgtGrpNbrMax = 0;

            Dictionary<String, Object> logParams = new Dictionary<String, Object>();
            logParams.Add("carrierAcNbr", carrierAcNbr);
            logParams.Add("fleetNbr", fleetNbr);
            logParams.Add("flExpCcYy", flExpCcYy);
            logParams.Add("flExpMm", flExpMm);
            logParams.Add("supNbr", supNbr);
            logParams.Add("weightNbr", weightNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_GROSS_WGT_NO);
                // The size 20 is five input values (account, fleet, weight group number, expiry
                // year, expiry month) bound four times each: 5 × 4 = 20. The names repeat with
                // suffixes 2, 3 and 4.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 20);

                // Explicit indices replace the counter used elsewhere. Each index from 0 to 19
                // must be used exactly once, because any slot left unfilled would still be added
                // to the command by the loop below.
                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(param[2], "WGT_GROUP_NBR_IN", weightNbr);
                _daoImpl.PopulateIDbDataParameter(param[3], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(param[4], "FL_EXP_MM_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(param[5], "ACCOUNT_NBR2_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(param[6], "FL_NBR2_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(param[7], "FL_EXP_CCYY2_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(param[8], "FL_EXP_MM2_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(param[9], "WGT_GROUP_NBR2_IN", weightNbr);
                _daoImpl.PopulateIDbDataParameter(param[10], "ACCOUNT_NBR3_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(param[11], "FL_NBR3_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(param[12], "FL_EXP_CCYY3_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(param[13], "FL_EXP_MM3_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(param[14], "WGT_GROUP_NBR3_IN", weightNbr);
                _daoImpl.PopulateIDbDataParameter(param[15], "ACCOUNT_NBR4_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(param[16], "FL_NBR4_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(param[17], "FL_EXP_CCYY4_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(param[18], "FL_EXP_MM4_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(param[19], "WGT_GROUP_NBR4_IN", weightNbr);

                for (int j = 0; j < param.Length; j++)
                {
                    cmd.Parameters.Add(param[j]);
                }

                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    // Only the first row's WGT_GROUP_NBR is kept. Any further rows are left unread
                    // when the reader is closed.
                    wgtGrpNbrMax = _daoImpl.getIntValue(rs, "WGT_GROUP_NBR");                        
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in" + " WeightGroupDaoSql.fetchWeightGroupNo()" +
                            " -Data[" + SerializationUtil.GiveStringOfParas(logParams) +
                                "] Exception @ " + ex);
                throw new Exception("Exception @ WeightGroupDaoSql.fetchWeightGroupNo()" +
                                    " @ " + ex.Message, ex);
            }
            finally
            {
                // The connection, reader and command are released in the same way as in
                // fetchMaxWeightGroup, whether the query succeeded or threw.
                if (conn != null)
                {
                    conn.Close();
                }

                if (rs != null)
                {
                    rs.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            logger.debug("Exiting WeightGroupDaoSql.fetchWeightGroupNo()");
            return wgtGrpNbrMax;
        }

        /// <summary>
        /// Collects every row the query returns as WeightGroupDto objects. It returns an empty
        /// array, not null, when nothing matches. The weight limit is passed to the query as a
        /// parameter and is not applied in C#.
        /// </summary>
        public WeightGroupDto[] getWeightGroupNoMaxWeightTbl(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr, int maxGrossWeight)
        {
            logger.debug("Entering WeightGroupDaoSql.getWeightGroupNoMaxWeightTbl()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            ArrayList list = new ArrayList();

            Dictionary<String, Object> logParams = new Dictionary<String, Object>();
            logParams.Add("carrierAcNbr", carrierAcNbr);
            logParams.Add("fleetNbr", fleetNbr);
            logParams.Add("flExpCcYy", flExpCcYy);
            logParams.Add("flExpMm", flExpMm);
            logParams.Add("supNbr", supNbr);
            logParams.Add("maxGrossWeight", maxGrossWeight);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_WGT_NO_WEIGHT_TBL);
                // The size 17 comes from four values (account, fleet, expiry year, expiry month)
                // bound four times each, which gives 16, plus the maximum gross weight once. That
                // makes 17 entries, indices 0 to 16.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 17);
                
                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(param[3], "FL_EXP_MM_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(param[4], "ACCOUNT_NBR2_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(param[5], "FL_NBR2_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(param[6], "FL_EXP_CCYY2_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(param[7], "FL_EXP_MM2_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(param[8], "ACCOUNT_NBR3_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(param[9], "FL_NBR3_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(param[10], "FL_EXP_CCYY3_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(param[11], "FL_EXP_MM3_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(param[12], "ACCOUNT_NBR4_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(param[13], "FL_NBR4_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(param[14], "FL_EXP_CCYY4_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(param[15], "FL_EXP_MM4_IN", flExpMm);
                // This is the only value bound once, and it uses the suffix 5, the number after
                // the four repeated groups.
                _daoImpl.PopulateIDbDataParameter(param[16], "MAX_GROSS_WGT5_IN", maxGrossWeight);

                for (int j = 0; j < param.Length; j++)
                {
                    cmd.Parameters.Add(param[j]);
                }

                rs = cmd.ExecuteReader();
                // Rows are appended in the order the reader returns them, so the returned array
                // keeps the query's row order.
                while (rs.Read())
                {
                    WeightGroupDto wgtGrpDto = rsToDto(rs);
                    list.Add(wgtGrpDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in" + " WeightGroupDaoSql.getWeightGroupNoMaxWeightTbl()" +
                            " -Data[" + SerializationUtil.GiveStringOfParas(logParams) +
                                "] Exception @ " + ex);
                throw new Exception("Exception @ WeightGroupDaoSql.getWeightGroupNoMaxWeightTbl()" +
                                    " @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }

                if (rs != null)
                {
                    rs.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            // TrimToSize only shrinks the list's spare capacity. ToArray(typeof(WeightGroupDto))
            // then builds a new typed array. The cast succeeds because every element added is a
            // WeightGroupDto.
            list.TrimToSize();
            logger.debug("exiting WeightGroupDaoSql.getWeightGroupNoMaxWeightTbl()");
            return (WeightGroupDto[])list.ToArray(typeof(WeightGroupDto));
        }

        /// <summary>
        /// Runs the delete statement with six key values and returns nothing, so callers cannot
        /// tell how many rows were removed. A provider error reaches them as the wrapped Exception.
        /// </summary>
        public void deleteWeightGroup(int carrierAcNbr, short fleetNbr, int weightGroupNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            logger.debug("Entering WeightGroupDaoSql.deleteWeightGroup()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            int rowsAffected = 0;

            Dictionary<String, Object> logParams = new Dictionary<String, Object>();
            logParams.Add("carrierAcNbr", carrierAcNbr);
            logParams.Add("fleetNbr", fleetNbr);
            logParams.Add("flExpCcYy", flExpCcYy);
            logParams.Add("flExpMm", flExpMm);
            logParams.Add("supNbr", supNbr);
            logParams.Add("weightGroupNbr", weightGroupNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_WEIGHT_GROUP);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 6);

                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(param[2], "WGT_GROUP_NBR_IN", weightGroupNbr);                
                _daoImpl.PopulateIDbDataParameter(param[3], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(param[4], "FL_EXP_MM_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(param[5], "SUP_NBR_IN", supNbr);

                for (int j = 0; j < param.Length; j++)
                {
                    cmd.Parameters.Add(param[j]);
                }

                // ExecuteNonQuery returns the affected row count. The test is true for 0, so the
                // info message is logged even when no row matched. A negative result, which
                // ADO.NET returns for statement kinds other than insert, update and delete, skips
                // the message.
                rowsAffected = cmd.ExecuteNonQuery();
                if (rowsAffected >= 0)
                {
                    logger.info("Weight Group Record Deleted.........");
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in" + " WeightGroupDaoSql.deleteWeightGroup()" +
                            " -Data[" + SerializationUtil.GiveStringOfParas(logParams) +
                                "] Exception @ " + ex);
                throw new Exception("Exception @ WeightGroupDaoSql.deleteWeightGroup()" +
                                    " @ " + ex.Message, ex);
            }
            finally
            {
                // No reader is opened here, so cleanup covers only the connection and the command.
                if (conn != null)
                {
                    conn.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            logger.debug("exiting WeightGroupDaoSql.deleteWeightGroup()");
        }

        /// <summary>
        /// Fills a DataSet through a data adapter with account, fleet, expiry year and a start
        /// index and count. Unlike the other methods, it builds no input dictionary for its failure
        /// log.
        /// </summary>
        public DataSet fetchWeightGroupForInquiryTree(int carrierAcNbr, short fleetNbr, short FlExpYear, int startIndex, int count)
        {
            logger.debug("entering WeightGroupDaoSql.fetchWeightGroupForInquiryTree()");
            // The query is a shared prefix, SQL_FETCH_WGT_GRP_INQUIRY1, joined to the tail
            // INQUIRY3. fetchWeightGroupIndexForInquiryTree joins the same prefix to INQUIRY4, so
            // editing the prefix changes both queries.
            String sqlInquiry = SQL_FETCH_WGT_GRP_INQUIRY1 + SQL_FETCH_WGT_GRP_INQUIRY3;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            DataSet weightDs = new DataSet();
            IDbDataAdapter adapter = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sqlInquiry);
                adapter = _daoImpl.CreateIDbDataAdapter();
                // The adapter is created separately and is given the command only after the
                // parameters are attached, so it runs the fully bound query.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 5);

                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY_IN", FlExpYear);
                // startIndex and count go to the query unchanged, with no range check. The query
                // text decides how they select rows, and zero or negative values are passed as
                // they are.
                _daoImpl.PopulateIDbDataParameter(param[3], "STARTINDEX", startIndex);
                _daoImpl.PopulateIDbDataParameter(param[4], "COUNT", count);
                // AddRange attaches all five parameters in one call instead of the per-entry loop
                // the other methods use.
                _daoImpl.AddRange(cmd, param);

                adapter.SelectCommand = cmd;
                // Fill runs SelectCommand and loads the result into weightDs. If it throws, the
                // catch block rethrows and the partly filled DataSet is discarded.
                adapter.Fill(weightDs);
            }
            catch (Exception ex)
            {
                // Only the exception message and the exception object are logged here, not the
                // inputs.
                logger.fatal("Exception in" + " WeightGroupDaoSql.fetchWeightGroupForInquiryTree() " + " @ " + ex.Message, ex);
                throw new Exception("Exception @ WeightGroupDaoSql.fetchWeightGroupForInquiryTree()" +
                                    " @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            logger.debug("Exiting WeightGroupDaoSql.fetchWeightGroupForInquiryTree()");
            return weightDs;
        }

        /// <summary>
        /// Returns the rnum column for the given weight group number using the shared prefix plus
        /// INQUIRY4. It returns 0 when no row comes back. The weight group number is bound as
        /// WGT_GROUP_NBR, without the _IN suffix the other three parameters carry.
        /// </summary>
        public int fetchWeightGroupIndexForInquiryTree(int carrierAcNbr, short fleetNbr, short FlExpYear, int wgtNbr)
        {
            logger.debug("entering WeightGroupDaoSql.fetchWeightGroupIndexForInquiryTree()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            int carrierCount = 0;
            // INQUIRY4 replaces INQUIRY3's start index and count with a weight group number. Both
            // queries use the same four-part prefix bindings for account, fleet and expiry year.
            String sqlInquiry = SQL_FETCH_WGT_GRP_INQUIRY1 + SQL_FETCH_WGT_GRP_INQUIRY4;


            Dictionary<String, Object> logParams = new Dictionary<String, Object>();
            logParams.Add("carrierAcNbr", carrierAcNbr);
            logParams.Add("fleetNbr", fleetNbr);
            logParams.Add("FlExpYear", FlExpYear);
            logParams.Add("wgtNbr", wgtNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sqlInquiry);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 4);

                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY_IN", FlExpYear);
                _daoImpl.PopulateIDbDataParameter(param[3], "WGT_GROUP_NBR", wgtNbr);
                
                for (int j = 0; j < param.Length; j++)
                {
                    cmd.Parameters.Add(param[j]);
                }

                rs = cmd.ExecuteReader();
                // The while loop overwrites carrierCount on every row, so the last row wins. For
                // example, rows with rnum 4 and then 7 return 7.
                while (rs.Read())
                {
                    // Convert.ToInt32 throws InvalidCastException when rnum is DBNull. The catch
                    // block then wraps that error rather than returning 0.
                    carrierCount = System.Convert.ToInt32(rs["rnum"]);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in" + " WeightGroupDaoSql.fetchWeightGroupIndexForInquiryTree()" +
                            " -Data[" + SerializationUtil.GiveStringOfParas(logParams) +
                                "] Exception @ " + ex);
                throw new Exception("Exception @ WeightGroupDaoSql.fetchWeightGroupIndexForInquiryTree()" +
                                    " @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }

                if (rs != null)
                {
                    rs.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }

            logger.debug("Exiting WeightGroupDaoSql.fetchWeightGroupIndexForInquiryTree()");
            return carrierCount;
        }

        /// <summary>
        /// Reads the count column from the INQUIRY2 query for an account, fleet and expiry year. It
        /// returns 0 when no row is read.
        /// </summary>
        public int fetchWeightGroupCountForInquiryTree(int carrierAcNbr,  short fleetNbr, short FlExpYear)
        {
            logger.debug("entering WeightGroupDaoSql.fetchWeightGroupCountForInquiryTree()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            int carrierCount = 0;            

            Dictionary<String, Object> logParams = new Dictionary<String, Object>();
            logParams.Add("carrierAcNbr", carrierAcNbr);            
            logParams.Add("fleetNbr", fleetNbr);
            logParams.Add("FlExpYear", FlExpYear);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // INQUIRY2 is used alone, without the shared INQUIRY1 prefix, and takes only the
                // three bindings below.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_WGT_GRP_INQUIRY2);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 3);

                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY_IN", FlExpYear);
                
                for (int j = 0; j < param.Length; j++)
                {
                    cmd.Parameters.Add(param[j]);
                }

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    // As in the index lookup, each row overwrites the result, so only the last
                    // row's count is returned. A DBNull count throws InvalidCastException, which
                    // is then wrapped.
                    carrierCount = System.Convert.ToInt32(rs["count"]);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in" + " WeightGroupDaoSql.fetchWeightGroupCountForInquiryTree()" +
                            " -Data[" + SerializationUtil.GiveStringOfParas(logParams) +
                                "] Exception @ " + ex);
                throw new Exception("Exception @ WeightGroupDaoSql.fetchWeightGroupCountForInquiryTree()" +
                                    " @ " + ex.Message, ex);

            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }

                if (rs != null)
                {
                    rs.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }

            logger.debug("Exiting WeightGroupDaoSql.fetchWeightGroupCountForInquiryTree()");

            return carrierCount;
        }

        /// <summary>
        /// Maps every matching row for an account, fleet and expiry year into a List. It returns an
        /// empty list, not null, when nothing matches.
        /// </summary>
        public List<WeightGroupDto> fetchWeightGroupdtosOfFleet(int accountNbr, short fleetNbr, short FlExpYear, short FlExpMm)
        {
            logger.debug("entering WeightGroupDaoSql.fetchWeightGroupdtosOfFleet()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            // A generic list is returned directly, with no ArrayList trimming or array conversion
            // as in the array-returning methods.
            List<WeightGroupDto> wgtGrpList = new List<WeightGroupDto>();

            Dictionary<String, Object> logParams = new Dictionary<String, Object>();
            logParams.Add("accountNbr", accountNbr);
            logParams.Add("fleetNbr", fleetNbr);
            logParams.Add("FlExpYear", FlExpYear);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_WGT_GRP_DTOS_OF_FLEET);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 3);

                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY_IN", FlExpYear);

                for (int j = 0; j < param.Length; j++)
                {
                    cmd.Parameters.Add(param[j]);
                }

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    // rsToDto reads the reader's current row, so it must be called only after Read
                    // has returned true.
                    wgtGrpList.Add(rsToDto(rs));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in" + " WeightGroupDaoSql.fetchWeightGroupdtosOfFleet()" +
                            " -Data[" + SerializationUtil.GiveStringOfParas(logParams) +
                                "] Exception @ " + ex);
                throw new Exception("Exception @ WeightGroupDaoSql.fetchWeightGroupdtosOfFleet()" +
                                    " @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }

                if (rs != null)
                {
                    rs.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }

            logger.debug("Exiting WeightGroupDaoSql.fetchWeightGroupdtosOfFleet()");
            return wgtGrpList;
        }

        /// <summary>
        /// Fetches every weight group row for an account and fleet, whatever the expiry period or
        /// sup number. It returns an empty array when none match.
        /// </summary>
        public WeightGroupDto[] fetchWeightGroupFor(int carrierAcNbr, short fleetNbr)
        {
            logger.debug("entering WeightGroupDaoSql.fetchWeightGroupFor()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            ArrayList list = new ArrayList();

            Dictionary<String, Object> logParams = new Dictionary<String, Object>();
            logParams.Add("carrierAcNbr", carrierAcNbr);
            logParams.Add("fleetNbr", fleetNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_Wgt_GRP_DTO_ACCOUNT_FLEET);
                // Only two parameters are bound here, so the array size 2 must stay equal to the
                // two Populate calls.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 2);

                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR_IN", fleetNbr);
                
                for (int j = 0; j < param.Length; j++)
                {
                    cmd.Parameters.Add(param[j]);
                }

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    WeightGroupDto wgtGrpDto = rsToDto(rs);
                    list.Add(wgtGrpDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in" + " WeightGroupDaoSql.fetchWeightGroupFor()" +
                            " -Data[" + SerializationUtil.GiveStringOfParas(logParams) +
                                "] Exception @ " + ex);
                throw new Exception("Exception @ WeightGroupDaoSql.fetchWeightGroupFor()" +
                                    " @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }

                if (rs != null)
                {
                    rs.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }

            list.TrimToSize();
            logger.debug("Exiting WeightGroupDaoSql.fetchWeightGroupFor()");
            return (WeightGroupDto[])list.ToArray(typeof(WeightGroupDto));
        }

        /// <summary>
        /// Collects the rows returned for account, fleet, expiry year and sup number into an array.
        /// The array is empty when nothing matches.
        /// </summary>
        public WeightGroupDto[] getWeightGroupNo(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            logger.debug("Entering WeightGroupDaoSql.getWeightGroupNo()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            ArrayList list = new ArrayList();

            Dictionary<String, Object> logParams = new Dictionary<String, Object>();
            logParams.Add("carrierAcNbr", carrierAcNbr);
            logParams.Add("fleetNbr", fleetNbr);
            logParams.Add("flExpCcYy", flExpCcYy);
            logParams.Add("flExpMm", flExpMm);
            logParams.Add("supNbr", supNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_WGT_NO);
                // The size 4 matches the four Populate calls below. The names have no _IN suffix,
                // as in fetchMaxWeightGroup, so they must agree with the placeholders in
                // SQL_FETCH_WGT_NO.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 4);

                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(param[3], "SUP_NBR", supNbr);

                for (int j = 0; j < param.Length; j++)
                {
                    cmd.Parameters.Add(param[j]);
                }

                rs = cmd.ExecuteReader();
                // Each row becomes a WeightGroupDto in reader order before the list is copied into
                // the typed array.
                while (rs.Read())
                {
                    WeightGroupDto wgtGrpDto = rsToDto(rs);
                    list.Add(wgtGrpDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in" + " WeightGroupDaoSql.getWeightGroupNo()" +
                            " -Data[" + SerializationUtil.GiveStringOfParas(logParams) +
                                "] Exception @ " + ex);
                throw new Exception("Exception @ WeightGroupDaoSql.getWeightGroupNo()" +
                                    " @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }

                if (rs != null)
                {
                    rs.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }

            // The list's capacity is trimmed before the copy. The returned array holds exactly the
            // rows read, and none if the query returned nothing.
            list.TrimToSize();            
            logger.debug("exiting WeightGroupDaoSql.getWeightGroupNo()");
            return (WeightGroupDto[])list.ToArray(typeof(WeightGroupDto));
        }
    }
}
