/*
 * Serves a results page for one query against an external search engine, following the same steps
 * as the other engine pages. bind cleans the query taken from the query string and URL-encodes it
 * into a request URL with a zero-based result offset. A Search.Youdao.ResList then supplies the
 * count, related keywords, rows and page count for the fields, repeaters and pager.
 */
using System;
using System.Data;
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
    /// 有道搜索
    /// </summary>
    public partial class youdao : System.Web.UI.Page
    {
        /// <summary>
        /// These fields are protected so the page markup can read them after bind runs for this
        /// request.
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
            // The one-based page number turns into an offset of 10 per page: page 3 gives start
            // 20, and 0 or 1 give 0.
            int page = DotNet.Lib.GetInt(Request.QueryString["page"]);
            if (page >= 1)
            {
                page--;
            }
            int start = page * pagesize;
            IResList res = new Search.Youdao.ResList("http://www.youdao.com/search?q=" + Server.UrlEncode(this.wd) + "&start=" + start);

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
                // key holds only the first 8 keywords, comma-separated and HTML-encoded.
                if (i < 8)//获得前8个关键词
                {
                    if (i > 0)
                    {
                        this.key += ",";
                    }
                    this.key += Server.HtmlEncode(keys[i]);
                }
                // The keyword is URL-encoded and then HTML-encoded for the attribute, while the
                // link text is HTML-encoded once.
                keys[i] = "<a href=\"s.aspx?" +
                    "wd=" + Server.HtmlEncode(Server.UrlEncode(keys[i])) +
                    "\" target=\"_blank\">" + Server.HtmlEncode(keys[i]) + "</a>";
                // Indexes below 5 fill rp_key1 and later ones fill rp_key2.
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
                // The default description is the first result's text, with each tag removed
                // separately by the lazy match.
                this.description = Regex.Replace(list[0].description, "<.*?>", "");
            }
            foreach (Result r in list)
            {
                // The first result whose url contains "baike" after position 0 supplies the
                // description instead.
                if (r.url.IndexOf("baike") > 0)
                {
                    this.description = Regex.Replace(r.description, @"<.*?>", "");
                    break;
                }
            }
            // When no description text remains, the cleaned query is used.
            if (this.description.Length <= 0)
            {
                this.description = this.wd;
            }
            //分页
            int pages = res.GetPages();
            aspnetpage.PageSize = pagesize;
            // The pager gets pages*10 records, so it displays exactly the page count that was
            // read.
            aspnetpage.RecordCount = pages * pagesize;
        }

        protected void aspnetpage_PageChanged(object sender, EventArgs e)
        {
            bind();
        }
    }
}
