/*
 * Holds one JSON scalar as raw text in m_Data and offers several ways to render or store it. Text
 * comes in through the string constructor, the Value setter or plain setter methods. The int,
 * float, double and bool constructors go through inherited As* members instead. ToString and its
 * prefix overload give the quoted, escaped form, while a group of other string methods put the
 * escaped text between two fixed literals. Serialize and its sibling writers test int, float,
 * double and bool in turn, write a one-byte tag followed by the first value whose conversion
 * reproduces the text exactly, and otherwise write the raw string.
 */
using System.Linq;

namespace I2.Loc.SimpleJSON
{
	/// <summary>
	/// Represenation of a string value in the JSON file
	/// </summary>
	public class JSONData : JSONNode
	{
		/// <summary>
		/// Gets or sets the raw, unquoted text directly, with no escaping or conversion on either
		/// side, so the serializers below re-test whatever was last assigned.
		/// </summary>
		public override string Value
		{
			get
			{
				return m_Data;
			}
			set
			{
				m_Data = value;
			}
		}

		/// <summary>
		/// The node's only state: every getter, setter, renderer and serializer in this class reads
		/// or replaces this one string.
		/// </summary>
		string m_Data;

		/// <summary>
		/// Stores the argument unchanged, whether it is empty, null or text that looks numeric.
		/// </summary>
		public JSONData(string value)
		{
			m_Data = value;
		}

		/// <summary>
		/// Unlike the string constructor, this one never sets m_Data directly. It goes through the
		/// inherited AsInt member, so the stored text is whatever that member produces from
		/// the int.
		/// </summary>
		public JSONData(int value)
		{
			AsInt = value;
		}

		/// <summary>
		/// Goes through the inherited AsFloat member, so the stored text depends on that
		/// member's float handling, not on this class.
		/// </summary>
		public JSONData(float value)
		{
			AsFloat = value;
		}

		/// <summary>
		/// Goes through the inherited AsDouble member, so the stored text depends on that
		/// member's double handling, not on this class.
		/// </summary>
		public JSONData(double value)
		{
			AsDouble = value;
		}

		/// <summary>
		/// Goes through the inherited AsBool member, so the stored text depends on that
		/// member's bool handling, not on this class.
		/// </summary>
		public JSONData(bool value)
		{
			AsBool = value;
		}

		/// <summary>
		/// Escapes the stored text with JSONNode.Escape and places it between two fixed literals;
		/// unlike ToString, it adds no double quotes.
		/// </summary>
		public virtual string NFDFNDALJMP()
		{
			return "]" + JSONNode.Escape(m_Data) + "Reporter_currentView";
		}

		public virtual string CBPJPNEPJHG()
		{
			return "AskForPickupItemSpawnTimes" + JSONNode.Escape(m_Data) + "No Saved Games Found";
		}

		/// <summary>
		/// Builds its result the same way as the method above: one literal, then the escaped text,
		/// then a second literal.
		/// </summary>
		public virtual string PELPELDGOEC(string prefix)
		{
			return "Chat" + JSONNode.Escape(m_Data) + "ns";
		}

		public virtual string DDCLENBFDOC()
		{
			return "Received your UserID from server. Updating local value to: {0}" + JSONNode.Escape(m_Data) + "/StreamingAssets/";
		}

		public virtual string JCLEFAPBFOP(string prefix)
		{
			return "DemoRPGMovement-Scene" + JSONNode.Escape(m_Data) + "])";
		}

		public virtual string DCBEAJDNCBJ(string prefix)
		{
			return "MAIPGHDJCCB" + JSONNode.Escape(m_Data) + "OpJoinLobby()";
		}

		public virtual string LGDEDFKNJKC(string prefix)
		{
			return "DemoMecanim-Scene" + JSONNode.Escape(m_Data) + "PHJOBJKFMGG";
		}

		public virtual string GFIFAGFEDBJ()
		{
			// The result depends only on m_Data and the two literals, so calling it twice on an
			// unchanged node gives the same string.
			return ". Calling ConnectToRegionMaster() is: " + JSONNode.Escape(m_Data) + "m:";
		}

		public virtual string HCHMGGLGEMB(string prefix)
		{
			return "Tenkoku DynamicSky" + JSONNode.Escape(m_Data) + "PunSupportLogger";
		}

		public virtual string LCIEHBNPIOA(string prefix)
		{
			return ". Client should be in a room. Current connectionStateDetailed: " + JSONNode.Escape(m_Data) + "Desc";
		}
		public virtual string CPPNMJEIOAA()
		{
			return "0.5" + JSONNode.Escape(m_Data) + "D";
		}

		public virtual string MNBNDGJONBC()
		{
			return "FriendsAndAuth" + JSONNode.Escape(m_Data) + "ms";
		}

		public virtual string PJIKDEBOEOB()
		{
			// Escaping runs before concatenation, so only the stored text is escaped and the
			// literals on either side are left as written.
			return "now" + JSONNode.Escape(m_Data) + "%";
		}

		public virtual string LGDAHELLDMC()
		{
			return "ERROR You should never change PhotonPlayer IDs!" + JSONNode.Escape(m_Data) + "EKBCGPNICAC";
		}

		public virtual string NKNLIMDPMMP(string prefix)
		{
			return "Language" + JSONNode.Escape(m_Data) + "TF need at least one distribute object to generate trees on it.";
		}

		public virtual string LFFKKFMDIPE()
		{
			return "Damage adds to the amount of damage done in combat" + JSONNode.Escape(m_Data) + "Hungarian";
		}

		public virtual string NEFGEMLENOA(string prefix)
		{
			// Same concatenation pattern as its neighbours; when m_Data is empty, the result is
			// just the two literals joined.
			return "EscortPath" + JSONNode.Escape(m_Data) + ", ";
		}

		public virtual string KBCDKPBMAIG()
		{
			return "0" + JSONNode.Escape(m_Data) + "ConnectUsingSettings() failed. Can only connect while in state 'Disconnected'. Current state: ";
		}

		public virtual string OMKINNHGKEH()
		{
			// The last of the literal-wrapping renderers; each of them calls JSONNode.Escape once
			// per call.
			return "W" + JSONNode.Escape(m_Data) + "Zulu";
		}

		/// <summary>
		/// Wraps the text in double quotes after passing it through JSONNode.Escape. The
		/// output is the same as ToString, so both must change together to keep the two text forms
		/// consistent.
		/// </summary>
		public override string ToString(string prefix)
		{
			return "\"" + JSONNode.Escape(m_Data) + "\"";
		}

		/// <summary>
		/// Returns the quoted JSON form, not the raw text. Use Value when the unquoted value
		/// is needed.
		/// </summary>
		public override string ToString()
		{
			return "\"" + JSONNode.Escape(m_Data) + "\"";
		}

		/// <summary>
		/// Chooses a binary form by trial. A fresh probe receives this node's value as an int, and
		/// if the probe's text then equals m_Data exactly, tag 4 and the int are written. Float
		/// (tag 7), double (tag 5) and bool (tag 6) are tried next in that order. Any text that
		/// none of them reproduces is written as tag 3 followed by the string. The order settles
		/// overlaps: text that passes both the int and the double test goes out as an int.
		/// </summary>
		public override void Serialize(System.IO.BinaryWriter writer)
		{
			// The probe starts empty so that its text comes only from the As* setter under test;
			// each test assigns it again before comparing.
			JSONData probe = new JSONData(string.Empty);
			probe.AsInt = AsInt;
			// This is ordinal string equality, so any difference in the text, even one character,
			// rejects this type and moves on to the next test.
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)4);
				// The value written comes from reading AsInt again on this node, not from the
				// probe; the probe is only used for the comparison.
				writer.Write(AsInt);
				return;
			}

			probe.AsFloat = AsFloat;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)7);
				// BinaryWriter writes a float as four bytes, so a match here costs one tag byte
				// plus four.
				writer.Write(AsFloat);
				return;
			}

			probe.AsDouble = AsDouble;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)5);
				// A double takes eight bytes after the tag, so this case writes nine bytes in all.
				writer.Write(AsDouble);
				return;
			}

			probe.AsBool = AsBool;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)6);
				writer.Write(AsBool);
				return;
			}

			// The fallback for text that no conversion reproduces. BinaryWriter.Write(string)
			// writes a length prefix and then the encoded characters.
			writer.Write((byte)3);
			writer.Write(m_Data);
		}

		/// <summary>
		/// Runs the same int, float, double, bool and string sequence as Serialize but with its own
		/// tag bytes, so a reader must use the mapping of the writer that produced the data.
		/// </summary>
		public virtual void CEAGHANEKKJ(System.IO.BinaryWriter writer)
		{
			JSONData probe = new JSONData(string.Empty);
			probe.AsInt = AsInt;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)0);
				writer.Write(AsInt);
				return;
			}

			probe.AsFloat = AsFloat;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)8);
				writer.Write(AsFloat);
				return;
			}

			probe.AsDouble = AsDouble;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)4);
				writer.Write(AsDouble);
				return;
			}

			probe.AsBool = AsBool;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)0);
				writer.Write(AsBool);
				return;
			}

			// Reached only when all four probe comparisons fail.
			writer.Write((byte)8);
			writer.Write(m_Data);
		}

		/// <summary>
		/// Another writer with its own tag mapping. For example, text that only the double test
		/// reproduces produces tag 7 followed by eight bytes of double.
		/// </summary>
		public virtual void FNDJKJCKKND(System.IO.BinaryWriter writer)
		{
			JSONData probe = new JSONData(string.Empty);
			probe.AsInt = AsInt;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)5);
				writer.Write(AsInt);
				return;
			}

			probe.AsFloat = AsFloat;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)3);
				writer.Write(AsFloat);
				return;
			}

			probe.AsDouble = AsDouble;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)7);
				writer.Write(AsDouble);
				return;
			}

			probe.AsBool = AsBool;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)4);
				writer.Write(AsBool);
				return;
			}

			writer.Write((byte)8);
			writer.Write(m_Data);
		}

		/// <summary>
		/// Same trial order again. Here, text that passes the int test produces tag 3 plus four
		/// bytes, five bytes in total.
		/// </summary>
		public virtual void APLLEKDHKAJ(System.IO.BinaryWriter writer)
		{
			JSONData probe = new JSONData(string.Empty);
			probe.AsInt = AsInt;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)3);
				writer.Write(AsInt);
				return;
			}

			probe.AsFloat = AsFloat;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)2);
				writer.Write(AsFloat);
				return;
			}

			probe.AsDouble = AsDouble;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)6);
				writer.Write(AsDouble);
				return;
			}

			probe.AsBool = AsBool;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)1);
				writer.Write(AsBool);
				return;
			}

			writer.Write((byte)7);
			writer.Write(m_Data);
		}

		/// <summary>
		/// Follows the same sequence. A value matched only by the bool test writes tag 3 and then
		/// one byte for the bool.
		/// </summary>
		public virtual void JGOJMNAMFCF(System.IO.BinaryWriter writer)
		{
			JSONData probe = new JSONData(string.Empty);
			probe.AsInt = AsInt;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)5);
				writer.Write(AsInt);
				return;
			}

			probe.AsFloat = AsFloat;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)6);
				writer.Write(AsFloat);
				return;
			}

			probe.AsDouble = AsDouble;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)2);
				writer.Write(AsDouble);
				return;
			}

			probe.AsBool = AsBool;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)3);
				writer.Write(AsBool);
				return;
			}

			writer.Write((byte)2);
			writer.Write(m_Data);
		}

		/// <summary>
		/// Each test returns as soon as it matches, so at most one tag and one value are written
		/// per call.
		/// </summary>
		public virtual void HMBNPONFKEN(System.IO.BinaryWriter writer)
		{
			JSONData probe = new JSONData(string.Empty);
			probe.AsInt = AsInt;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)7);
				writer.Write(AsInt);
				return;
			}

			probe.AsFloat = AsFloat;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)3);
				writer.Write(AsFloat);
				return;
			}

			probe.AsDouble = AsDouble;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)7);
				writer.Write(AsDouble);
				return;
			}

			probe.AsBool = AsBool;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)4);
				writer.Write(AsBool);
				return;
			}

			writer.Write((byte)7);
			writer.Write(m_Data);
		}
		/// <summary>
		/// Tag mapping for this writer: int and float take 6, double takes 7, bool takes 4, and the
		/// string fallback takes 0.
		/// </summary>
		public virtual void JEOIKIANNDO(System.IO.BinaryWriter writer)
		{
			JSONData probe = new JSONData(string.Empty);
			probe.AsInt = AsInt;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)6);
				writer.Write(AsInt);
				return;
			}

			probe.AsFloat = AsFloat;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)6);
				writer.Write(AsFloat);
				return;
			}

			probe.AsDouble = AsDouble;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)7);
				writer.Write(AsDouble);
				return;
			}

			probe.AsBool = AsBool;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)4);
				writer.Write(AsBool);
				return;
			}

			writer.Write((byte)0);
			writer.Write(m_Data);
		}
		/// <summary>
		/// The same trial sequence with a different mapping; the string fallback writes tag 1.
		/// </summary>
		public virtual void OILMPPECOEN(System.IO.BinaryWriter writer)
		{
			JSONData probe = new JSONData(string.Empty);
			probe.AsInt = AsInt;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)1);
				writer.Write(AsInt);
				return;
			}

			probe.AsFloat = AsFloat;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)6);
				writer.Write(AsFloat);
				return;
			}

			probe.AsDouble = AsDouble;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)1);
				writer.Write(AsDouble);
				return;
			}

			probe.AsBool = AsBool;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)5);
				writer.Write(AsBool);
				return;
			}

			writer.Write((byte)1);
			writer.Write(m_Data);
		}

		/// <summary>
		/// The comparisons still use the shared probe, so an int match here writes tag 2 and skips
		/// the float, double and bool tests entirely.
		/// </summary>
		public virtual void ONJBKDKICIO(System.IO.BinaryWriter writer)
		{
			JSONData probe = new JSONData(string.Empty);
			probe.AsInt = AsInt;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)2);
				writer.Write(AsInt);
				return;
			}

			probe.AsFloat = AsFloat;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)1);
				writer.Write(AsFloat);
				return;
			}

			probe.AsDouble = AsDouble;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)5);
				writer.Write(AsDouble);
				return;
			}

			probe.AsBool = AsBool;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)6);
				writer.Write(AsBool);
				return;
			}

			writer.Write((byte)5);
			writer.Write(m_Data);
		}

		/// <summary>
		/// The same trial order with its own tags; the fallback writes tag 2 and then the raw
		/// string.
		/// </summary>
		public virtual void NNOMCGMDHDE(System.IO.BinaryWriter writer)
		{
			JSONData probe = new JSONData(string.Empty);
			probe.AsInt = AsInt;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)8);
				writer.Write(AsInt);
				return;
			}

			probe.AsFloat = AsFloat;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)5);
				writer.Write(AsFloat);
				return;
			}

			probe.AsDouble = AsDouble;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)6);
				writer.Write(AsDouble);
				return;
			}

			probe.AsBool = AsBool;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)5);
				writer.Write(AsBool);
				return;
			}

			writer.Write((byte)2);
			writer.Write(m_Data);
		}
		/// <summary>
		/// Another variant of Serialize; only the tag bytes differ, while the values and their
		/// order do not.
		/// </summary>
		public virtual void CBMAMABHKDH(System.IO.BinaryWriter writer)
		{
			JSONData probe = new JSONData(string.Empty);
			probe.AsInt = AsInt;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)1);
				writer.Write(AsInt);
				return;
			}

			probe.AsFloat = AsFloat;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)2);
				writer.Write(AsFloat);
				return;
			}

			probe.AsDouble = AsDouble;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)8);
				writer.Write(AsDouble);
				return;
			}

			probe.AsBool = AsBool;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)6);
				writer.Write(AsBool);
				return;
			}

			writer.Write((byte)1);
			writer.Write(m_Data);
		}

		/// <summary>
		/// A bool match writes tag 8 and one byte; text matching nothing writes tag 0 and the
		/// string.
		/// </summary>
		public virtual void DBABLHNHIMD(System.IO.BinaryWriter writer)
		{
			JSONData probe = new JSONData(string.Empty);
			probe.AsInt = AsInt;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)4);
				writer.Write(AsInt);
				return;
			}

			probe.AsFloat = AsFloat;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)1);
				writer.Write(AsFloat);
				return;
			}

			probe.AsDouble = AsDouble;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)3);
				writer.Write(AsDouble);
				return;
			}

			probe.AsBool = AsBool;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)8);
				writer.Write(AsBool);
				return;
			}

			writer.Write((byte)0);
			writer.Write(m_Data);
		}

		/// <summary>
		/// Tags here are 1 for int, float and bool, 8 for double and 6 for the string fallback.
		/// </summary>
		public virtual void JPKLMCFJCAA(System.IO.BinaryWriter writer)
		{
			JSONData probe = new JSONData(string.Empty);
			probe.AsInt = AsInt;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)1);
				writer.Write(AsInt);
				return;
			}

			probe.AsFloat = AsFloat;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)1);
				writer.Write(AsFloat);
				return;
			}

			probe.AsDouble = AsDouble;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)8);
				writer.Write(AsDouble);
				return;
			}

			probe.AsBool = AsBool;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)1);
				writer.Write(AsBool);
				return;
			}

			writer.Write((byte)6);
			writer.Write(m_Data);
		}

		/// <summary>
		/// The last writer variant: same four tests in the same order, ending with tag 3 and the
		/// raw string.
		/// </summary>
		public virtual void ANBIGCHJPFG(System.IO.BinaryWriter writer)
		{
			JSONData probe = new JSONData(string.Empty);
			probe.AsInt = AsInt;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)5);
				writer.Write(AsInt);
				return;
			}

			probe.AsFloat = AsFloat;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)4);
				writer.Write(AsFloat);
				return;
			}

			probe.AsDouble = AsDouble;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)4);
				writer.Write(AsDouble);
				return;
			}

			probe.AsBool = AsBool;
			if (probe.m_Data == m_Data)
			{
				writer.Write((byte)2);
				writer.Write(AsBool);
				return;
			}

			writer.Write((byte)3);
			writer.Write(m_Data);
		}

		/// <summary>
		/// Replaces the raw text directly, the same as the Value setter; nothing is converted or
		/// escaped.
		/// </summary>
		public virtual void EBJAGMGEBDC(string value)
		{
			m_Data = value;
		}

		/// <summary>
		/// Returns m_Data unescaped and unquoted, matching the Value getter rather than ToString.
		/// </summary>
		public virtual string AOHKFFKEJIO()
		{
			return m_Data;
		}

		public virtual string LAIACDMCFHF()
		{
			return m_Data;
		}

		public virtual string PMIHOEHDPDB()
		{
			return m_Data;
		}

		public virtual string MKKJOKFMACO()
		{
			return m_Data;
		}

		public virtual string CHJMICKIBKI()
		{
			return m_Data;
		}

		/// <summary>
		/// Another direct read of the stored text; it can return null if null was stored.
		/// </summary>
		public virtual string FAEPBBINCIM()
		{
			return m_Data;
		}

		public virtual string ENIAHGOMJMB()
		{
			return m_Data;
		}

		public virtual string IPGIHGFBBJC()
		{
			return m_Data;
		}

		public virtual string EPNLLPFKDIH()
		{
			return m_Data;
		}

		public virtual string AKFHEGOAGCE()
		{
			return m_Data;
		}

		/// <summary>
		/// Same raw read as the Value getter, with no conversion applied.
		/// </summary>
		public virtual string ECHKOOOIJJM()
		{
			return m_Data;
		}

		public virtual string GIMBJKAEMFI()
		{
			return m_Data;
		}

		public virtual string ICIFFAGJLKN()
		{
			return m_Data;
		}

		public virtual string KMEHLBMJDDO()
		{
			return m_Data;
		}

		public virtual string EHFKCMBMIGP()
		{
			return m_Data;
		}

		public virtual string GPLCKMGAANP()
		{
			// The last of the plain getters; all of them return the same field.
			return m_Data;
		}

		/// <summary>
		/// Direct assignment; a later serializer call re-runs its type tests against this new text.
		/// </summary>
		public virtual void HIPOOKMLJFB(string value)
		{
			m_Data = value;
		}

		public virtual void GMDPPGDOPEG(string value)
		{
			m_Data = value;
		}

		public virtual void DDLILPGPCJE(string value)
		{
			m_Data = value;
		}

		public virtual void LBMEABDFPFI(string value)
		{
			m_Data = value;
		}

		/// <summary>
		/// Stores the value as given, so a numeric-looking string such as "12" is still kept as
		/// text until a serializer tests it.
		/// </summary>
		public virtual void PELNELNAFCJ(string value)
		{
			m_Data = value;
		}

		public virtual void FIONHPOEGJB(string value)
		{
			m_Data = value;
		}

		public virtual void EMJGOPBFOMA(string value)
		{
			m_Data = value;
		}

		public virtual void NDPJFOFKNDD(string value)
		{
			m_Data = value;
		}

		public virtual void HOJKFPNABGA(string value)
		{
			m_Data = value;
		}

		/// <summary>
		/// The last plain setter; like the rest, it overwrites m_Data and keeps no earlier value.
		/// </summary>
		public virtual void AFJMIAADHCJ(string value)
		{
			m_Data = value;
		}
	}
}
