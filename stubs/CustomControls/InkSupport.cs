// Stand-in for InkSupport (the in-house ink-note helper): notes are kept as RTF bytes; a note that is
// plain text is turned into RTF (through a RichTextBox) for the note box.
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace InkSupport
{
	public enum InkNoteTypes
	{
		EntryNote,
		InkRTF,
		RtfRawText
	}

	public class InkCtrl : IDisposable
	{
		private RichTextBox box = new RichTextBox();

		/// <summary>A stored note as an RTF stream for RichTextBox.LoadFile.</summary>
		public MemoryStream ConvertNoteForEdit(InkNoteTypes type, byte[] note)
		{
			return new MemoryStream(this.ToRtf(note));
		}

		/// <summary>The RTF (or text) of a stream as the bytes stored in the Notes column.</summary>
		public byte[] ConvertNoteForSave(InkNoteTypes type, MemoryStream note)
		{
			return this.ToRtf(note == null ? new byte[0] : note.ToArray());
		}

		private byte[] ToRtf(byte[] note)
		{
			string text = Encoding.Default.GetString(note).TrimEnd('\0');
			if (text.StartsWith(@"{\rtf", StringComparison.Ordinal))
				return note;
			this.box.Clear();
			this.box.Text = text;
			return Encoding.Default.GetBytes(this.box.Rtf);
		}

		public void Dispose()
		{
			this.box.Dispose();
		}
	}
}
