/*
 * Describes one site map entry as four strings (pop-out image URL, text value, target and parent),
 * each reachable through a property and an equivalent get/set pair over one private field. Nothing
 * here checks values or links entries together.
 */
namespace Utility.Standard.Dto.OO
{
	public class SiteMapDto
	{
        ///<summary>
        /// Default class constructor
        ///</summary>
        public SiteMapDto() { }

        public string PopOutImageUrl
        {
            get { return _PopOutImageUrl; }
            set { _PopOutImageUrl = value; }
        }

        public string getPopOutImageUrl()
        {
            return _PopOutImageUrl;
        }

        public void setPopOutImageUrl(string url)
        {
            this._PopOutImageUrl = url;
        }

        public string TextValue
        {
            get { return _TextValue; }
            set { _TextValue = value; }
        }

        public string getTextValue()
        {
            return _TextValue;
        }

        public void setTextValue(string textValue)
        {
            this._TextValue = textValue;
        }

        public string Target
        {
            get { return _Target; }
            set { _Target = value; }
        }

        public string getTarget()
        {
            return _Target;
        }

        public void setTarget(string target)
        {
            this._Target = target;
        }

        public string Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }

        public string getParent()
        {
            return _Parent;
        }

        public void setParent(string parent)
        {
            this._Parent = parent;
        }


        /// <summary>
        /// All four fields start as string.Empty, so a new entry returns empty strings rather than
        /// null until set; a setter given null still stores null.
        /// </summary>
        private string _PopOutImageUrl = string.Empty;
        private string _TextValue = string.Empty;
        private string _Target = string.Empty;
        private string _Parent = string.Empty;
	}
}
