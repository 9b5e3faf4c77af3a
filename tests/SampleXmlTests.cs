using integradorcoreterminal.Application;
using integradorcoreterminal.Models;
using Xunit;

namespace integradorcoreterminal.Tests
{
    [Collection("ports")]
    public class SampleXmlTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this resets the address even after the
        /// second test has switched it to 127.0.0.2.
        /// </summary>
        public SampleXmlTests()
        {
            TerminalConfigService.SaveTerminalConfig(new TerminalConfig { IpAddress = "127.0.0.1" });
        }

        [Fact]
        public void SampleXmlNestsTheParametersAndReturnsInOrder()
        {
            string xml = new SampleXml().GetReturnSampleXmlByMethodId(10, "");

            // Traced from ServerFixture.Components for method 10: parameter 5 has OrderId 4, so it
            // nests inside parameter 4's valor, and the top level puts 6 (Order 1) before 4 (Order
            // 2). Return Numero has Orders 2, so it sits inside Cabecalho (Id 2), which has Order
            // 1 and so comes before Total. Line endings are turned into \n before comparing.
            Assert.Equal(string.Join("\n",
                "<?xml version=\"1.0\" encoding=\"utf-16\" standalone=\"yes\"?>",
                "<Processo>",
                "  <processos>",
                "    <valor></valor>",
                "    <parametro>",
                "      <id>6</id>",
                "      <valor></valor>",
                "    </parametro>",
                "    <parametro>",
                "      <id>4</id>",
                "      <valor>",
                "        <parametro>",
                "          <id>5</id>",
                "          <valor></valor>",
                "        </parametro>",
                "      </valor>",
                "    </parametro>",
                "  </processos>",
                "  <parametro>",
                "    <tipo>Int64</tipo>",
                "    <valor>0</valor>",
                "  </parametro>",
                "  <Cabecalho skeepError=\"true\">",
                "    <Numero skeepError=\"false\" />",
                "  </Cabecalho>",
                "  <Total skeepError=\"false\" />",
                "</Processo>"), xml.Replace("\r\n", "\n"));
        }

        [Fact]
        public void UnknownMethodGivesEmptyAndNoServerGivesTheErrorText()
        {
            Assert.Equal("", new SampleXml().GetReturnSampleXmlByMethodId(99, ""));

            TerminalConfigService.SaveTerminalConfig(new TerminalConfig { IpAddress = "127.0.0.2" });
            Assert.StartsWith("Error ao gerar xml de validação!", new SampleXml().GetReturnSampleXmlByMethodId(10, ""));
        }
    }
}
