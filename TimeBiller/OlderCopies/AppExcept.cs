/*
 * Records fatal errors for the user. The constructor builds a log path in the user's Personal
 * folder and deletes any earlier log there. DispMsg appends a timestamp, the executable's file
 * version and the exception text to that log, shows a message naming the log, then exits the
 * application. OnUnhandledException passes the unhandled-exception event's object on to DispMsg.
 */
#region Using directives

using System;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

#endregion

class AppExcept
{
    #region Data Members
    private string mLogName;
    #endregion

    #region Utilities
    private string GetAppVersion()
    {
        FileVersionInfo v = null;
        StringBuilder sb = null;
        string VersionStr;
        object[] VersionNums;

        VersionNums = null;
        v = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
        sb = new StringBuilder();
        VersionNums = new object[4];
        VersionNums[0] = v.FileMajorPart;
        VersionNums[1] = v.FileMinorPart;
        VersionNums[2] = v.FileBuildPart;
        VersionNums[3] = v.FilePrivatePart;
        // The minor part is padded to two digits and the build part to four, so parts 2, 3, 45 and
        // 0 give "2.03.0045.0".
        sb.AppendFormat("{0}.{1:00}.{2:0000}.{3}", VersionNums);
        VersionStr = sb.ToString();
        return VersionStr;
    }
    #endregion
    #region Interface
    public AppExcept( string LogName )
    {
        try
        {
            // Any failure in building the path or deleting the file is swallowed. Deleting a file
            // that does not exist is not an error, so each run starts a fresh log.
            mLogName = Path.Combine(Environment.GetFolderPath(
                Environment.SpecialFolder.Personal), LogName);
            File.Delete(mLogName);
        }
        catch (Exception)
        {
        }
    }
    public void OnUnhandledException(object sender, UnhandledExceptionEventArgs t)
    {
        DispMsg(t.ExceptionObject as Exception);
    }
    public void DispMsg(Exception e)
    {
        StreamWriter SW = null;
        StringBuilder sb = null;
        Exception ee;
        FileStream fs = null;

        ee = null;
        try
        {
            sb = new StringBuilder();
            sb.AppendFormat("A fatal error has occurred. Please email {0} to support@vendor.example. Error details:\n\n", mLogName);
            sb.AppendFormat("{0}", e.ToString());
            fs = new FileStream(mLogName, FileMode.Append);
            SW = new StreamWriter(fs);
            try
            {
                SW.Write(DateTime.Now.ToShortDateString());
                SW.Write(" ");
                SW.WriteLine(DateTime.Now.ToLongTimeString());
                SW.WriteLine("Version {0}", GetAppVersion());
                SW.WriteLine(e.ToString());
            }
            finally
            {
                // Closing here releases the writer and its file even if a write throws, before the
                // outer catch shows that error.
                SW.Close();
            }
            MessageBox.Show(sb.ToString(),
                         Application.SafeTopLevelCaptionFormat,
                         MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
        catch (Exception e1)
        {
            ee = e1;
            MessageBox.Show(ee.Message,
                         Application.SafeTopLevelCaptionFormat,
                         MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
        finally
        {
            // This runs whether the report succeeded or failed, so every call to DispMsg ends the
            // application.
            Application.Exit();
        }
    }
    #endregion
}
