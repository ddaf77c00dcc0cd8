/*
 * Serves a results page for one query against an external search engine. bind strips each
 * LibConst.del_question entry from the query taken from the query string. It then sends the query
 * as GB2312 %xx bytes together with a one-based page number rather than an offset. A
 * Search.Sogou.ResList built from that URL supplies the result count, related keywords, rows and
 * page count, which fill protected fields, three repeaters and the aspnetpage pager. The hex
 * helpers below encode the query and reverse that encoding.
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
    /// 搜狗搜索
    /// </summary>
    public partial class sogou : System.Web.UI.Page
    {
        /// <summary>
        /// These fields are protected so the derived markup class can read them once bind has set
        /// them; each request starts with them empty.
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
            int page = DotNet.Lib.GetInt(Request.QueryString["page"]);
            // This engine takes the page number itself, so zero or below becomes 1 and any other
            // value is sent unchanged. For example, page 4 is sent as 4.
            if (page <= 0)
            {
                page = 1;
            }
            // The query is encoded by StringToHexString as GB2312 bytes, not by Server.UrlEncode.
            IResList res = new Search.Sogou.ResList("http://www.sogou.com/web?query=" + StringToHexString(this.wd) + "&page=" + page);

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
                // key receives at most the first 8 keywords, HTML-encoded and joined with commas.
                if (i < 8)//获得前8个关键词
                {
                    if (i > 0)
                    {
                        this.key += ",";
                    }
                    this.key += Server.HtmlEncode(keys[i]);
                }
                // URL encoding makes the keyword safe in the query string, and the extra HTML
                // encoding keeps it inside the quoted href. The link text is HTML-encoded only.
                keys[i] = "<a href=\"s.aspx?" +
                    "wd=" + Server.HtmlEncode(Server.UrlEncode(keys[i])) +
                    "\" target=\"_blank\">" + Server.HtmlEncode(keys[i]) + "</a>";
                // Five links go to rp_key1 and the remainder to rp_key2; 3 keywords leave rp_key2
                // empty.
                if (i < 5)
                {
                    key1.Add(keys[i]);
                }
                else
                {
                    key2.Add(keys[i]);
                }
            }
            rp_key1.DataSource = key1;
            rp_key1.DataBind();
            rp_key2.DataSource = key2;
            rp_key2.DataBind();
            if (list.Count > 0)
            {
                // The lazy pattern strips tags one by one so that text between them survives.
                this.description = Regex.Replace(list[0].description, "<.*?>", "");
            }
            foreach (Result r in list)
            {
                // The first result whose url contains "baike" after position 0 replaces the
                // default description, and the search then stops.
                if (r.url.IndexOf("baike") > 0)
                {
                    this.description = Regex.Replace(r.description, @"<.*?>", "");
                    break;
                }
            }
            // With no results, or only markup in the chosen description, the cleaned query becomes
            // the description.
            if (this.description.Length <= 0)
            {
                this.description = this.wd;
            }
            //分页
            int pages = res.GetPages();
            aspnetpage.PageSize = pagesize;
            // The pager gets pages*10 records at 10 per page, so it shows the page count that was
            // read, for example 5 pages as 50 records.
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
            // Each byte of the GB2312 form is written as % and two lowercase hex digits, so "ab"
            // yields "%61%62". Empty input yields an empty string.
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
            // This reverses StringToHexString. Splitting on % with RemoveEmptyEntries drops the
            // empty leading piece, and each remaining piece must be valid base-16 or
            // Convert.ToByte throws.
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
