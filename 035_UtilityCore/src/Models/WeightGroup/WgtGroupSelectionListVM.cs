/*
 * Plain data holder that pairs a jurisdiction and weight group number with current and old WgtKgs
 * and WgtQ integers and a text field; unlike the other weight models it has no BaseViewModel base.
 */
namespace Utility.Core.Models.WeightGroup
{
    public class WgtGroupSelectionListVM
    {
        public int WgtKgs { get; set; }
        public int OldWgtQ { get; set; }
        public int WgtQ { get; set; }
        public string Juris { get; set; }
        public int WgtGroupNbr { get; set; }
        public int OldWgtKgs { get; set; }
        public string NonBaseJurWithDifferentWeight { get; set; }
    }
}
