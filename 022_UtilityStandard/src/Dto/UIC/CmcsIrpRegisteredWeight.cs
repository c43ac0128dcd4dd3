/*
 * Pairs one state string with an integer weight for a cab card.
 */
namespace Utility.Standard.Dto.UIC
{
    public class CmcsIrpRegisteredWeight
    {
        public string State { get; set; }
        public int Weight { get; set; }
    }
}
