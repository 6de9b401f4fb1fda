/*
 * Exposes the signed-in user and integer query values from the current HTTP request.
 */
using System.Web;
using System.Web.UI;

namespace WACommon.Web
{
    public class BasePage : Page
    {
        protected CurrentUser CurrentUser = new CurrentUser();
    }

    public class CurrentUser
    {
        public bool IsAuthenticated { get { return HttpContext.Current.User.Identity.IsAuthenticated; } }
        /// <summary>
        /// Expects the identity name to hold a numeric user ID.
        /// </summary>
        public int UserId { get { return int.Parse(HttpContext.Current.User.Identity.Name); } }
    }

    public static class QueryHelper
    {
        public static int QueryInt32(string name)
        {
            int value;
            // Missing or non-numeric values leave value at 0.
            int.TryParse(HttpContext.Current.Request.QueryString[name], out value);
            return value;
        }
    }
}
