namespace TimeBiller
{
  using System;
  using System.Runtime.InteropServices;
  using System.Threading;

  /// <summary>
  /// The user32 calls that bring the running TimeBiller's window to the front, and the kernel32
  /// event calls DataAccess makes on its sync events; under Mono there is no kernel32, so each
  /// event is a managed EventWaitHandle and its handle the GCHandle of it.
  /// </summary>
  static unsafe class Win32
  {
    /// <summary>
    /// Create an auto-reset event, not signalled.
    /// </summary>
    /// <returns>The event handle.</returns>
    public static void* CreateEvent()
    {
      // The GCHandle keeps the event alive until CloseHandle frees it; the pointer is that
      // GCHandle, not a native handle, so it cannot go to kernel32.
      return (void*)GCHandle.ToIntPtr(GCHandle.Alloc(new EventWaitHandle(false,EventResetMode.AutoReset)));
    }

    /// <summary>
    /// Get the event of a handle.
    /// </summary>
    /// <param name="hEvent">The event handle.</param>
    /// <returns>The event.</returns>
    public static EventWaitHandle GetEvent(void* hEvent)
    {
      return (EventWaitHandle)GCHandle.FromIntPtr((IntPtr)hEvent).Target;
    }

    /// <summary>
    /// Signal an event.
    /// </summary>
    /// <param name="hEvent">The event handle.</param>
    /// <returns>True on success.</returns>
    public static bool SetEvent(void* hEvent)
    {
      // A null handle gives false instead of throwing.
      return hEvent!=null && GetEvent(hEvent).Set();
    }

    /// <summary>
    /// Close an event handle.
    /// </summary>
    /// <param name="hEvent">The event handle.</param>
    /// <returns>True on success.</returns>
    public static bool CloseHandle(void* hEvent)
    {
      // Each handle from CreateEvent must be closed once; until then the event stays rooted.
      GCHandle Handle = GCHandle.FromIntPtr((IntPtr)hEvent);
      ((EventWaitHandle)Handle.Target).Close();
      Handle.Free();
      return true;
    }

    [DllImport("user32.dll")]
    static extern bool SetForegroundWindow(IntPtr hWnd);

    [DllImport("user32.dll")]
    static extern bool IsIconic(IntPtr hWnd);

    [DllImport("user32.dll")]
    static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

    /// <summary>
    /// Restore a window when it is minimized and bring it to the front.
    /// </summary>
    /// <param name="hWnd">The window handle; none does nothing.</param>
    public static void BringForward(IntPtr hWnd)
    {
      if (hWnd==IntPtr.Zero)
        return;
      // A minimized window is restored before activation so it actually appears.
      if (IsIconic(hWnd))
        ShowWindow(hWnd,9); // SW_RESTORE
      SetForegroundWindow(hWnd);
    }
  }
}
