using System;
using System.IO;
using System.Windows.Forms;

namespace TimeBiller
{
	/// <summary>
	/// Converts note text to and from RTF streams with a hidden RichTextBox
	/// (callers: RptGen2.GetData, XmlImport.ImportData, TxtExport).
	/// </summary>
	internal class RtfConverter : IDisposable
	{
		private RichTextBox RtfBox;

		public RtfConverter()
		{
			RtfBox = new RichTextBox();
		}

		public string StreamToText(MemoryStream Data, RichTextBoxStreamType Type)
		{
			Data.Position = 0;
			RtfBox.LoadFile(Data, Type);
			return RtfBox.Text;
		}

		public MemoryStream TextToStream(string Text)
		{
			MemoryStream Data = new MemoryStream();

			RtfBox.Text = Text;
			RtfBox.SaveFile(Data, RichTextBoxStreamType.RichText);
			Data.Position = 0;
			return Data;
		}

		public void Dispose()
		{
			RtfBox.Dispose();
		}
	}
}
