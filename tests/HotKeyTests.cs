using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Search.Tests
{
    /// <summary>The hot-keyword pages through the running site; the stand-in's data ranks NBA
    /// first on the all-time board, from searches older than the week board holds.</summary>
    public class HotKeyTests
    {
        /// <summary>
        /// Only list-item links to s.aspx with a wd value count, and their texts come back in page
        /// order; a link with empty text is not matched.
        /// </summary>
        static string[] Keywords(string html)
        {
            return Regex.Matches(html, "<li><a href=\"s\\.aspx\\?wd=[^\"]+\">([^<]+)</a>")
                .Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        static HttpWebResponse Open(string path, string host)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:8080/" + path);
            // Sending a different Host header to the same address makes the server answer as that
            // site, which is how the index test reaches a second keyword list.
            request.Host = host;
            // Redirects are not followed so a 302 and its Location header reach the test as sent.
            request.AllowAutoRedirect = false;
            return (HttpWebResponse)request.GetResponse();
        }

        [Fact]
        public void IndexShowsTwentyKeywordsInFiveColumns()
        {
            string html = SiteTests.Get("");
            // Each column must hold exactly four items, so five columns give the 20 keywords
            // checked next.
            Assert.Equal(5, Regex.Matches(html, "<ul class=\"col\">(<li><a [^>]*>[^<]*</a>\\s*</li>){4}</ul>").Count);
            Assert.Equal(20, Keywords(html).Length);
            Assert.Equal("NBA", Keywords(html)[0]);
            using (HttpWebResponse response = Open("index.aspx", "bing.local:8080"))
            {
                string[] week = Keywords(new StreamReader(response.GetResponseStream()).ReadToEnd());
                Assert.Equal(20, week.Length);
                // The second host's list is ranked differently, so NBA must not lead it.
                Assert.NotEqual("NBA", week[0]);
            }
        }

        [Fact]
        public void Index2ShowsIndexKeyNumKeywords()
        {
            Assert.Equal(10, Keywords(SiteTests.Get("index2.aspx")).Length);
        }

        [Fact]
        public void KeycateLinksEachCategoryToItsHotKeywords()
        {
            // Group 1 is the category page link and group 2 its label, which must reappear as that
            // page's heading.
            MatchCollection links = Regex.Matches(SiteTests.Get("keycate.aspx"), "<a href=\"(hotkey\\.aspx\\?c=\\w+)\">(.+?)</a>");
            Assert.Equal(4, links.Count);
            foreach (Match link in links)
            {
                string html = SiteTests.Get(link.Groups[1].Value);
                Assert.Contains("<h1>" + link.Groups[2].Value + "</h1>", html);
                Assert.NotEmpty(Keywords(html));
            }
            // The yule category is expected to list NBA with this exact link.
            Assert.Contains("<li><a href=\"s.aspx?wd=NBA\">NBA</a>", SiteTests.Get("hotkey.aspx?c=yule"));
        }

        [Fact]
        public void HotkeyWithoutCategoryRedirectsHome()
        {
            using (HttpWebResponse response = Open("hotkey.aspx", "127.0.0.1:8080"))
            {
                Assert.Equal(HttpStatusCode.Found, response.StatusCode);
                // The Location header must be exactly "/", not an absolute URL.
                Assert.Equal("/", response.Headers["Location"]);
            }
        }
    }
}
