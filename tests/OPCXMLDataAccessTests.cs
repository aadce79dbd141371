using OPCXMLDAWrapper;
using Xunit;

namespace OPCXMLDAWrapper.Tests
{
    public class OPCXMLDataAccessTests
    {
        [Fact]
        public void GetPage_MalformedUrl_IsInvalidURI()
        {
            OPCXMLDataAccess access = new OPCXMLDataAccess();

            Assert.Equal(eWebExceptionStatus.InvalidURI, access.GetPage("not a url"));
            Assert.Null(access.UrlName);
        }
    }
}
