/*
 * Shows a survey report to a signed-in user and records that user's single feedback entry for it.
 * The report is chosen by the ReportID query value. On first load, InitPage checks that the report
 * exists, that the user backs its project and that they have not answered yet, and disables the
 * submit button if any check fails. The click handler repeats those checks because a postback can
 * arrive regardless of the button state, then stores the feedback and reruns InitPage so the
 * button ends up disabled.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using QuasaLia.WADAL;
using QuasaLia.WADAL.Projects;
using WACommon.Web;
using QuasaLia.WAModel;
using QuasaLia.WAModel.Projects;
using QuasaLia.WACommon.Log;

public partial class Project_Survey : WACommon.Web.BasePage
{
    private QuasaLia.WADAL.Projects.ProjectSurvey psDal = new QuasaLia.WADAL.Projects.ProjectSurvey();
    private QuasaLia.WADAL.Projects.ProjectSurveyReport reportDal = new QuasaLia.WADAL.Projects.ProjectSurveyReport();
    private QuasaLia.WADAL.Projects.Project prjDal = new QuasaLia.WADAL.Projects.Project();
    private QuasaLia.WADAL.Projects.ProjectBack prjBackDal = new QuasaLia.WADAL.Projects.ProjectBack();
    private QuasaLia.WADAL.Projects.ProjectSurveyFeedback feedbackDal = new QuasaLia.WADAL.Projects.ProjectSurveyFeedback();

    /// <summary>
    /// Only the first request checks sign-in and loads the page; postbacks rely on the label,
    /// literal and button state set then. The return address in the redirect brings the user back
    /// to this page after login.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (!CurrentUser.IsAuthenticated)
            {
                Response.Redirect("../Account/login.aspx?returl=../project/survey.aspx");
                return;
            }
            InitPage();
        }    
    }

    void InitPage()
    { 
        int reportId = QueryHelper.QueryInt32("ReportID");
        // A ReportID of 0 is treated the same as a report that does not exist.
        if (reportId == 0)
        {
            lblMessage.Text = "没有找到对应的调查信息！";
            btnSubmit.Enabled = false;
            return;
        }
        
        QuasaLia.WAModel.Projects.ProjectSurveyReport model = reportDal.GetModel(reportId);
        if (model == null)
        {
            lblMessage.Text = "没有找到对应的调查信息！";
            btnSubmit.Enabled = false;
            return;
        }

        // The report text is filled in before the backer check, so a signed-in user who does not
        // back the project still sees the survey but cannot submit.
        litSurveyContent.Text = Server.HtmlDecode(model.ReportContent);


        if (!prjBackDal.IsProjectBacker(model.ProjectID, CurrentUser.UserId))
        {
            lblMessage.Text = "您没有支持这个项目！";
            btnSubmit.Enabled = false;
            return;
        }

        if (feedbackDal.Exist(reportId, CurrentUser.UserId))
        {
            lblMessage.Text = "您已经提交过回馈信息！";
            btnSubmit.Enabled = false;
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Every check from InitPage runs again here, so a submission that skips the disabled
        // button is still refused.
        int reportId = QueryHelper.QueryInt32("ReportID");
        if (reportId == 0)
        {
            lblMessage.Text = "没有找到对应的调查信息！";
            btnSubmit.Enabled = false;
            return;
        }
        QuasaLia.WAModel.Projects.ProjectSurveyReport model = reportDal.GetModel(reportId);
        if (model == null)
        {
            lblMessage.Text = "没有找到对应的调查信息！";
            btnSubmit.Enabled = false;
            return;
        }

        if (!prjBackDal.IsProjectBacker(model.ProjectID, CurrentUser.UserId))
        {
            lblMessage.Text = "您没有支持这个项目！";
            btnSubmit.Enabled = false;
            return;
        }

        // Unlike the other refusals, this one leaves the button state unchanged.
        if (feedbackDal.Exist(reportId, CurrentUser.UserId))
        {
            lblMessage.Text = "您已经提交过回馈信息！";
            return;
        }

        QuasaLia.WAModel.Projects.ProjectSurveyFeedback feedbackModel = new QuasaLia.WAModel.Projects.ProjectSurveyFeedback();
        feedbackModel.FeedbackContent = txtContent.Text;
        feedbackModel.ReportID = reportId;
        feedbackModel.UserID = CurrentUser.UserId;
        feedbackModel.FeedbackDate = DateTime.Now;

        try
        {
            feedbackDal.Add(feedbackModel);
            // Rerunning InitPage finds the new row through Exist and disables the button. The
            // success text is set afterwards so it replaces InitPage's already-submitted message.
            InitPage();
            lblMessage.Text = "回馈成功！";
        }
        catch (Exception ex)
        {
            // When Add fails, the error is logged and the button stays enabled, so the user can
            // try again.
            Logger.WriteErrorLog(ex);
            lblMessage.Text = "回馈失败！";
        }
    }
}
