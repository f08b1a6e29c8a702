using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;
using ElleLix.Diagnostics;



namespace ElleLix.HistClient.UI
{
    // this class is created to validate a history expression against the current server
    public class ExpressionValidator
    {
        public static IServerInterface CurrentServer { set; get; }

        public aaLocalizer s_localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");

        public bool Validate(Control window, string expression)
        {
            try
            {
                string sqlCommand = "SELECT COUNT(1) FROM History WHERE wwExpression = @expression";

                List<SqlParameter> sqlParameter = new List<SqlParameter>();
                sqlParameter.Add(new SqlParameter("@expression", expression));

                CurrentServer.CreateDataViewForWorker(sqlCommand, sqlParameter);

            }
            catch (Exception ex)
            {
               
                Logger.LogInfo("Exception Message: " + ex.Message);

                aaSandBox.MessageBox(window,
                                     s_localizer.GetString("Warning_Msg_Expression"),
                                     s_localizer.GetString("DisplayMessageforFailedAddingExpression"),
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Warning);
                return false;
            }

            return true;

        }
    }
}
