/*
 * Holds one print item's settings and results as plain properties over fields, with no logic
 * between them. Every string field starts as string.Empty and both ints start as 0. So a new
 * instance returns no null string until a caller assigns one.
 */
namespace Utility.Standard.Dto.UIC.Print
{
    public class PrintDoc
    {
        /// <summary>
        /// ItemNumber starts at 0, so 0 is indistinguishable from an item number that was never
        /// assigned.
        /// </summary>
        private int _ItemNumber = 0;
        public int ItemNumber
        {
            get { return _ItemNumber; }
            set { _ItemNumber = value; }
        }
        private string _PrintReturnCode = string.Empty;
        public string PrintReturnCode
        {
            get { return _PrintReturnCode; }
            set { _PrintReturnCode = value; }
        }
        private string _PrintReturnMessage = string.Empty;
        public string PrintReturnMessage
        {
            get { return _PrintReturnMessage; }
            set { _PrintReturnMessage = value; }
        }
        /// <summary>
        /// ElapsedMilliseconds is an int, so a duration from a long source must be cast by the
        /// caller. int.MaxValue is 2147483647 ms, about 24.8 days, and longer spans do not fit.
        /// </summary>
        private int _ElapsedMilliseconds = 0;
        public int ElapsedMilliseconds
        {
            get { return _ElapsedMilliseconds; }
            set { _ElapsedMilliseconds = value; }
        }
        private string _Printer = string.Empty;
        public string Printer
        {
            get { return _Printer; }
            set { _Printer = value; }
        }
        private string _FormType = string.Empty;
        public string FormType
        {
            get { return _FormType; }
            set { _FormType = value; }
        }
        private string _PrintTray = string.Empty;
        public string PrintTray
        {
            get { return _PrintTray; }
            set { _PrintTray = value; }
        }
        private string _SearchKey = string.Empty;
        public string SearchKey
        {
            get { return _SearchKey; }
            set { _SearchKey = value; }
        }
        private string _Description = string.Empty;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        private string _PrintDocument = string.Empty;
        public string PrintDocument
        {
            get { return _PrintDocument; }
            set { _PrintDocument = value; }
        }
        private string _PrintDocumentPath = string.Empty;
        /// <summary>
        /// JsonIgnore makes Json.NET skip PrintDocumentPath both when writing and when reading, so
        /// the path never appears in the JSON. A PrintDoc read back from JSON keeps the
        /// initializer's string.Empty here, while PrintDocument and the other members are restored.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string PrintDocumentPath
        {
            get { return _PrintDocumentPath; }
            set { _PrintDocumentPath = value; }
        }
    }
}
