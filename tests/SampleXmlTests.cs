using integradorcoreterminal.Application;
using integradorcoreterminal.Models;
using Xunit;

namespace integradorcoreterminal.Tests
{
    [Collection("ports")]
    public class SampleXmlTests
    {
        public SampleXmlTests()
        {
            TerminalConfigService.SaveTerminalConfig(new TerminalConfig { IpAddress = "127.0.0.1" });
        }

        [Fact]
        public void SampleXmlNestsTheReturnsInOrder()
        {
            string xml = new SampleXml().GetReturnSampleXmlByMethodId(10, "");

            Assert.Equal(string.Join("\n",
                "<?xml version=\"1.0\" encoding=\"utf-16\" standalone=\"yes\"?>",
                "<Processo>",
                "  <processos>",
                "    <valor></valor>",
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
        public void UnknownMethodGivesTheErrorText()
        {
            Assert.StartsWith("Error ao gerar xml de validação!", new SampleXml().GetReturnSampleXmlByMethodId(99, ""));
        }
    }
}
