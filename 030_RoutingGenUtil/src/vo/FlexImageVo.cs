/*
 * Data contract that carries an image as raw bytes along with its name; both properties are
 * DataMember, so both are serialized.
 */
using System;
using System.Runtime.Serialization;

namespace RoutingGenUtil.vo
{
    [DataContract]
    public class FlexImageVo
    {
        
        private byte[] _imageData;
        private String _imageName;

        [DataMember]
        public byte[] ImageData { get => _imageData; set => _imageData = value; }

        [DataMember]
        public string ImageName { get => _imageName; set => _imageName = value; }
        
    }
}
