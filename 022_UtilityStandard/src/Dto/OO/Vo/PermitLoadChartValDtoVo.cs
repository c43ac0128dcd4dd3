/*
 * Extends a load chart value DTO with load category (plus Fr and En variants), subcategory, load
 * type, equipment type, auto issuance, a delete checkbox flag, a special weight number and two
 * authorizing load descriptions. Only the two authorizing descriptions start as empty strings.
 * Every other string starts null, so readers must expect null there until set.
 */
using Utility.Standard.Util;
using Utility.Standard;


namespace Utility.Standard.Dto.OO.Vo
	/// <summary>
	/// Summary description for PermitLoadChartValDtoVo.
	/// </summary>

{
	public class PermitLoadChartValDtoVo : McsPermitLoadChartValDto
	{
		private string loadCategory;
		private string loadSubCategory;
		private string aLoadType;
		private string equipType;
		/// <summary>
		/// Kept as a string, not a bool, so whatever text the caller stores is returned unchanged.
		/// </summary>
		private string allwAutoIssuance;
		private bool chkDelete;
		private string loadCategoryFr;
		private string loadCategoryEn;

		private string _authorizingLoadDescELoadChart = string.Empty;

		public string AuthorizingLoadDescELoadChart
		{
			get { return this._authorizingLoadDescELoadChart; }
			set { this._authorizingLoadDescELoadChart = value; }
		}
		private string _authorizingLoadDescFLoadChart = string.Empty;

		public string AuthorizingLoadDescFLoadChart
		{
			get { return this._authorizingLoadDescFLoadChart; }
			set { this._authorizingLoadDescFLoadChart = value; }
		}

        /// <summary>
        /// Kept as a string; no parsing or range check is applied.
        /// </summary>
        private string spcWgtNbr;

        public string LoadCategory
        {
            get { return this.loadCategory; }
            set { this.loadCategory = value; }
        }

        public string LoadSubCategory
        {
            get { return this.loadSubCategory; }
            set { this.loadSubCategory = value; }
        }

        public string ALoadType
        {
            get { return this.aLoadType; }
            set { this.aLoadType = value; }
        }

        public string EquipType
        {
            get { return this.equipType; }
            set { this.equipType = value; }
        }

        public string AllwAutoIssuance
        {
            get { return this.allwAutoIssuance; }
            set { this.allwAutoIssuance = value; }
        }

        public bool ChkDelete
        {
            get { return this.chkDelete; }
            set { this.chkDelete = value; }
        }

        public string LoadCategoryFr
        {
            get { return loadCategoryFr; }
            set { loadCategoryFr = value; }
        }

        public string LoadCategoryEn
        {
            get { return loadCategoryEn; }
            set { loadCategoryEn = value; }
        }

        public string SpcWgtNbr 
        { 
            get{return this.spcWgtNbr;}
            set{this.spcWgtNbr = value;}
        }
        

        /// <summary>
        /// Adds no setup beyond the field initialisers for the two descriptions.
        /// </summary>
        public PermitLoadChartValDtoVo()
		{
		}
	}
}
