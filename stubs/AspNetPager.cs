// Stand-in for the Wuqi.Webdiyer AspNetPager control (URL paging): only what the pages use.
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
    public class AspNetPager : WebControl
    {
        public int PageSize { get; set; } = 10;
        public int RecordCount { get; set; }

        /// <summary>Raised on every request; the page number is the query value "page".</summary>
        public event EventHandler PageChanged;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (PageChanged != null)
                PageChanged(this, EventArgs.Empty);
        }

        /// <summary>A link a page, each keeping the rest of the query; the current page is not a link.</summary>
        protected override void Render(HtmlTextWriter writer)
        {
            int pages = PageSize > 0 ? (RecordCount + PageSize - 1) / PageSize : 0;
            int current = Math.Max(DotNet.Lib.GetInt(Page.Request.QueryString["page"]), 1);
            var query = HttpUtility.ParseQueryString(Page.Request.Url.Query);
            writer.Write("<div id=\"" + ClientID + "\" class=\"pager\">");
            for (int i = 1; i <= pages; i++)
            {
                query["page"] = i.ToString();
                writer.Write(i == current ? " <span>" + i + "</span>"
                    : " <a href=\"?" + HttpUtility.HtmlAttributeEncode(query.ToString()) + "\">" + i + "</a>");
            }
            writer.Write("</div>");
        }
    }
}
