/*
 * Keeps the settings shared by the rule VOs: permit codes, actions, a transaction type, the
 * FrMessage, EnMessage and Message texts, and a screen id. Fields start as empty lists and empty
 * strings, so a new object never returns null from its getters until a setter stores null. When
 * serialized as the root, the XmlRoot mapping places it in the empty namespace.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace GenUtil.Dto.OO.Vo
{   
    /// <summary>
    /// XMLValCommonVO is a class which has the parameters needed to Process XML File common properties 
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = true)]

    public class XMLValCommonVO
    {

        #region Member Variables

        private System.Collections.Generic.List<string> _permitCodeList = new System.Collections.Generic.List<string>();

        private System.Collections.Generic.List<string> _actionList = new System.Collections.Generic.List<String>();

        private string _transType = string.Empty;

        private string _frMessage = string.Empty;

        private string _enMessage =  string.Empty;

        private string _message = string.Empty;

        private string _screenId = string.Empty;

        #endregion

        /// <summary>
        /// The getter returns the live list, so callers that add codes change this object's
        /// contents directly.
        /// </summary>
        public System.Collections.Generic.List<string> PermitCodeList
        {
            get { return _permitCodeList;}
            set { _permitCodeList = value; }
        }

        public System.Collections.Generic.List<string> ActionList
        {
            get { return _actionList;}
            set { _actionList = value; }
        }

        public string TransType
        {
            get { return _transType;}
            set { _transType = value; }
        }

        public string FrMessage
        {
            get { return _frMessage;}
            set { _frMessage = value; }
        }

        public string EnMessage
        {
            get { return _enMessage;}
            set { _enMessage = value; }
        }

        /// <summary>
        /// Message is a separate field, and setting FrMessage or EnMessage does not update it.
        /// </summary>
        public string Message
        {
            get { return _message;}
            set { _message = value; }
        }

        public string ScreenId
        {
            get { return _screenId;}
            set { _screenId = value; }
        }
        

    }
}
