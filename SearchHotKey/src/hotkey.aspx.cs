/*
 * On first load, reads query value c, downloads a remote page for it, collects link texts into a
 * repeater and takes the first h1 text as wd; a request without c is redirected to the site root.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Search.HotKey
{
    public class hotkey : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Repeater rp_list;
            public string wd = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string pyCode = DotNet.Lib.GetString(Request.QueryString["c"]);
                if (pyCode.Length > 0) {
                    List<string> list = new List<string>();
                    WebClient wc = new WebClient();
                    string url = "http://top.baidu.com/buzz.php?p=" + Uri.EscapeDataString(pyCode);
                    string html = wc.DownloadString(url);
                    // Lookbehind needs "wd=", then any non-'>' characters and a '>'; the lazy
                    // match stops at the next "</a>", so `<a href="?wd=x">abc</a>` yields "abc".
                    MatchCollection mc = Regex.Matches(html, @"(?<=wd=[^>]*>).*?(?=</a>)", RegexOptions.IgnoreCase);
                    foreach (Match m in mc)
                    {
                        list.Add(EncodeText(m.ToString()));
                    }
                    // Text runs from the first h1 tag to the next '<'; with no match this is an
                    // empty string.
                    wd = EncodeText(Regex.Match(html, @"(?<=<h1[^>]*>).*?(?=<)").ToString());
                    rp_list.DataSource = list;
                    rp_list.DataBind();
                } else {
                    Response.Redirect("/");
                }
            }
        }

        private static string EncodeText(string fragment)
        {
            // Decoding first keeps existing entities from being encoded twice: "&amp;" stays
            // "&amp;" instead of becoming "&amp;amp;".
            return HttpUtility.HtmlEncode(HttpUtility.HtmlDecode(fragment));
        }
    }
    public class keycate : System.Web.UI.Page
    {
        public string wd = "";
        protected void Page_Load(object sender, EventArgs e)
        {            
        }
    }
}
