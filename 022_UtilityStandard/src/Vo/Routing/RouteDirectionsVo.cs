using System.Runtime.Serialization;
using System;

namespace Utility.Standard.Vo.Routing
{
	/// <summary>
	/// Route Direction Vo
	/// </summary>
	[Serializable]
	[DataContract]
	public class RouteDirectionsVo
	{
		#region Properties
		/// <summary>
		/// OrderNbr
		/// </summary>
		[DataMember]
		public int OrderNbr { get; set; }
	
		/// <summary>
		/// ManeuverType
		/// </summary>
		[DataMember]
		public string ManeuverType { get; set; }
	
		/// <summary>
		/// Direction
		/// </summary>
		[DataMember]
		public string Direction { get; set; }
	
		/// <summary>
		/// Distance
		/// </summary>
		[DataMember]
		public decimal Distance { get; set; }
	
		/// <summary>
		/// Time
		/// </summary>
		[DataMember]
		public decimal Time { get; set; }

	
		/// <summary>
		/// StopNo
		/// </summary>
		[DataMember]
		public string StopNo { get; set; }
		#endregion
	}
}
