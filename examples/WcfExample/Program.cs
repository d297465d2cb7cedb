using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using BtwWcfInterop;

// Two managers in one process: each runs a service and sends the other a message through the
// device address 0x0016cb001122, which App.config points at this machine.
class Program
{
    static readonly CountdownEvent received = new CountdownEvent(2);

    static void OnMessage(string message, IntPtr userContext)
    {
        Console.WriteLine("callback of context " + userContext + " received: " + message);
        received.Signal();
    }

    static void Main()
    {
        // Mono hands the original delegate back for a pointer it made, so the pointer is made from
        // a delegate of the manager's own callback type (cdecl, UTF-16), as a native caller's is.
        Type callbackType = typeof(BtwWcfManager).GetNestedType("FunctionCallback", BindingFlags.NonPublic);
        Delegate callback = Delegate.CreateDelegate(callbackType, typeof(Program).GetMethod("OnMessage", BindingFlags.NonPublic | BindingFlags.Static));
        IntPtr pointer = Marshal.GetFunctionPointerForDelegate(callback);
        const ulong device = 0x0016cb001122;

        BtwWcfManager phone = new BtwWcfManager();
        BtwWcfManager computer = new BtwWcfManager();
        Console.WriteLine("phone RunWCF: " + phone.RunWCF("PhoneService", pointer, (IntPtr)1));
        Console.WriteLine("computer RunWCF: " + computer.RunWCF("ComputerService", pointer, (IntPtr)2));
        Console.WriteLine("computer -> phone: " + computer.SendMessageToRemoteWCF("PhoneService", device, "hello phone"));
        Console.WriteLine("phone -> computer: " + phone.SendMessageToRemoteWCF("ComputerService", device, "hello computer"));
        Console.WriteLine("both delivered: " + received.Wait(30000));
        Console.WriteLine("phone StopWCF: " + phone.StopWCF());
        Console.WriteLine("computer StopWCF: " + computer.StopWCF());
        GC.KeepAlive(callback);
    }
}
