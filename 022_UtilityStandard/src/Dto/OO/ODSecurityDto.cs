/*
 * Carries an error number and message as two plain settable strings, both null until assigned.
 */
namespace Utility.Standard.Dto.OO {
    public class ODSecurityDto {
        string errorNumber;

        /// <summary>
        /// Kept as text, so any value is accepted unchecked.
        /// </summary>
        public string ErrorNumber {
            get { return errorNumber; }
            set { errorNumber = value; }
        }
        string message;

        public string Message {
            get { return message; }
            set { message = value; }
        }
    }
}
