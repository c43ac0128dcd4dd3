/*
 * Holds the selection keys for a tree view request, such as inquiry type, period, account, fleet,
 * vehicle, return, bond, license and permit identifiers, alongside a sequence of TreeViewNode
 * items. Apart from one constructor default, it is plain state.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo
{
    public class TreeViewVM
    {
        public TreeViewVM()
        {
            // SuppNbr is the only property given a non-default start value, so an unset supplement
            // number reads -1 rather than 0.
            SuppNbr = -1;
        }

        public string InquiryType { get; set; }
        public int Month { get; set; }
        public int Year { get; set; }
        public int AccountNo { get; set; }
        public int FleetNbr { get; set; }
        public int SuppNbr { get; set; }
        public int WgtNbr { get; set; }
        public string UnitNbr { get; set; }
        public string WholeModel { get; set; }

        public bool SubNodeCall { get; set; }
        public int vehId { get; set; }

        public int ReturnYear { get; set; }
        public int ReturnQtr { get; set; }

        public int AmendNo { get; set; }
        public string FuelType { get; set; }
        public string AppType { get; set; }
        public string bondType { get; set; }
        public string licenseType { get; set; }

        public string locNo { get; set; }
        public string bondStat { get; set; }
        public string bondRsn { get; set; }
        public string Date { get; set; }
        public short PermitYear { get; set; }
        public short PermitMm { get; set; }
        public string PermitCd { get; set; }
        public int SeqNbr { get; set; }
        public string PermitNbr { get; set; }
        public int ApplicationNbr { get; set; }
        public string PermitCategory { get; set; }
        public string PermitType { get; set; }
        public string PermitVersion { get; set; }
        public string VinId { get; set; }
        /// <summary>
        /// The field is static and not readonly, so one value is shared by every instance and any
        /// assignment changes it for all. The text is an HTML attribute, class="open", with escaped
        /// quotes.
        /// </summary>
        public static string openClass = "class=\"open\"";
        public IEnumerable<TreeViewNode> TreeView { get; set; }


    }
}
