// NAMESPACES ARE USED TO ORGANIZE AND GROUP RELATED PORTIONS OF CODE

namespace Utility.Standard.Util
{
    /// <summary>
    ///  This is the Tab object. It has various properties to set specific information such as text,
    ///  commandname, imageUrl.
    /// </summary>
    public class Tab
    {
        public string ID
        {
            get;
            set;
        }

        // Set the text to display in the navigation bar
        public string AlternateText
        {
            get;
            set;
        }

        public string CommandName
        {
            get;
            set;
        }

        /// <summary>
        /// Visible and Enabled are separate flags and both start false, so a new Tab is hidden and
        /// disabled until they are set.
        /// </summary>
        public bool Visible
        {
            get;
            set;
        }

        public bool Enabled
        {
            get;
            set;
        }

        public string ImageUrl
        {
            get;
            set;
        }

        public bool IsInquiry
        {
            get;
            set;
        }

        /// <summary>
        /// This member name is lowercase, unlike the others. Renaming it changes the public name
        /// that reflection or data binding sees.
        /// </summary>
        public int step
        {
            get;
            set;
        }
    }
}
