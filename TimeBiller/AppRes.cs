/*
 * Wraps a ResourceManager over the executing assembly's TimeBiller.MsgStrings resources so callers
 * can look up message strings by name; Dispose only calls an empty cleanup method.
 */
using System;
using System.Resources;
using System.Reflection;

internal class AppRes : IDisposable
{
    private System.Resources.ResourceManager ResMgr;
    public AppRes()
    {
        Assembly ResAssm = null;
        ResAssm = Assembly.GetExecutingAssembly();
        this.ResMgr = new ResourceManager("TimeBiller.MsgStrings", ResAssm);
    }
    public string GetString(string Name)
    {
        string str = null;
        // Returns null when the resources hold no string with this name.
        str = this.ResMgr.GetString(Name);
        return str;
    }
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            this.dt();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
    private void dt()
    {
    }
}
