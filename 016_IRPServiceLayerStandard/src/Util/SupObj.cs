/*
 * Holds two publicly settable string properties, with no validation or behavior.
 */
namespace IRPServiceLayer.Standard.Util
{
    public class SupObj
    {
        public string SuppType { get; set; }
        public string SubmitRequire { get; set; }
    }
}
