using System.IO;
using Xunit;

namespace Search.Tests
{
    /// <summary>The rules that need no running site.</summary>
    public class RuleTests
    {
        static int Pages(string pager)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<div id=\"page\">" + pager + "</table>");
            try { return new Search.S115.ResList("file://" + file).GetPages(); }
            finally { File.Delete(file); }
        }

        [Fact]
        public void S115PagesComeFromThePagerLinks()
        {
            // The last link is the next page, so the one before it is the page count.
            Assert.Equal(7, Pages("<a href=\"?page_no=1\">1</a><a href=\"?page_no=7\">7</a><a href=\"?page_no=2\">next</a>"));
            Assert.Equal(3, Pages("<a href=\"?page_no=3\">3</a>"));
            Assert.Equal(0, Pages("<span>1</span>"));
        }

        [Fact]
        public void HexStringRoundTripsAChineseTerm()
        {
            string hex = LibConst.StringToHexString("手机A");
            Assert.Equal("%ca%d6%bb%fa%41", hex);
            Assert.Equal("手机A", LibConst.HexStringToString(hex));
        }
    }
}
