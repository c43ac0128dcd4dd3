/*
 * Holds an exception's message, stack trace, help link, source and target site as plain strings,
 * each exposed through a property that only reads or writes its backing field.
 */
namespace GenUtil.Dto.vo
{
    public class ExceptionVo
    {
        private string message;
        private string stackTrace;
        private string helpLink;
        private string source;
        /// <summary>
        /// The target site is kept as text, not as a method reference.
        /// </summary>
        private string targetSite;


        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public string StackTrace
        {
            get { return stackTrace; }
            set { stackTrace = value; }
        }

        public string HelpLink
        {
            get { return helpLink; }
            set { helpLink = value; }
        }

        public string Source
        {
            get { return source; }
            set { source = value; }
        }

        public string TargetSite
        {
            get { return targetSite; }
            set { targetSite = value; }
        }

    }
}
