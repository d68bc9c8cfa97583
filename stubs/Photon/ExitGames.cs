// Stand-in for Photon's client library (not a rebuild): ExitGames.Client.Photon peer types. There is no
// socket: a peer never connects, so operations are refused as on a disconnected peer.
using System;
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object>
    {
        public new object this[object key]
        {
            get => TryGetValue(key, out object v) ? v : null;
            set => base[key] = value;
        }
    }

    public enum ConnectionProtocol : byte { Udp = 0, Tcp = 1, WebSocket = 4, WebSocketSecure = 5 }

    public enum DebugLevel : byte { OFF = 0, ERROR = 1, WARNING = 2, INFO = 3, ALL = 5 }

    public interface IPhotonPeerListener
    {
        void DebugReturn(DebugLevel level, string message);
    }

    public class OperationResponse { }

    public class PhotonPeer
    {
        public PhotonPeer(IPhotonPeerListener listener, ConnectionProtocol protocolType)
        {
            Listener = listener;
            TransportProtocol = protocolType;
        }

        public IPhotonPeerListener Listener { get; protected set; }
        public DebugLevel DebugOut { get; set; } = DebugLevel.ERROR;
        public ConnectionProtocol TransportProtocol { get; set; }
        public ConnectionProtocol UsedProtocol => TransportProtocol;
        /// <summary>
        /// This is fixed at false here. Photon's peer reports true once an encryption key exchange
        /// with the server has finished.
        /// </summary>
        public bool IsEncryptionAvailable => false;
        public Dictionary<ConnectionProtocol, Type> SocketImplementationConfig { get; } = new Dictionary<ConnectionProtocol, Type>();

        public virtual bool Connect(string serverAddress, string applicationName)
        {
            Report("Connect() to " + serverAddress + " failed: no server runs in this process.");
            return false;
        }

        public virtual bool OpCustom(byte customOpCode, Dictionary<byte, object> customOpParameters, bool sendReliable, byte channelId, bool encrypt)
        {
            Report("Cannot send op: " + customOpCode + " Not connected. PeerState: Disconnected");
            return false;
        }

        void Report(string message)
        {
            if (DebugOut >= DebugLevel.ERROR) Listener?.DebugReturn(DebugLevel.ERROR, message);
        }
    }
}
