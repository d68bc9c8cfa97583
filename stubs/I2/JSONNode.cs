// Stand-in for I2 Localization's SimpleJSON (not a rebuild): JSONNode, the base of src's JSONArray and string node (JSONData).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace I2.Loc.SimpleJSON
{
	public abstract class JSONNode
	{
		public virtual JSONNode this[int aIndex] { get { return null; } set { } }
		public virtual JSONNode this[string aKey] { get { return null; } set { } }
		public virtual string Value { get { return ""; } set { } }
		public virtual int Count { get { return 0; } }
		public virtual void Add(string aKey, JSONNode aItem) { }
		public virtual JSONNode Remove(int aIndex) { return null; }
		public virtual JSONNode Remove(JSONNode aNode) { return aNode; }
		public virtual JSONNode RemoveChild(JSONNode aNode) { return aNode; }
		public virtual IEnumerable<JSONNode> Children { get { yield break; } }
		public override string ToString() { return "JSONNode"; }
		public virtual string ToString(string aPrefix) { return "JSONNode"; }
		public virtual void Serialize(BinaryWriter aWriter) { }

		public virtual int AsInt
		{
			get { int v; return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
			set { Value = value.ToString(CultureInfo.InvariantCulture); }
		}
		public virtual float AsFloat
		{
			get { float v; return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0f; }
			set { Value = value.ToString(CultureInfo.InvariantCulture); }
		}
		public virtual double AsDouble
		{
			get { double v; return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0.0; }
			set { Value = value.ToString(CultureInfo.InvariantCulture); }
		}
		public virtual bool AsBool
		{
			get { bool v; return bool.TryParse(Value, out v) ? v : !string.IsNullOrEmpty(Value); }
			set { Value = value ? "true" : "false"; }
		}

		public static string Escape(string aText)
		{
			StringBuilder result = new StringBuilder();
			foreach (char c in aText)
			{
				switch (c)
				{
					case '\\': result.Append("\\\\"); break;
					case '\"': result.Append("\\\""); break;
					case '\n': result.Append("\\n"); break;
					case '\r': result.Append("\\r"); break;
					case '\t': result.Append("\\t"); break;
					case '\b': result.Append("\\b"); break;
					case '\f': result.Append("\\f"); break;
					default: result.Append(c); break;
				}
			}
			return result.ToString();
		}
	}

	// Stands for a child that does not exist yet: reads give empty values.
	public class JSONLazyCreator : JSONNode
	{
		/// <summary>
		/// The parent is ignored, so values written through this node are dropped, while
		/// SimpleJSON's lazy creator adds a new node to that parent when it is written to.
		/// </summary>
		public JSONLazyCreator(JSONNode aNode) { }

		public override string ToString() { return ""; }
		public override string ToString(string aPrefix) { return ""; }
	}
}
