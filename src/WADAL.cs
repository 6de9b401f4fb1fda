/*
 * Reads and writes survey reports, project backers and survey feedback in a SQLite database named
 * by the "db" connection string. Every class goes through DbHelper.Query, which binds its
 * arguments by position as @p0, @p1 and so on and returns the resulting rows.
 */
using System;
using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;
using Model = QuasaLia.WAModel.Projects;

namespace QuasaLia.WADAL
{
    static class DbHelper
    {
        public static DataRowCollection Query(string sql, params object[] values)
        {
            SqliteCommand cmd = new SqliteCommand(sql, new SqliteConnection(ConfigurationManager.ConnectionStrings["db"].ConnectionString));
            // Argument i becomes parameter @p{i}, so placeholders must follow argument order; for
            // example, (5, 7) binds @p0=5 and @p1=7.
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            DataTable table = new DataTable();
            // The adapter opens the connection for the fill and closes it afterward.
            new SqliteDataAdapter(cmd).Fill(table);
            return table.Rows;
        }
    }
}

namespace QuasaLia.WADAL.Projects
{
    public class ProjectSurvey { }

    public class Project { }

    public class ProjectSurveyReport
    {
        public Model.ProjectSurveyReport GetModel(int reportId)
        {
            DataRowCollection rows = DbHelper.Query("SELECT ProjectID, ReportContent FROM ProjectSurveyReport WHERE ReportID = @p0", reportId);
            // An unknown report ID returns null rather than throwing.
            if (rows.Count == 0)
                return null;
            Model.ProjectSurveyReport model = new Model.ProjectSurveyReport();
            model.ProjectID = Convert.ToInt32(rows[0]["ProjectID"]);
            model.ReportContent = rows[0]["ReportContent"].ToString();
            return model;
        }
    }

    public class ProjectBack
    {
        public bool IsProjectBacker(int projectId, int userId)
        {
            return DbHelper.Query("SELECT 1 FROM ProjectBack WHERE ProjectID = @p0 AND UserID = @p1", projectId, userId).Count > 0;
        }
    }

    public class ProjectSurveyFeedback
    {
        public bool Exist(int reportId, int userId)
        {
            return DbHelper.Query("SELECT 1 FROM ProjectSurveyFeedback WHERE ReportID = @p0 AND UserID = @p1", reportId, userId).Count > 0;
        }

        public void Add(Model.ProjectSurveyFeedback model)
        {
            // The values fill the table's columns in declared order, so they must match that
            // order; the returned rows are ignored.
            DbHelper.Query("INSERT INTO ProjectSurveyFeedback VALUES (@p0, @p1, @p2, @p3)",
                model.ReportID, model.UserID, model.FeedbackContent, model.FeedbackDate);
        }
    }
}
