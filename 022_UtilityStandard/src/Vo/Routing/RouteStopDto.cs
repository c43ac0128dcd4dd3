/*
 * Holds one route stop and converts it to and from a '#'-separated string. getObjectString writes
 * five fields in order: object id, stop number, route type, stop1, stop2. setStringObject reads
 * them back from the same positions, then fills fullStopString according to the route type. The
 * two methods must keep the same field order.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Vo.Routing 
{
    public class RouteStopDto
    {
        private string _GUIobjectid = "0";
        private int _stopNo;
        private string _stop1;
        private string _stop2;
        private decimal _xpoint;
        private decimal _ypoint;
        private string _routetype;
        private string _stopType = String.Empty;
        private string _fullStopString;
        private string _streetName2;
        private string _streetName1;

        public RouteStopDto() 
        {
        }
        public string GUIobjectid { get => _GUIobjectid; set => _GUIobjectid = value; }
        public int stopNo { get => _stopNo; set => _stopNo = value; }
        public string stop1 { get => _stop1; set => _stop1 = value; }
        public string stop2 { get => _stop2; set => _stop2 = value; }
        public decimal xpoint { get => _xpoint; set => _xpoint = value; }
        public decimal ypoint { get => _ypoint; set => _ypoint = value; }
        public string routetype { get => _routetype; set => _routetype = value; }
        public string fullStopString { get => _fullStopString; set => _fullStopString = value; }
        public string streetName2 { get => _streetName2; set => _streetName2 = value; }
        public string streetName1 { get => _streetName1; set => _streetName1 = value; }
        public string StopType { get => _stopType; set => _stopType = value; }

        /// <summary>
        /// A null stop1, stop2 or routetype is written as empty text. No escaping is done, so a '#'
        /// inside a field shifts the positions read back. Example: id "0", stop 2, type ADDRESS,
        /// stop1 "Main St", stop2 null gives "0#2#ADDRESS#Main St#".
        /// </summary>
        public string getObjectString()
        {
            var result = this.GUIobjectid;
            result = result + "#" + stopNo.ToString();
            result = result + "#" + routetype;
            result = result + "#" + (stop1 == null ? "" : stop1);
            result = result + "#" + (stop2 == null ? "" : stop2);

            return result;
        }
        /// <summary>
        /// Returns null when the trimmed input is blank, and a null val throws at Trim. Fewer than
        /// five parts throws IndexOutOfRangeException, and a non-numeric second part throws
        /// FormatException.
        /// </summary>
        public static RouteStopDto setStringObject(string val)
        {
            RouteStopDto stopDt = null;

            if (!StringUtil.isBlank(val.Trim()))
            {
                stopDt = new RouteStopDto();
                var ColumnValues = val.Split('#');
                stopDt = new RouteStopDto();

                stopDt.GUIobjectid = ColumnValues[0];
                stopDt.stopNo = Convert.ToInt32(ColumnValues[1]);
                stopDt.routetype = ColumnValues[2];
                stopDt.stop1 = ColumnValues[3];
                stopDt.stop2 = ColumnValues[4];

                if (stopDt.routetype == "INTERSECTION" || stopDt.routetype == "IN/OUT ROUTE" || stopDt.routetype == "EXITNBR")
                {
                    stopDt.fullStopString = stopDt.stop1 + "," + stopDt.stop2;
                }
                else if (stopDt.routetype == "LATITUDE/LONGITUDE")
                {
                    // Positions 9 and 10 lie beyond the five written by getObjectString, so they
                    // are read only when present; otherwise the display text falls back to stop1.
                    stopDt.streetName1 = ColumnValues.Length > 9 ? ColumnValues[9] : null;
                    stopDt.streetName2 = ColumnValues.Length > 10 ? ColumnValues[10] : null;
                    stopDt.fullStopString = ColumnValues.Length > 9 ? stopDt.streetName1 : stopDt.stop1;

                }
                else if (stopDt.routetype == "USE MAP" || stopDt.routetype == "ADDRESS")
                {
                    stopDt.fullStopString = stopDt.stop1;
                }
                else
                {
                    stopDt.fullStopString = stopDt.stop1;
                }
            }

            return stopDt;
        }
    }
}
