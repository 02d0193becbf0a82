/*
 * Appends one pipe-separated line per exception to App_Data/ErrorLog.txt under the site root,
 * creating its folder first, plus the stack trace on the next line when asked.
 */
using System;
using System.IO;
using System.Web.Hosting;

namespace FT.AddIns
{
    public static class ErrorLog
    {
        // Appends an entry to the site's error log.
        public static void WriteLog(string strPage, string strMethod, bool blnStackTraceStatus, Exception ex)
        {
            string strPath = HostingEnvironment.MapPath("~/App_Data/ErrorLog.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(strPath));
            File.AppendAllText(strPath, DateTime.Now + " | " + strPage + " | " + strMethod + " | " + ex.Message + Environment.NewLine + (blnStackTraceStatus ? ex.StackTrace + Environment.NewLine : ""));
        }
    }
}
