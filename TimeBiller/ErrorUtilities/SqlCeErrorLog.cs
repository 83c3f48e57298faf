/*
 * Writes a SQL Server Compact exception to a fresh log file in the user's Personal folder and then
 * tells the user about it. It first shows a command-link task dialog and falls back to a plain
 * message box if that fails. SetLogFilename must be called before any handler, because the log
 * path combines the Personal folder with the static LogFilename. The two-argument handler returns
 * Abort after asking the application to exit, and returns Ignore in every other case. The
 * one-argument overload always offers the continue choice.
 */
using System;
using System.IO;
using System.Globalization;
using System.Data.SqlServerCe;
using System.Collections.Generic;
using System.Windows.Forms;

using CustomControls.TaskDialog;

namespace ErrorUtilities
{
    internal class SqlCeErrorLog
    {
        /// <summary>
        /// Shared by every call; holds only a file name, which is joined to the Personal folder
        /// path.
        /// </summary>
        private static string LogFilename;

        public static void SetLogFilename(string Name)
        {
            LogFilename = Name;
        }

        // 'e' is the error from the database, while 'NoContinue' indicates if it is
        // safe to continue to use the app despite the database error (this will 
        // change the dialog box).
        public static DialogResult HandleSqCeError(SqlCeException e, bool NoContinue)
        {
            TaskDialog td = null;

            string Fn = null;
            StreamWriter s = null;
            object[] objVersions = null;
            System.Diagnostics.FileVersionInfo VersionInfo = null;

            // create a name for the log file, and try to delete any previous log file
            Fn = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), LogFilename);

            // The file is later opened with FileMode.Append, so deleting it here keeps the log to
            // this one error; if deletion fails, the new entry is appended to the old contents.
            try
            {
                if (File.Exists(Fn))
                {
                    File.Delete(Fn);
                }
            }

            catch (Exception)
            {
                // do nothing special if there is an error deleting the file.
            }

            string ContMessage = null;

            // NoContinue changes both the dialog text and the buttons: when it is true there is no
            // extra sentence and no "Ignore the error" link.
            if (NoContinue)
            {
                ContMessage = string.Empty;
            }

            else
            {
                ContMessage = "You may continue to use the program but some features may not operate correctly.";
            }

            string Message = string.Format("Please email the error log ({0}) to support@vendor.example for analysis.{1}",
                Fn, ContMessage);

            // create the error log file and dump the exception's information to it.
            try
            {
                // The version written to the log is read from the running executable's file
                // version resource.
                VersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
                
                OperatingSystem OsVersion = Environment.OSVersion;

                FileStream fs = new FileStream(Fn, FileMode.Append);

                s = new StreamWriter(fs);
                // The inner finally closes the writer even if a write throws. That exception then
                // reaches the outer catch, so the user sees its message instead of the task
                // dialog.
                try
                {
                    DateTime TimeWritten = DateTime.Now;

                    // The "G" pattern with the invariant culture keeps the timestamp layout the
                    // same whatever the user's regional settings.
                    s.WriteLine(TimeWritten.ToString("G", DateTimeFormatInfo.InvariantInfo));
                    s.WriteLine(OsVersion.VersionString);

                    objVersions = new object[] { VersionInfo.FileMajorPart, VersionInfo.FileMinorPart, 
                        VersionInfo.FileBuildPart, VersionInfo.FilePrivatePart };
                    // The format pads the minor part to two digits and the build to four; for
                    // example, parts 2, 5, 317 and 0 give "Version 2.05.0317.0".
                    s.WriteLine("Version {0}", 
                        string.Format("{0}.{1:00}.{2:0000}.{3}", objVersions));

                    s.WriteLine(e.ToString());
                    s.WriteLine(e.StackTrace);
                }

                finally
                {
                    s.Close();
                }

                td = new TaskDialog();

                td.MainInstruction = string.Format("A database error has occured", string.Empty);
                td.Content = Message;
                td.ExpandedInformation = e.Message;
                td.MainIcon = TaskDialogIcon.Error;
                td.WindowTitle = Application.SafeTopLevelCaptionFormat;

                List<TaskDialogButton> Buttons = new List<TaskDialogButton>();

                // Button IDs 100 and 110 must match the switch cases below, which turn the clicked
                // link into a DialogResult.
                if (!NoContinue)
                {
                    TaskDialogButton CmdContinue = new TaskDialogButton();
                    CmdContinue.ButtonId = 100;
                    CmdContinue.ButtonText = "Ignore the error";
                    Buttons.Add(CmdContinue);
                }

                TaskDialogButton CmdQuit = new TaskDialogButton();
                CmdQuit.ButtonId = 110;
                CmdQuit.ButtonText = "Close the program";
                Buttons.Add(CmdQuit);

                td.Buttons = Buttons.ToArray();
                td.UseCommandLinks = true;

                // Show returns the ButtonId of the chosen command link.
                int Result = td.Show();

                switch (Result)
                {
                    case 100:
                        return DialogResult.Ignore;

                    case 110:
                        // Application.Exit only asks the message loops to end, so the method still
                        // returns Abort for the caller to act on.
                        Application.Exit();
                        return DialogResult.Abort;

                    // Any other result falls through to the final return of Ignore.
                    default:
                        break;
                }
            }

            // If the new message box doesn't work, it's probably because it is an 
            // unsupported operating system.  Use the old message box instead.
            catch (EntryPointNotFoundException)
            {
                // The fallback shows the same email request with a single OK button, so the user
                // cannot choose to quit here.
                MessageBox.Show(Message, Application.SafeTopLevelCaptionFormat,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception Err)
            {
                // Any other failure, such as being unable to write the log, shows that failure's
                // message instead of the email request.
                MessageBox.Show(Err.Message, Application.SafeTopLevelCaptionFormat,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return DialogResult.Ignore;
        }

        /// <summary>
        /// Convenience overload that always allows the user to continue.
        /// </summary>
        public static DialogResult HandleSqCeError(SqlCeException e)
        {
            DialogResult Result = HandleSqCeError(e, false);
            return Result;
        }
    }
}
