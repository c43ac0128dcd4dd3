/*
 * Holds one row of routing codes, including county, route, township, range, section, road and lane
 * values and identifier numbers, as private fields. Each field has both a property and a get/set
 * method pair that read and write the same backing field, so either style of access sees the same
 * value. There is no logic beyond that storage.
 */
namespace Utility.Standard.Dto.OO
{
	public class ODRoutingCodeTableDto
	{
		/// <summary>
		/// The explicit parameterless constructor sets nothing, so every int starts at 0 and every
		/// string at null.
		/// </summary>
		public ODRoutingCodeTableDto()
		{ }

		/// <summary>
		/// For int fields, 0 means either never set or a stored zero; the class cannot tell them
		/// apart.
		/// </summary>
		private int countyNo;
		public int CountyNo { get { return countyNo; } set { countyNo = value; } }
		public int getCountyNo()
		{
			return countyNo;
		}

		public void setCountyNo(int value)
		{
			countyNo = value;
		}

		private string stateRoute;
		public string StateRoute { get { return stateRoute; } set { stateRoute = value; } }
		public string getStateRoute()
		{
			return stateRoute;
		}

		public void setStateRoute(string value)
		{
			stateRoute = value;
		}

		/// <summary>
		/// StateRout1 is a separate field from StateRoute, and setting one does not change the
		/// other.
		/// </summary>
		private string stateRout1;
		public string StateRout1 { get { return stateRout1; } set { stateRout1 = value; } }
		public string getStateRout1()
		{
			return stateRout1;
		}

		public void setStateRout1(string value)
		{
			stateRout1 = value;
		}

		private string nineOneOne;
		public string NineOneOne { get { return nineOneOne; } set { nineOneOne = value; } }
		public string getNineOneOne()
		{
			return nineOneOne;
		}

		public void setNineOneOne(string value)
		{
			nineOneOne = value;
		}

		private int township;
		public int Township { get { return township; } set { township = value; } }
		public int getTownship()
		{
			return township;
		}

		public void setTownship(int value)
		{
			township = value;
		}

		/// <summary>
		/// RangeNo and SectionNo are strings while Township is an int, so they keep any leading
		/// zeros or letters given to them.
		/// </summary>
		private string rangeNo;
		public string RangeNo { get { return rangeNo; } set { rangeNo = value; } }
		public string getRangeNo()
		{
			return rangeNo;
		}

		public void setRangeNo(string value)
		{
			rangeNo = value;
		}

		private string sectionNo;
		public string SectionNo { get { return sectionNo; } set { sectionNo = value; } }
		public string getSectionNo()
		{
			return sectionNo;
		}

		public void setSectionNo(string value)
		{
			sectionNo = value;
		}

		private int roadNo;
		public int RoadNo { get { return roadNo; } set { roadNo = value; } }
		public int getRoadNo()
		{
			return roadNo;
		}

		public void setRoadNo(int value)
		{
			roadNo = value;
		}

		private string interstate;
		public string Interstate { get { return interstate; } set { interstate = value; } }
		public string getInterstate()
		{
			return interstate;
		}

		public void setInterstate(string value)
		{
			interstate = value;
		}

		private int nathwysys;
		public int Nathwysys { get { return nathwysys; } set { nathwysys = value; } }
		public int getNathwysys()
		{
			return nathwysys;
		}

		public void setNathwysys(int value)
		{
			nathwysys = value;
		}

		/// <summary>
		/// NumLanes is an int here, unlike the string lane fields in ODRestrictionDto.
		/// </summary>
		private int numLanes;
		public int NumLanes { get { return numLanes; } set { numLanes = value; } }
		public int getNumLanes()
		{
			return numLanes;
		}

		public void setNumLanes(int value)
		{
			numLanes = value;
		}

		private string msLink;
		public string MsLink { get { return msLink; } set { msLink = value; } }
		public string getMsLink()
		{
			return msLink;
		}

		public void setMsLink(string value)
		{
			msLink = value;
		}

		private int idNum;
		public int IdNum { get { return idNum; } set { idNum = value; } }
		public int getIdNum()
		{
			return idNum;
		}

		public void setIdNum(int value)
		{
			idNum = value;
		}

		private int stateSegSeq;
		public int StateSegSeq { get { return stateSegSeq; } set { stateSegSeq = value; } }
		public int getStateSegSeq()
		{
			return stateSegSeq;
		}

		public void setStateSegSeq(int value)
		{
			stateSegSeq = value;
		}
	}
}
