/*
 * Adds to a load chart DTO a delete checkbox flag, code and display-text pairs for load category,
 * subcategory, load type and equipment type, and two authorizing load descriptions (E and F).
 * Every string field is initialised to an empty string, so a new object reads "" rather than null
 * for each of them until set; the setters still accept null. The pairs are not kept in step with
 * each other: setting a code does not update its display string.
 */
using System;
using Utility.Standard.Util;
using Utility.Standard;

namespace Utility.Standard.Dto.OO.Vo
	/// <summary>
	/// Summary description for McsPermitLoadChartDtoVo.
	/// </summary>

{
	public class McsPermitLoadChartDtoVo : McsPermitLoadChartDto
	{
		#region McsPermitLoadChartVo Properties

		/// <summary>
		/// Backs the ChkDeleDte property; starts false.
		/// </summary>
		private bool chkDelete;
			

		public bool ChkDeleDte{
			get {return this.chkDelete;}
			set {this.chkDelete = value;}}
		

		private string loadCategoryString = System.String.Empty;
			
		/// <summary>
		/// Display text paired with LoadCategoryCd; callers set the two separately.
		/// </summary>
		public string LoadCategoryString
		{
			get{return this.loadCategoryString;}
			set{this.loadCategoryString = value;}
		}


		private string loadCategoryCd = System.String.Empty;
			
		public string LoadCategoryCd
		{
			get{return this.loadCategoryCd;}
			set{this.loadCategoryCd = value;}
		}

		private string loadSubCategoryString = System.String.Empty;
			
		public string LoadSubCategoryString
		{
			get{return this.loadSubCategoryString;}
			set{this.loadSubCategoryString = value;}
		}


		private string loadSubCategoryCd = System.String.Empty;
			
		public string LoadSubCategoryCd
		{
			get{return this.loadSubCategoryCd;}
			set{this.loadSubCategoryCd = value;}
		}

		private string loadTypeString = System.String.Empty;
			
		public string LoadTypeString
		{
			get{return this.loadTypeString;}
			set{this.loadTypeString = value;}
		}


		private string loadTypeCd = System.String.Empty;
			
		public string LoadTypeCd
		{
			get{return this.loadTypeCd;}
			set{this.loadTypeCd = value;}
		}

		private string equipTypeString = System.String.Empty;
			
		public string EquipTypeString
		{
			get{return this.equipTypeString;}
			set{this.equipTypeString = value;}
		}

		private string equipTypeCd = System.String.Empty;

		public string EquipTypeCd
		{
			get{return this.equipTypeCd;}
			set{this.equipTypeCd = value;}
		}

		private string _authorizingLoadDescELoadChart = string.Empty;

		public string AuthorizingLoadDescELoadChart
		{
			get { return this._authorizingLoadDescELoadChart; }
			set { this._authorizingLoadDescELoadChart = value; }
		}
		private string _authorizingLoadDescFLoadChart = string.Empty;

		public string  AuthorizingLoadDescFLoadChart
		{
			get { return this._authorizingLoadDescFLoadChart; }
			set { this._authorizingLoadDescFLoadChart = value; }
		}

		#endregion


		/// <summary>
		/// Adds no setup; the field initialisers have already set the strings to empty.
		/// </summary>
		public McsPermitLoadChartDtoVo()
		{
			

			
		}
	}
}
