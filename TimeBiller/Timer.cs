using System;


namespace TimeBiller
{
	internal class	TimerData
	{
		public bool		bPaused;
		public bool		bStopped;
		public DateTime StartT;
		public int		iDurSec;
		public int		iBreakSec;
		public int		iClientID;
		public DataRec	Entry;

		public TimerData(int iID, DataRec	EntryFrom)
		{
			bPaused = false;
			bStopped = false;
			StartT = DateTime.Now;
			iClientID = iID;
			Entry = EntryFrom.Copy();
			Entry.SetNote(0, null);
			if (Entry.Status >= EntryStatus.Paid)
				Entry.Status = EntryStatus.Billable;
		}
		public TimerData(int iID)
		{
			bPaused = false;
			bStopped = false;
			StartT = DateTime.Now;
			iClientID = iID;
			Entry = new DataRec();
		}
	}
#if false // twin of NoteOrigin in TimeBiller.cs, which is built
	public enum NoteOrigin 
	{
		NoNote = 0,
		NoTimer,
		TimerOwner,
		InNote,
		OutNote
	}
#endif
	internal class NoteEdit
	{ 
		public NoteOrigin	Origin;
		public System.Data.DataRow	ARow;
		public TimerData	ATimer;

		public NoteEdit()
		{
			Origin = NoteOrigin.NoNote;
		}
	}

}
