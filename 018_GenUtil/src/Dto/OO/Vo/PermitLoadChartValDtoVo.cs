/*
 * Extends the load chart value DTO with load category and subcategory, load type, equipment type,
 * auto-issuance, English and French category names and a delete flag, each a plain get/set
 * property over its own field.
 */
namespace GenUtil.Dto.OO.Vo
{
    public class PermitLoadChartValDtoVo : McsPermitLoadChartValDto
    {
        private string loadCategory;
        private string loadSubCategory;
        private string aLoadType;
        private string equipType;
        private string allwAutoIssuance;
        /// <summary>
        /// Only chkDelete has a set default, false; every string field stays null until assigned.
        /// </summary>
        private bool chkDelete = false;
        private string loadCategoryFr;
        private string loadCategoryEn;
        private string spcWgtNbr;

        public string LoadCategory
        {
            get { return loadCategory; }
            set { loadCategory = value; }
        }

        public string LoadSubCategory
        {
            get { return loadSubCategory; }
            set { loadSubCategory = value; }
        }

        public string ALoadType
        {
            get { return aLoadType; }
            set { aLoadType = value; }
        }
        public string EquipType
        {
            get { return equipType; }
            set { equipType = value; }
        }
        /// <summary>
        /// AllwAutoIssuance is a string, not a bool, and the class applies no conversion or default
        /// to it.
        /// </summary>
        public string AllwAutoIssuance
        {
            get { return allwAutoIssuance; }
            set { allwAutoIssuance = value; }
        }

        public bool ChkDelete
        {
            get { return chkDelete; }
            set { chkDelete = value; }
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

        /// <summary>
        /// SpcWgtNbr is held as a string; no parsing or range check happens here.
        /// </summary>
        public string SpcWgtNbr
        {
            get { return spcWgtNbr; }
            set { spcWgtNbr = value; }
        }
    }
}
