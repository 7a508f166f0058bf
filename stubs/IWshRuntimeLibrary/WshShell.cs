// Stand-in for the WSH interop types: WshShell.CreateShortcut and the shortcut's members that the program sets,
// each passed on late-bound to Windows' own WScript.Shell COM object (Windows only).
using System;
using System.Reflection;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        int WindowStyle { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public class WshShell
    {
        private readonly object shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell", true));

        public IWshShortcut CreateShortcut(string PathLink)
        {
            // Returns IWshShortcut directly, where the interop class returns object to be cast;
            // the usual cast still succeeds.
            return new Shortcut(Call(shell, "CreateShortcut", BindingFlags.InvokeMethod, PathLink));
        }

        private static object Call(object target, string name, BindingFlags flags, params object[] args)
        {
            return target.GetType().InvokeMember(name, flags, null, target, args);
        }

        private class Shortcut : IWshShortcut
        {
            private readonly object link;

            public Shortcut(object link) { this.link = link; }

            private object Get(string name) { return Call(link, name, BindingFlags.GetProperty); }

            private void Set(string name, object value) { Call(link, name, BindingFlags.SetProperty, value); }

            public string TargetPath { get { return (string)Get("TargetPath"); } set { Set("TargetPath", value); } }
            public string WorkingDirectory { get { return (string)Get("WorkingDirectory"); } set { Set("WorkingDirectory", value); } }
            public int WindowStyle { get { return (int)Get("WindowStyle"); } set { Set("WindowStyle", value); } }
            public string Description { get { return (string)Get("Description"); } set { Set("Description", value); } }
            public string IconLocation { get { return (string)Get("IconLocation"); } set { Set("IconLocation", value); } }

            public void Save() { Call(link, "Save", BindingFlags.InvokeMethod); }
        }
    }
}
