/*
 * Carries an image as raw bytes plus a name for data contract serialization, and both properties
 * are data members. The setter stores the array reference itself, so later changes to that array
 * show through this object.
 */
using System.Runtime.Serialization;

namespace GenUtil.Dto.OO.Vo
{
    [DataContract]
    public class FlexImageVo
    {
        private byte[] _imageData;
        private string _imageName;

        [DataMember]
        public byte[] ImageData
        {
            get
            {
                return _imageData;
            }

            set
            {
                _imageData = value;
            }
        }

        [DataMember]
        public string ImageName
        {
            get
            {
                return _imageName;
            }

            set
            {
                _imageName = value;
            }
        }
    }
}
