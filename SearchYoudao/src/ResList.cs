/*
 * Parses UTF-8 result pages with the shared pattern parser.
 */
namespace Search.Youdao
{
	/// <summary>
	///   有道结果页解析 (utf-8)
	/// </summary>
	public class ResList : PageResList
	{
		/// <summary>
		/// The description is the paragraph that directly follows each result's heading.
		/// </summary>
		public ResList(string url) : base(url, "utf-8",
			"<li class=\"res-list\">.*?</li>",
			"(?<=<h3><a[^>]*>).*?(?=</a></h3>)",
			"(?<=</h3><p>).*?(?=</p>)",
			"(?<=共约 ).*?(?= 条结果)",
			"(?<=class=\"c-pages\">).*?</div>",
			"(?<=id=\"rel\">).*?</div>")
		{
		}
	}
}
