/*
 * Describes one owner entry: name, contact, address and DL_ fields, with jurisdiction option
 * lists. index and ParentPropertyName record where the entry sits within a parent object. The
 * constructor creates an empty JurList so it can be added to at once. DL_JurList is left null and
 * must be assigned before use.
 */
using System.Collections.Generic;
using Utility.Standard.Vo;

namespace Utility.Standard.Vo.IFTA
{
    public class IftaOwnerVo
    {
        public int index { get; set; }
        public string ParentPropertyName { get; set; }
        public string VALID_ADDRESS_IND_IN { get; set; }
        public string OwnerType { get; set; }
        public string OwnerTypeDesc { get; set; }
        /// <summary>
        /// Only JurList is created here; DL_JurList and every string stay null, and ownerid and
        /// index start at 0.
        /// </summary>
        public IftaOwnerVo()
        {
            JurList = new List<SelectListItemVo>();            
        }
        public int ownerid { get; set; }

        public bool ReadOnlyMode { get; set; }

        public bool ViewMode { get; set; }

        public string Title { get; set; }

        public string DL_NBR { get; set; }

        public string Name { get; set; }

        public string AddrLine1 { get; set; }

        public string AddrLine2 { get; set; }
        
        public string PrimaryPhone { get; set; }

        public string PrimaryPhoneExt { get; set; }

        public string EmailAddress { get; set; }

        public string Country { get; set; }

        public string Jur { get; set; }

        public List<SelectListItemVo> JurList { get; set; }

        public string County { get; set; }

        public string City { get; set; }

        public string Zip { get; set; }

        public string DL_Jur { get; set; }

        public List<SelectListItemVo> DL_JurList { get; set; }

        /// <summary>
        /// Two override markers are kept side by side, a string and a bool, and nothing here keeps
        /// them in agreement.
        /// </summary>
        public string addressOverridenFlag { get; set; }
        public bool isOverridenAddrFlag { get; set; }
        
    }
}
