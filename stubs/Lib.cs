// Stand-in for the maker's helper library DotNet.Lib, which is not among the sources:
// only the members the site calls.
namespace DotNet
{
    public class Lib
    {
        /// <summary>The value's text; "" for null.</summary>
        public static string GetString(object o)
        {
            return o == null ? "" : o.ToString();
        }

        /// <summary>The value's text as a whole number; 0 when it is not one.</summary>
        public static int GetInt(object o)
        {
            int i;
            return int.TryParse(GetString(o).Trim(), out i) ? i : 0;
        }
    }
}
