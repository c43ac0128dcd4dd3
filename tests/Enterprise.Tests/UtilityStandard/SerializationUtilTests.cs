/*
 * Serializes value objects to XML and back with SerializationUtil. It checks that accented text,
 * and a rule's execution type, id and reference code, come back unchanged.
 */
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
            // A fresh instance is passed along with the XML, and the object read back is returned.
            ExceptionLogDetailVo back = SerializationUtil.DeSerializeObject(xml, new ExceptionLogDetailVo());

            Assert.Equal("Hélène Côté, Trois-Rivières", back.SessionContextSerialized);
        }

        [Fact]
        public void ARuleValueObjectRoundTripsItsExecutionTypeIdAndReferenceCode()
        {
            // Id is an int, so the round trip also covers a non-string value.
            var rule = new Utility.Standard.Dto.OO.Vo.XMLEditBusinessRuleVO { ExecutionType = "validations", Id = 28, RefCode = "FLAG" };

            string xml = SerializationUtil.SerializeObject(rule);
            var back = SerializationUtil.DeSerializeObject(xml, new Utility.Standard.Dto.OO.Vo.XMLEditBusinessRuleVO());

            Assert.Equal("validations", back.ExecutionType);
            Assert.Equal(28, back.Id);
            Assert.Equal("FLAG", back.RefCode);
        }
    }
}
