/*
 * Plain containers for permit size limits. PermitDimension holds a type and a section label, a
 * height and a width, and references to one MaxWeight and one MaxLength object, which hold
 * axle-weight and length limits as doubles. No units, checks or conversions are applied. Numbers
 * start at 0 and the two nested references start as null, so callers must create them before
 * reading their members.
 */
using System;
namespace GenUtil.Dto.OO
{
	public class PermitDimension
	{
		private string type;
		private string section;
		private double height;
		private double width;
		private MaxWeight maxWeight;
		private MaxLength maxLength;

		public string Type
        {
			get { return type; }
			set { type = value; }
        }
		public string Section
        {
			get { return section; }
			set { section = value; }
        }
		public double Height
        {
			get { return height; }
			set { height = value; }
        }
		public double Width
        {
			get { return width; }
			set { width = value; }
        }
		public MaxWeight MaxWeight
        {
			get { return maxWeight; }
			set { maxWeight = value; }
        }
		public MaxLength MaxLength
        {
			get { return maxLength; }
			set { maxLength = value; }
        }
	}


	public class MaxLength
	{
		private double truckLength;
		private double tractorLength;
		private double singleSTLength;
		private double tandemLength;

		public double TruckLength
        {
			get { return truckLength; }
			set { truckLength = value; }
        }
		public double TractorLength
        {
			get { return tractorLength; }
			set { tractorLength = value; }
        }
		public double SingleSTLength
        {
			get { return singleSTLength; }
			set { singleSTLength = value; }
        }
		/// <summary>
		/// The property is named TanemLength but reads and writes tandemLength; code that binds by
		/// name must use TanemLength.
		/// </summary>
		public double TanemLength
        {
			get { return tandemLength; }
			set { tandemLength = value; }
        }
	}

	public class MaxWeight
	{
		private double maxGrossWeight;
		private double maxSingleAxleWeight;
		private double maxTandemAxleWeight;
		private double maxTripleAxleWeight;
		private double maxQuadAxleWeight;

		public double MaxGrossWeight
		{
			get { return maxGrossWeight; }
			set { maxGrossWeight = value; }
		}
		public double MaxSingleAxleWeight
		{
			get { return maxSingleAxleWeight; }
			set { maxSingleAxleWeight = value; }
		}
		public double MaxTandemAxleWeight
		{
			get { return maxTandemAxleWeight; }
			set { maxTandemAxleWeight = value; }
		}
		public double MaxTripleAxleWeight
		{
			get { return maxTripleAxleWeight; }
			set { maxTripleAxleWeight = value; }
		}
		public double MaxQuadAxleWeight
		{
			get { return maxQuadAxleWeight; }
			set { maxQuadAxleWeight = value; }
		}
	
	}





}
