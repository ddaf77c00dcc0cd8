namespace Search.Web
{
    public partial class baidu
    {
        protected global::System.Web.UI.WebControls.Repeater rp_list;

        protected global::Wuqi.Webdiyer.AspNetPager aspnetpage;

        protected global::System.Web.UI.WebControls.Repeater rp_key1;

        protected global::System.Web.UI.WebControls.Repeater rp_key2;
    }
}
