using System.Web;

namespace FT
{
    public static class Utility
    {
        private static string UserAgent
        {
            get { return HttpContext.Current.Request.UserAgent ?? ""; }
        }

        // A phone: a browser that calls itself Mobile and is not a tablet's.
        public static bool IsMobileDevice()
        {
            return !IsTabletDevice() && UserAgent.Contains("Mobile");
        }

        // An iPad, or Android without Mobile.
        public static bool IsTabletDevice()
        {
            string strUserAgent = UserAgent;
            return strUserAgent.Contains("iPad") || (strUserAgent.Contains("Android") && !strUserAgent.Contains("Mobile"));
        }

        public static string IncludeCSS(string name)
        {
            return "<link rel=\"stylesheet\" href=\"" + VirtualPathUtility.ToAbsolute("~/CSS/" + name + ".css") + "\" />";
        }
    }
}
