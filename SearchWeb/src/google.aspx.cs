/*
 * Serves a results page for one query against an external search engine, with the same flow as the
 * other engine pages. bind cleans the query taken from the query string and URL-encodes it into a
 * request with a result offset. A Search.Google.ResList then supplies the count, related keywords,
 * rows and page count, which fill protected fields, three repeaters and the pager.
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
    /// 谷歌搜索
    /// </summary>
    public partial class google : System.Web.UI.Page
    {
        /// <summary>
        /// These fields are protected so the markup can read them after bind fills them for the
        /// current request.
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
            // The one-based page becomes a zero-based offset: page 2 gives start 10, and pages 0
            // and 1 give 0.
            int page = DotNet.Lib.GetInt(Request.QueryString["page"]);
            if (page >= 1)
            {
                page--;
            }
            int start = page * pagesize;
            IResList res = new Search.Google.ResList("http://www.google.com.hk/search?&hl=zh-CN&q=" + Server.UrlEncode(this.wd) + "&start=" + start);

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
                // Only the first 8 keywords go into key, comma-separated and HTML-encoded.
                if (i < 8)//获得前8个关键词
                {
                    if (i > 0)
                    {
                        this.key += ",";
                    }
                    this.key += Server.HtmlEncode(keys[i]);
                }
                // The URL-encoded keyword is HTML-encoded again because it sits in an attribute.
                // The visible text is HTML-encoded once.
                keys[i] = "<a href=\"s.aspx?" +
                    "wd=" + Server.HtmlEncode(Server.UrlEncode(keys[i])) +
                    "\" target=\"_blank\">" + Server.HtmlEncode(keys[i]) + "</a>";
                // The first five links fill rp_key1 and any beyond index 4 fill rp_key2.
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
                // The default description is the first result's text with each tag removed one at
                // a time by the lazy pattern.
                this.description = Regex.Replace(list[0].description, "<.*?>", "");
            }
            foreach (Result r in list)
            {
                // A result whose url contains "baike" after position 0 replaces the default. Only
                // the first such result counts.
                if (r.url.IndexOf("baike") > 0)
                {
                    this.description = Regex.Replace(r.description, @"<.*?>", "");
                    break;
                }
            }
            // With no results, or an all-tag description, the cleaned query is used instead.
            if (this.description.Length <= 0)
            {
                this.description = this.wd;
            }
            //分页
            int pages = res.GetPages();
            aspnetpage.PageSize = pagesize;
            // The pager gets pages*10 records so its page count equals the page count that was
            // read.
            aspnetpage.RecordCount = pages * pagesize;
        }

        protected void aspnetpage_PageChanged(object sender, EventArgs e)
        {
            bind();
        }
    }
}
