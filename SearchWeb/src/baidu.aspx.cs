/*
 * Serves a results page for one query against an external search engine. bind reads the query and
 * page number from the query string and removes each LibConst.del_question entry from the query.
 * It then builds a request URL whose query part is GB2312 bytes written as %xx. A
 * Search.Baidu.ResList built from that URL supplies the result count, related keywords, result
 * rows and page count. bind copies these into protected fields, the rp_list, rp_key1 and rp_key2
 * repeaters, and the aspnetpage pager.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using Search;
using System.Text.RegularExpressions;
using DotNet;

namespace Search.Web
{
    /// <summary>
    /// 百度搜索
    /// </summary>
    public partial class baidu : System.Web.UI.Page
    {
        /// <summary>
        /// These fields are protected so the page markup, which derives from this class, can read
        /// them once bind has filled them. Each request gets a new page instance, so they start
        /// empty.
        /// </summary>
        protected string rescount = "";
        protected string wd = "";
        protected string ewd = "";
        protected string key = "";//全部关键词
        protected string description = "";//描述
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
            }
        }


        private void bind()
        {
            this.wd = DotNet.Lib.GetString(Request.QueryString["wd"]);
            foreach (string question in LibConst.del_question)
            {
                this.wd = this.wd.Replace(question, "");
            }
            this.ewd = Server.UrlEncode(this.wd);
            int pagesize = 10;
            // The page number in the query string is one-based and start is a result offset. Page
            // 3 becomes 2, giving start 20; pages 1 and 0 both give start 0.
            int page = DotNet.Lib.GetInt(Request.QueryString["page"]);
            if (page >= 1)
            {
                page--;
            }
            int start = page * pagesize;
            // The query goes through StringToHexString (GB2312 percent-encoding), not
            // Server.UrlEncode.
            IResList res = new Search.Baidu.ResList("http://www.baidu.com/s?wd=" + StringToHexString(this.wd) + "&pn=" + start);

            //结果数
            this.rescount = res.GetResCount();
            //关键词
            List<string> keys = res.GetKeys();

            List<Result> list = res.GetList();
            rp_list.DataSource = list;
            rp_list.DataBind();
            List<string> key1 = new List<string>();
            List<string> key2 = new List<string>();

            int keycount = keys.Count;
            for (int i = 0; i < keycount; i++)
            {
                // key collects only the first 8 keywords, HTML-encoded and comma-separated. Every
                // keyword, including later ones, is then replaced in keys by a link.
                if (i < 8)//获得前8个关键词
                {
                    if (i > 0)
                    {
                        this.key += ",";
                    }
                    this.key += Server.HtmlEncode(keys[i]);
                }
                // The keyword is URL-encoded for the query string and then HTML-encoded because it
                // sits inside a quoted attribute. The link text only needs HTML encoding.
                keys[i] = "<a href=\"s.aspx?" +
                    "wd=" + Server.HtmlEncode(Server.UrlEncode(keys[i])) +
                    "\" target=\"_blank\">" + Server.HtmlEncode(keys[i]) + "</a>";
                // Indexes 0 to 4 go to rp_key1 and the rest to rp_key2, so 12 keywords split as 5
                // and 7.
                if (i < 5)
                {
                    key1.Add(keys[i]);
                }
                else
                {
                    key2.Add(keys[i]);
                }
            }
            if (list.Count > 0)
            {
                // The lazy pattern removes each tag on its own. A greedy one would delete
                // everything from the first < to the last >.
                this.description = Regex.Replace(list[0].description, "<.*?>", "");
            }
            foreach (Result r in list)
            {
                // The first result whose url contains "baike" after position 0 overrides the
                // first-result default. The loop stops at that hit.
                if (r.url.IndexOf("baike") > 0)
                {
                    this.description = Regex.Replace(r.description, @"<.*?>", "");
                    break;
                }
            }
            // An empty result list, or a description that was only tags, falls back to the cleaned
            // query.
            if (this.description.Length <= 0)
            {
                this.description = this.wd;
            }

            rp_key1.DataSource = key1;
            rp_key1.DataBind();
            rp_key2.DataSource = key2;
            rp_key2.DataBind();
            //分页
            int pages = res.GetPages();
            aspnetpage.PageSize = pagesize;
            // The pager is given pages*10 records so it shows exactly that many pages. For
            // example, 7 pages become 70 records.
            aspnetpage.RecordCount = pages * pagesize;
        }

        protected void aspnetpage_PageChanged(object sender, EventArgs e)
        {
            bind();
        }

        /// <summary>
        /// 字符串转为十六进制字符串
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public string StringToHexString(string s)
        {
            // Each GB2312 byte becomes % plus two lowercase hex digits, so "ab" gives "%61%62". An
            // empty string gives an empty result.
            Encoding gb2312 = Encoding.GetEncoding("gb2312");
            byte[] bytes = gb2312.GetBytes(s);
            string str = string.Empty;
            for (int i = 0; i < bytes.Length; i++)
            {
                str = str + "%" + bytes[i].ToString("x2");
            }
            return str;
        }

        /// <summary>
        ///  十六进制字符串转为字符串
        /// </summary>
        /// <param name="hs"></param>
        /// <returns></returns>
        public string HexStringToString(string hs)
        {
            Encoding gb2312 = Encoding.GetEncoding("gb2312");
            // This reverses StringToHexString. RemoveEmptyEntries drops the empty piece before the
            // leading %, then each piece is parsed as base-16. Non-hex text makes Convert.ToByte
            // throw.
            string[] chars = hs.Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);
            byte[] bytes = new byte[chars.Length];
            for (int i = 0; i < chars.Length; i++)
            {
                bytes[i] = Convert.ToByte(chars[i], 16);
            }
            return gb2312.GetString(bytes);
        }
    }
}
