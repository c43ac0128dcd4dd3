/*
 * Holds one route stop: an object id, stop number, route type, two stop texts, coordinates, street
 * names, a stop type and a display string. getObjectString packs the id, number, route type and
 * both stop texts into one "#"-separated string. The static setStringObject reads such a string
 * back and builds the display string according to the route type.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.Routing.VO
{
   public  class RouteStopDto
    {
       /// <summary>
       /// Defaults to "0", so getObjectString writes "0" as the first part when no id has been set.
       /// </summary>
       private string _GUIobjectid = "0";
       private int _stopNo;
       private string _stop1;
       private string _stop2;
       private decimal _xpoint;
       private decimal _ypoint;
       private string _routetype;

       private string _stopType = string.Empty;
       private string _fullStopString;
       private string _streetName2;
       private string _streetName1;

       public RouteStopDto()
       {

       }
       public string GUIobjectid
       {
           get { return _GUIobjectid; }
           set { _GUIobjectid = value; }
       }
       public int stopNo
       {
           get { return _stopNo; }
           set { _stopNo = value; }
       }
       public string stop1
       {
           get { return _stop1; }
           set { _stop1 = value; }
       }
       public string stop2
       {
           get { return _stop2; }
           set { _stop2 = value; }
       }
       public decimal xpoint
       {
           get { return _xpoint; }
           set { _xpoint = value; }
       }
       public decimal ypoint
       {
           get { return _ypoint; }
           set { _ypoint = value; }
       }
       public string routetype
       {
           get { return _routetype; }
           set { _routetype = value; }
       }
       public string fullStopString
       {
           get { return _fullStopString; }
           set { _fullStopString = value; }
       }
       public string streetName2
       {
           get { return _streetName2; }
           set { _streetName2 = value; }
       }
       public string streetName1
       {
           get { return _streetName1; }
           set { _streetName1 = value; }
       }
       
       
   
       public string StopType
       {
           get { return _stopType; }
           set { _stopType = value; }
       }

       /// <summary>
       /// Writes five parts only: coordinates, street names, StopType and fullStopString are left
       /// out. A "#" inside stop1 or stop2 would shift every later part when the string is read
       /// back.
       /// </summary>
       public string getObjectString()
       {
           string _Obj = GUIobjectid + "#" + stopNo.ToString() + "#" + routetype + "#" + (stop1 == null ? "" : stop1) + "#" +
                        (stop2 == null ? "" : stop2);
       
           return _Obj;
       }

       /// <summary>
       /// A null argument throws at Trim, and blank input returns null. Otherwise the string needs
       /// at least five parts or the indexing throws. For example, "0#2#INTERSECTION#Main St#1st
       /// Ave" gives stopNo 2 and fullStopString "Main St,1st Ave".
       /// </summary>
       public static RouteStopDto setStringObject(string val)
       {
           RouteStopDto stopDto = null;
          if(!StringUtil.isBlank(val.Trim()))
           {
           stopDto = new RouteStopDto();
           String[] _split = val.Split('#');


           stopDto = new RouteStopDto();

           
           stopDto.GUIobjectid = _split[0];
           stopDto.stopNo = Convert.ToInt32(_split[1]);
           stopDto.routetype = _split[2];             //stop type
           stopDto.stop1 = _split[3];
           stopDto.stop2 = _split[4];


           if (stopDto.routetype == "INTERSECTION" || stopDto.routetype == "IN/OUT ROUTE" || stopDto.routetype=="EXITNBR")
           {
               stopDto.fullStopString = stopDto.stop1 + "," + stopDto.stop2 ;
           }
           else if (stopDto.routetype == "LATITUDE/LONGITUDE")
           {
               // Street names come from parts 9 and 10 only when the string has that many parts,
               // which getObjectString never writes. With fewer than ten parts, the display string
               // falls back to stop1.
               stopDto.streetName1 = _split.Length > 9 ? _split[9] : null;
               stopDto.streetName2 = _split.Length > 10 ? _split[10] : null;

               stopDto.fullStopString = _split.Length > 9 ? stopDto.streetName1 : stopDto.stop1;
           }
           else if (stopDto.routetype == "USE MAP" || stopDto.routetype=="ADDRESS")
           {
               stopDto.fullStopString = stopDto.stop1;
           }
           else
           {
               stopDto.fullStopString = stopDto.stop1;
           }

           
           
       }
           return stopDto;
       }

    }
}
