/*
 * Holds one routing code table row as fourteen private fields. Each field is exposed through a C#
 * property plus a get/set method pair that share the same field, so either style of access sees
 * the same value. There is no validation, no serialization attribute and no string encoding method
 * here, unlike ODRoutingDto in the same namespace. Callers fill and read the object one field at a
 * time.
 */
using GenUtil.Util;
using System;

namespace GenUtil.Dto.OO
{
    public class ODRoutingCodeTableDto
    {
        /// <summary>
        /// The fields mix int and String types. The int ones (CountyNo, Township, RoadNo,
        /// Nathwysys, NumLanes, IdNum, StateSegSeq) default to 0, so an unset value cannot be told
        /// from a stored zero. The String ones default to null.
        /// </summary>
        private int countyNo;
        private String stateRoute;
        private String stateRout1;
        private String nineOneOne;
        private int township;
        private String rangeNo;
        private String sectionNo;
        private int roadNo;
        private String interstate;
        private int nathwysys;
        private int numLanes;
        private String msLink;
        private int idNum;
        private int stateSegSeq;

        /// <summary>
        /// The empty constructor leaves all fields at those defaults, so callers must set what they
        /// need before reading.
        /// </summary>
        public ODRoutingCodeTableDto() { }

        public int CountyNo { get => countyNo; set => countyNo = value; }
        public int getCountyNo()
        {
            return this.countyNo;
        }
        public void setCountyNo(int value)
        {
            this.countyNo = value;
        }
        public String StateRoute { get => stateRoute; set => stateRoute = value; }
        public String getStateRoute()
        {
            return this.stateRoute;
        }
        public void setStateRoute(String value)
        {
            this.stateRoute = value;
        }
        /// <summary>
        /// StateRout1 is its own field, separate from StateRoute; writing one leaves the other
        /// untouched.
        /// </summary>
        public String StateRout1 { get => stateRout1; set => stateRout1 = value; }
        public String getStateRout1()
        {
            return this.stateRout1;
        }
        public void setStateRout1(String value)
        {
            this.stateRout1 = value;
        }
        public String NineOneOne { get => nineOneOne; set => nineOneOne = value; }
        public String getNineOneOne()
        {
            return this.nineOneOne;
        }
        public void setNineOneOne(String value)
        {
            this.nineOneOne = value;
        }
        /// <summary>
        /// Township is held as an int while the neighbouring RangeNo and SectionNo are Strings, so
        /// converting between them is up to the caller. Changing a type here affects every caller
        /// of the matching property and get/set pair.
        /// </summary>
        public int Township { get => township; set => township = value; }
        public int getTownship()
        {
            return this.township;
        }
        public void setTownship(int value)
        {
            this.township = value;
        }
        public String RangeNo { get => rangeNo; set => rangeNo = value; }
        public String getRangeNo()
        {
            return this.rangeNo;
        }
        public void setRangeNo(String value)
        {
            this.rangeNo = value;
        }
        public String SectionNo { get => sectionNo; set => sectionNo = value; }
        public String getSectionNo()
        {
            return this.sectionNo;
        }
        public void setSectionNo(String value)
        {
            this.sectionNo = value;
        }
        public int RoadNo { get => roadNo; set => roadNo = value; }
        public int getRoadNo()
        {
            return this.roadNo;
        }
        public void setRoadNo(int value)
        {
            this.roadNo = value;
        }
        public String Interstate { get => interstate; set => interstate = value; }
        public String getInterstate()
        {
            return this.interstate;
        }
        public void setInterstate(String value)
        {
            this.interstate = value;
        }
        public int Nathwysys { get => nathwysys; set => nathwysys = value; }
        public int getNathwysys()
        {
            return this.nathwysys;
        }
        public void setNathwysys(int value)
        {
            this.nathwysys = value;
        }
        public int NumLanes { get => numLanes; set => numLanes = value; }
        public int getNumLanes()
        {
            return this.numLanes;
        }
        public void setNumLanes(int value)
        {
            this.numLanes = value;
        }
        public String MsLink { get => msLink; set => msLink = value; }
        public String getMsLink()
        {
            return this.msLink;
        }
        public void setMsLink(String value)
        {
            this.msLink = value;
        }
        public int IdNum { get => idNum; set => idNum = value; }
        public int getIdNum()
        {
            return this.idNum;
        }
        public void setIdNum(int value)
        {
            this.idNum = value;
        }
        /// <summary>
        /// StateSegSeq takes any int; nothing here checks its range or uniqueness across rows.
        /// </summary>
        public int StateSegSeq { get => stateSegSeq; set => stateSegSeq = value; }
        public int getStateSegSeq()
        {
            return this.stateSegSeq;
        }
        public void setStateSegSeq(int value)
        {
            this.stateSegSeq = value;
        }
    }
}
