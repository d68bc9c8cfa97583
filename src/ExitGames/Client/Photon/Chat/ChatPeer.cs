/*
 * Connects a Photon chat peer and sends connect-time operations on top of PhotonPeer. One group of
 * methods picks a server address from the transport protocol and passes it to Connect with an
 * application name. Another group packs an app id, app version, region and optional
 * AuthenticationValues into a byte-keyed dictionary and sends it with OpCustom. That second group
 * depends on a connection opened by the first. A static protocol-to-port table, filled once in the
 * static constructor, feeds the address builders, and each builder throws
 * ArgumentOutOfRangeException for any protocol other than Udp, Tcp, WebSocket or WebSocketSecure.
 * The UNITY symbol defined here keeps the constructor's call to the Conditional ConfigUnitySockets
 * method.
 */
#define UNITY

namespace ExitGames.Client.Photon.Chat
{
    /// <summary>
    /// Holds no instance fields of its own. Its state is the inherited peer (listener, protocol,
    /// debug level, socket config) plus the static port table shared by every instance.
    /// </summary>
    public class ChatPeer : PhotonPeer
    {
        public const string DGDPCFLFOLN = "ns.exitgames.com";
        public const string MJGDAOGHAEL = "http://ns.exitgamescloud.com:80/photon/n";

        /// <summary>
        /// Sends operation 0x74 unreliably on channel 1, encrypted whenever the peer reports
        /// encryption as available. With null authValues the dictionary holds only the three
        /// entries for version, app id and region.
        /// </summary>
        public bool PJIFPBJCAKB(string appId, string appVersion, string region, AuthenticationValues authValues)
        {
            // Logs only when DebugOut, read as an int, is at least 1. The send below runs whatever
            // the level is.
            if ((int) base.DebugOut >= 1)
            {
                this.Listener.DebugReturn(DebugLevel.OFF, "gu");
            }
            System.Collections.Generic.Dictionary<byte, object> dictionary = new System.Collections.Generic.Dictionary<byte, object>();
            dictionary[0xe3] = appVersion;
            dictionary[0x9e] = appId;
            dictionary[130] = region;
            // Everything inside is optional. A null authValues skips both the user id and the
            // custom-auth fields, and no exception is thrown.
            if (authValues != null)
            {
                // An empty or null UserId is left out rather than sent as an empty string.
                if (!string.IsNullOrEmpty(authValues.UserId))
                {
                    dictionary[0xbc] = authValues.UserId;
                }
                // The AuthType value compared against here is the one that turns off custom-auth
                // fields for this call. Any other value sends the type as a byte.
                if ((authValues != null) && (authValues.AuthType != ((CustomAuthenticationType) 0x98)))
                {
                    dictionary[0x8f] = (byte) authValues.AuthType;
                    // A non-empty Token takes priority. When it is present, the GET parameters and
                    // POST data are not sent even if they are set.
                    if (!string.IsNullOrEmpty(authValues.Token))
                    {
                        dictionary[0xb3] = authValues.Token;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(authValues.AuthGetParameters))
                        {
                            dictionary[0xd5] = authValues.AuthGetParameters;
                        }
                        // PostData is tested only for null, so an empty but non-null value is
                        // still sent.
                        if (authValues.AuthPostData != null)
                        {
                            dictionary[11] = authValues.AuthPostData;
                        }
                    }
                }
            }
            // Returns OpCustom's result unchanged. A false value here comes from the base peer,
            // not from this method.
            return base.OpCustom(0x74, dictionary, false, 1, base.IsEncryptionAvailable);
        }

        /// <summary>
        /// Same packing rules as PJIFPBJCAKB, with different parameter keys and a different
        /// excluded AuthType value. It also sends operation 0x74 unreliably on channel 1. The log
        /// line needs a level of at least 2.
        /// </summary>
        public bool INJKPAAPLMC(string appId, string appVersion, string region, AuthenticationValues authValues)
        {
            if ((int) base.DebugOut >= 2)
            {
                this.Listener.DebugReturn((DebugLevel) 4, "TestingLevelIndex");
            }
            System.Collections.Generic.Dictionary<byte, object> dictionary = new System.Collections.Generic.Dictionary<byte, object>();
            dictionary[0x5d] = appVersion;
            dictionary[0xd7] = appId;
            dictionary[0x9f] = region;
            if (authValues != null)
            {
                if (!string.IsNullOrEmpty(authValues.UserId))
                {
                    dictionary[0xb2] = authValues.UserId;
                }
                // With a Token set, the result is three base entries, an optional user id, the
                // auth type byte and the token. For example, UserId "a" plus a Token gives six
                // entries.
                if ((authValues != null) && (authValues.AuthType != ((CustomAuthenticationType) 0x9e)))
                {
                    dictionary[0x94] = (byte) authValues.AuthType;
                    if (!string.IsNullOrEmpty(authValues.Token))
                    {
                        dictionary[0xa2] = authValues.Token;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(authValues.AuthGetParameters))
                        {
                            dictionary[0x91] = authValues.AuthGetParameters;
                        }
                        if (authValues.AuthPostData != null)
                        {
                            dictionary[0xfb] = authValues.AuthPostData;
                        }
                    }
                }
            }
            // Uses the same operation code and channel as PJIFPBJCAKB, but the parameter keys
            // differ, so the receiver sees different payloads.
            return base.OpCustom(0x74, dictionary, false, 1, base.IsEncryptionAvailable);
        }

        /// <summary>
        /// Packs the same inputs under its own key set and sends operation 0x1b unreliably on
        /// channel 0. Logging needs a level of at least 8.
        /// </summary>
        public bool PMPOPHLKENC(string appId, string appVersion, string region, AuthenticationValues authValues)
        {
            if ((int) base.DebugOut >= 8)
            {
                this.Listener.DebugReturn(DebugLevel.ALL, "F13");
            }
            System.Collections.Generic.Dictionary<byte, object> dictionary = new System.Collections.Generic.Dictionary<byte, object>();
            dictionary[0xeb] = appVersion;
            dictionary[0xf6] = appId;
            dictionary[0x57] = region;
            if (authValues != null)
            {
                if (!string.IsNullOrEmpty(authValues.UserId))
                {
                    dictionary[0x6d] = authValues.UserId;
                }
                // The custom-auth block is skipped only when AuthType equals this one cast value.
                if ((authValues != null) && (authValues.AuthType != ((CustomAuthenticationType) 0x8e)))
                {
                    dictionary[0xd7] = (byte) authValues.AuthType;
                    if (!string.IsNullOrEmpty(authValues.Token))
                    {
                        dictionary[0x3a] = authValues.Token;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(authValues.AuthGetParameters))
                        {
                            dictionary[0xca] = authValues.AuthGetParameters;
                        }
                        if (authValues.AuthPostData != null)
                        {
                            dictionary[13] = authValues.AuthPostData;
                        }
                    }
                }
            }
            // Channel 0 and unreliable delivery. Encryption follows the peer's
            // IsEncryptionAvailable at the moment of the call.
            return base.OpCustom(0x1b, dictionary, false, 0, base.IsEncryptionAvailable);
        }
        /// <summary>
        /// Same packing shape as the other operation builders, but sent reliably as operation 0x47
        /// on channel 0. The log threshold is 5.
        /// </summary>
        public bool LBEEOOKFHGJ(string appId, string appVersion, string region, AuthenticationValues authValues)
        {
            if ((int) base.DebugOut >= 5)
            {
                this.Listener.DebugReturn((DebugLevel) 4, "_Emission");
            }
            System.Collections.Generic.Dictionary<byte, object> dictionary = new System.Collections.Generic.Dictionary<byte, object>();
            dictionary[0xb5] = appVersion;
            dictionary[0x5c] = appId;
            dictionary[0x8e] = region;
            if (authValues != null)
            {
                if (!string.IsNullOrEmpty(authValues.UserId))
                {
                    dictionary[0x6a] = authValues.UserId;
                }
                if ((authValues != null) && (authValues.AuthType != ((CustomAuthenticationType) 0xef)))
                {
                    dictionary[0x12] = (byte) authValues.AuthType;
                    // Example: a Token of "t" with AuthGetParameters "x=1" sends only the token
                    // entry, because the GET parameters and POST data sit in the else branch.
                    if (!string.IsNullOrEmpty(authValues.Token))
                    {
                        dictionary[0xb2] = authValues.Token;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(authValues.AuthGetParameters))
                        {
                            dictionary[0xd5] = authValues.AuthGetParameters;
                        }
                        if (authValues.AuthPostData != null)
                        {
                            dictionary[0xa5] = authValues.AuthPostData;
                        }
                    }
                }
            }
            // Reliable delivery: the true argument asks the base peer to resend until
            // acknowledged.
            return base.OpCustom(0x47, dictionary, true, 0, base.IsEncryptionAvailable);
        }

        /// <summary>
        /// Sends operation 0xc7 unreliably on channel 0, under its own parameter keys and excluded
        /// AuthType value. The log threshold is 8.
        /// </summary>
        public bool CGHOMLIEFBM(string appId, string appVersion, string region, AuthenticationValues authValues)
        {
            if ((int) base.DebugOut >= 8)
            {
                this.Listener.DebugReturn(DebugLevel.ALL, "[url=");
            }
            System.Collections.Generic.Dictionary<byte, object> dictionary = new System.Collections.Generic.Dictionary<byte, object>();
            dictionary[0x3b] = appVersion;
            dictionary[0x46] = appId;
            dictionary[0x16] = region;
            if (authValues != null)
            {
                if (!string.IsNullOrEmpty(authValues.UserId))
                {
                    dictionary[0x70] = authValues.UserId;
                }
                // The repeated null test always passes here, since the enclosing block already
                // required a non-null authValues.
                if ((authValues != null) && (authValues.AuthType != ((CustomAuthenticationType) 0x35)))
                {
                    dictionary[0x69] = (byte) authValues.AuthType;
                    if (!string.IsNullOrEmpty(authValues.Token))
                    {
                        dictionary[0xe0] = authValues.Token;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(authValues.AuthGetParameters))
                        {
                            dictionary[0x3a] = authValues.AuthGetParameters;
                        }
                        if (authValues.AuthPostData != null)
                        {
                            dictionary[0x86] = authValues.AuthPostData;
                        }
                    }
                }
            }
            // Returns false or true exactly as OpCustom reports.
            return base.OpCustom(0xc7, dictionary, false, 0, base.IsEncryptionAvailable);
        }

        /// <summary>
        /// Connects to the address from LBEOPNACJLE (builder B) with the application name passed as
        /// Connect's second argument. When logging, it also evaluates builder D.
        /// </summary>
        public bool KKJJNMEEMBG()
        {
            if ((int) base.DebugOut >= 0)
            {
                // The log text is built only when the level check passes, so builder D runs only
                // then. For an unsupported protocol it throws before Connect.
                this.Listener.DebugReturn((DebugLevel) 8, "de" + this.CLEMNNECEKA());
            }
            // The address is built before Connect is called. An unsupported TransportProtocol
            // makes builder B throw ArgumentOutOfRangeException, and no connection attempt
            // happens.
            return this.Connect(this.LBEOPNACJLE(), "nl");
        }

        /// <summary>
        /// Sends operation 0x90 unreliably on channel 0, under its own key set. The log threshold
        /// is 3.
        /// </summary>
        public bool HALBNLLFNJD(string appId, string appVersion, string region, AuthenticationValues authValues)
        {
            if ((int) base.DebugOut >= 3)
            {
                this.Listener.DebugReturn((DebugLevel) 8, "Received RPC \"");
            }
            System.Collections.Generic.Dictionary<byte, object> dictionary = new System.Collections.Generic.Dictionary<byte, object>();
            dictionary[0x97] = appVersion;
            dictionary[130] = appId;
            dictionary[0x6a] = region;
            if (authValues != null)
            {
                if (!string.IsNullOrEmpty(authValues.UserId))
                {
                    dictionary[0xce] = authValues.UserId;
                }
                // The AuthType compared against here is the same cast value as in AGGGOAEDPMN.
                if ((authValues != null) && (authValues.AuthType != ((CustomAuthenticationType) 0xa4)))
                {
                    dictionary[0xae] = (byte) authValues.AuthType;
                    if (!string.IsNullOrEmpty(authValues.Token))
                    {
                        dictionary[0x53] = authValues.Token;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(authValues.AuthGetParameters))
                        {
                            dictionary[0x8b] = authValues.AuthGetParameters;
                        }
                        if (authValues.AuthPostData != null)
                        {
                            dictionary[0x8e] = authValues.AuthPostData;
                        }
                    }
                }
            }
            // Channel 0, unreliable delivery, and encryption when available.
            return base.OpCustom(0x90, dictionary, false, 0, base.IsEncryptionAvailable);
        }

        /// <summary>
        /// Connects to the address from OOHOMPECIMI (builder C). When logging at level 4 or higher,
        /// it adds the name-server address to the message.
        /// </summary>
        public bool ALAPEICFDMI()
        {
            if ((int) base.DebugOut >= 4)
            {
                this.Listener.DebugReturn((DebugLevel) 8, "You need to set the chat app ID in the PhotonServerSettings file in order to continue." + this.CGFGCLNALMI());
            }
            // Builder C throws for protocols outside the four handled cases, so this call can
            // raise instead of returning false.
            return this.Connect(this.OOHOMPECIMI(), " players in this room.");
        }

        /// <summary>
        /// Sends operation 230 reliably on channel 0, skipping the custom-auth fields only for
        /// CustomAuthenticationType.None. Its log threshold is 3.
        /// </summary>
        public bool GNLLFPAKBOM(string appId, string appVersion, string region, AuthenticationValues authValues)
        {
            if ((int) base.DebugOut >= 3)
            {
                this.Listener.DebugReturn(DebugLevel.INFO, "OpAuthenticate()");
            }
            System.Collections.Generic.Dictionary<byte, object> dictionary = new System.Collections.Generic.Dictionary<byte, object>();
            dictionary[220] = appVersion;
            dictionary[0xe0] = appId;
            dictionary[210] = region;
            if (authValues != null)
            {
                if (!string.IsNullOrEmpty(authValues.UserId))
                {
                    // User id goes in whenever it is non-empty, even if the auth type below is
                    // None.
                    dictionary[0xe1] = authValues.UserId;
                }
                // With CustomAuthenticationType.None no custom-auth fields are sent at all. Values set in
                // PCBBEJEBCBP, PHLANBMJIPJ or AFIHJBLCHGE are then ignored.
                if ((authValues != null) && (authValues.AuthType != CustomAuthenticationType.None))
                {
                    // The auth type travels as its numeric value cast to a byte, so renumbering
                    // CustomAuthenticationType members changes what goes on the wire.
                    dictionary[0xd9] = (byte) authValues.AuthType;
                    // Same token-first rule: the GET parameters and POST data are only considered
                    // when Token is null or empty.
                    if (!string.IsNullOrEmpty(authValues.Token))
                    {
                        dictionary[0xdd] = authValues.Token;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(authValues.AuthGetParameters))
                        {
                            dictionary[0xd8] = authValues.AuthGetParameters;
                        }
                        if (authValues.AuthPostData != null)
                        {
                            dictionary[0xd6] = authValues.AuthPostData;
                        }
                    }
                }
            }
            // Reliable delivery on channel 0, so the base peer keeps this operation ordered with
            // other reliable traffic on that channel.
            return base.OpCustom(230, dictionary, true, 0, base.IsEncryptionAvailable);
        }

        /// <summary>
        /// Sends operation 0xd3 reliably on channel 0 under its own key set. The log threshold is
        /// 8.
        /// </summary>
        public bool IBMJECOIJGA(string appId, string appVersion, string region, AuthenticationValues authValues)
        {
            if ((int) base.DebugOut >= 8)
            {
                this.Listener.DebugReturn((DebugLevel) 4, "Quechua");
            }
            System.Collections.Generic.Dictionary<byte, object> dictionary = new System.Collections.Generic.Dictionary<byte, object>();
            dictionary[0x92] = appVersion;
            dictionary[0xdd] = appId;
            dictionary[0x90] = region;
            if (authValues != null)
            {
                if (!string.IsNullOrEmpty(authValues.UserId))
                {
                    dictionary[0xb0] = authValues.UserId;
                }
                if ((authValues != null) && (authValues.AuthType != ((CustomAuthenticationType) 0xb3)))
                {
                    dictionary[0x62] = (byte) authValues.AuthType;
                    if (!string.IsNullOrEmpty(authValues.Token))
                    {
                        dictionary[0x9d] = authValues.Token;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(authValues.AuthGetParameters))
                        {
                            dictionary[0x4b] = authValues.AuthGetParameters;
                        }
                        if (authValues.AuthPostData != null)
                        {
                            dictionary[0x66] = authValues.AuthPostData;
                        }
                    }
                }
            }
            // The result is OpCustom's bool, and no retry happens here.
            return base.OpCustom(0xd3, dictionary, true, 0, base.IsEncryptionAvailable);
        }

        /// <summary>
        /// Connects to builder C's address. The log guard compares against 0.
        /// </summary>
        public bool AAKMHPILAIC()
        {
            // Any nonnegative debug level passes this check, so the message, and the
            // GetNameServerAddress call inside it, runs at every such level.
            if ((int) base.DebugOut >= 0)
            {
                this.Listener.DebugReturn((DebugLevel) 6, "Hover: " + this.CGFGCLNALMI());
            }
            return this.Connect(this.OOHOMPECIMI(), "ar-KW");
        }
        
        /// <summary>
        /// Sends operation 0x7a reliably on channel 0 under its own key set. The log threshold is
        /// 6.
        /// </summary>
        public bool EEHOMDAPIAK(string appId, string appVersion, string region, AuthenticationValues authValues)
        {
            if ((int) base.DebugOut >= 6)
            {
                this.Listener.DebugReturn(DebugLevel.WARNING, "enableFog");
            }
            System.Collections.Generic.Dictionary<byte, object> dictionary = new System.Collections.Generic.Dictionary<byte, object>();
            dictionary[0xed] = appVersion;
            dictionary[0x65] = appId;
            dictionary[0x51] = region;
            if (authValues != null)
            {
                if (!string.IsNullOrEmpty(authValues.UserId))
                {
                    dictionary[0x56] = authValues.UserId;
                }
                // This call's excluded AuthType is the cast value 90.
                if ((authValues != null) && (authValues.AuthType != ((CustomAuthenticationType) 90)))
                {
                    dictionary[0x7d] = (byte) authValues.AuthType;
                    if (!string.IsNullOrEmpty(authValues.Token))
                    {
                        dictionary[0x51] = authValues.Token;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(authValues.AuthGetParameters))
                        {
                            dictionary[0xa8] = authValues.AuthGetParameters;
                        }
                        if (authValues.AuthPostData != null)
                        {
                            dictionary[0x57] = authValues.AuthPostData;
                        }
                    }
                }
            }
            // Encryption is requested only when the base peer reports it available, so the same
            // call may go out encrypted or not.
            return base.OpCustom(0x7a, dictionary, true, 0, base.IsEncryptionAvailable);
        }

        /// <summary>
        /// Connects to the address from MKOLKGFFAJK (builder B) with "master" as the application
        /// name. Logging at level 7 or higher evaluates builder C.
        /// </summary>
        public bool CENLCIKCMED()
        {
            if ((int) base.DebugOut >= 7)
            {
                this.Listener.DebugReturn(DebugLevel.OFF, "K4" + this.OOHOMPECIMI());
            }
            return this.Connect(this.MKOLKGFFAJK(), "master");
        }

        /// <summary>
        /// Sends operation 0xaf unreliably on channel 0. Entries are added in the order version,
        /// app id, region, user id, auth type, then token or the GET and POST fields.
        /// </summary>
        public bool AGGGOAEDPMN(string appId, string appVersion, string region, AuthenticationValues authValues)
        {
            if ((int) base.DebugOut >= 7)
            {
                this.Listener.DebugReturn(DebugLevel.ERROR, "[-]");
            }
            System.Collections.Generic.Dictionary<byte, object> dictionary = new System.Collections.Generic.Dictionary<byte, object>();
            dictionary[0xf6] = appVersion;
            dictionary[0x69] = appId;
            dictionary[0x67] = region;
            if (authValues != null)
            {
                if (!string.IsNullOrEmpty(authValues.UserId))
                {
                    dictionary[0x10] = authValues.UserId;
                }
                if ((authValues != null) && (authValues.AuthType != ((CustomAuthenticationType) 0xa4)))
                {
                    dictionary[0x43] = (byte) authValues.AuthType;
                    if (!string.IsNullOrEmpty(authValues.Token))
                    {
                        dictionary[0x7b] = authValues.Token;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(authValues.AuthGetParameters))
                        {
                            dictionary[0xa1] = authValues.AuthGetParameters;
                        }
                        if (authValues.AuthPostData != null)
                        {
                            dictionary[0x10] = authValues.AuthPostData;
                        }
                    }
                }
            }
            // Unreliable delivery on channel 0.
            return base.OpCustom(0xaf, dictionary, false, 0, base.IsEncryptionAvailable);
        }

        /// <summary>
        /// Sends operation 0xb6 reliably on channel 0 under its own key set. The log threshold is
        /// 1.
        /// </summary>
        public bool OOIKDJIAPOK(string appId, string appVersion, string region, AuthenticationValues authValues)
        {
            if ((int) base.DebugOut >= 1)
            {
                this.Listener.DebugReturn(DebugLevel.ERROR, "%");
            }
            System.Collections.Generic.Dictionary<byte, object> dictionary = new System.Collections.Generic.Dictionary<byte, object>();
            dictionary[0x4a] = appVersion;
            dictionary[0x77] = appId;
            dictionary[0xec] = region;
            if (authValues != null)
            {
                if (!string.IsNullOrEmpty(authValues.UserId))
                {
                    dictionary[0x66] = authValues.UserId;
                }
                if ((authValues != null) && (authValues.AuthType != ((CustomAuthenticationType) 0x87)))
                {
                    dictionary[0x1a] = (byte) authValues.AuthType;
                    if (!string.IsNullOrEmpty(authValues.Token))
                    {
                        dictionary[0x7b] = authValues.Token;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(authValues.AuthGetParameters))
                        {
                            dictionary[0xaf] = authValues.AuthGetParameters;
                        }
                        if (authValues.AuthPostData != null)
                        {
                            dictionary[0xa0] = authValues.AuthPostData;
                        }
                    }
                }
            }
            // Returns OpCustom's bool.
            return base.OpCustom(0xb6, dictionary, true, 0, base.IsEncryptionAvailable);
        }

        /// <summary>
        /// Connects to the name-server address for the current TransportProtocol, using
        /// "NameServer" as the application name. Example: on Udp it connects to the host constant
        /// followed by ":5058".
        /// </summary>
        public bool AOMCMOGJIPB()
        {
            if ((int) base.DebugOut >= 3)
            {
                // The address is computed twice when logging, once for the message and once for
                // Connect. Both calls read the same protocol and the same static table.
                this.Listener.DebugReturn(DebugLevel.INFO, "Connecting to nameserver " + this.KFMIAOIHGIJ);
            }
            return this.Connect(this.KFMIAOIHGIJ, "NameServer");
        }
        
        /// <summary>
        /// Connects to builder B's address. At any nonnegative debug level it logs a message that
        /// includes builder C's output.
        /// </summary>
        public bool CPNIDJAHEIN()
        {
            if ((int) base.DebugOut >= 0)
            {
                this.Listener.DebugReturn(DebugLevel.ALL, "Can't use compressed functions. You need include the SharpZipLib and uncomment the define at the top of SimpleJSON" + this.KMGGGOOONJH());
            }
            return this.Connect(this.LBEOPNACJLE(), "1_RunwaySingle");
        }
        /// <summary>
        /// Connects to builder C's address. Logging at level 7 or higher evaluates builder A.
        /// </summary>
        public bool DAMKMJHOFIC()
        {
            if ((int) base.DebugOut >= 7)
            {
                this.Listener.DebugReturn(DebugLevel.ALL, "Destroy(targetPhotonView) failed, cause targetPhotonView is null." + this.BBKANMLIGMH());
            }
            return this.Connect(this.OOHOMPECIMI(), " requires ");
        }

        /// <summary>
        /// Connects to builder A's address. Logging at level 5 or higher includes the name-server
        /// address.
        /// </summary>
        public bool DEFHNMFHKED()
        {
            if ((int) base.DebugOut >= 5)
            {
                this.Listener.DebugReturn(DebugLevel.WARNING, " TimeOfRespawn: " + this.KFMIAOIHGIJ);
            }
            return this.Connect(this.BBKANMLIGMH(), "Reporter_collapse");
        }

        /// <summary>
        /// Sends operation 0x11 unreliably on channel 0 under its own key set. The log threshold is
        /// 4.
        /// </summary>
        public bool FPBJEAHNDED(string appId, string appVersion, string region, AuthenticationValues authValues)
        {
            if ((int) base.DebugOut >= 4)
            {
                this.Listener.DebugReturn(DebugLevel.INFO, " ");
            }
            System.Collections.Generic.Dictionary<byte, object> dictionary = new System.Collections.Generic.Dictionary<byte, object>();
            dictionary[0xd8] = appVersion;
            dictionary[0x49] = appId;
            dictionary[140] = region;
            if (authValues != null)
            {
                if (!string.IsNullOrEmpty(authValues.UserId))
                {
                    dictionary[0x69] = authValues.UserId;
                }
                if ((authValues != null) && (authValues.AuthType != ((CustomAuthenticationType) 0xa2)))
                {
                    dictionary[0x60] = (byte) authValues.AuthType;
                    if (!string.IsNullOrEmpty(authValues.Token))
                    {
                        dictionary[0x86] = authValues.Token;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(authValues.AuthGetParameters))
                        {
                            dictionary[0xd4] = authValues.AuthGetParameters;
                        }
                        if (authValues.AuthPostData != null)
                        {
                            dictionary[0x9b] = authValues.AuthPostData;
                        }
                    }
                }
            }
            // Channel 0, unreliable delivery.
            return base.OpCustom(0x11, dictionary, false, 0, base.IsEncryptionAvailable);
        }

        /// <summary>
        /// True only when the base peer's UsedProtocol is WebSocketSecure. It gives the same result
        /// as the CHEELNGEAIG property.
        /// </summary>
        internal virtual bool GNANLHGHINE()
        {
            return (base.UsedProtocol == ConnectionProtocol.WebSocketSecure);
        }

        /// <summary>
        /// Property form of the WebSocketSecure test. Derived classes can override it independently
        /// of GNANLHGHINE.
        /// </summary>
        internal virtual bool CHEELNGEAIG
        {
            get
            {
                return (base.UsedProtocol == ConnectionProtocol.WebSocketSecure);
            }
        }

        /// <summary>
        /// Connects to builder C's address. Logging at level 8 or higher evaluates builder A.
        /// </summary>
        public bool IJDJHJBHOMA()
        {
            if ((int) base.DebugOut >= 8)
            {
                this.Listener.DebugReturn((DebugLevel) 6, "420" + this.BBKANMLIGMH());
            }
            return this.Connect(this.OOHOMPECIMI(), "Concrete");
        }

        /// <summary>
        /// Compares UsedProtocol with the enum value 8 cast directly. BAABCMHLEIH performs the same
        /// comparison.
        /// </summary>
        internal virtual bool GEJOMNMOKGK()
        {
            return (base.UsedProtocol == (ConnectionProtocol) 8);
        }

        /// <summary>
        /// Connects to builder B's address via MKOLKGFFAJK. Logging at level 2 or higher evaluates
        /// builder D.
        /// </summary>
        public bool NBMKKNOHEBL()
        {
            if ((int) base.DebugOut >= 2)
            {
                this.Listener.DebugReturn((DebugLevel) 6, "ar-YE" + this.CLEMNNECEKA());
            }
            return this.Connect(this.MKOLKGFFAJK(), "//");
        }

        /// <summary>
        /// Compares UsedProtocol with the cast value 7. FCOKIPJDJKK performs the same test.
        /// </summary>
        internal virtual bool PNNANFNKGOE()
        {
            return (base.UsedProtocol == (ConnectionProtocol) 7);
        }

        /// <summary>
        /// Connects to builder A's address. At any nonnegative level it logs with the name-server
        /// address appended.
        /// </summary>
        public bool NMIFMDMGPDF()
        {
            if ((int) base.DebugOut >= 0)
            {
                this.Listener.DebugReturn((DebugLevel) 7, "Room: '{0}' {1},{2} {4}/{3} players." + this.KFMIAOIHGIJ);
            }
            return this.Connect(this.BBKANMLIGMH(), "Can't authenticate on front end server. Authentication Values are not set");
        }

        /// <summary>
        /// Same comparison as GEJOMNMOKGK.
        /// </summary>
        internal virtual bool BAABCMHLEIH()
        {
            return (base.UsedProtocol == (ConnectionProtocol) 8);
        }

        /// <summary>
        /// Connects to the name-server address, like AOMCMOGJIPB, but passes a different
        /// application name to Connect.
        /// </summary>
        public bool NBLAPNDAGMH()
        {
            if ((int) base.DebugOut >= 1)
            {
                this.Listener.DebugReturn((DebugLevel) 8, "Looking For Game/Group" + this.CGFGCLNALMI());
            }
            return this.Connect(this.KFMIAOIHGIJ, "4");
        }

        /// <summary>
        /// Same comparison as PNNANFNKGOE.
        /// </summary>
        internal virtual bool FCOKIPJDJKK()
        {
            return (base.UsedProtocol == (ConnectionProtocol) 7);
        }

        /// <summary>
        /// Compares UsedProtocol with the cast value 2.
        /// </summary>
        internal virtual bool KDCMOBMKHCK()
        {
            return (base.UsedProtocol == (ConnectionProtocol) 2);
        }

        /// <summary>
        /// Connects to the name-server address. Logging at level 7 or higher evaluates builder A.
        /// </summary>
        public bool HHFGJMHLPEK()
        {
            if ((int) base.DebugOut >= 7)
            {
                this.Listener.DebugReturn((DebugLevel) 6, "Malformed RPC; this should never occur. Content: " + this.BBKANMLIGMH());
            }
            return this.Connect(this.KFMIAOIHGIJ, "Robot Kyle Mecanim");
        }

        /// <summary>
        /// Connects to builder B's address via LHBOPODKBNG. At any nonnegative level it logs with
        /// builder D's output appended.
        /// </summary>
        public bool PKPGGDCIFIF()
        {
            if ((int) base.DebugOut >= 0)
            {
                this.Listener.DebugReturn((DebugLevel) 4, "OnTurnCompleted: " + this.CLEMNNECEKA());
            }
            return this.Connect(this.LHBOPODKBNG(), "   ");
        }

        /// <summary>
        /// Compares UsedProtocol with the cast value 3.
        /// </summary>
        internal virtual bool NFHJIGHAMPE()
        {
            return (base.UsedProtocol == (ConnectionProtocol) 3);
        }

        /// <summary>
        /// True only when UsedProtocol is Tcp.
        /// </summary>
        internal virtual bool LOBCIPAHKDE()
        {
            return (base.UsedProtocol == ConnectionProtocol.Tcp);
        }

        /// <summary>
        /// Connects to builder B's address. Logging at level 3 or higher evaluates builder B once
        /// more.
        /// </summary>
        public bool NFCJHHJGBEE()
        {
            if ((int) base.DebugOut >= 3)
            {
                this.Listener.DebugReturn((DebugLevel) 8, "_LerpAmount" + this.LHBOPODKBNG());
            }
            return this.Connect(this.LBEOPNACJLE(), "Demo2DJumpAndRunWithPhysics-Scene");
        }

        private string GetNameServerAddress()
        {
            int num = 0;
            // TryGetValue writes 0 to num on a miss. That cannot reach a return, because every
            // protocol handled in the switch has a port in the static table.
            ProtocolToNameServerPort.TryGetValue(base.TransportProtocol, out num);
            switch (base.TransportProtocol)
            {
                case ConnectionProtocol.Udp:
                case ConnectionProtocol.Tcp:
                    return string.Format("{0}:{1}", DGDPCFLFOLN, num);

                case ConnectionProtocol.WebSocket:
                    return string.Format("ws://{0}:{1}", DGDPCFLFOLN, num);

                case ConnectionProtocol.WebSocketSecure:
                    return string.Format("wss://{0}:{1}", DGDPCFLFOLN, num);
            }
            // Any other protocol throws here, so callers that pass the result to Connect fail
            // before connecting.
            throw new System.ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Public wrapper for builder A. It shares that builder's protocol switch and its
        /// exception.
        /// </summary>
        public string BBKANMLIGMH()
        {
            return this.BuildProtocolStringA();
        }

        /// <summary>
        /// Sends operation 0xca reliably on channel 1 under its own key set. The log threshold is
        /// 8.
        /// </summary>
        public bool PDJIIAAOHFP(string appId, string appVersion, string region, AuthenticationValues authValues)
        {
            if ((int) base.DebugOut >= 8)
            {
                this.Listener.DebugReturn((DebugLevel) 6, "<Color=Red><b>Missing</b></Color> PlayMakerManager target for PlayerUI.SetTarget.");
            }
            System.Collections.Generic.Dictionary<byte, object> dictionary = new System.Collections.Generic.Dictionary<byte, object>();
            dictionary[0x5d] = appVersion;
            dictionary[0x16] = appId;
            dictionary[0xa1] = region;
            if (authValues != null)
            {
                if (!string.IsNullOrEmpty(authValues.UserId))
                {
                    dictionary[0xd4] = authValues.UserId;
                }
                if ((authValues != null) && (authValues.AuthType != ((CustomAuthenticationType) 0x6b)))
                {
                    dictionary[0xf4] = (byte) authValues.AuthType;
                    if (!string.IsNullOrEmpty(authValues.Token))
                    {
                        dictionary[0x75] = authValues.Token;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(authValues.AuthGetParameters))
                        {
                            dictionary[0x27] = authValues.AuthGetParameters;
                        }
                        if (authValues.AuthPostData != null)
                        {
                            dictionary[0xa3] = authValues.AuthPostData;
                        }
                    }
                }
            }
            // Channel 1 and reliable delivery, with encryption when available.
            return base.OpCustom(0xca, dictionary, true, 1, base.IsEncryptionAvailable);
        }

        /// <summary>
        /// Because of Conditional("UNITY"), the constructor's call is kept only when UNITY is
        /// defined, which the define at the top of this file does.
        /// </summary>
        [System.Diagnostics.Conditional("UNITY")]
        private void ConfigUnitySockets()
        {
            // Passing false makes Type.GetType return null instead of throwing when the type or
            // assembly is absent.
            System.Type type = System.Type.GetType("ExitGames.Client.Photon.SocketWebTcp, Assembly-CSharp", false);
            if (type == null)
            {
                // The second lookup runs only when the first assembly did not provide the type, so
                // the first assembly wins if both do.
                type = System.Type.GetType("ExitGames.Client.Photon.SocketWebTcp, Assembly-CSharp-firstpass", false);
            }
            // If neither lookup finds the type, the socket configuration is left as the base peer
            // set it.
            if (type != null)
            {
                // One type serves both WebSocket protocols. The secure variant is not given a
                // separate implementation.
                this.SocketImplementationConfig[ConnectionProtocol.WebSocket] = type;
                this.SocketImplementationConfig[ConnectionProtocol.WebSocketSecure] = type;
            }
        }
        
        /// <summary>
        /// Port per transport protocol. It is static and read-only, filled once, and read by every
        /// address builder.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<ConnectionProtocol, int> ProtocolToNameServerPort;

        /// <summary>
        /// Runs once before first use of the class. It fills ports for exactly the four protocols
        /// the builders handle.
        /// </summary>
        static ChatPeer()
        {
            ProtocolToNameServerPort = new System.Collections.Generic.Dictionary<ConnectionProtocol, int>();
            ProtocolToNameServerPort[ConnectionProtocol.Udp] = 5058;
            ProtocolToNameServerPort[ConnectionProtocol.Tcp] = 4533;
            ProtocolToNameServerPort[ConnectionProtocol.WebSocket] = 9093;
            ProtocolToNameServerPort[ConnectionProtocol.WebSocketSecure] = 19093;
        }
        
        /// <summary>
        /// Public wrapper for builder C.
        /// </summary>
        public string KMGGGOOONJH()
        {
            return this.BuildProtocolStringC();
        }
        
        /// <summary>
        /// Base construction runs first in C#. ConfigUnitySockets then replaces the WebSocket
        /// socket types when it finds the type it looks for.
        /// </summary>
        public ChatPeer(IPhotonPeerListener listener, ConnectionProtocol protocol) : base(listener, protocol)
        {
            this.ConfigUnitySockets();
        }

        /// <summary>
        /// Public wrapper for builder B, which MKOLKGFFAJK and LHBOPODKBNG also return.
        /// </summary>
        public string LBEOPNACJLE()
        {
            return this.BuildProtocolStringB();
        }

        /// <summary>
        /// Picks one fixed string per protocol group (Udp and Tcp share one) through string.Format.
        /// Unhandled protocols throw ArgumentOutOfRangeException.
        /// </summary>
        private string BuildProtocolStringA()
        {
            int num = 0;
            // The port lookup mirrors GetNameServerAddress. The looked-up value goes to
            // string.Format as its last argument.
            ProtocolToNameServerPort.TryGetValue(base.TransportProtocol, out num);
            switch (base.TransportProtocol)
            {
                case ConnectionProtocol.Udp:
                case ConnectionProtocol.Tcp:
                    return string.Format("TUTORIAL/_TUT_L10_2", "\n", num);

                case ConnectionProtocol.WebSocket:
                    return string.Format("Spanish/Peru", "MAIPGHDJCCB", num);

                case ConnectionProtocol.WebSocketSecure:
                    return string.Format(" is Master Client now.", "KI_Torpedo", num);
            }
            throw new System.ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Same switch shape as builder A with its own strings. Its result is the address for
        /// several Connect calls.
        /// </summary>
        private string BuildProtocolStringB()
        {
            int num = 0;
            ProtocolToNameServerPort.TryGetValue(base.TransportProtocol, out num);
            switch (base.TransportProtocol)
            {
                case ConnectionProtocol.Udp:
                case ConnectionProtocol.Tcp:
                    return string.Format("anonymous", "Failed to Instantiate prefab:", num);

                case ConnectionProtocol.WebSocket:
                    return string.Format(" on a parent object in order to work", " Remote called.", num);

                case ConnectionProtocol.WebSocketSecure:
                    return string.Format("Ultra Quality Water not recommended on this device", "scene ", num);
            }
            throw new System.ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Public wrapper for the name-server address. The KFMIAOIHGIJ property returns the same
        /// value.
        /// </summary>
        public string CGFGCLNALMI()
        {
            return this.GetNameServerAddress();
        }

        /// <summary>
        /// Public wrapper for builder D.
        /// </summary>
        public string CLEMNNECEKA()
        {
            return this.BuildProtocolStringD();
        }
        /// <summary>
        /// Same protocol switch and exception as the other builders, returning its own fixed
        /// strings.
        /// </summary>
        private string BuildProtocolStringD()
        {
            // The initial 1 does not survive a failed lookup, because TryGetValue always assigns
            // its out argument, setting 0 on a miss.
            int num = 1;
            ProtocolToNameServerPort.TryGetValue(base.TransportProtocol, out num);
            switch (base.TransportProtocol)
            {
                case ConnectionProtocol.Udp:
                case ConnectionProtocol.Tcp:
                    return string.Format("Chunk size changing", " scene: ", num);

                case ConnectionProtocol.WebSocket:
                    return string.Format("The ad failed to be shown.", "Authentication failed: '{0}' Code: {1}", num);

                case ConnectionProtocol.WebSocketSecure:
                    return string.Format("UnderWaterExplosionEffect", "Italian/Italy", num);
            }
            throw new System.ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Read-only property form of the name-server address. It recomputes on each read from the
        /// current TransportProtocol.
        /// </summary>
        public string KFMIAOIHGIJ
        {
            get
            {
                return this.GetNameServerAddress();
            }
        }
        /// <summary>
        /// Returns builder B's result, the same value as LBEOPNACJLE and LHBOPODKBNG.
        /// </summary>
        public string MKOLKGFFAJK()
        {
            return this.BuildProtocolStringB();
        }
        /// <summary>
        /// Another entry point to builder B.
        /// </summary>
        public string LHBOPODKBNG()
        {
            return this.BuildProtocolStringB();
        }
        /// <summary>
        /// Builder C: same switch layout, throws for unhandled protocols, and its lookup also
        /// starts num at 1.
        /// </summary>
        private string BuildProtocolStringC()
        {
            int num = 1;
            ProtocolToNameServerPort.TryGetValue(base.TransportProtocol, out num);
            switch (base.TransportProtocol)
            {
                case ConnectionProtocol.Udp:
                case ConnectionProtocol.Tcp:
                    return string.Format("Wood", "TUTORIAL/_TUT_L10_1", num);

                case ConnectionProtocol.WebSocket:
                    return string.Format("Done Google Sync: source was up-to-date", "passing objects", num);

                case ConnectionProtocol.WebSocketSecure:
                    return string.Format("Not requesting ownership. Already mine.", "OnDragEnd", num);
            }
            throw new System.ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Public wrapper for builder C, used as the address by several Connect-based methods.
        /// </summary>
        public string OOHOMPECIMI()
        {
            return this.BuildProtocolStringC();
        }
    }
}
