using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

// The data folder is process-wide (APPDATA/XDG_CONFIG_HOME), so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TimeBiller.Tests
{
	/// <summary>
	/// A fresh start of TimeBiller in a temp data folder (APPDATA, and XDG_CONFIG_HOME under Mono): Program.StartData
	/// creates the database and brings it to the shipped TimeBillerSchema.xml; and the user's part in the forms.
	/// </summary>
	internal static class TestDb
	{
		/// <summary>
		/// Both public and non-public instance members, since the forms' controls and handlers are
		/// reached by name.
		/// </summary>
		const BindingFlags Own = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

		public static string SchemaFile
		{
			get { return Path.Combine(Path.GetDirectoryName(typeof(DataAccess).Assembly.Location), "TimeBillerSchema.xml"); }
		}

		/// <summary>The data of a first start: settings, a new database, the note control.</summary>
		public static CommonData Start()
		{
			// A new folder on each call, so every start creates and upgrades its own database.
			// Both variables are set because the data folder comes from APPDATA, or from
			// XDG_CONFIG_HOME under Mono.
			string dir = Path.Combine(Path.GetTempPath(), "tb-test-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("APPDATA", dir);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
			return Program.StartData(SchemaFile);
		}

		/// <summary>A connected DataAccess on a new database.</summary>
		public static DataAccess Create()
		{
			return Start().dbData;
		}

		public static DataRec Entry(string client, DateTime when, double hours)
		{
			DataRec rec = new DataRec();
			rec.Client = client;
			rec.Task = "Design";
			rec.SetDateAndTime(when);
			rec.SetDuration(hours);
			return rec;
		}

		public static List<DataRec> Entries(DataAccess db, string where)
		{
			List<DataRec> list = new List<DataRec>();
			SqlCeDataReader r = db.GetEntries(where);
			while (r.Read())
				list.Add(new DataRec(r));
			r.Close();
			return list;
		}

		public static string TempFile(string ext)
		{
			return Path.Combine(Path.GetTempPath(), "tb-" + Guid.NewGuid().ToString("N") + ext);
		}

		public static object Field(object form, string name)
		{
			return form.GetType().GetField(name, Own).GetValue(form);
		}

		/// <summary>Calls a form's own handler or method, as the click or command that reaches it.</summary>
		public static void Call(object form, string name, params object[] args)
		{
			form.GetType().GetMethod(name, Own).Invoke(form, args);
		}

		/// <summary>Types the file name into a file dialog's name box (the editable combo box) and saves or opens it.</summary>
		public static void FileName(Form dlg, string file)
		{
			// Only the dialog's top-level controls are searched; the editable (DropDown style)
			// combo box is taken as the name box.
			foreach (Control c in dlg.Controls)
				if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
					c.Text = file;
			((Button)dlg.AcceptButton).PerformClick();
		}

		/// <summary>
		/// Runs a command that shows modal dialogs of type T and does the user's part in each dialog, in turn, once it
		/// shows; a dialog the user left without an answer is cancelled.
		/// </summary>
		public static void Answer<T>(Action command, params Action<T>[] users) where T : Form
		{
			EventHandler idle = null;
			T last = null;
			int next = 0;
			idle = (s, e) =>
			{
				// The dialog is picked up on Idle, which its own modal loop raises while it shows;
				// the last visible modal T is the one on top.
				T dlg = Application.OpenForms.OfType<T>().LastOrDefault(d => d.Modal && d.Visible);
				// Idle fires many times for the same dialog, so each dialog is answered only once.
				if (dlg == null || dlg == last)
					return;
				last = dlg;
				// Once the last user is taken, later dialogs are left alone.
				if (++next == users.Length)
					Application.Idle -= idle;
				try { users[next - 1](dlg); }
				finally { if (dlg.DialogResult == DialogResult.None) dlg.DialogResult = DialogResult.Cancel; }
			};
			Application.Idle += idle;
			try { command(); }
			finally { Application.Idle -= idle; }
		}
	}
}
