/*
 * Calls the private instance method modifyXmlForEmptyTag of OutputHandlerImpl by reflection and
 * checks that a self-closing element with an attribute becomes an opening tag, attribute kept,
 * plus a closing tag of just the element name.
 */
using System.Reflection;
using GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl;
using Xunit;

namespace Enterprise.Tests.GenOutbound
{
    public class OutputHandlerTests
    {
        [Fact]
        public void Self_closing_element_with_attributes_is_closed_by_its_name_only()
        {
            MethodInfo expand = typeof(OutputHandlerImpl).GetMethod("modifyXmlForEmptyTag", BindingFlags.Instance | BindingFlags.NonPublic);

            object xml = expand.Invoke(new OutputHandlerImpl(null, null), new object[] { "<A><B xsi:nil=\"true\" /></A>" });

            Assert.Equal("<A><B xsi:nil=\"true\"></B></A>", xml);
        }
    }
}
