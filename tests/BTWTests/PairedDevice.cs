using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using wbtapiM;
using Xunit;

namespace BTWTests
{
    // Tests that share the stack stand-in's radio run one after another.
    [CollectionDefinition("Stack", DisableParallelization = true)]
    public class StackCollection { }

    /// <summary>
    /// A device paired the way the stack pairs it: its registry key (removed again on Dispose) and a
    /// temp folder that stands for its memory. Opens BTWConfig for it the way the main window does.
    /// </summary>
    public sealed class PairedDevice : IDisposable
    {
        static int next;
        public readonly long Address = 0x00a1b2c30000 + Interlocked.Increment(ref next);
        public readonly string Storage = Path.Combine(Path.GetTempPath(), "btwtests-" + Guid.NewGuid().ToString("N"));
        public readonly List<string> Statuses = new List<string>();
        public readonly AutoResetEvent StatusChanged = new AutoResetEvent(false);
        public readonly object Window = new object();

        public string Key
        {
            get { return "Software\\Talvalio\\BTConfig\\Devices\\" + Address.ToString("x12"); }
        }

        public PairedDevice(uint devClass, params string[] services)
        {
            Directory.CreateDirectory(Storage);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Key))
            {
                key.SetValue("Name", "Test Device");
                key.SetValue("DevClass", (int)devClass, RegistryValueKind.DWord);
                key.SetValue("Services", services, RegistryValueKind.MultiString);
                key.SetValue("Storage", Storage);
            }
        }

        public BTWConfig Open(bool initialize = true)
        {
            object context = Window;
            BTWConfig config = new BTWConfig(Address, OnStatus, ref context, delegate { }, ref context);
            if (initialize)
                Assert.Equal(BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS, config.Initialize());
            return config;
        }

        void OnStatus(long bda, object userData, int lStatus)
        {
            lock (Statuses)
                Statuses.Add(bda.ToString("x12") + " " + (userData == Window ? "window" : "other") + " " + lStatus.ToString("X"));
            StatusChanged.Set();
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            Directory.Delete(Storage, true);
        }
    }

    // Points a BTConfig setting at a value for the test's length and restores it afterwards.
    public sealed class Setting : IDisposable
    {
        readonly string key, name;
        readonly object before;

        public Setting(string key, string name, object value)
        {
            this.key = key;
            this.name = name;
            before = Registry.GetValue("HKEY_CURRENT_USER\\Software\\Talvalio\\BTConfig\\" + key, name, null);
            Registry.SetValue("HKEY_CURRENT_USER\\Software\\Talvalio\\BTConfig\\" + key, name, value);
        }

        public void Dispose()
        {
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey("Software\\Talvalio\\BTConfig\\" + key))
            {
                if (before != null)
                    k.SetValue(name, before);
                else
                    k.DeleteValue(name, false);
            }
        }
    }
}
