/*
 * Stores an ordered list of child JSON nodes and exposes it through the JSONNode indexers, many
 * equivalent add, get, set and remove methods, enumerators, binary serialization and several text
 * builders. Every add-style method ignores its key and appends to m_List, so string keys have no
 * effect on an array, and string lookups return a new JSONLazyCreator rather than a stored node.
 * Integer access handles out-of-range positions the same way throughout: reads return a
 * JSONLazyCreator, writes append, and index removals return null. The text builders walk m_List in
 * order and call each child's ToString, passing a longer prefix in the indented forms.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace I2.Loc.SimpleJSON
{
    public class JSONArray : JSONNode, IEnumerable 
    {
        /// <summary>
        /// Holds every child; its order is the order used by indexing, enumeration, serialization
        /// and text output. It is created at declaration, so a new instance starts with an empty,
        /// non-null list.
        /// </summary>
        private List<JSONNode> m_List = new List<JSONNode>();

        public JSONArray()
        {
        }

        /// <summary>
        /// aKey is ignored and the item goes at the end; null and duplicate nodes are stored as
        /// given.
        /// </summary>
        public virtual void AddEntry(string aKey, JSONNode aItem)
        {
            m_List.Add(aItem);
        }

        /// <summary>
        /// The separator check tests the running string, which starts as a five-character seed, so
        /// it passes on every iteration and a separator precedes each node, including the first. An
        /// empty list yields just the seed followed by the suffix.
        /// </summary>
        public virtual string BuildFlashText()
        {
            string result = "Flash";
            foreach(JSONNode node in m_List)
            {
                if (result.Length > 0)
                    result += "Expected protocol set to UDP, due to encryption mode DatagramEncryption. Changing protocol in PhotonServerSettings from: ";
                result += node.ToString();
            }
            return result + "Diffuse_chunks";
        }

        /// <summary>
        /// Same pattern with a threshold of 3; the seed is already longer, so every node, including
        /// the first, gets the separator.
        /// </summary>
        public virtual string BuildMessagesText()
        {
            string result = "Messages (shift+tab)";
            foreach(JSONNode node in m_List)
            {
                if (result.Length > 3)
                    result += "en-AU";
                result += node.ToString();
            }
            return result + "red";
        }

        /// <summary>
        /// For each node it appends the separator, a fixed string, aPrefix and a second fixed
        /// string, then the node rendered with aPrefix plus "...", so nested children see the
        /// longer prefix. aPrefix also appears in the suffix.
        /// </summary>
        public virtual string BuildDemoText(string aPrefix)
        {
            string result = "System.Single";
            foreach(JSONNode node in m_List)
            {
                if (result.Length > 5)
                    result += "zh-HK";
                result = result + "Mecanim Demo" + aPrefix + "Please assign a camera to the ThirdPersonCamera script.";
                result += node.ToString(aPrefix + "...");
            }
            return result + "ConvoyAmbush" + aPrefix + "Back to input";
        }

        /// <summary>
        /// Same structure as BuildDemoText, but each child's prefix is extended with "qu" and the
        /// separator threshold is 4.
        /// </summary>
        public virtual string BuildForestText(string aPrefix)
        {
            string result = "Spanish/Venezuela";
            foreach(JSONNode node in m_List)
            {
                if (result.Length > 4)
                    result += "GC4000";
                result = result + ";" + aPrefix + "One of trees in forest options is null!";
                result += node.ToString(aPrefix + "qu");
            }
            return result + "PunBasics-Launcher" + aPrefix + " > ";
        }

        /// <summary>
        /// The 26-character seed exceeds the threshold of 1, so "%" is placed before every node.
        /// </summary>
        public virtual string BuildWaitingText()
        {
            string result = "Waiting for another player";
            foreach(JSONNode node in m_List)
            {
                if (result.Length > 1)
                    result += "%";
                result += node.ToString();
            }
            return result + "Smoke Explosion";
        }

        /// <summary>
        /// A threshold of 0 with a three-character seed means the long separator precedes every
        /// node.
        /// </summary>
        public virtual string BuildWoodText()
        {
            string result = "---";
            foreach(JSONNode node in m_List)
            {
                if (result.Length > 0)
                    result += "Instructions: {0} 1) Open the Advanced PlayerPrefs Window and dock it somewhere. {0} 2) Change the values in the scene using the gui widgets. {0} 3) Go back to the Advanced PlayerPrefs Window and click the refresh button. ";
                result += node.ToString();
            }
            return result + "Wood";
        }

        /// <summary>
        /// Worked case: the seed "Sound" has 5 characters, under the threshold of 7, so the first
        /// node gets no separator; later nodes get one once the accumulated text exceeds 7
        /// characters.
        /// </summary>
        public virtual string BuildSoundText()
        {
            string result = "Sound";
            foreach(JSONNode node in m_List)
            {
                if (result.Length > 7)
                    result += "show or hide warnings";
                result += node.ToString();
            }
            return result + "Reporter_showScene";
        }

        /// <summary>
        /// The seed "'." is 2 characters, so the first node gets no separator; that iteration
        /// appends the "&amp;url=" and "OpCreateRoom()" pieces, so the text exceeds 5 characters
        /// and every later node gets "Horizontal" before it.
        /// </summary>
        public virtual string BuildRoomText(string aPrefix)
        {
            string result = "'.";
            foreach(JSONNode node in m_List)
            {
                if (result.Length > 5)
                    result += "Horizontal";
                result = result + "&url=" + aPrefix + "OpCreateRoom()";
                result += node.ToString(aPrefix + "EscortPath");
            }
            return result + ":" + aPrefix + "SetupEncryption() got called. ";
        }

        /// <summary>
        /// The seed is far longer than 6 characters, so "t" precedes every node, and each child is
        /// rendered with aPrefix extended by a fixed message.
        /// </summary>
        public virtual string BuildTeamText(string aPrefix)
        {
            string result = "\" marked with the [PunRPC](C#) or @PunRPC(JS) property! Args: ";
            foreach(JSONNode node in m_List)
            {
                if (result.Length > 6)
                    result += "t";
                result = result + "Team: " + aPrefix + "Spanish/Peru";
                result += node.ToString(aPrefix + "OpGetGameList not sent. Lobby cannot be null.");
            }
            return result + "DeckGunPool" + aPrefix + "lv";
        }

        /// <summary>
        /// With a threshold of 0, the separator precedes every node.
        /// </summary>
        public virtual string BuildReporterText()
        {
            string result = "Reporter_show";
            foreach(JSONNode node in m_List)
            {
                if (result.Length > 0)
                    result += "WFX_MF FPS";
                result += node.ToString();
            }
            return result + "Invisible";
        }

        /// <summary>
        /// "SGX 543MP4" is 10 characters, over the threshold of 8, so the format-string separator
        /// is appended before every node.
        /// </summary>
        public virtual string BuildWaterText(string aPrefix)
        {
            string result = "SGX 543MP4";
            foreach(JSONNode node in m_List)
            {
                if (result.Length > 8)
                    result += "OnStatusChanged: {0} current State: {1}";
                result = result + " x " + aPrefix + "CycleRemoteHandCoroutine";
                result += node.ToString(aPrefix + "Search for logs");
            }
            return result + "Move: W, S, A, D \n To change water press: \n 'L' for single textured \n 'M' for double textured \n 'H' for triple textured \n 'J' for mobile (no underwater support)" + aPrefix + "MAIPGHDJCCB";
        }

        /// <summary>
        /// Counts stored entries, including any null ones.
        /// </summary>
        public override int Count {
            get {
                return m_List.Count;
            }
        }

        /// <summary>
        /// Reads outside 0..Count-1 return a fresh JSONLazyCreator bound to this array instead of
        /// throwing. Writes outside that range append rather than storing at the index: with 2
        /// items, both this[5] = x and this[-1] = x place x at index 2.
        /// </summary>
        public override JSONNode this[int aIndex]
        {
            get {
                if (aIndex < 0 || aIndex >= m_List.Count)
                    return new JSONLazyCreator(this);
                return m_List[aIndex];
            }
            set {
                if (aIndex < 0 || aIndex >= m_List.Count)
                    m_List.Add(value);
                else
                    m_List[aIndex] = value;
            }
        }

        /// <summary>
        /// The getter returns a new JSONLazyCreator on every call, and the setter appends value
        /// without using aKey.
        /// </summary>
        public override JSONNode this[string aKey]
        {
            get {
                return new JSONLazyCreator(this);
            }
            set {
                m_List.Add(value);
            }
        }

        /// <summary>
        /// List.Remove drops only the first element the list considers equal; the argument is
        /// returned whether or not anything was removed.
        /// </summary>
        public override JSONNode Remove(JSONNode aNode)
        {
            m_List.Remove(aNode);
            return aNode;
        }

        /// <summary>
        /// PushItem, AddItem, AppendItem, AddValue and InsertItem all just append aItem and ignore
        /// aKey.
        /// </summary>
        public virtual void PushItem(string aKey, JSONNode aItem)
        {
            m_List.Add(aItem);
        }

        public virtual void AddItem(string aKey, JSONNode aItem)
        {
            m_List.Add(aItem);
        }

        public virtual void AppendItem(string aKey, JSONNode aItem)
        {
            m_List.Add(aItem);
        }

        /// <summary>
        /// Returns the same value as Count; GetLength and GetSize do the same.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public virtual int GetCount()
        {
            return m_List.Count;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public virtual int GetLength()
        {
            return m_List.Count;
        }

        /// <summary>
        /// Returns null for a negative or too-large index instead of throwing; otherwise it removes
        /// the element, shifting later items down by one, and returns it. TakeAt and Remove(int)
        /// follow the same steps.
        /// </summary>
        public virtual JSONNode RemoveAt(int aIndex)
        {
            if (aIndex < 0 || aIndex >= m_List.Count)
                return null;
            JSONNode removed = m_List[aIndex];
            m_List.RemoveAt(aIndex);
            return removed;
        }

        public virtual void AddValue(string aKey, JSONNode aItem)
        {
            m_List.Add(aItem);
        }

        public virtual JSONNode TakeAt(int aIndex)
        {
            if (aIndex < 0 || aIndex >= m_List.Count)
                return null;
            JSONNode removed = m_List[aIndex];
            m_List.RemoveAt(aIndex);
            return removed;
        }

        /// <summary>
        /// Matches the integer indexer's getter, including the JSONLazyCreator result for an
        /// out-of-range index.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public virtual JSONNode GetAt(int aIndex)
        {
            if (aIndex < 0 || aIndex >= m_List.Count)
                return new JSONLazyCreator(this);
            return m_List[aIndex];
        }

        [System.Runtime.CompilerServices.SpecialName]
        public virtual JSONNode GetByName(string aKey)
        {
            return new JSONLazyCreator(this);
        }

        /// <summary>
        /// aKey plays no part; this always appends.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public virtual void SetByKey(string aKey, JSONNode aItem)
        {
            m_List.Add(aItem);
        }

        /// <summary>
        /// Deferred iterator over m_List; changing the list while it is being enumerated makes
        /// List's enumerator throw InvalidOperationException.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public virtual IEnumerable<JSONNode> GetChildNodes()
        {
            foreach(JSONNode node in m_List)
                yield return node;
        }

        public override void Add(string aKey, JSONNode aItem)
        {
            m_List.Add(aItem);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public virtual JSONNode GetByKey(string aKey)
        {
            return new JSONLazyCreator(this);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public virtual int GetSize()
        {
            return m_List.Count;
        }

        /// <summary>
        /// SetAt and SetAtIndex repeat the indexer setter: an in-range index replaces the entry,
        /// and any other index appends.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public virtual void SetAt(int aIndex, JSONNode aItem)
        {
            if (aIndex < 0 || aIndex >= m_List.Count)
                m_List.Add(aItem);
            else
                m_List[aIndex] = aItem;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public virtual void SetAtIndex(int aIndex, JSONNode aItem)
        {
            if (aIndex < 0 || aIndex >= m_List.Count)
                m_List.Add(aItem);
            else
                m_List[aIndex] = aItem;
        }

        /// <summary>
        /// Despite its name, there is no position argument; the item is appended at the end.
        /// </summary>
        public virtual void InsertItem(string aKey, JSONNode aItem)
        {
            m_List.Add(aItem);
        }

        /// <summary>
        /// Lets foreach walk the children in index order; the three enumerator methods below each
        /// return a new enumerator from here.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            foreach(JSONNode node in m_List)
                yield return node;
        }

        public IEnumerator GetValueEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator GetNodeEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator GetItemEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Evaluated lazily, so the nodes are read from m_List only as the caller iterates.
        /// </summary>
        public override IEnumerable<JSONNode> Children
        {
            get {
                foreach(JSONNode node in m_List)
                    yield return node;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public virtual IEnumerable<JSONNode> GetChildren()
        {
            foreach(JSONNode node in m_List)
                yield return node;
        }

        /// <summary>
        /// Writes a one-byte tag of 1, then the count as a four-byte Int32, then each child's own
        /// Serialize output in index order, so a reader must take the count before it reads the
        /// children.
        /// </summary>
        public override void Serialize(BinaryWriter aWriter)
        {
            aWriter.Write((byte)1);
            aWriter.Write(m_List.Count);
            int index;
            for (index = 0; index < m_List.Count; index++)
            {
                m_List[index].Serialize(aWriter);
            }
        }

        /// <summary>
        /// "[ " is 2 characters, so the &gt;2 check skips the comma only for the first node.
        /// Children rendering as 1 and 2 produce "[ 1, 2 ]", and an empty array produces "[  ]".
        /// </summary>
        public override string ToString()
        {
            string result = "[ ";
            foreach(JSONNode node in m_List)
            {
                if (result.Length > 2)
                    result += ", ";
                result += node.ToString();
            }
            return result + " ]";
        }

        /// <summary>
        /// Each node goes on its own line, indented by aPrefix plus three spaces, and that longer
        /// prefix is passed down so each level of nesting adds three spaces. Trace with an empty
        /// prefix and children 1 and 2: "[ \n   1, \n   2\n]".
        /// </summary>
        public override string ToString(string aPrefix)
        {
            string result = "[ ";
            foreach(JSONNode node in m_List)
            {
                if (result.Length > 3)
                    result += ", ";
                result = result + "\n" + aPrefix + "   ";
                result += node.ToString(aPrefix + "   ");
            }
            return result + "\n" + aPrefix + "]";
        }

        /// <summary>
        /// Behaves like Remove(JSONNode): removes the first equal entry and returns aNode either
        /// way.
        /// </summary>
        public override JSONNode RemoveChild(JSONNode aNode)
        {
            m_List.Remove(aNode);
            return aNode;
        }

        /// <summary>
        /// Index removal; out-of-range input returns null instead of throwing.
        /// </summary>
        public override JSONNode Remove(int aIndex)
        {
            if (aIndex < 0 || aIndex >= m_List.Count)
                return null;
            JSONNode removed = m_List[aIndex];
            m_List.RemoveAt(aIndex);
            return removed;
        }
    }
}
