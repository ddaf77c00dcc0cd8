/*
 * Parses gb2312 result pages with the shared pattern parser.
 */
namespace Search.Baidu
{
	/// <summary>
	///   百度结果页解析 (gb2312)
	/// </summary>
	public class ResList : PageResList
	{
		/// <summary>
		/// Each result is one table of class result, and the pager block runs up to the first
		/// closing paragraph tag.
		/// </summary>
		public ResList(string url) : base(url, "gb2312",
			"<table[^>]*class=\"result\".*?</table>",
			"(?<=<h3 class=\"t\"><a[^>]*>).*?(?=</a></h3>)",
			"(?<=<font size=-1>).*?(?=<br>)",
			"(?<=找到相关结果约).*?(?=个)",
			"(?<=id=\"page\">).*?</p>",
			"(?<=id=\"rs\">).*?</table>")
		{
		}
	}
}
