/*
 * Plain data holders for a survey report and the feedback a user submits on it, copied to and from
 * database rows.
 */
using System;

namespace QuasaLia.WAModel.Projects
{
    public class ProjectSurveyReport
    {
        public int ProjectID { get; set; }
        public string ReportContent { get; set; }
    }

    public class ProjectSurveyFeedback
    {
        public int ReportID { get; set; }
        public int UserID { get; set; }
        public string FeedbackContent { get; set; }
        public DateTime FeedbackDate { get; set; }
    }
}
