/*
 * Extends McsPermitLoadChartDto with paired display strings and codes for load category, load
 * subcategory, load type and equipment type, plus a delete checkbox flag. Each string starts as
 * string.Empty, so an unset pair reads as blank rather than null, although the setters still
 * accept null. No member keeps a code and its display string in step, so callers must set both.
 */
using static GenUtil.Util.Constants;

namespace GenUtil.Dto.OO.Vo
{
    public class McsPermitLoadChartDtoVo : McsPermitLoadChartDto
    {
        /// <summary>
        /// Leaves every added field at its initializer value.
        /// </summary>
        public McsPermitLoadChartDtoVo()
        {
        }

        private string loadCategoryString = string.Empty;

        private string loadCategoryCd = string.Empty;

        private string loadSubCategoryString = string.Empty;

        private string loadSubCategoryCd = string.Empty;

        private string loadTypeString = string.Empty;

        private string loadTypeCd = string.Empty;

        private string equipTypeString = string.Empty;

        private string equipTypeCd = string.Empty;
        /// <summary>
        /// Starts false and is read and written through ChkDeleDte.
        /// </summary>
        private bool chkDelete;

        public bool ChkDeleDte
        {
            get
            {
                return chkDelete;
            }

            set
            {
                chkDelete = value;
            }
        }

        /// <summary>
        /// Each pair has a String property for the display text and a Cd property for the code, and
        /// the two are stored independently.
        /// </summary>
        public string LoadCategoryString
        {
            get { return loadCategoryString; }
            set { loadCategoryString = value; }
        }

        public string LoadCategoryCd
        {
            get { return loadCategoryCd; }
            set { loadCategoryCd = value; }
        }

        public string LoadSubCategoryString
        {
            get { return loadSubCategoryString; }
            set { loadSubCategoryString = value; }
        }

        public string LoadSubCategoryCd
        {
            get { return loadSubCategoryCd; }
            set { loadSubCategoryCd = value; }
        }

        public string LoadTypeString
        {
            get { return loadTypeString; }
            set { loadTypeString = value; }
        }

        public string LoadTypeCd
        {
            get { return loadTypeCd; }
            set { loadTypeCd = value; }
        }

        public string EquipTypeString
        {
            get { return equipTypeString; }
            set { equipTypeString = value; }
        }

        public string EquipTypeCd
        {
            get { return equipTypeCd; }
            set { equipTypeCd = value; }
        }
    }
}
