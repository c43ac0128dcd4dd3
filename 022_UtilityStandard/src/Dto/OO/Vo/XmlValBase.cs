/*
 * Supplies the members shared by the business rule value objects: ExecutionType and RefCode
 * written as XML attributes, and a nullable Id.
 */
using System.Xml.Serialization;

namespace Utility.Standard.Dto.OO.Vo
{
    public class XmlValBase
    {
        #region Private Member
        private string executionTypeField;
        private int? _id;
        private string _refCode;
        #endregion

        #region Property
        [XmlAttribute()]
        public string ExecutionType
        {
            get { return this.executionTypeField; }
            set { this.executionTypeField = value; }
        }
        /// <summary>
        /// With IsNullable true, a null Id is still written, as an element marked xsi:nil, rather
        /// than left out.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public int? Id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        [XmlAttribute()]
        public string RefCode
        {
            get { return this._refCode; }
            set { this._refCode = value; }
        }     
        #endregion
    }
}
