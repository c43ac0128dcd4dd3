/*
 * Carries an image's bytes and name as a data contract with both members serialized; the byte
 * array is kept as the same reference the caller passed in.
 */
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.OO.Vo
	/// <summary>
	/// Summary description for FlexImageVo.
	/// </summary>

{
	[DataContract]
	public  class FlexImageVo
	{
		private byte[] _imageData;
		private string _imageName;
		[DataMember]
		public byte[] ImageData
		{
			get{return _imageData;}
			set{_imageData = value;}
		}
		[DataMember]
		public string ImageName
		{
			get{return _imageName;}
			set{_imageName = value;}
		}
	}
}
