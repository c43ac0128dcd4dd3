using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Xunit;

namespace Enterprise.Tests.UtilityStandardTests
{
    public class SerializationUtilTests
    {
        [Fact]
        public void XmlRoundTripKeepsAccentedText()
        {
            ExceptionLogDetailVo detail = new ExceptionLogDetailVo();
            detail.SessionContextSerialized = "Hélène Côté, Trois-Rivières";

            string xml = SerializationUtil.SerializeObject(detail);
            ExceptionLogDetailVo back = SerializationUtil.DeSerializeObject(xml, new ExceptionLogDetailVo());

            Assert.Equal("Hélène Côté, Trois-Rivières", back.SessionContextSerialized);
        }
    }
}
