<%-- Stand-in for sign-in: signs in as the user id typed, no password, then goes to returl. --%>
<%@ Page Language="C#" %>
<script runat="server">
void Page_Load(object sender, EventArgs e)
{
    if (Request.HttpMethod == "POST")
    {
        FormsAuthentication.SetAuthCookie(Request.Form["id"], false);
        Response.Redirect(Request.QueryString["returl"]);
    }
}
</script>
<form method="post">User id: <input name="id" type="number"> <input type="submit" value="Sign in"></form>
