/*
 * Bridges a native COM caller to a WCF peer messaging layer that runs over a Bluetooth PAN link.
 * RunWCF wraps the caller's function pointer as a delegate and starts a Receiver. Its incoming
 * messages reach OnNewMessageHandler, which forwards them together with the saved user context.
 * SendMessageToRemoteWCF first tries a cached Sender for the same service name and device address.
 * Otherwise it creates one, waits up to 60 seconds for the connect callback to signal
 * m_eventEstablish, then posts again. StopWCF closes every cached Sender and then the Receiver.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using WCF_Peer_Comm;
using System.Net;
using System.Net.NetworkInformation;

namespace BtwWcfInterop
{
    public delegate void CallbackEventHandler(String strNewMessage);

    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach this class only through IBtwWcfManager.
    /// </summary>
    [Guid("3A13EB34-3930-4e06-A3EB-10724CCC2F4B")]
    [ClassInterface(ClassInterfaceType.None)]
    public class BtwWcfManager : IBtwWcfManager
    {
        /// <summary>
        /// The native callback must be cdecl and take a wide-character string plus an opaque
        /// context pointer, or the call through this delegate corrupts the stack.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate void FunctionCallback(string strMessage, IntPtr userContext);
        private Receiver recvr;
        /// <summary>
        /// Built from the native pointer in RunWCF and invoked from OnNewMessageHandler for each
        /// accepted message.
        /// </summary>
        private FunctionCallback funCallbackNewMessage;
        /// <summary>
        /// Handed back unchanged as the second argument of every callback.
        /// </summary>
        private IntPtr ptrUserContext;
        private string strServiceName;
        /// <summary>
        /// Keeps RunWCF from starting a second Receiver and tells StopWCF whether there is a
        /// Receiver to close.
        /// </summary>
        private bool isServiceStarted;
        private string serviceListenEndIP;
        /// <summary>
        /// Counts connects that were signalled in time; it is only written to the trace.
        /// </summary>
        private int numConnections;
        /// <summary>
        /// Replaced on every connect attempt; WCFServiceConnected signals whichever event this
        /// field holds when it runs.
        /// </summary>
        AutoResetEvent m_eventEstablish;

        /// <summary>
        /// Cache of Senders, looked up by service name and device address together; entries are
        /// added in ConnectToWCFService and dropped after a failed post or in StopWCF.
        /// </summary>
        private ArrayList ConnectedDevInfoList = new ArrayList();

        class ConnectedDevInfo
        {
            public ulong DevAddress;
            public string strServiceName;
            public Sender sndr;
        }

        public BtwWcfManager()
        {
            Ods(false, "+BtwWcfManager");
            numConnections = 0;
            Ods(false, "-BtwWcfManager");
        }
        /// <summary>
        /// Returns 0 after closing the Receiver and 1 if none was running; cached Senders are
        /// closed and cleared in both cases.
        /// </summary>
        public int StopWCF()
        {
            Ods(false, "StopWCF numConnections " + numConnections + " isServiceStarted " + isServiceStarted);
            // The senders of earlier sends are closed too; the next send connects again.
            foreach (ConnectedDevInfo devInfo in ConnectedDevInfoList)
                devInfo.sndr.Close();
            ConnectedDevInfoList.Clear();
            if (isServiceStarted)
            {
                Ods(false, "StopWCF:: DisconnectWCFService Closes receiver WCF object");
                Thread.Sleep(2000);// to give PostMessage to complete
                recvr.Close();
                isServiceStarted = false;
            }
            else
            {
                Ods(true, "StopWCF:  is already closed");
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Uses the first entry matching both keys and returns false when none matches or its post
        /// fails. Returning straight after Remove keeps the ArrayList enumerator from advancing
        /// over the changed list, which would throw.
        /// </summary>
        private bool PostMessageToWCF(string strServiceName, ulong DevAddress, string strMessage)
        {
            foreach (ConnectedDevInfo devInfo in ConnectedDevInfoList)
            {
                if (devInfo.DevAddress == DevAddress && devInfo.strServiceName==strServiceName)
                {
                    Ods(false, "PostMessageToWCF: Sending msg to " + strServiceName + " devAddr," + DevAddress);
                    if (!devInfo.sndr.PostMessage(strServiceName, strMessage))
                    {
                        devInfo.sndr.Close();
                        ConnectedDevInfoList.Remove(devInfo);
                        Ods(true, "PostMessageToWCF: current sender was removed");
                        return false;
                    }
                    else
                    {
                        
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns 0 when the message was posted, -1 when no connect signal arrived within 60
        /// seconds, and -2 when the connection came up but the post still failed.
        /// </summary>
        public int SendMessageToRemoteWCF(string strServiceName, ulong DevAddress, string strMessage)
        {
            
            Ods(false, "+SendMessageToRemoteWCF " + strServiceName + " devAddr," + DevAddress);
            if(PostMessageToWCF(strServiceName, DevAddress, strMessage))
                return 0;

            // Polls for the PAN link for at most 12 × 300 ms = 3.6 s, then goes on even if it
            // never appeared.
            for (int i=0; i<12; i++)
            {
                if (IsPANAvailable())
                    break;
                Thread.Sleep(300);
            }

            if (m_eventEstablish != null)
                m_eventEstablish.Close();
            m_eventEstablish = new AutoResetEvent(false);
            // The new entry joins the cache before the connection is confirmed, so after a timeout
            // the next send for the same pair tries this Sender first.
            ConnectToWCFService(strServiceName, DevAddress);
            if (m_eventEstablish.WaitOne(60000))
            {
                numConnections++;
                if (PostMessageToWCF(strServiceName, DevAddress, strMessage))
                    return 0;
                //leave connection so it could be used in future without delay
                Ods(true, "-SendMessageToRemoteWCF Connection with WCF has NOT been established");
                return -2;
            }
            else
            {
                Ods(true, "SendMessageToRemoteWCF: Connection with WCF has not been established");
                return -1;
            }

        }



        /// <summary>
        /// Returns 1 only when this call started the Receiver. A call made while it already runs
        /// returns -1, because only StartWCFService sets success, though the callback and context
        /// are still replaced.
        /// </summary>
        public int RunWCF(string strServiceName, IntPtr functCallback, IntPtr userContext)
        {
            const int delaytime = 300;
            bool success=false;

            Ods(false, "+RunWCF :" + strServiceName);
            try
            {
                this.strServiceName = strServiceName;
                ptrUserContext = userContext;
                // A zero function pointer makes this throw; the exception is caught below and the
                // method returns -1.
                funCallbackNewMessage = (FunctionCallback)Marshal.GetDelegateForFunctionPointer(functCallback, typeof(FunctionCallback));

                for (int i = 0; i < 12; i++)
                {
                    if (IsPANAvailable())
                        break;
                    Thread.Sleep(delaytime);
                    Ods(false, "next attempt :" + i);
                }

                //create and init receiver
                if (!isServiceStarted)
                {
                    Ods(false, "RunWCF calls StartWCFService:" + strServiceName + " userContext=0x" + userContext.ToString("X"));
                    // Up to 10 attempts with 300 ms between failures; every attempt builds a fresh
                    // Receiver.
                    int retrycnt = 10;
                    while (retrycnt-- > 0)
                    {
                        if (success = StartWCFService(strServiceName, userContext))
                            break;
                        Ods(true, "StartWCFService is failed, try again");
                        Thread.Sleep(delaytime);
                    }
                }
                else
                {
                    Ods(true, "-RunWCF already is ran");
                }

                Ods(false, "-RunWCF");
                return success ? 1 : -1;
            }
            catch (Exception e)
            {
                Ods(false, "***** RunWCF:: ConnectCallbackHandler exception:" + e);
            }
            return -1;
        }

        private void ConnectToWCFService(string strServiceName, ulong DevAddress)
        {
            Ods(false, "+ConnectToWCFService devAddr" + DevAddress.ToString("x") + " strServiceName=" + strServiceName);
            ConnectedDevInfo devInfo = new ConnectedDevInfo();
            devInfo.sndr = new Sender();
            devInfo.DevAddress = DevAddress;
            devInfo.strServiceName = strServiceName;

            devInfo.sndr.Setcallback(WCFServiceConnected, WCFCompleteHandler);
            // The device address is sent as lowercase hex with no prefix, so 0x1A2B becomes
            // "1a2b".
            devInfo.sndr.CreateSendChannel(DevAddress.ToString("x"), strServiceName);
            ConnectedDevInfoList.Add(devInfo);
            Ods(false, "-ConnectToWCFService");
        }
        /// <summary>
        /// Any exception from creating the receive channel yields false, which makes RunWCF retry.
        /// On success the channel's returned endpoint string is kept for the trace.
        /// </summary>
        bool StartWCFService(string strServiceName, IntPtr userContext)
        {
            try
            {
                Ods(false, "+StartWCFService : " + strServiceName + " userContext=0x" + userContext.ToString("X"));
                recvr = new Receiver();
                serviceListenEndIP = recvr.CreateRecvChannel(strServiceName, userContext, OnNewMessageHandler);
                isServiceStarted = true;
                Ods(false, "-StartWCFService: serviceListenEndIP=" + serviceListenEndIP);
            }
            catch (Exception e)
            {
                Ods(true, "StartWCFService exception:" + e);
                isServiceStarted = false;
            }
            return isServiceStarted;
        }

        /// <summary>
        /// Called back by a Sender once its channel connects; this wakes the wait in
        /// SendMessageToRemoteWCF.
        /// </summary>
        void WCFServiceConnected(string serviceEndPt)
        {
            Ods(false, "+WCFServiceConnected" + serviceEndPt);
            m_eventEstablish.Set();
            Ods(false, "-WCFServiceConnected");
        }
        /// <summary>
        /// Registered as the Sender's completion callback; it only traces the flag.
        /// </summary>
        private void WCFCompleteHandler(bool isWCFConnected)
        {
            Ods(false, "+WCFCompleteHandler" + isWCFConnected);
            Ods(false, "-WCFCompleteHandler");
        }
        /// <summary>
        /// Only traces entry and exit.
        /// </summary>
        private void WCFCompleteResult(bool isWCFConnected)
        {
            Ods(false, "+WCFCompleteResult");
            Ods(false, "-WCFCompleteResult");
        }

        /// <summary>
        /// Writes one Trace line prefixed with this instance's hash code, so output from several
        /// managers can be told apart; errors get a leading "****".
        /// </summary>
        public void Ods(bool bIsError, string str)
        {
            if (bIsError)
            {
                Trace.WriteLine("**** BtwWCF:BtwWcfManager<0x" + GetHashCode().ToString("X") + "> " + str);
            }
            else
            {
                Trace.WriteLine("BtwWCF:BtwWcfManager<0x" + GetHashCode().ToString("X") + "> " + str);
            }
        }
        /// <summary>
        /// Ignores messages addressed to other service names. An exception thrown by the native
        /// callback is logged here and does not reach the Receiver.
        /// </summary>
        void OnNewMessageHandler(string service_name, string msg)
        {
            Ods(false, "+OnNewMessageHandler strServiceName=" + strServiceName + " service_name=" + service_name);
            if (strServiceName != service_name)
            {
                Ods(false, "-OnNewMessageHandler service name is not equal of current");
                return;
            }
            try
            {
                // Passes back the context saved in RunWCF.
                funCallbackNewMessage(msg, ptrUserContext);
            }
            catch (System.Exception ex)
            {
                Ods(true, "OnNewMessageHandler unknown error" + ex.Message);
            }
            // Connect messages that carry no quit marker are also checked here, after the
            // callback, and the result is only traced.
            if (!msg.Contains("com.welnelor.demo.bluetooth.whlservicesample.QUIT") && msg.Contains("com.welnelor.demo.bluetooth.whlservicesample.CONNECT"))
            {
                int devicenamelength;
                ulong u64DeviceAddress;
                // Layout: two decimal characters at offsets 49–50 give name length n, the name
                // fills the next n characters, and the rest is a hex address. With "05" the name
                // is chars 51–55 and the address starts at 56. A field such as "-5" parses but
                // fails the >= 0 check.
                if (msg.Length >= 51 &&
                    int.TryParse(msg.Substring(49, 2), out devicenamelength) &&
                    devicenamelength >= 0 &&
                    msg.Length - 51 >= devicenamelength)
                {
                    string devicename = msg.Substring(51, devicenamelength);
                    string deviceaddress = msg.Substring(51 + devicenamelength);
                    if (UInt64.TryParse(deviceaddress, System.Globalization.NumberStyles.HexNumber, null, out u64DeviceAddress))
                    {
                        // check received parameters
                        Ods(false, "##### ConnectMsg DevName: " + devicename + " DevLen: " + devicenamelength + " DevAddress: " + u64DeviceAddress);
                    }
                    else
                    {
                        Ods(true, "OnNewMessageHandler malformed device address in connect message");
                    }
                }
                else
                {
                    Ods(true, "OnNewMessageHandler malformed connect message");
                }
            }
            Ods(false, "-WhlServicesSample:: OnNewMessageHandler");

        }
        [DllImport("iphlpapi.dll", ExactSpelling = true)]
        public static extern int SendARP(Int32 DestIP, Int32 SrcIP, [Out] byte[] pMacAddr, ref Int32 PhyAddrLen);
        /// <summary>
        /// Takes the hardware address of the first interface whose description or name matches,
        /// then ARP-resolves each local host address and returns true on the first MAC that equals
        /// it. Any exception counts as unavailable.
        /// </summary>
        private bool IsPANAvailable()
        {
            try
            {
                Ods(false, "+isBluetoothNetworkAvailable start check ...");

                IPHostEntry IPHost = Dns.GetHostEntry(Dns.GetHostName());
                NetworkInterface[] allNetworkInterface = NetworkInterface.GetAllNetworkInterfaces();
                string physicalAddr = "";


                foreach (NetworkInterface networkInterface in allNetworkInterface)
                {
                    string strLowerDesc = networkInterface.Description.ToLower();
                    string strLowerName = networkInterface.Name.ToLower();
                    if ((strLowerDesc.Contains("bluetooth personal area")) || (strLowerDesc.Contains("minetia virtual wireless")) || (strLowerName.Contains("minetia virtual wireless")))
                    {
                        // PhysicalAddress.ToString gives uppercase hex with no separators, e.g.
                        // "001A2B3C4D5E", hence the case-insensitive compare below.
                        physicalAddr = networkInterface.GetPhysicalAddress().ToString();
                        break;
                    }
                }

                foreach (IPAddress address in IPHost.AddressList)
                {

                    byte[] macAddr = new byte[]{0,0,0,0,0,0};
                    int macAddrLen = macAddr.Length;
                        byte[] tmp = address.GetAddressBytes();
                        // The address bytes are already in network order, and reading them as an
                        // Int32 keeps that memory layout, which is the form SendARP takes.
                        Int32 remoteIPInt = BitConverter.ToInt32(tmp, 0);
                        SendARP(remoteIPInt, 0, macAddr, ref macAddrLen);
                        // Yields a form such as "00-1A-2B-3C-4D-5E"; the offsets 0, 3, 6, 9, 12
                        // and 15 below pick out each pair.
                        string strMacAddr = BitConverter.ToString(macAddr, 0, 6);
                    // strip the "-" chars
                    string modifiedmac = strMacAddr.Substring(0, 2) + strMacAddr.Substring(3, 2) + strMacAddr.Substring(6, 2) +
                                     strMacAddr.Substring(9, 2) + strMacAddr.Substring(12, 2) + strMacAddr.Substring(15, 2);

                    Ods(false, "+getBluetoothIP sendARP ip=" + address + " modifiedmac=" + modifiedmac + " physicalAddr=" + physicalAddr);

                    if (modifiedmac.ToLower() == physicalAddr.ToLower())
                    {
                        Ods(false, "-isBluetoothNetworkAvailable TRUE");
                        return true;
                    }
                }
                Ods(false, "-isBluetoothNetworkAvailable FALSE");
                return false;
            }
            catch (Exception e)
            {
                Ods(true, "-isBluetoothNetworkAvailable=" + e);
                return false;
            }
        }
    }
}
