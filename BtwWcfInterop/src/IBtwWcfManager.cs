/*
 * Declares the COM interface, under a fixed GUID, through which native callers start, stop and
 * send messages.
 */
using System;
using System.Runtime.InteropServices;

namespace BtwWcfInterop
{
    [Guid("3E0E2EB2-CC13-40fb-9346-34809CB2418C")]
    public interface IBtwWcfManager
    {
        int RunWCF(String strServiceName, IntPtr functCallback, IntPtr userContext);
        int StopWCF();
        int SendMessageToRemoteWCF(String strServiceName, UInt64 DevAddress, String strMessage);
    }
}
