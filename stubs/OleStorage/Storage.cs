// Stand-in for Edanmo.OleStorage (Eduardo Morcillo's wrapper of COM structured storage: IStorage, IStream,
// STATSTG), over OpenMcdf's compound files.
using System;
using System.Collections;
using System.IO;
using OpenMcdf;

namespace Edanmo.OleStorage
{
	public class Storage
	{
		[Flags]
		public enum Modes
		{
			ReadWrite = 0x2,
			ShareExclusive = 0x10,
			Create = 0x1000
		}

		private RootStorage root;
		private OpenMcdf.Storage storage;

		/// <summary>Opens an existing compound file for reading.</summary>
		public Storage(string Filename)
		{
			this.root = RootStorage.Open(Filename, FileMode.Open, FileAccess.Read, StorageModeFlags.None);
			this.storage = this.root;
		}

		/// <summary>
		/// ShareExclusive is accepted but never tested, so unlike COM's STGM_SHARE_EXCLUSIVE it
		/// asks for no exclusive hold on the file; only Create and ReadWrite choose how the file is
		/// opened.
		/// </summary>
		public Storage(string Filename, Modes Mode)
		{
			if ((Mode & Modes.Create) != 0)
				this.root = RootStorage.Create(Filename, OpenMcdf.Version.V3, StorageModeFlags.None);
			else
				this.root = RootStorage.Open(Filename, FileMode.Open, (Mode & Modes.ReadWrite) != 0 ? FileAccess.ReadWrite : FileAccess.Read, StorageModeFlags.None);
			this.storage = this.root;
		}

		private Storage(RootStorage Root, OpenMcdf.Storage Sub)
		{
			this.root = Root;
			this.storage = Sub;
		}

		public Storage CreateStorage(string Name)
		{
			return new Storage(this.root, this.storage.CreateStorage(Name));
		}

		public Storage OpenStorage(string Name)
		{
			return new Storage(this.root, this.storage.OpenStorage(Name));
		}

		public Stream CreateStream(string Name)
		{
			return new Stream(this.storage.CreateStream(Name));
		}

		public Stream OpenStream(string Name)
		{
			return new Stream(this.storage.OpenStream(Name));
		}

		/// <summary>The storages and streams held directly in this storage, as StatStg.</summary>
		public IEnumerable Elements()
		{
			ArrayList list = new ArrayList();
			foreach (EntryInfo info in this.storage.EnumerateEntries())
				list.Add(new StatStg(info.Name, info.Type == EntryType.Storage ? StatStg.ElementType.Storage : StatStg.ElementType.Stream));
			return list;
		}

		public void Flush()
		{
			if (this.storage != null && this.root.CanWrite)
				this.root.Flush(false);
		}

		/// <summary>Closing the root storage closes the file; closing a sub-storage releases only it.</summary>
		public void Close()
		{
			if (this.storage == this.root && this.root != null)
				this.root.Dispose();
			this.storage = null;
		}
	}

	public class StatStg
	{
		public enum ElementType
		{
			Storage = 1,
			Stream = 2
		}

		internal StatStg(string name, ElementType type)
		{
			this.Name = name;
			this.Type = type;
		}

		public string Name { get; private set; }
		public ElementType Type { get; private set; }
	}

	/// <summary>A stream of a compound file; closing it again does nothing.</summary>
	public class Stream : System.IO.Stream
	{
		private CfbStream inner;

		internal Stream(CfbStream Inner)
		{
			this.inner = Inner;
		}

		private CfbStream Inner
		{
			get
			{
				if (this.inner == null)
					throw new ObjectDisposedException(GetType().FullName);
				return this.inner;
			}
		}

		public override bool CanRead { get { return this.inner != null && this.inner.CanRead; } }
		public override bool CanSeek { get { return this.inner != null && this.inner.CanSeek; } }
		public override bool CanWrite { get { return this.inner != null && this.inner.CanWrite; } }
		public override long Length { get { return this.Inner.Length; } }
		public override long Position { get { return this.Inner.Position; } set { this.Inner.Position = value; } }
		public override void Flush() { this.Inner.Flush(); }
		public override int Read(byte[] buffer, int offset, int count) { return this.Inner.Read(buffer, offset, count); }
		public override long Seek(long offset, SeekOrigin origin) { return this.Inner.Seek(offset, origin); }
		public override void SetLength(long value) { this.Inner.SetLength(value); }
		public override void Write(byte[] buffer, int offset, int count) { this.Inner.Write(buffer, offset, count); }

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.inner != null)
			{
				this.inner.Dispose();
				this.inner = null;
			}
			base.Dispose(disposing);
		}
	}
}
