/*
 * Checks SpecialConditionServiceImpl's rule engine. One XML rule is parsed into an
 * XMLEditBusinessRuleVO, then evaluated against named, typed parameters; an out flag reports
 * whether the rule set holds. Groups are joined in the sequence set by Order, and each group joins
 * its own rules. The file also covers renumbering condition references in condition texts and
 * round-tripping the rule type through XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PermitServiceLayer.Service.Impl;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitService
{
    public class SpecialConditionRulesTests
    {
        /// <summary>
        /// xUnit builds a new test class instance for each test, so this service instance carries
        /// no state between tests.
        /// </summary>
        private readonly SpecialConditionServiceImpl service = new SpecialConditionServiceImpl();

        // Groups are given out of order: Order decides how they are joined. Group 1 (AND of its
        // rules) is joined to group 2 by OR.
        private const string Rule =
            "<XMLEditBusinessRuleVO ExecutionType=\"validations\" Id=\"28\" RefCode=\"FLAG\">" +
            "<XMLValCommonVO><ActionList><Action>HS</Action></ActionList><ENMessage>Too long {0}</ENMessage>" +
            "<FrMessage>Trop long {0}</FrMessage><PermitCodeList><Code>OSST</Code></PermitCodeList><TransType>NEW</TransType>" +
            "<SCREENID>302</SCREENID></XMLValCommonVO><XMLBussinessRuleVO>" +
            "<RuleGroup><Order>2</Order><GroupJoin>1</GroupJoin><ParamJoin>1</ParamJoin>" +
            "<Rule><Operator>12</Operator><ParamName>TRAILER</ParamName><type>VALUE</type><value>dump</value></Rule></RuleGroup>" +
            "<RuleGroup><Order>1</Order><GroupJoin>1</GroupJoin><ParamJoin>2</ParamJoin>" +
            "<Rule><Operator>2</Operator><ParamName>LENGTH</ParamName><type>PARAMETER</type><value>MAX_LENGTH</value></Rule>" +
            "<Rule><Operator>7</Operator><ParamName>AXLES</ParamName><type>VALUE</type><value>5##6</value></Rule></RuleGroup>" +
            "</XMLBussinessRuleVO></XMLEditBusinessRuleVO>";

        private static PermitRuleParamVo Param(string name, string type, string value)
        {
            return new PermitRuleParamVo { ParamName = name, DataType = type, ParamValue = value };
        }

        /// <summary>
        /// Parses the rule with English as the language and evaluates it against the three given
        /// values plus MAX_LENGTH = 23, then returns the satisfied flag. The errors must stay
        /// empty, and the message must be the English text, still unformatted.
        /// </summary>
        private bool Fails(string length, string axles, string trailer)
        {
            var rule = service.XEelementToXMLEditBusinessRuleVO(XElement.Parse(Rule), new SessionContext { UserLanguagePref = "E" });
            var parameters = new List<PermitRuleParamVo>
            {
                Param("LENGTH", "DECIMAL", length), Param("MAX_LENGTH", "DECIMAL", "23"),
                Param("AXLES", "INT", axles), Param("TRAILER", "TEXT", trailer)
            };
            bool satisfied;
            AppErrors errors = service.ValidateXMLEditBusinessRuleVO(rule, parameters, out satisfied);
            Assert.False(errors.isErrorFound());
            Assert.Equal(28, rule.Id);
            Assert.Equal("Too long {0}", rule.XMLValCommonVOObj.Message);
            return satisfied;
        }

        [Fact]
        public void ARuleSetIsMetWhenAllRulesOfAGroupOrAnyGroupHold()
        {
            // 24.5 exceeds 23 and 6 is in 5##6, so group 1 holds on its own and the trailer does
            // not matter.
            Assert.True(Fails("24.5", "6", "flatbed"));
            // 4 is not in 5##6, so group 1 fails. flatbed does not end with dump, so group 2 fails
            // too.
            Assert.False(Fails("24.5", "4", "flatbed"));
            // 22 is not over 23, so group 1 fails even with 6 axles.
            Assert.False(Fails("22", "6", "flatbed"));
        }

        [Fact]
        public void EndsWithMatchesTheEndOfTheValueWhateverItsCase()
        {
            // Length 22 fails group 1, so only group 2 can make the set hold: END DUMP ends with
            // dump once case is ignored.
            Assert.True(Fails("22", "4", "END DUMP"));
            // dump at the start of the value does not count.
            Assert.False(Fails("22", "4", "dump truck"));
        }

        [Fact]
        public void NotEqualHoldsForWholeNumbersThatDiffer()
        {
            // Group 1 with "AXLES not equal 5" in place of "AXLES in 5, 6".
            var rule = service.XEelementToXMLEditBusinessRuleVO(XElement.Parse(Rule.Replace("<Operator>7</Operator><ParamName>AXLES</ParamName><type>VALUE</type><value>5##6</value>",
                "<Operator>6</Operator><ParamName>AXLES</ParamName><type>VALUE</type><value>5</value>")), new SessionContext { UserLanguagePref = "E" });
            // Length 24.5 is over 23 and flatbed keeps group 2 false, so the set holds exactly
            // when AXLES differs from 5: 6 gives true, 5 gives false.
            foreach (var axles in new[] { "6", "5" })
            {
                bool satisfied;
                service.ValidateXMLEditBusinessRuleVO(rule, new List<PermitRuleParamVo>
                {
                    Param("LENGTH", "DECIMAL", "24.5"), Param("MAX_LENGTH", "DECIMAL", "23"),
                    Param("AXLES", "INT", axles), Param("TRAILER", "TEXT", "flatbed")
                }, out satisfied);
                Assert.Equal(axles == "6", satisfied);
            }
        }

        [Fact]
        public void AParameterTheRuleNamesButTheCallerLacksFailsTheRuleSet()
        {
            var rule = service.XEelementToXMLEditBusinessRuleVO(XElement.Parse(Rule), new SessionContext { UserLanguagePref = "E" });
            bool satisfied;
            // Only LENGTH is passed, so MAX_LENGTH, AXLES and TRAILER cannot be found and the call
            // throws. Assert.Throws<Exception> demands the base Exception type itself, not a
            // subclass.
            Assert.Throws<Exception>(() => service.ValidateXMLEditBusinessRuleVO(rule, new List<PermitRuleParamVo> { Param("LENGTH", "DECIMAL", "1") }, out satisfied));
        }

        [Fact]
        public void AConditionReferenceIsRenumberedToItsReferencedConditionsPlaceOnThePermit()
        {
            // The permit's conditions 4 and 5 print third and fourth, after two fixed conditions.
            var conditions = new List<McsPermitOdowCondDtoVo>
            {
                new McsPermitOdowCondDtoVo { RowSeqNbr = 4, EnText = "Lights on.", FrText = "Phares allumes." },
                new McsPermitOdowCondDtoVo { RowSeqNbr = 5, EnText = "See Condition 4 and Condition 5.", FrText = "Voir Condition 4 et Condition 5." }
            };

            // Condition 4 is the first condition in the list and prints third, after the 2
            // conditions counted by the second argument; Condition 5 likewise becomes 4.
            new McsPermitOdowCondServiceImpl().substituteCond(conditions, 2);

            // Both references in the same text are renumbered, in the English and French texts
            // alike.
            Assert.Equal("See Condition 3 and Condition 4.", conditions[1].EnText);
            Assert.Equal("Voir Condition 3 et Condition 4.", conditions[1].FrText);
        }

        [Fact]
        public void ARuleIsReadAndWrittenByAnXmlSerializer()
        {
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(XMLEditBusinessRuleVO));
            // The rule text deserializes directly, so its element and attribute names must match
            // the XML mapping of XMLEditBusinessRuleVO.
            var read = (XMLEditBusinessRuleVO)serializer.Deserialize(new System.IO.StringReader(Rule));
            Assert.Equal("validations", read.ExecutionType);
            Assert.Equal("FLAG", read.RefCode);

            // Setting Id and reading it back after Serialize shows that Id is written out as well
            // as read.
            read.Id = 28;
            var written = new System.IO.StringWriter();
            serializer.Serialize(written, read);
            Assert.Equal(28, ((XMLEditBusinessRuleVO)serializer.Deserialize(new System.IO.StringReader(written.ToString()))).Id);
        }
    }
}
