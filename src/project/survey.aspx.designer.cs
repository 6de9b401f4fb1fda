public partial class Project_Survey
{
    protected global::System.Web.UI.WebControls.Literal litSurveyContent;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvContent;
    protected global::System.Web.UI.WebControls.TextBox txtContent;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Label lblMessage;
}
