using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.ServiceModel;

namespace WCF_Peer_Comm
{
    /// <summary>
    /// The one-way message contract a peer posts to: the service name travels with the message, so
    /// the receiving side can drop what is not meant for it.
    /// </summary>
    [ServiceContract(Namespace = "urn:WCF_Peer_Comm")]
    public interface IPeerMessage
    {
        [OperationContract(IsOneWay = true)]
        void PostMessage(string serviceName, string message);
    }

    public delegate void NewMessageHandler(string serviceName, string message);
    public delegate void ServiceConnectedHandler(string serviceEndPoint);
    public delegate void CompleteHandler(bool isConnected);

    static class PeerSettings
    {
        /// <summary>
        /// NetTcpBinding without security, as both peers use it.
        /// </summary>
        public static NetTcpBinding Binding()
        {
            return new NetTcpBinding(SecurityMode.None);
        }

        /// <summary>
        /// Reads one appSettings value of the host's config file; null when it is missing.
        /// </summary>
        public static string Get(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }

    /// <summary>
    /// The process's one listener, at the appSettings value "ReceiverBaseAddress" (default
    /// net.tcp://localhost:8731): a port takes one listener, so every receiver of the process shares
    /// it, and each message goes to every open receiver, whose owner keeps what names its service.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    class PeerListener : IPeerMessage
    {
        private static readonly List<Receiver> receivers = new List<Receiver>();
        private static ServiceHost host;

        public static string Address
        {
            get { return PeerSettings.Get("ReceiverBaseAddress") ?? "net.tcp://localhost:8731"; }
        }

        public static void Add(Receiver receiver)
        {
            lock (receivers)
            {
                if (host == null)
                {
                    ServiceHost opened = new ServiceHost(new PeerListener());
                    opened.AddServiceEndpoint(typeof(IPeerMessage), PeerSettings.Binding(), Address);
                    opened.Open();
                    host = opened;
                }
                receivers.Add(receiver);
            }
        }

        public static void Remove(Receiver receiver)
        {
            lock (receivers)
            {
                if (!receivers.Remove(receiver) || receivers.Count > 0)
                    return;
                try
                {
                    host.Close();
                }
                catch (Exception)
                {
                    host.Abort();
                }
                host = null;
            }
        }

        public void PostMessage(string serviceName, string message)
        {
            Receiver[] open;
            lock (receivers)
                open = receivers.ToArray();
            foreach (Receiver receiver in open)
                receiver.OnMessage(serviceName, message);
        }
    }

    /// <summary>
    /// Receives the messages posted to this process for the caller's handler.
    /// </summary>
    public class Receiver
    {
        private NewMessageHandler onNewMessage;

        public string CreateRecvChannel(string serviceName, IntPtr userContext, NewMessageHandler onNewMessage)
        {
            this.onNewMessage = onNewMessage;
            PeerListener.Add(this);
            return PeerListener.Address + " (" + serviceName + ")";
        }

        internal void OnMessage(string serviceName, string message)
        {
            onNewMessage(serviceName, message);
        }

        public void Close()
        {
            PeerListener.Remove(this);
        }
    }

    /// <summary>
    /// Opens a channel to the peer behind a device address: the peer's listener address is the
    /// appSettings value keyed by the device address as lowercase hex.
    /// </summary>
    public class Sender
    {
        private ChannelFactory<IPeerMessage> factory;
        private IPeerMessage channel;
        private ServiceConnectedHandler onConnected;
        private CompleteHandler onComplete;

        public void Setcallback(ServiceConnectedHandler onConnected, CompleteHandler onComplete)
        {
            this.onConnected = onConnected;
            this.onComplete = onComplete;
        }

        /// <summary>
        /// Starts opening the channel and returns; the connected callback follows once it is open.
        /// </summary>
        public void CreateSendChannel(string devAddress, string serviceName)
        {
            string endPoint = PeerSettings.Get(devAddress);
            if (endPoint == null)
            {
                Trace.WriteLine("WCF_Peer_Comm: no peer address configured for " + devAddress);
                onComplete(false);
                return;
            }
            ICommunicationObject comm;
            try
            {
                factory = new ChannelFactory<IPeerMessage>(PeerSettings.Binding(), new EndpointAddress(endPoint));
                channel = factory.CreateChannel();
                comm = (ICommunicationObject)channel;
            }
            catch (Exception e)
            {
                Trace.WriteLine("WCF_Peer_Comm: no channel to " + endPoint + ": " + e.Message);
                onComplete(false);
                return;
            }
            comm.BeginOpen(delegate (IAsyncResult ar)
            {
                try
                {
                    comm.EndOpen(ar);
                }
                catch (Exception e)
                {
                    Trace.WriteLine("WCF_Peer_Comm: open " + endPoint + " failed: " + e.Message);
                    onComplete(false);
                    return;
                }
                onComplete(true);
                onConnected(endPoint);
            }, null);
        }

        public bool PostMessage(string serviceName, string message)
        {
            try
            {
                channel.PostMessage(serviceName, message);
                return true;
            }
            catch (Exception e)
            {
                Trace.WriteLine("WCF_Peer_Comm: post failed: " + e.Message);
                return false;
            }
        }

        public void Close()
        {
            if (factory == null)
                return;
            try
            {
                ((ICommunicationObject)channel).Close();
                factory.Close();
            }
            catch (Exception)
            {
                factory.Abort();
            }
        }
    }
}
