/*
 * Holds one routing row: via location and county, street, distance, direction, a checked flag and
 * an id string. Direction is exposed both as a property and as a get/set method pair over the same
 * field.
 */
using System;

namespace Utility.Standard.Dto.OO.Vo
{
	public class ODRoutingForm
	{
		private string _ViaLocation;
		private double _Distance;
		private string _Direction;
		private bool _IsChecked;
		private string _IdNum;

		private string _Street;
		public string Street {
			get { return (this._Street);}
			set { this._Street = value;}
		}

		/// <summary>
		/// Starts as an empty string so the trimming getter has a value before any set; each read
		/// returns the trimmed text while the stored value keeps its spaces.
		/// </summary>
		private string _ViaLocationCounty = "";
		public string ViaLocationCounty {
			get { return (this._ViaLocationCounty.Trim()); }
			set { this._ViaLocationCounty = value; }
		}
		public string ViaLocation
		{
			get{  return (this._ViaLocation);}
			set{this._ViaLocation = value;}
		}
		public bool IsChecked
		{
			get{return (this._IsChecked);}
			set{this._IsChecked = value;}
		}
		public double Distance{
			get{ return (this._Distance);}
			set{ this._Distance = value;}
		}


		public string Direction{
			get{return (this._Direction);}
			set{this._Direction = value;}
		}

		public string getDirection()
		{
			return (this._Direction);
		}
		public void setDirection(string value)
		{
			this._Direction = value;
		}


		public string IdNum{
			get{ return this._IdNum;}
			set{this._IdNum = value;}
		}


	}
}
