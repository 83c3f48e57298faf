/*
 * Guards against a second running copy of the program with a named mutex, finds the main window of
 * a process by name, and turns unhandled exceptions into a log entry, an error dialog and program
 * exit. AppSingleInst expects IsRunning before Release, since Release frees the mutex only when
 * that call gained it, and Close after both.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using CustomControls.TaskDialog;

public class AppSingleInst
{
  private Mutex mMutex;
  bool bOwnMutex;

  public AppSingleInst(string AName)
  {
    bOwnMutex = false;
    // Created without taking ownership, so the first IsRunning call decides whether this instance
    // owns it.
    mMutex = new Mutex(false, AName);
  }

  public bool IsRunning()
  {
    // Waits at most 50 ms, and getting the mutex means no other holder exists, so "running" is the
    // negation of ownership.
    bOwnMutex = mMutex.WaitOne(50, true);

    return !bOwnMutex;
  }

  public void Release()
  {
    try
    {
      // ReleaseMutex throws ApplicationException when the calling thread does not own the mutex,
      // and the catch absorbs it.
      if (bOwnMutex)
        mMutex.ReleaseMutex();
    }
    catch (System.ApplicationException) {} // Ignore exception
  }

  public void Close()
  {
    mMutex.Close();
  }

  public IntPtr GetRunningWindow(string ExeName)
  {
    Process[] processes;
    System.Collections.IEnumerator e;
    Process cur_proc;
   
    processes = Process.GetProcessesByName(ExeName);
    if (processes.Length == 0)
      return IntPtr.Zero;

    e = processes.GetEnumerator();
    while (e.MoveNext())
    {
      cur_proc = (Process)e.Current;
      // Processes without a main window report a zero handle, so the first process that has one is
      // returned, or zero if none has one.
      if (cur_proc.MainWindowHandle != IntPtr.Zero)
        return cur_proc.MainWindowHandle;
    }

    return IntPtr.Zero;
  }
}

class AppExcept
{
  private string mLogName;

  public AppExcept(string LogName)
  {
    try
    {
      // The log lives in the user's Personal folder, and any earlier log is deleted so each run
      // starts a fresh file. Failures here are ignored.
      mLogName = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), LogName);
      File.Delete(mLogName);
    }
    catch (System.Exception) {}
  }

  public void OnThreadException(object sender, ThreadExceptionEventArgs t)
  {
    DispMsg(t.Exception);
  }

  public void OnUnhandledException(object sender, UnhandledExceptionEventArgs t)
  {
    DispMsg(t.ExceptionObject as Exception);
  }

  public void DispMsg(Exception e)
  {
    string sMessage = "A problem has caused the program to stop working correctly. Please close the program and email the error log (" + mLogName + ") to support@vendor.example";
    try
    {
      
      FileVersionInfo myFileVersionInfo =  FileVersionInfo.GetVersionInfo(System.Windows.Forms.Application.ExecutablePath);
      OperatingSystem osInfo = System.Environment.OSVersion;
      
      using (FileStream fs = new FileStream(mLogName, FileMode.Append))
      {
        using (StreamWriter sw = new StreamWriter(fs))
        {
          DateTime dNow = DateTime.Now;
          // Version & date & time
          sw.WriteLine(dNow.ToString("G", CultureInfo.InvariantCulture.DateTimeFormat));
          sw.WriteLine(osInfo.VersionString);
          sw.WriteLine("Version {0}", string.Format("{0}.{1:00}.{2:0000}.{3}", myFileVersionInfo.FileMajorPart, myFileVersionInfo.FileMinorPart, myFileVersionInfo.FileBuildPart, myFileVersionInfo.FilePrivatePart));
          sw.WriteLine(e.ToString());
        }
      }

      TaskDialog d = new TaskDialog();
      d.MainInstruction = string.Format("{0} has stopped working", myFileVersionInfo.ProductName);
      d.Content = sMessage;
      d.MainIcon = TaskDialogIcon.Error;
      d.WindowTitle = System.Windows.Forms.Application.SafeTopLevelCaptionFormat;
      var tdButtons = new System.Collections.Generic.List<CustomControls.TaskDialog.TaskDialogButton>();
      TaskDialogButton tdButton = new TaskDialogButton();
      tdButton.ButtonId = 100;
      tdButton.ButtonText = "Close the program";
      tdButtons.Add(tdButton);
      d.Buttons = tdButtons.ToArray();
      d.UseCommandLinks = true;
      d.Show();
    }
    catch (EntryPointNotFoundException)
    {
      // Used when the task dialog call fails with a missing entry point. Any other failure,
      // including a null exception passed from OnUnhandledException, shows that failure's own
      // message instead.
      MessageBox.Show(sMessage, System.Windows.Forms.Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
    catch (Exception t)
    {
      MessageBox.Show(t.Message, System.Windows.Forms.Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
    finally
    {
      // Runs on every path, so each reported exception ends the program.
      Application.Exit();
    }
  }
}
