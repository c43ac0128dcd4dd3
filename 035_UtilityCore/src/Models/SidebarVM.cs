/*
 * Carries sidebar data: office and port names, business day and cash drawer date strings each
 * paired with a show flag, two GenMenus and a version string.
 */
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models
{
    public class SidebarVM
    {
        public string OfficeName { get; set; }
        public string PortLocation { get; set; }
        public bool ShowBusinessDay { get; set; }
		public bool ShowCashDrawerDt { get; set; }
		public string BusinessDay { get; set; }
		public string CashDrawerDate { get; set; }

		public GenMenus ProfileMenu { get; set; }
		public GenMenus SidebarMenu { get; set; }
        public string Version { get; set; }
    }
}
