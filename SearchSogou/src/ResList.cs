/*
 * Parses gb2312 result pages with the shared pattern parser.
 */
namespace Search.Sogou
{
	/// <summary>
	///   搜狗结果页解析 (gb2312)
	/// </summary>
	public class ResList : PageResList
	{
		/// <summary>
		/// Each item ends at its first closing cite tag, so the result's date must appear before
		/// that tag.
		/// </summary>
		public ResList(string url) : base(url, "gb2312",
			"<div class=\"rb\">.*?</cite>",
			"(?<=<h3 class=\"pt\"><a[^>]*>).*?(?=</a></h3>)",
			"(?<=<div class=\"ft\">).*?(?=</div>)",
			"(?<=id=\"scd_num\">).*?(?=</span>)",
			"(?<=id=\"pagebar_container\">).*?</div>",
			"(?<=id=\"hint_container\">).*?</table>")
		{
		}
	}
}
