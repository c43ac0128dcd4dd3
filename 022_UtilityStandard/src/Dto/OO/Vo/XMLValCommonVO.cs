/*
 * Gathers permit code, action, TransType and WeightType string lists with three message strings
 * and a screen id into one XML root object; every member starts empty rather than null.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Utility.Standard.Dto.OO.Vo
{
	/// <summary>
	/// An empty namespace writes the root element unqualified, and IsNullable lets a null instance
	/// serialize with xsi:nil set.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
	public class XMLValCommonVO
	{
		/// <summary>
		/// Created up front so callers can append through the getter without a null check; the
		/// setter replaces the list object itself.
		/// </summary>
		private List<string> _permitCodeList = new List<string>();

		public  List<string> PermitCodeList
		{
			get{ return _permitCodeList;}
			set{_permitCodeList = value;}
		}

        private List<string> _actionList = new List<string>();

        public List<string> ActionList
        {
            get { return _actionList; }
            set { _actionList = value; }
        }

        private List<string> _TransTypeList = new List<string>();

        public List<string> TransTypeList
        {
            get { return _TransTypeList; }
            set { _TransTypeList = value; }
        }
        private string _frMessage = string.Empty;

        public string FrMessage
        {
            get { return _frMessage; }
            set { _frMessage = value; }
        }
        private string _enMessage = string.Empty;

        public string EnMessage
        {
            get { return _enMessage; }
            set { _enMessage = value; }
        }
        private string _message = string.Empty;

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
        private string _screenId = string.Empty;

        public string ScreenId
        {
            get { return _screenId; }
            set { _screenId = value; }
        }

        private List<string> _WeightTypeList = new List<string>();

        public List<string> WeightTypeList
        {
            get { return _WeightTypeList; }
            set { _WeightTypeList = value; }
        }
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances when reading
        /// XML.
        /// </summary>
        public XMLValCommonVO()
		{
		}
    }
}
