/*
 * Exercises BtwWcfManager's service lifecycle and message delivery, using a managed delegate where
 * a native function pointer is expected. Each NativeClient builds a delegate of the manager's
 * private FunctionCallback type and turns it into a pointer. It records every call as
 * "message@context" and signals an AutoResetEvent. Tests start a receiving manager with RunWCF,
 * send through a separate manager to the Peer address, wait on the event, then compare the
 * recorded lists. StopWCF runs in finally blocks so services shut down even when an assertion
 * fails.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using BtwWcfInterop;
using Xunit;

namespace BTWTests
{
    // App.config points the device address a0b0c0d0e0f1 at this process's own receivers.
    public class BtwWcfManagerTests
    {
        /// <summary>
        /// The remote address for every send; both services receive through it, so the test shows
        /// the service name, not the address, picks the receiver.
        /// </summary>
        const ulong Peer = 0xa0b0c0d0e0f1;

        // What the native callback received: (message, userContext) pairs, and an event per message.
        class NativeClient
        {
            public readonly List<string> Messages = new List<string>();
            public readonly AutoResetEvent Received = new AutoResetEvent(false);
            /// <summary>
            /// Kept in a field so the delegate stays reachable as long as Pointer is in use; a
            /// collected delegate would leave the pointer dangling.
            /// </summary>
            public readonly Delegate Callback;
            public readonly IntPtr Pointer;

            public NativeClient()
            {
                // Mono returns the original delegate for a pointer it made, so it must be of the
                // manager's own callback type, as a native function's pointer would be.
                Type type = typeof(BtwWcfManager).GetNestedType("FunctionCallback", BindingFlags.NonPublic);
                // Binds OnMessage on this instance by name, so the method must stay public and
                // match FunctionCallback's signature, or CreateDelegate throws.
                Callback = Delegate.CreateDelegate(type, this, GetType().GetMethod("OnMessage"));
                Pointer = Marshal.GetFunctionPointerForDelegate(Callback);
            }

            public void OnMessage(string message, IntPtr userContext)
            {
                // Callbacks can arrive on a thread other than the test's, so additions to the list
                // are serialized.
                lock (Messages)
                    Messages.Add(message + "@" + userContext);
                // Set after the add, so a waiter that wakes finds the message already recorded.
                Received.Set();
            }
        }

        [Fact]
        public void Message_reaches_only_the_callback_of_its_service_with_the_context()
        {
            NativeClient a = new NativeClient(), b = new NativeClient();
            BtwWcfManager managerA = new BtwWcfManager(), managerB = new BtwWcfManager(), sender = new BtwWcfManager();
            // RunWCF returns 1 on a successful start; the contexts 11 and 22 come back as the
            // suffix after "@".
            Assert.Equal(1, managerA.RunWCF("ServiceA", a.Pointer, (IntPtr)11));
            Assert.Equal(1, managerB.RunWCF("ServiceB", b.Pointer, (IntPtr)22));
            try
            {
                // Sends go one at a time with a wait after each, so each signal matches one
                // delivery and the order in a.Messages is fixed.
                Assert.Equal(0, sender.SendMessageToRemoteWCF("ServiceA", Peer, "to A"));
                Assert.True(a.Received.WaitOne(30000));
                Assert.Equal(0, sender.SendMessageToRemoteWCF("ServiceB", Peer, "to B"));
                Assert.True(b.Received.WaitOne(30000));
                Assert.Equal(0, sender.SendMessageToRemoteWCF("ServiceA", Peer, "again A"));
                Assert.True(a.Received.WaitOne(30000));
                // Each list holds only its own service's messages, each tagged with that service's
                // own context.
                Assert.Equal(new[] { "to A@11", "again A@11" }, a.Messages);
                Assert.Equal(new[] { "to B@22" }, b.Messages);
            }
            finally
            {
                managerA.StopWCF();
                managerB.StopWCF();
            }
        }

        [Fact]
        public void StopWCF_closes_once_then_reports_nothing_running()
        {
            NativeClient a = new NativeClient();
            BtwWcfManager manager = new BtwWcfManager();
            // Stopping a manager that never ran returns 1, the same code as stopping a second
            // time.
            Assert.Equal(1, manager.StopWCF());
            Assert.Equal(1, manager.RunWCF("ServiceStop", a.Pointer, IntPtr.Zero));
            // 0 means a running service was closed; the next call finds nothing running and
            // returns 1.
            Assert.Equal(0, manager.StopWCF());
            Assert.Equal(1, manager.StopWCF());
        }

        [Fact]
        public void RunWCF_a_second_time_fails_while_running()
        {
            NativeClient a = new NativeClient();
            BtwWcfManager manager = new BtwWcfManager();
            Assert.Equal(1, manager.RunWCF("ServiceTwice", a.Pointer, IntPtr.Zero));
            try
            {
                // A second start on a running manager returns -1; the first service keeps running
                // until finally stops it.
                Assert.Equal(-1, manager.RunWCF("ServiceTwice", a.Pointer, IntPtr.Zero));
            }
            finally
            {
                manager.StopWCF();
            }
        }
    }
}
