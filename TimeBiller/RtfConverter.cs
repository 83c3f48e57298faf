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
			// Rewind first, so loading starts at the beginning no matter where the writer left the
			// stream.
			Data.Position = 0;
			RtfBox.LoadFile(Data, Type);
			// Mono's RichTextBox gives the closing \par as a last "\n", which RichEdit folds into its last paragraph
			return RtfBox.Text.EndsWith("\n") ? RtfBox.Text.Substring(0, RtfBox.Text.Length - 1) : RtfBox.Text;
		}

		public MemoryStream TextToStream(string Text)
		{
			MemoryStream Data = new MemoryStream();

			RtfBox.Text = Text;
			RtfBox.SaveFile(Data, RichTextBoxStreamType.RichText);
			// Rewound so the caller can read the RTF from the start. The caller owns the returned
			// stream.
			Data.Position = 0;
			return Data;
		}

		public void Dispose()
		{
			RtfBox.Dispose();
		}
	}
}
