/*
 * Combines several DataTables side by side into one, and builds a DataTable from the public
 * properties of a sequence of objects. MergeAllTables merges the first two tables, puts the result
 * back at the front of the caller's list, and recurses until one table remains. LINQToDataTable
 * takes its columns from the first element and adds one row per element.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace PermitServiceLayer.Util
{
    public partial class PermitReport
    {
        public DataTable MergeAllTables(List<DataTable> dataTablesForMerge)
        {
            DataTable returnTable = new DataTable();
            if (dataTablesForMerge.Count > 1)
            {
                // Clone copies the first table's schema without its rows. Only columns of the
                // second table whose names are missing from the first are added, so a shared
                // column keeps the first table's values.
                returnTable = dataTablesForMerge[0].Clone();
                int rowindex = 0;

                DataColumn[] addedColumns;
                int cidx = 0;
                // This pass adds the new columns to the result and counts them, so the array below
                // can be sized exactly.
                for (int i = 0; i < dataTablesForMerge[1].Columns.Count; i++)
                {
                    if (!dataTablesForMerge[0].Columns.Contains(dataTablesForMerge[1].Columns[i].ColumnName))
                    {
                        returnTable.Columns.Add(dataTablesForMerge[1].Columns[i].ColumnName,
                            dataTablesForMerge[1].Columns[i].DataType);
                        rowindex = rowindex + 1;
                    }
                }

                addedColumns = new DataColumn[rowindex];

                for (int i = 0; i < dataTablesForMerge[1].Columns.Count; i++)
                {
                    if (!dataTablesForMerge[0].Columns.Contains(dataTablesForMerge[1].Columns[i].ColumnName))
                    {
                        addedColumns[cidx] = new DataColumn(dataTablesForMerge[1].Columns[i].ColumnName, dataTablesForMerge[1].Columns[i].DataType);
                        cidx = cidx + 1;
                    }
                }

                // BeginLoadData suspends notifications, index upkeep and constraints while rows
                // are bulk added, and EndLoadData restores them.
                returnTable.BeginLoadData();
                foreach (DataRow row in dataTablesForMerge[0].Rows)
                {
                    // ItemArray holds values only for the first table's columns, so the added
                    // columns start as null.
                    returnTable.Rows.Add(row.ItemArray);
                }

                // Example: A(Id, Name) with 3 rows and B(Id, Status) with 2 rows give Id, Name,
                // Status with 3 rows. Status is set in rows 0 and 1, and row 2 keeps null.
                for (int i = 0; i < dataTablesForMerge[1].Rows.Count; i++)
                {
                    DataRow r1 = dataTablesForMerge[1].Rows[i];
                    // Rows are paired by position; extra rows in the second table are appended
                    // with null for the first table's columns, and extra rows in the first table
                    // keep null for the added columns.
                    DataRow r2;
                    if (i < returnTable.Rows.Count)
                    {
                        r2 = returnTable.Rows[i];
                    }
                    else
                    {
                        r2 = returnTable.NewRow();
                        returnTable.Rows.Add(r2);
                    }
                    foreach (DataColumn col in addedColumns)
                    {
                        r2[col.ColumnName] = r1[col.ColumnName];
                    }
                }

                returnTable.EndLoadData();

                // Replacing the first two tables with the merged one makes the next call merge it
                // with the third table.
                dataTablesForMerge.RemoveRange(0, 2);
                dataTablesForMerge.Insert(0, returnTable);

                if (dataTablesForMerge.Count > 1)
                {
                    returnTable = MergeAllTables(dataTablesForMerge);
                }
            }
            else
            {
                // A single table is returned as is, not copied, and an empty list gives a new
                // empty table.
                if (dataTablesForMerge.Count > 0) { return dataTablesForMerge[0]; }
                else
                {
                    return new DataTable();
                }
            }
            return returnTable;
        }
        
        /// <summary>
        /// Convert LINQ output to Data table
        /// </summary>
        public DataTable LINQToDataTable<T>(IEnumerable<T> varlist)
        {
            DataTable dt = new DataTable();
            PropertyInfo[] oProps = null;
            if (varlist == null) return dt;

            foreach (T rec in varlist)
            {
                if (oProps == null)
                {
                    // Columns come from the runtime type of the first element, so an empty
                    // sequence yields a table with no columns.
                    oProps = ((Type)rec.GetType()).GetProperties();
                    foreach (var pi in oProps)
                    {
                        Type colType = pi.PropertyType;

                        // DataColumn does not accept Nullable<T>, so the underlying type is used.
                        // Null values are written as DBNull.Value below.
                        if ((colType.IsGenericType) && (colType.GetGenericTypeDefinition() == typeof(Nullable<>)))
                        {
                            colType = colType.GetGenericArguments()[0];
                        }

                        dt.Columns.Add(new DataColumn(pi.Name, colType));
                    }
                }

                DataRow dr = dt.NewRow();

                foreach (PropertyInfo pi in oProps)
                {
                    dr[pi.Name] = pi.GetValue(rec, null) == null ? DBNull.Value : pi.GetValue
                    (rec, null);
                }

                dt.Rows.Add(dr);
            }
            return dt;
        }
    }
}
