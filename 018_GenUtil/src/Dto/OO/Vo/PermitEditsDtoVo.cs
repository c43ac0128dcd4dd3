/*
 * Extends the permit edits DTO with display helpers that put a severity tag, chosen from EditType,
 * in front of the base English and French messages. It also adds screen, delete and enabled
 * values.
 */
namespace GenUtil.Dto.OO.Vo
{
    public class PermitEditsDtoVo : McsPermitEditsDto
    {
        /// <summary>
        /// Edit type codes that ErrorCode compares against EditType; PermitDefHS and PermitDefWR
        /// are the prefixes it returns.
        /// </summary>
        public const string HARDSTOP = "HS";
        public const string WARNING = "WR";
        public const string OVERRIDABLE = "OR";
        public const string ForwardToHO = "FH";
        public const string ForwardToIssuer = "FI";
        public const string PermitDefHS = "PERMITDEF : [E] ";
        public const string PermitDefWR = "PERMITDEF : [W] ";

        #region Member Variables
        private string screenIdString;
        private bool deleteChk = false;
        private string _isEnabled;
        #endregion


        #region Properties

        /// <summary>
        /// Maps EditType to a prefix: HS and OR give PermitDefHS, WR gives PermitDefWR, and FH, FI
        /// or any other value, including null, give null.
        /// </summary>
        private string ErrorCode
        {
            get
            {
                string result = null;
                switch (EditType)
                {
                    case HARDSTOP:
                        result = PermitDefHS;
                        break;
                    case WARNING:
                        result = PermitDefWR;
                        break;
                    case OVERRIDABLE:
                        result = PermitDefHS;
                        break;
                    case ForwardToHO:
                        result = null;
                        break;
                    case ForwardToIssuer:
                        result = null;
                        break;
                }
                return result;
            }
        }

        public string SerializePermitRuleGroupVo { get; set; }

        public string ScreenIdString
        {
            get { return screenIdString; }
            set { screenIdString = value; }
        }

        public bool DeleteChk
        {
            get { return deleteChk; }
            set { deleteChk = value; }
        }
        #endregion
        #region Properties
        public string IsDEEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }
        #endregion

        /// <summary>
        /// Error messages defined in Permit Data Elements 
        /// </summary>
        public string MessageDisplayE
        {
            // Concatenating a null prefix yields just the message, so for EditType WR and MessageE
            // Limit exceeded the result is PERMITDEF : [W] Limit exceeded, and for FH it is Limit
            // exceeded alone.
            get { return ErrorCode + MessageE; }
        }
        /// <summary>
        /// Error messages defined in Permit Data Elements 
        /// </summary>
        public string MessageDisplayF
        {
            get { return ErrorCode + MessageF; }
        }
    }
}
