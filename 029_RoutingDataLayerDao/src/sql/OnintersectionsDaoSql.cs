/*
 * Manages the ONINTERSECTIONS table. It inserts, updates and deletes rows over the connection from
 * getDatabaseConnection, and it finds junctions shared by two street names over the connection
 * from getGeoDatabaseConnectionCGIS. Each public method opens its own connection, builds a command
 * from one of the static SQL strings, binds parameters by name and closes what it opened in a
 * finally block, so no state carries over between calls. A DbException is logged with the input
 * and rethrown as DaoException. rsToDto maps a row back to an OnintersectionsDto over the same
 * nine columns the insert and update write.
 */
using GenUtil.Dto.Routing;
using GenUtil.Util;

using System;
using System.Collections.Generic;
using System.Data.Common;


namespace RoutingDataLayer.Dao.sql
{
    public class OnintersectionsDaoSql : BasicDaoSql, OnintersectionsDao
    {
        private static AppLogger logger = new AppLogger(typeof(OnintersectionsDaoSql));

        /// <summary>
        /// The column list and the value placeholders are in the same order, and each placeholder
        /// name is one that insertOnintersectionsDto binds. Renaming one side without the other
        /// leaves a placeholder without a value.
        /// </summary>
        private static string SQL_INSERT_ONINTERSECTIONS = "Insert into " + SCHEMA + ".ONINTERSECTIONS" + @"
            (ALT_STREET_NAME,
             DIRECTION_TXT,
             JUNCTION_ID,
             JUNCTION_TYPE,
             OBJECTID,
             OBJECTID_1,
             ROAD_CLASS_NBR,
             Shape,
             STREET_NAME)
            values
            (@ALT_STREET_NAME,
             @DIRECTION_TXT,
             @JUNCTION_ID,
             @JUNCTION_TYPE,
             @OBJECTID,
             @OBJECTID_1,
             @ROAD_CLASS_NBR,
             @Shape,
             @STREET_NAME)";
        /// <summary>
        /// Yields each junction_id once, for junctions where one row names the first street and a
        /// row at the same junction, possibly the same row, names the second street. A street
        /// counts as named when it equals STREET_NAME, any of alt_Street_name1 to alt_Street_name8
        /// or any of the three ROUTE_NUMBER columns. The second row must also have at least one
        /// non-null name or route column that differs from the first street. For example, if
        /// junction 7 has a row with STREET_NAME 'A' and one with ROUTE_NUMBER 'B', calling with
        /// 'A' and 'B' returns 7 once.
        /// </summary>
        private static string SQL_GET_ONINTERSECTIONS = @"
       declare @street_name1 varchar(max);
    declare @street_name2 varchar(max);
    set @street_name1= @Name1;
    set @street_name2=@Name2;
     select distinct junction_id from " + SCHEMA + ".ONINTERSECTIONS ints1 where (ints1.street_name=@street_name1 OR ints1.alt_Street_name1=@street_name1 or ints1.alt_Street_name2=@street_name1" + @"
     or ints1.alt_street_name3=@street_name1 or ints1.alt_Street_name4 =@street_name1 or ints1.alt_Street_name5=@street_name1 or ints1.alt_street_name6=@street_name1 or " + @"
     ints1.alt_street_name7=@street_name1 or ints1.alt_street_name8=@street_name1 OR ints1.ROUTE_NUMBER=@street_name1 OR ints1.ROUTE_NUMBER1=@street_name1 OR ints1.ROUTE_NUMBER2=@street_name1)
      and " + @"
     exists(select 1 from " + SCHEMA + ".ONINTERSECTIONS ints2 where (ints2.street_name=@street_name2 OR ints2.alt_Street_name1=@street_name2 or ints2.alt_Street_name2=@street_name2" + @"
     or ints2.alt_street_name3=@street_name2 or ints2.alt_Street_name4 =@street_name2 or ints2.alt_Street_name5=@street_name2 or ints2.alt_street_name6=@street_name2 or " + @"
     ints2.alt_street_name7=@street_name2 or ints2.alt_street_name8=@street_name2 OR ints2.ROUTE_NUMBER=@street_name2 OR ints2.ROUTE_NUMBER1=@street_name2 OR ints2.ROUTE_NUMBER2=@street_name2) and " + @"
          (ints2.street_name<>@street_name1 or ints2.alt_Street_name1<>@street_name1 or  ints2.alt_Street_name2<>@street_name1" + @"
     or ints2.alt_street_name3<>@street_name1 or ints2.alt_Street_name4 <>@street_name1 or ints2.alt_Street_name5<>@street_name1" + @"
     or ints2.alt_street_name6<>@street_name1 or  ints2.alt_street_name7<>@street_name1 or ints2.alt_street_name8<>@street_name1 or " + @"
     ints2.ROUTE_NUMBER<>@street_name1 or ints2.ROUTE_NUMBER1<>@street_name1 or ints2.ROUTE_NUMBER2<>@street_name1)
     and " + @"
     ints1.junction_id=ints2.junction_id)
";
        /// <summary>
        /// Sets the values of the row whose OBJECTID matches the DTO.
        /// </summary>
        private static string SQL_UPDATE_ONINTERSECTIONS = "Update " + SCHEMA + ".ONINTERSECTIONS" + @"
            set ALT_STREET_NAME = @ALT_STREET_NAME,
                DIRECTION_TXT = @DIRECTION_TXT,
                JUNCTION_ID = @JUNCTION_ID,
                JUNCTION_TYPE = @JUNCTION_TYPE,
                OBJECTID = @OBJECTID,
                OBJECTID_1 = @OBJECTID_1,
                ROAD_CLASS_NBR = @ROAD_CLASS_NBR,
                Shape = @Shape,
                STREET_NAME = @STREET_NAME
            where OBJECTID = @OBJECTID
";
        /// <summary>
        /// There is no WHERE clause, so running this removes every row in the table.
        /// </summary>
        private static string SQL_DELETE_ONINTERSECTIONS = "Delete from " + SCHEMA + ".ONINTERSECTIONS";


        /// <summary>
        /// Writes one new row from the DTO's nine properties over the connection from
        /// getDatabaseConnection. On a DbException the DTO is passed to StringUtil.InvokeMethods to
        /// build the log text before it is rethrown as DaoException.
        /// </summary>
        public void insertOnintersectionsDto(OnintersectionsDto onintersectionsDto)
        {
            logger.debug("Entering OnintersectionsDaoSql.insertOnintersectionsDto()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_INSERT_ONINTERSECTIONS);
                // Nine slots for the nine PopulateDBParameter calls below; the count and the calls
                // must change together, because i indexes the array directly.
                DbParameter[] parameters = CreateDBParameter(cmd, 9);
                int i = 0;
                PopulateDBParameter(parameters[i++], "ALT_STREET_NAME", onintersectionsDto.AltStreetName);
                PopulateDBParameter(parameters[i++], "DIRECTION_TXT", onintersectionsDto.DirectionTxt);
                PopulateDBParameter(parameters[i++], "JUNCTION_ID", onintersectionsDto.JunctionId);
                PopulateDBParameter(parameters[i++], "JUNCTION_TYPE", onintersectionsDto.JunctionType);
                PopulateDBParameter(parameters[i++], "OBJECTID", onintersectionsDto.Objectid);
                PopulateDBParameter(parameters[i++], "OBJECTID_1", onintersectionsDto.Objectid1);
                PopulateDBParameter(parameters[i++], "ROAD_CLASS_NBR", onintersectionsDto.RoadClassNbr);
                PopulateDBParameter(parameters[i++], "Shape", onintersectionsDto.Shape);
                PopulateDBParameter(parameters[i++], "STREET_NAME", onintersectionsDto.StreetName);
                cmd.Parameters.AddRange(parameters);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in OnintersectionsDaoSql.insertOnintersectionsDto()-Data[" + StringUtil.InvokeMethods(onintersectionsDto) + "]:" + e.Message);
                throw new DaoException("Exception in OnintersectionsDaoSql.insertOnintersectionsDto():" + e.Message, e);
            }
            finally
            {
                // Only the command and connection need closing, since ExecuteNonQuery opens no
                // reader.
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting OnintersectionsDaoSql.insertOnintersectionsDto()");
        }

        /// <summary>
        /// Returns the shared junction ids in reader order, one per distinct junction, or an empty
        /// list when the two streets meet nowhere. It uses the geo connection, not the one the
        /// writing methods use.
        /// </summary>
        public List<double> getIntersectionJunctionIdListList(String strretName1, String streetName2)
        {
            logger.debug("Entering OnintersectionsDaoSql.getIntersectionJunctionIdListList()");
            Dictionary<String, Object> map = new Dictionary<String, Object>();
            // These entries are used only to describe the inputs in the log line written when the
            // query fails.
            map.Add("street_name1", strretName1); map.Add("street_name2", streetName2);

            List<double> id = new List<double>();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                conn = getGeoDatabaseConnectionCGIS();
                cmd = CreateDBCommand(conn, OnintersectionsDaoSql.SQL_GET_ONINTERSECTIONS);
                DbParameter[] parameters = CreateDBParameter(cmd, 2);
                // Parameters are bound by fixed index rather than a running counter. Their names
                // match the @Name1 and @Name2 placeholders, whose values the batch copies into its
                // local variables before the select.
                PopulateDBParameter(parameters[0], "Name1", strretName1);
                PopulateDBParameter(parameters[1], "Name2", streetName2);
                cmd.Parameters.AddRange(parameters);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // Each id is read as a double, the same type as the DTO's JunctionId.
                    id.Add(getDoubleValue(dr, "JUNCTION_ID"));
                }
            }
            catch (DbException e)
            {
                // The log line carries both street names from map, so a failed lookup can be
                // traced to its inputs.
                logger.fatal("Exception in OnintersectionsDaoSql.getIntersectionJunctionIdListList()-Data[" + StringUtil.GiveStringOfParas(map)
                                                                                                                + "]:" + e.Message);
                throw new DaoException("Exception in OnintersectionsDaoSql.getIntersectionJunctionIdListList():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                // Closing the reader and then the connection, after the command, releases
                // everything even when the read loop threw partway.
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting OnintersectionsDaoSql.getIntersectionJunctionIdListList()");
            return id;

        }
        /// <summary>
        /// Writes the DTO's values to the row with the DTO's OBJECTID.
        /// </summary>
        public void updateOnintersectionsDto(OnintersectionsDto onintersectionsDto)
        {
            logger.debug("Entering OnintersectionsDaoSql.updateOnintersectionsDto()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UPDATE_ONINTERSECTIONS);
                // Binds the same nine names in the same order as the insert. OBJECTID serves both
                // as the SET value and as the WHERE key, so this method cannot change a row's
                // OBJECTID.
                DbParameter[] parameters = CreateDBParameter(cmd, 9);
                int i = 0;
                PopulateDBParameter(parameters[i++], "ALT_STREET_NAME", onintersectionsDto.AltStreetName);
                PopulateDBParameter(parameters[i++], "DIRECTION_TXT", onintersectionsDto.DirectionTxt);
                PopulateDBParameter(parameters[i++], "JUNCTION_ID", onintersectionsDto.JunctionId);
                PopulateDBParameter(parameters[i++], "JUNCTION_TYPE", onintersectionsDto.JunctionType);
                PopulateDBParameter(parameters[i++], "OBJECTID", onintersectionsDto.Objectid);
                PopulateDBParameter(parameters[i++], "OBJECTID_1", onintersectionsDto.Objectid1);
                PopulateDBParameter(parameters[i++], "ROAD_CLASS_NBR", onintersectionsDto.RoadClassNbr);
                PopulateDBParameter(parameters[i++], "Shape", onintersectionsDto.Shape);
                PopulateDBParameter(parameters[i++], "STREET_NAME", onintersectionsDto.StreetName);
                cmd.Parameters.AddRange(parameters);
                // The affected-row count is discarded, so a DTO whose OBJECTID matches no row
                // updates nothing and raises no error.
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in OnintersectionsDaoSql.updateOnintersectionsDto()-Data[" + StringUtil.InvokeMethods(onintersectionsDto) + "]:" + e.Message);
                throw new DaoException("Exception in OnintersectionsDaoSql.updateOnintersectionsDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting OnintersectionsDaoSql.updateOnintersectionsDto()");
        }
        public void deleteOnintersectionsDto()
        {
            // Empties the whole table; the empty map only feeds the error log line.
            logger.debug("Entering OnintersectionsDaoSql.deleteOnintersectionsDto()");
            Dictionary<string, Object> map = new Dictionary<string, Object>();
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_DELETE_ONINTERSECTIONS);
                // Zero parameters, because the delete statement has no placeholders.
                DbParameter[] parameters = CreateDBParameter(cmd, 0);
                cmd.Parameters.AddRange(parameters);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in OnintersectionsDaoSql.deleteOnintersectionsDto()-Data[" + StringUtil.GiveStringOfParas(map) + "]:" + e.Message);
                throw new DaoException("Exception in OnintersectionsDaoSql.deleteOnintersectionsDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting OnintersectionsDaoSql.deleteOnintersectionsDto()");


        }

        //================== private methods ================

        private OnintersectionsDto rsToDto(DbDataReader dr)
        {
            // Rebuilds a DTO from the nine columns the insert writes, with JUNCTION_ID and
            // ROAD_CLASS_NBR as doubles and both object ids and Shape as integers. It returns null
            // only for a null reader.
            OnintersectionsDto onintersectionsDto = null;
            if (dr != null)
            {
                onintersectionsDto = new OnintersectionsDto();
                onintersectionsDto.AltStreetName = getStringValue(dr, "ALT_STREET_NAME");
                onintersectionsDto.DirectionTxt = getStringValue(dr, "DIRECTION_TXT");
                onintersectionsDto.JunctionId = getDoubleValue(dr, "JUNCTION_ID");
                onintersectionsDto.JunctionType = getStringValue(dr, "JUNCTION_TYPE");
                onintersectionsDto.Objectid = getIntValue(dr, "OBJECTID");
                onintersectionsDto.Objectid1 = getIntValue(dr, "OBJECTID_1");
                onintersectionsDto.RoadClassNbr = getDoubleValue(dr, "ROAD_CLASS_NBR");
                onintersectionsDto.Shape = getIntValue(dr, "Shape");
                onintersectionsDto.StreetName = getStringValue(dr, "STREET_NAME");
            }
            return onintersectionsDto;
        }
    }
}
