/*
 * Stores and reads widget configuration rows in coo.CD_WIDGET on the main permit database. Insert
 * and update write the columns from a PermitCdWidgetDto, one query fetches the latest-effective
 * row for a widget type, and another lists the rows in effect on a date, optionally for one view
 * location. Each method opens a connection through getDatabaseConnection, fills parameters through
 * PopulateDBParameter, and releases the command, reader and connection in finally. rsToDto turns
 * rows back into DTOs, and its null handling mirrors the way PopulateDBParameter sends MinValue
 * dates and null values as NULL. Database errors are logged with the inputs and rethrown as
 * DaoException.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Class:  CdWidgetDaoSql 
    /// </summary>
    public class PermitCdWidgetDaoSql : BasicDaoSql, PermitCdWidgetDao
    {
        private static AppLogger logger = new AppLogger(typeof(PermitCdWidgetDaoSql)); // Setup a logger...

        /* SQL Queries */
        private static string SQL_INSERT_CD_WIDGET = "Insert into coo.CD_WIDGET\r\n" + "            (CD_DESC,\r\n" + "             CD_EFF_DT,\r\n" + "             CD_EXP_DT,\r\n" + "             CREATE_TS,\r\n" + "             CREATE_USERID,\r\n" + "             DF_HT,\r\n" + "             DF_WD,\r\n" + "             LAST_UPD_TS,\r\n" + "             LAST_UPD_USERID,\r\n" + "             REF_INVTERVAL,\r\n" + "             VW_LOC,\r\n" + "             WIDGET_TYPE,\r\n" + "             WORKSTATION_ID)\r\n" + "            values\r\n" + "            (@CD_DESC,\r\n" + "             @CD_EFF_DT,\r\n" + "             @CD_EXP_DT,\r\n" + "             @CREATE_TS,\r\n" + "             @CREATE_USERID,\r\n" + "             @DF_HT,\r\n" + "             @DF_WD,\r\n" + "             @LAST_UPD_TS,\r\n" + "             @LAST_UPD_USERID,\r\n" + "             @REF_INVTERVAL,\r\n" + "             @VW_LOC,\r\n" + "             @WIDGET_TYPE,\r\n" + "             @WORKSTATION_ID)";

        private static string SQL_GET_CD_WIDGET = "Select * from coo.CD_WIDGET A\r\n" + "            where WIDGET_TYPE = @WIDGET_TYPE\r\n" + "                and CD_EFF_DT = (select max(CD_EFF_DT) from coo.CD_WIDGET\r\n" + "                    where WIDGET_TYPE = @WIDGET_TYPE)";

        private static string SQL_GET_CD_WIDGETS = "Select * from coo.CD_WIDGET\r\n" + "            where CD_EFF_DT <= @CURRENT_DT\r\n" + "              and (CD_EXP_DT IS NULL or CD_EXP_DT >= @CURRENT_DT)";

        /// <summary>
        /// CD_EFF_DT and WIDGET_TYPE pick the row and are not changed. Every other column,
        /// including the creation fields, is overwritten with the DTO's values.
        /// </summary>
        private static string SQL_UPDATE_CD_WIDGET = "Update coo.CD_WIDGET\r\n" + "            set CD_DESC = @CD_DESC,\r\n" + "                CD_EXP_DT = @CD_EXP_DT,\r\n" + "                CREATE_TS = @CREATE_TS,\r\n" + "                CREATE_USERID = @CREATE_USERID,\r\n" + "                DF_HT = @DF_HT,\r\n" + "                DF_WD = @DF_WD,\r\n" + "                LAST_UPD_TS = @LAST_UPD_TS,\r\n" + "                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" + "                REF_INVTERVAL = @REF_INVTERVAL,\r\n" + "                VW_LOC = @VW_LOC,\r\n" + "                WORKSTATION_ID = @WORKSTATION_ID\r\n" + "            where CD_EFF_DT = @CD_EFF_DT\r\n" + "              and WIDGET_TYPE = @WIDGET_TYPE\r\n";

        /// <summary>
        /// Insert an item into the CD_WIDGET Table...
        /// </summary>
        public void insertCdWidgetDto(PermitCdWidgetDto cdWidgetDto)
        {
            logger.debug(/*NOXLATE*/"Entering CdWidgetDaoSql.insertCdWidgetDto()");
            DbConnection con = null;
            DbCommand pstmt = null;
            try {
                // getDatabaseConnection hands back a connection that is already open, so no Open
                // call is needed here.
                con = getDatabaseConnection(); // Get the database connection...

                pstmt = CreateDBCommand(con, SQL_INSERT_CD_WIDGET);
                // There are thirteen parameters, one for each placeholder in the insert's values
                // list. i advances once per call, so each call fills the next slot in the same
                // order as the SQL text.
                DbParameter[] para1 = CreateDBParameter(pstmt, 13);
                int i = 0;
                // PopulateDBParameter upper-cases strings, so a description "Late fee" is stored
                // as "LATE FEE". A null value is sent as DBNull, and a DateTime.MinValue date is
                // stored as NULL.
                PopulateDBParameter(para1[i++], /*NOXLATE*/"CD_DESC", cdWidgetDto.getCdDesc());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"CD_EFF_DT", cdWidgetDto.getCdEffDt());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"CD_EXP_DT", cdWidgetDto.getCdExpDt());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"CREATE_TS", cdWidgetDto.getCreateTs());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"CREATE_USERID", cdWidgetDto.getCreateUserid());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"DF_HT", cdWidgetDto.getDfHt());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"DF_WD", cdWidgetDto.getDfWd());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"LAST_UPD_TS", cdWidgetDto.getLastUpdTs());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"LAST_UPD_USERID", cdWidgetDto.getLastUpdUserid());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"REF_INVTERVAL", cdWidgetDto.getRefInvterval());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"VW_LOC", cdWidgetDto.getVwLoc());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"WIDGET_TYPE", cdWidgetDto.getWidgetType());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"WORKSTATION_ID", cdWidgetDto.getWorkstationId());
                pstmt.Parameters.AddRange(para1);
                int y = pstmt.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Only DbException is caught and wrapped. Other exceptions, such as the
                // NullReferenceException from a null cdWidgetDto, reach the caller unchanged and
                // unlogged, though finally still releases the command and connection.
                logger.fatal(/*NOXLATE*/"Exception in CdWidgetDaoSql.insertCdWidgetDto()-Data[" + StringUtil.InvokeMethods(cdWidgetDto) + "]" + e.Message, e); // Debug message...
                throw new DaoException(/*NOXLATE*/"Exception in CdWidgetDaoSql.insertCdWidgetDto():" + e.Message, e); // Log the error...
            }
            finally
            {
                if (pstmt != null)
                    pstmt.Dispose(); // Close the prepared statement...
                if (con != null)
                    con.Close(); // Close the Connection...
            }

            logger.debug(/*NOXLATE*/"Exiting CdWidgetDaoSql.insertCdWidgetDto()");
        } // End of insertCdWidgetDto(CdWidgetDto cdWidgetDto)

        /// <summary>
        /// Get single Cd Widget config 
        /// </summary>
        public PermitCdWidgetDto getCdWidgetDto(String widgetType)
        {
            logger.debug(/*NOXLATE*/"Entering CdWidgetDaoSql.getCdWidgetDto()"); // Debug message...
            Dictionary<string, object> filterValues = new Dictionary<string, object>();
            // filterValues is used only by the fatal log message.
            filterValues.Add(/*NOXLATE*/"widgetType", widgetType);
            PermitCdWidgetDto retval = null;
            DbConnection con = null;
            DbCommand pstmt = null;
            DbDataReader rs = null;
            try
            {
                con = getDatabaseConnection(); // Get the database connection...

                pstmt = CreateDBCommand(con, SQL_GET_CD_WIDGET);
                DbParameter[] para1 = CreateDBParameter(pstmt, 1);
                int i = 0;
                // The widget type is upper-cased before binding, which matches the upper-cased
                // form that insert and update write.
                PopulateDBParameter(para1[i++], /*NOXLATE*/"WIDGET_TYPE", widgetType);
                pstmt.Parameters.AddRange(para1);
                rs = pstmt.ExecuteReader();
                // Only the first row is mapped. Without an ORDER BY, the order of rows that share
                // the latest effective date is up to the database. When no row is found, retval
                // stays null.
                if (rs.Read())
                {
                    retval = rsToDto(rs);
                }
            }
            catch (DbException e)
            {
                logger.fatal(/*NOXLATE*/"Exception in CdWidgetDaoSql.getCdWidgetDto()-Data[" + StringUtil.GiveStringOfParas(filterValues) + "]" + e.Message, e); // Debug message...
                throw new DaoException(/*NOXLATE*/"Exception in CdWidgetDaoSql.getCdWidgetDto():" + e.Message, e); // Log the error...
            }
            finally
            {
                if (pstmt != null)
                    pstmt.Dispose(); // Close the prepared statement...
                if (rs != null)
                    rs.Close(); // Close the Result Set...
                if (con != null)
                    con.Close(); // Close the database connection...
            }

            logger.debug(/*NOXLATE*/"Exiting CdWidgetDaoSql.getCdWidgetDto()"); // Debug message...
            return retval;
        } // End of getCdWidgetDto

        /// <summary>
        /// Get Cd Widget Parameters
        /// </summary>
        public List<PermitCdWidgetDto> getCdWidgetDtos(DateTime currentDt, String viewLocation)
        {
            logger.debug(/*NOXLATE*/"Entering CdWidgetDaoSql.getCdWidgetDtos()");
            Dictionary<string, object> filterValues = new Dictionary<string, object>();
            filterValues.Add(/*NOXLATE*/"currentDt", currentDt);
            filterValues.Add(/*NOXLATE*/"viewLocation", viewLocation);
            DbConnection con = null;
            DbCommand pstmt = null;
            DbDataReader rs = null;
            List<PermitCdWidgetDto> retval = new List<PermitCdWidgetDto>();
            // pnum counts the parameters needed: 1 for @CURRENT_DT, plus 1 when a view location is
            // given.
            int pnum = 1;
            try
            {
                String sqlQuery = SQL_GET_CD_WIDGETS;
                // For example, viewLocation "lobby" gives pnum 2, appends " AND VW_LOC = @VW_LOC"
                // and binds "LOBBY". An empty viewLocation leaves the location unfiltered with
                // pnum 1.
                if (!StringUtil.isEmpty(viewLocation))
                {
                    sqlQuery += " AND VW_LOC = @VW_LOC";
                    pnum++;
                }
                con = getDatabaseConnection(); // Get the database connection...

                pstmt = CreateDBCommand(con, sqlQuery);
                DbParameter[] para1 = CreateDBParameter(pstmt, pnum);
                int i = 0;
                // currentDt passes through getProperDate, so DateTime.MinValue is sent as DBNull,
                // and the date comparisons then match no row.
                PopulateDBParameter(para1[i++], /*NOXLATE*/"CURRENT_DT", currentDt);
                // This test must agree with the one above so that every parameter created is also
                // populated. Otherwise an unfilled parameter would be added to the command.
                if (!StringUtil.isEmpty(viewLocation))
                {
                    PopulateDBParameter(para1[i++], /*NOXLATE*/"VW_LOC", viewLocation);
                }
                pstmt.Parameters.AddRange(para1);
                rs = pstmt.ExecuteReader();
                while (rs.Read())
                {
                    // The list holds one DTO per row, and it is empty rather than null when
                    // nothing is in effect.
                    retval.Add(rsToDto(rs));
                }
            }
            catch (DbException e)
            {
                logger.fatal(/*NOXLATE*/"Exception in CdWidgetDaoSql.getCdWidgetDtos()-Data[" + StringUtil.GiveStringOfParas(filterValues) + "]" + e.Message, e); // Debug message...
                throw new DaoException(/*NOXLATE*/"Exception in CdWidgetDaoSql.getCdWidgetDtos():" + e.Message, e); // Log the error...
            }
            finally
            {
                if (pstmt != null)
                    pstmt.Dispose(); // Close the prepared statement...
                if (rs != null)
                    rs.Close(); // Close the Result Set...
                if (con != null)
                    con.Close(); // Close the database connection...
            }

            logger.debug(/*NOXLATE*/"Exiting CdWidgetDaoSql.getCdWidgetDtos()"); // Debug message...
            return retval;
        } // End of getCdWidgetDtos

        /// <summary>
        /// Update an item into the CD_WIDGET Table...
        /// </summary>
        public void updateCdWidgetDto(PermitCdWidgetDto cdWidgetDto)
        {
            logger.debug(/*NOXLATE*/"Entering CdWidgetDaoSql.updateCdWidgetDto()");
            DbConnection con = null;
            DbCommand pstmt = null;
            try
            {
                con = getDatabaseConnection(); // Get the database connection...

                pstmt = CreateDBCommand(con, SQL_UPDATE_CD_WIDGET);
                // There are again thirteen parameters. Their order follows SQL_UPDATE_CD_WIDGET,
                // with the SET columns first and the two WHERE keys last.
                DbParameter[] para1 = CreateDBParameter(pstmt, 13);
                int i = 0;
                PopulateDBParameter(para1[i++], /*NOXLATE*/"CD_DESC", cdWidgetDto.getCdDesc());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"CD_EXP_DT", cdWidgetDto.getCdExpDt());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"CREATE_TS", cdWidgetDto.getCreateTs());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"CREATE_USERID", cdWidgetDto.getCreateUserid());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"DF_HT", cdWidgetDto.getDfHt());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"DF_WD", cdWidgetDto.getDfWd());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"LAST_UPD_TS", cdWidgetDto.getLastUpdTs());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"LAST_UPD_USERID", cdWidgetDto.getLastUpdUserid());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"REF_INVTERVAL", cdWidgetDto.getRefInvterval());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"VW_LOC", cdWidgetDto.getVwLoc());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"WORKSTATION_ID", cdWidgetDto.getWorkstationId());
                // The key values are converted the same way as on insert, so they locate the row
                // that insert wrote. A DateTime.MinValue effective date is sent as DBNull, and
                // then no row can satisfy CD_EFF_DT = NULL.
                PopulateDBParameter(para1[i++], /*NOXLATE*/"CD_EFF_DT", cdWidgetDto.getCdEffDt());
                PopulateDBParameter(para1[i++], /*NOXLATE*/"WIDGET_TYPE", cdWidgetDto.getWidgetType());
                pstmt.Parameters.AddRange(para1);
                int y = pstmt.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal(/*NOXLATE*/"Exception in CdWidgetDaoSql.updateCdWidgetDto()-Data[" + StringUtil.InvokeMethods(cdWidgetDto) + "]" + e.Message, e); // Debug message...
                throw new DaoException(/*NOXLATE*/"Exception in CdWidgetDaoSql.updateCdWidgetDto():" + e.Message, e); // Log the error...
            }
            finally
            {
                if (pstmt != null)
                    pstmt.Dispose(); // Close the prepared statement...
                if (con != null)
                    con.Close(); // Close the Connection...
            }

            logger.debug(/*NOXLATE*/"Exiting CdWidgetDaoSql.updateCdWidgetDto()");
        } // End of updateCdWidgetDto(CdWidgetDto cdWidgetDto)

        /// <summary>
        /// Maps the current reader row by column name. The base helpers trim strings and turn NULL
        /// columns into "", DateTime.MinValue or 0, so a date that insert stored as NULL comes back
        /// as MinValue. A null reader yields null.
        /// </summary>
        private PermitCdWidgetDto rsToDto(DbDataReader dr)
        {
            PermitCdWidgetDto retval = null;
            if (dr != null)
            {
                retval = new PermitCdWidgetDto();
                retval.setCdDesc(getStringValue(dr, /*NOXLATE*/"CD_DESC"));
                retval.setCdEffDt(getDateTimeValue(dr, /*NOXLATE*/"CD_EFF_DT"));
                retval.setCdExpDt(getDateTimeValue(dr, /*NOXLATE*/"CD_EXP_DT"));
                retval.setCreateTs(getDateTimeValue(dr, /*NOXLATE*/"CREATE_TS"));
                retval.setCreateUserid(getStringValue(dr, /*NOXLATE*/"CREATE_USERID"));
                retval.setDfHt(getIntValue(dr, /*NOXLATE*/"DF_HT"));
                retval.setDfWd(getIntValue(dr, /*NOXLATE*/"DF_WD"));
                retval.setLastUpdTs(getDateTimeValue(dr, /*NOXLATE*/"LAST_UPD_TS"));
                retval.setLastUpdUserid(getStringValue(dr, /*NOXLATE*/"LAST_UPD_USERID"));
                retval.setRefInvterval(getIntValue(dr, /*NOXLATE*/"REF_INVTERVAL"));
                retval.setVwLoc(getStringValue(dr, /*NOXLATE*/"VW_LOC"));
                retval.setWidgetType(getStringValue(dr, /*NOXLATE*/"WIDGET_TYPE"));
                retval.setWorkstationId(getStringValue(dr, /*NOXLATE*/"WORKSTATION_ID"));
            }
            return retval;
        } // Enf of rsToDto(DbDataReader dr)
    }
}
