/*
 * Checks how a special field's storage type is chosen from its field type and its '#'-separated
 * KEY=VALUE validations. Only a textbox depends on a DATATYPE rule. Also checks that enum names in
 * SpecConditionConstants find the expected elements of a validation XML.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using PermitGenUtil.Util;
using Xunit;
using static PermitGenUtil.Util.SpecConditionConstants;
using static PermitGenUtil.Util.SpecConditionConstants.XmlValidation;

namespace Enterprise.Legacy.Tests.PermitGenUtil
{
    public class SpecialFieldRuleTests
    {
        private static string StorageType(string fieldType, string validations)
        {
            // Only FieldType and FieldValidations are set, so nothing else on the DTO affects the
            // choice.
            return SpecialFieldUtil.GetDataTypeFromPermitRuleParamVo(new PermitSpecialFieldDto { FieldType = fieldType, FieldValidations = validations });
        }

        [Fact]
        public void TheDatatypeRuleOfATextboxDecidesHowItsValueIsStored()
        {
            // The key matches ignoring case and the empty pair from "##" is passed over; a
            // DATATYPE of KG is stored as DECIMAL.
            Assert.Equal("DECIMAL", StorageType(ISpecialField.TEXTBOX, "REQUIRED=Y#datatype=KG##MAXLENGTH=5"));
            Assert.Equal("TEXT", StorageType(ISpecialField.TEXTBOX, "DATATYPE=D#ISMULTILINE=Y"));
            // With no DATATYPE rule a textbox falls back to TEXT.
            Assert.Equal("TEXT", StorageType(ISpecialField.TEXTBOX, "MINVALUE=1"));
        }

        [Fact]
        public void OtherFieldTypesHaveAFixedStorageAndAnUnknownTypeIsRefused()
        {
            Assert.Equal("BOOLEAN", StorageType(ISpecialField.CHECKBOX, ""));
            Assert.Null(StorageType(ISpecialField.GRIDVIEW, ""));
            // An unknown field type throws Exception itself, not a subclass, since Assert.Throws
            // matches the exact type.
            Assert.Throws<Exception>(() => StorageType("?", ""));
        }

        [Fact]
        public void EveryNameOfARuleCollectionFindsTheSameElementOfTheValidationXml()
        {
            var xml = XElement.Parse(
                "<Validation><XMLGenericBussinessRuleVOElementCollection><XMLGenericBussinessRuleVO ExecutionType=\"validations,Rule\" />" +
                "</XMLGenericBussinessRuleVOElementCollection><XMLEditBusinessRuleVOElementCollection /></Validation>");

            // All three values must print the generic collection's element name, so each finds the
            // single rule whose ExecutionType list contains "validations".
            foreach (XmlCollectionElement name in new[] { XmlCollectionElement.Business, XmlCollectionElement.Issuance, (XmlCollectionElement)4 })
            {
                var rules = xml.Elements(name.ToString()).Elements("XMLGenericBussinessRuleVO")
                    .Where(a => a.Attribute("ExecutionType").Value.Split(',').Contains(ExecutionType.validations.ToString()));
                Assert.Single(rules);
            }
            // The two names compare equal, so they share one underlying value.
            Assert.True(XmlCollectionElement.OVER_ALL_HEIGHT == XmlCollectionElement.Edit);
            Assert.Empty(xml.Elements(XmlCollectionElement.CONDITIONS.ToString()));
            // ParameterOperatorList has no entry for In.
            Assert.False(ParameterOperator.ParameterOperatorList.ContainsKey(ParameterOperator.In));
        }
    }
}
