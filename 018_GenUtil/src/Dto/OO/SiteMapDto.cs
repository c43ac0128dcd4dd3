using System;
using System.Linq;

namespace GenUtil.Dto.OO
{
////<summary>
/// This class represents an Entity--> SiteMapDto that maps to the Table  .
/// This class has all it's attributes as private. Setter/Getter methods may be used to get/set a value to/from an attribute
///</summary>
    public class SiteMapDto
    {


        /// <summary>
        /// Defaults to empty so a menu entry with no pop-out image still returns a string.
        /// </summary>
        private String _PopOutImageUrl = string.Empty;

        private String _TextValue = string.Empty;


        /// <summary>
        /// Stays empty unless set; this class never fills in a default target.
        /// </summary>
        private String _Target = string.Empty;


        /// <summary>
        /// Text of the parent entry; empty until set, and the class does not check that such an
        /// entry exists.
        /// </summary>
        private String _Parent = string.Empty;



        #region public methods

        /// <summary>
        /// This method returns the value of attribute PopOutImageUrl
        /// </summary>



#region PopOutImageUrl This getter may be used to get the value of PopOutImageUrl of _PopOutImageUrl

        public String PopOutImageUrl
        {
            // Property and get/set methods share one field; setting either one to null replaces
            // the empty default with null.
            get { return _PopOutImageUrl;}
            set { _PopOutImageUrl= value;}
        }

        public String getPopOutImageUrl()
        {
            return _PopOutImageUrl;
        }

        /// <summary>
        /// This method puts the value the attribute PopOutImageUrl
        /// </summary>
        /// <param name="url"></param>
 
        public void setPopOutImageUrl(String url)
        {
            this._PopOutImageUrl = url;
        }

#endregion
        #region TextValue This getter may be used to get the value of TextValue of _TextValue

        public String TextValue
        {
            get { return _TextValue;}
            set { _TextValue= value;}
        }

        /// <summary>
        /// This method returns the value of attribute TextValue
        /// </summary>

        public String getTextValue()
        {
            return _TextValue;
        }

        /// <summary>
        /// This method puts the value the attribute TextValue
        /// </summary>
        /// <param name="textValue"></param>

        public void setTextValue(String textValue)
        {
            this._TextValue=textValue;
        }

        #endregion


#region Target This getter may be used to get the value of Target of _Target

        public String Target
        {
            get { return _Target;}
            set { _Target= value;}
        }


        /// <summary>
        /// This method returns the value of attribute Target
        /// </summary>

        public String getTarget()
        {
            return _Target;
        }

        /// <summary>
        /// This method puts the value the attribute Target
        /// </summary>
        /// <param name="target"></param>

        public void setTarget(String target)
        {
            this._Target=target;
        }

#endregion
#region Parent This getter may be used to get the value of Parent of _Parent

        public String Parent
        {
            get { return _Parent;}
            set { _Parent= value;}
        }


        /// <summary>
        /// This method returns the value of attribute Parent
        /// </summary>

        public String getParent()
        {
            return _Parent;
        }

        /// <summary>
        /// This method puts the value the attribute Parent
        /// </summary>
        /// <param name="parent"></param>

        public void setParent(String parent)
        {
            this._Parent=parent;
        }

#endregion
        #endregion
    }
}
