/*
 * Appends each exception's full text, prefixed by the local time, to the application's error log
 * file.
 */
using System;
using System.IO;
using System.Web;

namespace QuasaLia.WACommon.Log
{
    public static class Logger
    {
        public static void WriteErrorLog(Exception ex)
        {
            File.AppendAllText(HttpContext.Current.Server.MapPath("~/App_Data/error.log"), DateTime.Now + " " + ex + "\n");
        }
    }
}
