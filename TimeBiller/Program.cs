/*
 * Starts the application. It first allows only one running instance. It then installs the logging
 * exception handlers and prepares the settings and database through StartData. After that it runs
 * the main window, then closes the database and the single-instance guard. StartData loads Configs
 * and hands it to the record, report field and duration classes before any record exists, and a
 * null result skips the main window and goes straight to cleanup.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DbUpdate;
using ErrorUtilities;

namespace TimeBiller
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			AppSingleInst SingleInst = null;
			AppExcept ExceptHandler = null;
			CommonData AppData = null;

			// one TimeBiller at a time: the running one stays in front
			SingleInst = new AppSingleInst("TimeBillerSingleInstance");
			if (SingleInst.IsRunning())
			{
				// A second start only raises the window of the instance already running and exits,
				// without touching the settings or database.
				Win32.BringForward(SingleInst.GetRunningWindow("TimeBiller"));
				SingleInst.Close();
				return;
			}

			ExceptHandler = new AppExcept("TimeBillerError.log");
			// Both handlers are installed before any settings or database work, so failures there
			// are logged too.
			Application.ThreadException += new ThreadExceptionEventHandler(ExceptHandler.OnThreadException);
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(ExceptHandler.OnUnhandledException);
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			SqlCeErrorLog.SetLogFilename("TimeBillerDbError.log");

			AppData = StartData(Path.Combine(Application.StartupPath, "TimeBillerSchema.xml"));
			if (AppData != null)
			{
				Application.Run(new MainForm(AppData));
				// The database is closed only after the main window's message loop has ended.
				AppData.dbData.Close();
			}

			SingleInst.Release();
			SingleInst.Close();
		}

		/// <summary>
		/// Load the settings, create the database on the first start, bring it to the schema
		/// and open it: the data the main window works on, or null when the database can't be had.
		/// </summary>
		internal static CommonData StartData(string SchemaFile)
		{
			Configs Conf = null;
			XmlDbUpdate DbUpd = null;
			CommonData AppData = null;
			string DbDir = null;

			Conf = new Configs();
			Conf.Load();
			DataRec.SetConfigObject(Conf);
			IRptField.AppConf = Conf;
			DurationInterval.AppConf = Conf;

			DbDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TimeBiller");
			Directory.CreateDirectory(DbDir);
			DbUpd = new XmlDbUpdate(new AppLog(Path.Combine(DbDir, "DbUpdate.log")));
			// An empty database file is created only when none exists yet; UpdateDatabase then
			// brings either a new or an existing file to the schema.
			if (!File.Exists(Path.Combine(DbDir, "TimeBillerData.sdf")))
			{
				SqlCeEngine Engine = new SqlCeEngine(DbUpd.GetConnectString());
				Engine.CreateDatabase();
			}
			if (!DbUpd.UpdateDatabase(SchemaFile))
			{
				MessageBox.Show("The database could not be brought up to date.", Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}

			AppData = new CommonData();
			AppData.AppConf = Conf;
			AppData.dbData = new DataAccess();
			// A failed connection returns null without a message of its own, and Main then exits.
			if (!AppData.dbData.Connect())
				return null;
			AppData.mInkCtrl = new InkSupport.InkCtrl();
			return AppData;
		}
	}
}
