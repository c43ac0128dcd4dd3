/*
 * Holds one routing envelope row: size values, origin, destination and via text, total distance,
 * single-character flags, and audit fields. Every member is a private field behind a plain get/set
 * property, with no methods, validation or serialization of its own. The trailing comments record
 * the database column type each field maps to.
 */
namespace Utility.Standard.Dto.OO
{

	public class ODRouteEnvelope
	{
		private int envuid; //	NUMBER(10) Not Null
		private int seqnbr; //	NUMBER(5) Not Null
		/// <summary>
		/// NUMBER(6,2) holds up to six digits with two after the point, so at most 9999.99. A
		/// double has no such limit, and nothing in this class checks it.
		/// </summary>
		private double overalllength; //	NUMBER(6,2),
		private double overallwidth; //	NUMBER(6,2),
		private double overallheight; //	NUMBER(6,2),
		/// <summary>
		/// VARCHAR2(1) columns hold a single character, while the string type here accepts any
		/// length.
		/// </summary>
		private string weightrestriction; //	VARCHAR2(1) Not Null
		private string origination; //	VARCHAR2(100),
		private string destination; //	VARCHAR2(100),
		private string viaroute; //	VARCHAR2(100),
		private string viapoints; //	VARCHAR2(100),
		/// <summary>
		/// NUMBER(7,2) allows at most 99999.99.
		/// </summary>
		private double totaldistance; //	NUMBER(7,2),
		private string redroute; //	VARCHAR2(1) Not Null
		private string leavingstate; //	VARCHAR2(1) Not Null
		private string westernregionalroute; //	VARCHAR2(2),
		private string envstatusind; //	VARCHAR2(1)
		/// <summary>
		/// Columns marked Not Null are not enforced here. String fields start as null until set.
		/// </summary>
		private string _interStateHwtF; //	VARCHAR(1) : Not Null
		private string _StateHwtF; //	VARCHAR(1) : Not Null
		private string _countyHwtF; //	VARCHAR(1) : Not Null
		private string _localHwtF; //	VARCHAR(1) : Not Null
		private string workStationId; //	VARCHAR2(20)	Not Null,
		/// <summary>
		/// Defaults to DateTime.MinValue until assigned.
		/// </summary>
		private System.DateTime lastUpdTs; //	DATE	Not Null,
		private string lastUpdUserId; //	VARCHAR2(20)	Not Null,
		private string officeId; //	VARCHAR2(15)	Not Null,
		private string jur; //	VARCHAR2(10)

		public int EnvUid { get { return envuid; } set { envuid = value; } }
        
		public int SeqNbr { get { return seqnbr; } set { seqnbr = value; } }
		
		public double OverallLength { get { return overalllength; } set { overalllength = value; } }
		
		public double OverallWidth { get { return overallwidth; } set { overallwidth = value; } }
		
		public double OverallHeight { get { return overallheight; } set { overallheight = value; } }

		public string WeightRestriction { get { return weightrestriction; } set { weightrestriction = value; } }

		public string Origination { get { return origination; } set { origination = value; } }
		
		public string Destination { get { return destination; } set { destination = value; } }

		public string ViaRoute { get { return viaroute; } set { viaroute = value; } }

		public string ViaPoints { get { return viapoints; } set { viapoints = value; } }

		public double TotalDistance { get { return totaldistance; } set { totaldistance = value; } }

		public string RedRoute { get { return redroute; } set { redroute = value; } }
		
		public string LeavingState { get { return leavingstate; } set { leavingstate = value; } }
		
		public string WesternRegionalRoute { get { return westernregionalroute; } set { westernregionalroute = value; } }

		public string EnvStatusInd { get { return envstatusind; } set { envstatusind = value; } }

		public string InterStateHwtF { get { return _interStateHwtF; } set { _interStateHwtF = value; } }
	
		public string StateHwtF { get { return _StateHwtF; } set { _StateHwtF = value; } }
		
		public string CountyHwtF { get { return _countyHwtF; } set { _countyHwtF = value; } }
		
		public string LocalHwtF { get { return _localHwtF; } set { _localHwtF = value; } }

		public string WorkStationId { get { return workStationId; } set { workStationId = value; } }
	
		/// <summary>
		/// Named LastUpdTS with a capital S, unlike LastUpdTs in the other report DTOs. Code that
		/// matches properties by name must use this spelling.
		/// </summary>
		public System.DateTime LastUpdTS { get { return lastUpdTs; } set { lastUpdTs = value; } }

		public string LastUpdUserId { get { return lastUpdUserId; } set { lastUpdUserId = value; } }
		
		public string OfficeId { get { return officeId; } set { officeId = value; } }

		public string Jur { get { return jur; } set { jur = value; } }
	}

}
