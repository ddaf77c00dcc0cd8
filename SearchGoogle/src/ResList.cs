/*
 * Parses UTF-8 result pages with the shared pattern parser.
 */
namespace Search.Google
{
	/// <summary>
	///   谷歌结果页解析 (utf-8)
	/// </summary>
	public class ResList : PageResList
	{
		/// <summary>
		/// A description may follow an optional span of class f, but it never starts with another
		/// span.
		/// </summary>
		public ResList(string url) : base(url, "utf-8",
			"<li class=\"g\">.*?</li>",
			"(?<=<h3 class=\"r\"><a[^>]*>).*?(?=</a></h3>)",
			"(?<=<div class=\"s\">(<span class=\"f\">[^<]*</span>)?)(?!<span).*?(?=<br>)",
			"(?<=找到约 ).*?(?= 条结果)",
			"(?<=id=\"nav\">).*?</table>",
			"(?<=id=\"brs\">).*?</div>")
		{
		}
	}
}
