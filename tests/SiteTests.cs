/*
 * Runs the same search assertions against eight search page variants, fetching each page as UTF-8
 * text and reading result titles with a regex. Every variant must give identical results, paging
 * and related keywords for the same query.
 */
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Search.Tests
{
    /// <summary>The pages through the running site, fed by the stand-in's data.</summary>
    public class SiteTests
    {
        public static string Get(string path)
        {
            WebClient wc = new WebClient();
            // Setting UTF-8 decodes the Chinese text correctly so the literal comparisons below
            // hold.
            wc.Encoding = Encoding.UTF8;
            return wc.DownloadString("http://127.0.0.1:8080/" + path);
        }

        static MatchCollection Titles(string html)
        {
            // The lookbehind and lookahead leave only the title text as the match, and the lazy
            // .*? stops at the first closing anchor.
            return Regex.Matches(html, "(?<=<div class=\"result\"><h3><a href=\"[^\"]*\" target=\"_blank\">).*?(?=</a>)");
        }

        [Theory]
        [InlineData("s115.aspx")]
        [InlineData("baidu.aspx")]
        [InlineData("google.aspx")]
        [InlineData("bing.aspx")]
        [InlineData("sogou.aspx")]
        [InlineData("soso.aspx")]
        [InlineData("youdao.aspx")]
        [InlineData("s.aspx")]
        public void SearchPageShowsResultsKeywordsAndPages(string page)
        {
            string p1 = Get(page + "?wd=" + WebUtility.UrlEncode("手机"));
            Assert.Equal(10, Titles(p1).Count);
            Assert.Contains("手机 - 百度百科</a></h3><p>手机，全称移动电话，是可以在较广范围内使用的便携式电话终端。</p>"
                + "<cite>http://baike.baidu.com/view/1234.htm 2011-3-2</cite>", p1);
            // With 15 results and 10 per page, a link to page 2 must be present.
            Assert.Contains("约 15 个", p1);
            // The related-keyword link is matched with lowercase hex escapes, so uppercase escapes
            // would fail this check.
            Assert.Matches("wd=%e6%99%ba%e8%83%bd%e6%89%8b%e6%9c%ba\"[^>]*>智能手机</a>", p1);
            Assert.Contains("page=2\">2</a>", p1);
            // Page 2 holds the rest, less the del.xml phrase in a title and the FilterUrl.xml site.
            string p2 = Get(page + "?wd=" + WebUtility.UrlEncode("手机") + "&page=2");
            // The three titles must appear in exactly this order.
            Assert.Equal(new[] { "手机维修常见问题", "手机电池保养技巧", "摩托罗拉手机新品发布" },
                Titles(p2).Cast<Match>().Select(m => m.Value).ToArray());
        }

        [Theory]
        [InlineData("s115.aspx")]
        [InlineData("baidu.aspx")]
        public void DelPhraseIsStrippedFromTheTerm(string page)
        {
            string html = Get(page + "?wd=" + WebUtility.UrlEncode("盗版python"));
            // The title shows only python, so the leading del.xml phrase has been removed before
            // searching, and 10 results still follow.
            Assert.Contains("<title>python - 搜索</title>", html);
            Assert.Equal(10, Titles(html).Count);
        }
    }
}
