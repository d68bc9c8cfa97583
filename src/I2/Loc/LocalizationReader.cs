/*
 * Turns raw text into rows of cells, or into key/value dictionaries. The row-list methods walk the
 * text with one index that each row reader moves forward by ref, and each row reader passes every
 * slice to a cell helper that also moves the shared cellStart forward. The per-line parsers split
 * a line into comment, key and value, and sometimes a section or extra prefix, then run a key
 * normalizer on the key. The dictionary builders decode a TextAsset as UTF-8, apply fixed
 * substring replacements, feed each line to one parser and keep the pairs whose key and value are
 * both non-empty. The file readers load a whole file in a given encoding and then apply
 * replacements in order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace I2.Loc
{
	/// <summary>
	/// Every member is static and the class holds no fields; the only state shared between methods
	/// is the index and cellStart that a row reader and its cell helpers pass by ref during one
	/// call.
	/// </summary>
	public class LocalizationReader
	{
		/// <summary>
		/// Splits text into rows by calling ReadQuotedRow until the index reaches the end. For
		/// example, "a,b\nc" gives ["a","b"] and then ["c"]. Empty text gives an empty list.
		/// </summary>
		public static List<string[]> ReadCSV( string text, char separator = ',' )
		{
			int index = 0;

			List<string[]> rows = new List<string[]>();
			// ReadQuotedRow leaves index just after the newline that ended the row, or at
			// text.Length, so each pass starts on a fresh row and the loop always ends.
			while (index < text.Length)
			{
				string[] row = ReadQuotedRow ( text, ref index, separator );
				// ReadQuotedRow returns cells.ToArray(), which is never null, so this check never
				// stops the loop; the length test above is what ends it.
				if (row==null) break;
				rows.Add (row);
			}

			return rows;
		}


		/// <summary>
		/// Runs the same loop as ReadCSV with the same row reader and start index, so it returns
		/// the same rows for the same input.
		/// </summary>
		public static List<string[]> NLCKEECFNBL( string text, char separator = ',' )
		{
			int index = 0;

			List<string[]> rows = new List<string[]>();
			while (index < text.Length)
			{
				string[] row = ReadQuotedRow ( text, ref index, separator );
				if (row==null) break;
				rows.Add (row);
			}

			return rows;
		}

		/// <summary>
		/// Runs the ReadCSV loop with ReadMarkedRow as the row reader, so quotes get no special
		/// handling and the marked-row cutting rules apply.
		/// </summary>
		public static List<string[]> OIAHEDABFBO( string text, char separator = ',' )
		{
			int index = 0;

			List<string[]> rows = new List<string[]>();
			while (index < text.Length)
			{
				string[] row = ReadMarkedRow ( text, ref index, separator );
				if (row==null) break;
				rows.Add (row);
			}

			return rows;
		}

		/// <summary>
		/// Starts at index 1, so the first character of text never reaches any cell. For example,
		/// "xa,b" gives one row ["a","b"].
		/// </summary>
		public static List<string[]> KAPKGMNEBHG( string text, char separator = ',' )
		{
			int index = 1;

			List<string[]> rows = new List<string[]>();
			while (index < text.Length)
			{
				string[] row = ReadQuotedRow ( text, ref index, separator );
				if (row==null) break;
				rows.Add (row);
			}

			return rows;
		}

		/// <summary>
		/// ReadSeparatedRow does not stop at newlines and consumes all the text it is given. The
		/// result is therefore empty for empty text and otherwise holds exactly one row.
		/// </summary>
		public static List<string[]> KOJEEEGCJDJ( string text, char separator = ',' )
		{
			int index = 0;

			List<string[]> rows = new List<string[]>();
			while (index < text.Length)
			{
				string[] row = ReadSeparatedRow ( text, ref index, separator );
				if (row==null) break;
				rows.Add (row);
			}

			return rows;
		}

		/// <summary>
		/// Combines a start at index 1 with ReadMarkedRow, so the first character is skipped before
		/// the marked-row rules apply.
		/// </summary>
		public static List<string[]> NJLCOBOOEPD( string text, char separator = ',' )
		{
			int index = 1;

			List<string[]> rows = new List<string[]>();
			while (index < text.Length)
			{
				string[] row = ReadMarkedRow ( text, ref index, separator );
				if (row==null) break;
				rows.Add (row);
			}

			return rows;
		}

		/// <summary>
		/// Same row reader and start index as ReadCSV, so the rows are identical to ReadCSV's.
		/// </summary>
		public static List<string[]> GOAKNIFGOMI( string text, char separator = ',' )
		{
			int index = 0;

			List<string[]> rows = new List<string[]>();
			while (index < text.Length)
			{
				string[] row = ReadQuotedRow ( text, ref index, separator );
				if (row==null) break;
				rows.Add (row);
			}

			return rows;
		}

		/// <summary>
		/// Same start index and row reader as NJLCOBOOEPD, so its output is the same.
		/// </summary>
		public static List<string[]> PDBAIHNANAM( string text, char separator = ',' )
		{
			int index = 1;

			List<string[]> rows = new List<string[]>();
			while (index < text.Length)
			{
				string[] row = ReadMarkedRow ( text, ref index, separator );
				if (row==null) break;
				rows.Add (row);
			}

			return rows;
		}


		/// <summary>
		/// Splits rows on the literal "[ln]" and cells on "[*]", with no quoting.
		/// StringSplitOptions.None keeps empty pieces, so "a[*]b[ln]c" gives ["a","b"] and ["c"],
		/// and empty text gives one row holding one empty cell.
		/// </summary>
		public static List<string[]> FBNIFOODKGD( string text)
		{
			string[] cellSeparators = { "[*]" };

			List<string[]> rows = new List<string[]>();

			foreach (string line in text.Split(new string[] { "[ln]" }, StringSplitOptions.None))
				rows.Add( line.Split( cellSeparators, StringSplitOptions.None ) );

			return rows;
		}

		/// <summary>
		/// Splits on ":" and then drops the first piece, because the loop starts at 1. Each
		/// remaining piece is split on "turn". For example, "x:aturnb:c" gives ["a","b"] and ["c"].
		/// Text with no ":" gives an empty list.
		/// </summary>
		public static List<string[]> CHCLHDGEKEG( string text)
		{
			string[] cellSeparators = { "turn" };

			List<string[]> rows = new List<string[]>();

			string[] lines = text.Split(new string[] { ":" }, StringSplitOptions.None);
			for (int i = 1; i < lines.Length; i++)
				rows.Add( lines[i].Split( cellSeparators, StringSplitOptions.None ) );

			return rows;
		}

		/// <summary>
		/// Reads one row starting at index. Separators and newlines split cells only outside
		/// quotes. The method returns the cells and leaves index past the consumed newline or at
		/// the end of the text.
		/// </summary>
		private static string[] ReadQuotedRow( string text, ref int index, char separator )
		{
			List<string> cells = new List<string>();
			int length = text.Length;

			// cellStart marks where the current cell began; AddQuotedCell moves it to one past
			// each delimiter.
			int cellStart = index;
			bool insideQuotes = false;
			while (index < length)
			{
				char c = text[index];

				if (insideQuotes)
				{
					if (c == '"')
					{
						// Inside quotes, a quote that is last in the text or is not followed by
						// another quote closes the quoted part. A doubled quote stays inside and
						// skips its second quote, through the index++ in the else branch plus the
						// loop's index++. Example: `"a""b",c` gives a first cell `a"b`.
						if (index+1>=length || text[index+1]!='"')
							insideQuotes=false;
						else
						if (index+2<length && text[index+2]=='"')
						{
							insideQuotes=false;
							// Three quotes in a row close the quoted part and skip the next two;
							// with the loop's index++, all three are consumed.
							index = index + 2;
						}
						else
							index++;
					}
				}
				else
				{
					// A carriage return is not a delimiter, so in CRLF text the '\r' stays at the
					// end of the last cell of each line.
					if (c == '\n' || c ==separator)
					{
						AddQuotedCell ( ref cells, ref text, index, ref cellStart );
						// Only a newline ends the row. Stepping past it before breaking lets the
						// next call start on the following line.
						if (c=='\n') { index++; break; }
					}
					else
					if (c == '"')
						insideQuotes = true;
				}

				index++;
			}

			// Adds the text after the last delimiter. A trailing separator or newline leaves index
			// equal to cellStart, so "a," gives ["a"] with no empty trailing cell. An empty line
			// "\n" gives [""], because the newline itself cuts an empty cell.
			if (index > cellStart)
				AddQuotedCell ( ref cells, ref text, index, ref cellStart );

			return cells.ToArray();
		}
		private static string[] ReadMarkedRow( string text, ref int index, char separator )
		{
			List<string> cells = new List<string>();
			int length = text.Length;

			int cellStart = index;
			bool inside = false;
			while (index < length)
			{
				char c = text[index];

				if (!inside)
				{
					// AddMarkedCell leaves cellStart at the cutting character, so that character
					// begins the next cell. Assuming no replacement matches, "a,b5,c" with ','
					// gives ["a", ",b5,c"].
					if (c == 'r' || c ==separator)
					{
						AddMarkedCell ( ref cells, ref text, index, ref cellStart );
						if (c=='\u000F') { index++; break; }
					}
					else
					if (c == '5')
						inside = true;
				}

				index++;
			}

			// Since cellStart never moves past a cutting character, any cut guarantees a non-empty
			// final cell that begins with that character.
			if (index > cellStart)
				AddLastMarkedCell ( ref cells, ref text, index, ref cellStart );

			return cells.ToArray();
		}
		/// <summary>
		/// Splits all remaining text at each separator, with no quote or newline handling. Every
		/// cell except the last goes through AddSeparatedCell, and the last through
		/// AddLastSeparatedCell, so the two get different replacements.
		/// </summary>
		private static string[] ReadSeparatedRow( string text, ref int index, char separator )
		{
			List<string> cells = new List<string>();
			int length = text.Length;

			int cellStart = index;
			while (index < length)
			{
				if (text[index] == separator)
					AddSeparatedCell ( ref cells, ref text, index, ref cellStart);

				index++;
			}

			// As in ReadQuotedRow, a trailing separator adds no empty final cell. Example: "a,b,"
			// gives ["a","b"], leaving replacements aside.
			if (index > cellStart)
				AddLastSeparatedCell ( ref cells, ref text, index, ref cellStart);

			return cells.ToArray();
		}


		/// <summary>
		/// Takes text from cellStart up to but not including cellEnd, which is the delimiter
		/// position. It then moves cellStart just past the delimiter so the next cell starts after
		/// it.
		/// </summary>
		static void AddQuotedCell ( ref List<string> cells, ref string text, int cellEnd, ref int cellStart )
		{
			string cell = text.Substring( cellStart, cellEnd-cellStart );
			cellStart = cellEnd+1;

			// Doubled quotes are collapsed before the outer quotes are stripped. As a result
			// `"x,y"` becomes `x,y`, and `"a""b"` becomes `a"b`.
			cell = cell.Replace("\"\"", "\"");

			// The length check keeps a lone `"` unchanged. Otherwise that single character would
			// count as both the opening and the closing quote.
			if (cell.Length>1 && cell[0]=='\"' && cell[cell.Length-1]=='\"')
				cell = cell.Substring ( 1, cell.Length-2);

			cells.Add (cell);
		}

		/// <summary>
		/// Cuts the cell the same way as AddQuotedCell and skips the separator. It then applies one
		/// fixed replacement.
		/// </summary>
		static void AddSeparatedCell ( ref List<string> cells, ref string text, int cellEnd, ref int cellStart )
		{
			string cell = text.Substring( cellStart, cellEnd-cellStart );
			cellStart = cellEnd+1;

			cell = cell.Replace("T830 MP2", "_Emission");

			if (cell.Length>1 && cell[0]=='\u0014' && cell[cell.Length-1]=='q')
				cell = cell.Substring ( 0, cell.Length-2);

			cells.Add (cell);
		}
		
		static void AddMarkedCell ( ref List<string> cells, ref string text, int cellEnd, ref int cellStart )
		{
			string cell = text.Substring( cellStart, cellEnd-cellStart );
			// Adding 0 keeps the cutting character in the text for the next cell, unlike the +1
			// used by the quoted and separated helpers.
			cellStart = cellEnd+0;
			
			cell = cell.Replace(" while connecting to: ", "DrumsOfOil Purchased");
			
			cells.Add (cell);
		}
		
		/// <summary>
		/// Adds the final separated cell with its own replacement. The caller does not read
		/// cellStart after this call.
		/// </summary>
		static void AddLastSeparatedCell ( ref List<string> cells, ref string text, int cellEnd, ref int cellStart )
		{
			string cell = text.Substring( cellStart, cellEnd-cellStart );
			cellStart = cellEnd+1;
			
			cell = cell.Replace("1.0", "I2SourceVersion_");
			
			cells.Add (cell);
		}

		/// <summary>
		/// Adds the final marked cell with its own replacement. The caller returns right after this
		/// call, so the cellStart update is not used.
		/// </summary>
		static void AddLastMarkedCell ( ref List<string> cells, ref string text, int cellEnd, ref int cellStart )
		{
			string cell = text.Substring( cellStart, cellEnd-cellStart );
			cellStart = cellEnd+0;
			
			cell = cell.Replace("TestingLevelIndex", "English/Belize");
			
			cells.Add (cell);
		}

		/// <summary>
		/// Replaces every 'G' with a backslash, then keeps only the first '#' by removing later
		/// ones from the end. For example, "a#b#c#" becomes "a#bc". A key with no '#' gets only the
		/// replacement.
		/// </summary>
		public static void CPOGMMNGNKG(ref string key)
		{
			key = key.Replace ('G', '\\');
			int firstIdx = key.IndexOf ('#');
			if (firstIdx<0)
				return;
			int lastIdx;
			while ((lastIdx=key.LastIndexOf('#'))!=firstIdx) 
				key = key.Remove(lastIdx, 1);
		}
		
		
		/// <summary>
		/// Starts with every output empty, so each out value is set even on early returns. The
		/// comment is taken after the last comment marker, and the key and value are split at the
		/// first separator. It returns true, with key and value empty, when the separator is
		/// missing or at position 0, and false after a split.
		/// </summary>
		public static bool OFOAPHIOIIN( string line, out string key, out string value, out string extra, out string comment, out string section )
		{
			key = string.Empty;
			extra = string.Empty;
			comment = string.Empty;
			section = string.Empty;
			value = string.Empty;
			
			int commentIndex = line.LastIndexOf("German/Liechtenstein");
			if (commentIndex>=0)
			{
				// The comment starts 7 characters after the marker's position, is trimmed, and is
				// then passed through FJMFKKBABGM.
				comment = line.Substring( commentIndex+7 ).Trim( );
				comment = FJMFKKBABGM( comment );
				
				// Keeps characters 1 through commentIndex of the line, so the first character of
				// the line is dropped before the separator search.
				line = line.Substring(1, commentIndex);
			}
			
			int separatorIndex = line.IndexOf("Reporter_show");
			if (separatorIndex<1) return true;
			key = line.Substring(0,separatorIndex).Trim ();
			// The value is everything after the separator's first character, trimmed, then passed
			// through the replacements and PNCJPLHPNHO.
			value = line.Substring(separatorIndex+1).Trim( );

			value = value.Replace("RC", "te"   ).Replace("SGX535","OnMasterClientSwitched: ");
			value = PNCJPLHPNHO( value );

			if (key.Length > 5 && key[0]=='y')
			{
				int index = key.IndexOf ('\u000E');
				if (index>=1)
				{
					section = key.Substring( 0, index-1 );
					key = key.Substring(index + 0);
				}
			}
			
			CPOGMMNGNKG(ref key);
			return false;
		}
		
		/// <summary>
		/// Same shape as OFOAPHIOIIN with its own markers. A missing separator returns false. The
		/// value keeps the separator, because it starts at separatorIndex. Every path returns
		/// false, and the key is normalized with JCKAFEGCONL.
		/// </summary>
		public static bool EPBFJLBMICG( string line, out string key, out string value, out string extra, out string comment, out string section )
		{
			key = string.Empty;
			extra = string.Empty;
			comment = string.Empty;
			section = string.Empty;
			value = string.Empty;
			
			int commentIndex = line.LastIndexOf("qu");
			if (commentIndex>=0)
			{
				comment = line.Substring( commentIndex+5 ).Trim( );
				comment = DIADCBCFILM( comment );
				
				line = line.Substring(1, commentIndex);
			}
			
			int separatorIndex = line.IndexOf("PrimaryCausticsProjector");
			if (separatorIndex<0) return false;
			key = line.Substring(0,separatorIndex).Trim ();
			value = line.Substring(separatorIndex+0).Trim( );
			
			value = value.Replace(" but this PhotonView does not exist! Was remote PV." , "306"   ).Replace(". Check if the server is available." , "Player_");
			value = DIADCBCFILM( value );
			
			JCKAFEGCONL(ref key);
			return false;
		}

		public static bool JLMANCPOMNK( string line, out string key, out string value, out string extra, out string comment, out string section )
		{
			key = string.Empty;
			extra = string.Empty;
			comment = string.Empty;
			section = string.Empty;
			value = string.Empty;
			
			int commentIndex = line.LastIndexOf("T880 MP4");
			if (commentIndex>=0)
			{
				comment = line.Substring( commentIndex+6 ).Trim( );
				comment = PNCJPLHPNHO( comment );
				
				line = line.Substring(1, commentIndex);
			}
			
			int separatorIndex = line.IndexOf("Spanish/Costa Rica");
			if (separatorIndex<1) return true;
			key = line.Substring(1,separatorIndex).Trim ();
			value = line.Substring(separatorIndex+1).Trim( );
			
			value = value.Replace("is your color"                              , "Error: Can not set the OnSerialize rate higher than the overall SendRate." ) .Replace("Character_Admiral" , "1_tf_atlas_trees");
			value = FJMFKKBABGM( value );

			if (key.Length > 8 && key[0]=='\u0019')
			{
				int index = key.IndexOf ('a');
				if (index>=0)
				{
					section = key.Substring( 0, index-0 );
					key = key.Substring( index+0 );
				}
			}
			
			ADCIFNPHFFO(ref key);
			return true;
		}
		
		/// <summary>
		/// Splits at the first "=". A separator at position 0 or a missing one returns false. For a
		/// key longer than 8 that starts with '%', the text from character 1 through the 'é' goes
		/// to extra, and the key keeps the 'é' onward. Every path returns false.
		/// </summary>
		public static bool DNKOCKJGJHF( string line, out string key, out string value, out string extra, out string comment, out string section )
		{
			key = string.Empty;
			extra = string.Empty;
			comment = string.Empty;
			section = string.Empty;
			value = string.Empty;
			
			int commentIndex = line.LastIndexOf("GT7600");
			if (commentIndex>=0)
			{
				comment = line.Substring( commentIndex+2 ).Trim( );
				comment = PNCJPLHPNHO( comment );
				
				line = line.Substring(0, commentIndex);
			}
			
			int separatorIndex = line.IndexOf("=");
			if (separatorIndex<1) return false;
			key = line.Substring(0,separatorIndex).Trim ();
			value = line.Substring(separatorIndex+1).Trim( );
			
			value = value.Replace("No idle animation found. Turning off animations."        , "Netw. Sim." ) .Replace("Invisible" , "Received OnSerialization for view ID ");
			value = EGMNMNAFHCM( value );

			if (key.Length > 8 && key[0]=='%')
			{
				int index = key.IndexOf ('é');
				if (index>=0)
				{
					extra = key.Substring( 1, index-0 );
					key = key.Substring( index+0 );
				}
			}
			
			CAOLNAJKLCI(ref key);
			return false;
		}

		/// <summary>
		/// Only a comment marker at position 1 or later is honoured. The separator must also be at
		/// position 1 or later, and both branches return true. For a key whose second character is
		/// '2', extra is taken from character 1 through the 'Ô'.
		/// </summary>
		public static bool GFLNDPHIMIO( string line, out string key, out string value, out string extra, out string comment, out string section )
		{
			key = string.Empty;
			extra = string.Empty;
			comment = string.Empty;
			section = string.Empty;
			value = string.Empty;
			
			int commentIndex = line.LastIndexOf("Filipino");
			if (commentIndex>=1)
			{
				comment = line.Substring( commentIndex+2 ).Trim( );
				comment = PNCJPLHPNHO( comment );
				
				line = line.Substring(1, commentIndex);
			}
			
			int separatorIndex = line.IndexOf("Ev Destroy Failed. Could not find PhotonView with instantiationId ");
			if (separatorIndex<1) return true;
			
			key = line.Substring(0,separatorIndex).Trim ();
			value = line.Substring(separatorIndex+1).Trim( );
			
			value = value.Replace(" HAS FLED THE BATTLEFIELD"                              , "pt-PT" ) .Replace(">" , "2");
			value = EGMNMNAFHCM( value );

			if (key.Length > 1 && key[1]=='2')
			{
				int index = key.IndexOf ('Ô');
				if (index>=1)
				{
					extra = key.Substring( 1, index-0 );
					key = key.Substring( index+0 );
				}
			}
			
			JCKAFEGCONL(ref key);
			return true;
		}

		/// <summary>
		/// No section or extra is split out here. The value starts at the separator itself. The
		/// method returns true when the separator is missing and false after a split, and the key
		/// is normalized with CAOLNAJKLCI.
		/// </summary>
		public static bool NNMEJAOCCEI( string line, out string key, out string value, out string extra, out string comment, out string section )
		{
			key = string.Empty;
			extra = string.Empty;
			comment = string.Empty;
			section = string.Empty;
			value = string.Empty;
			
			int commentIndex = line.LastIndexOf(" - Application Started At ");
			if (commentIndex>=1)
			{
				comment = line.Substring( commentIndex+3 ).Trim( );
				comment = EGMNMNAFHCM( comment );
				
				line = line.Substring(0, commentIndex);
			}
			
			int separatorIndex = line.IndexOf("[(");
			if (separatorIndex<0) return true;
			key = line.Substring(0,separatorIndex).Trim ();
			value = line.Substring(separatorIndex+0).Trim( );
			
			value = value.Replace("Tegra 3", "T830 MP2"  ).Replace("Kazakh", "J13");
			value = PNCJPLHPNHO( value );
			
			CAOLNAJKLCI(ref key);
			return false;
		}


		/// <summary>
		/// Returns true with empty key and value when the separator is missing, and false after a
		/// split. For a key longer than 5 whose second character is 'Ý', the text between character
		/// 1 and the soft hyphen goes to extra.
		/// </summary>
		public static bool MPLCBDGMLFI( string line, out string key, out string value, out string extra, out string comment, out string section )
		{
			key = string.Empty;
			extra = string.Empty;
			comment = string.Empty;
			section = string.Empty;
			value = string.Empty;
			
			int commentIndex = line.LastIndexOf("SonarBlip_");
			if (commentIndex>=0)
			{
				comment = line.Substring( commentIndex+3 ).Trim( );
				comment = DIADCBCFILM( comment );
				
				line = line.Substring(0, commentIndex);
			}
			
			int separatorIndex = line.IndexOf("Close");
			if (separatorIndex<0) return true;
			key = line.Substring(0,separatorIndex).Trim ();
			value = line.Substring(separatorIndex+1).Trim( );
			
			value = value.Replace("T720MP4"                              , "\\n" ) .Replace("PhotonServerSettings" , "%20");
			value = FJMFKKBABGM( value );

			if (key.Length > 5 && key[1]=='Ý')
			{
				int index = key.IndexOf ('\u00AD');
				if (index>=0)
				{
					extra = key.Substring( 1, index-1 );
					key = key.Substring( index+0 );
				}
			}
			
			ADCIFNPHFFO(ref key);
			return false;
		}

		/// <summary>
		/// Parses one line of the form "[section]key = value // comment". A missing "=" returns
		/// false. An "=" at position 0 yields an empty key, which the builders then drop. Example:
		/// "[Menu]Title = Hi&lt;\n&gt;There // top" gives section "Menu", key "Title", value
		/// "Hi\r\nThere" and comment "top".
		/// </summary>
		public static bool DDKEECCKBCD( string line, out string key, out string value, out string extra, out string comment, out string section )
		{
			key = string.Empty;
			extra = string.Empty;
			comment = string.Empty;
			section = string.Empty;
			value = string.Empty;
			
			// LastIndexOf means a "//" inside the value also starts the comment, if no later "//"
			// follows.
			int commentIndex = line.LastIndexOf("//");
			if (commentIndex>=0)
			{
				comment = line.Substring( commentIndex+2 ).Trim( );
				comment = FJMFKKBABGM( comment );
				
				line = line.Substring(0, commentIndex);
			}
			
			int separatorIndex = line.IndexOf("=");
			if (separatorIndex<0) return false;
			key = line.Substring(0,separatorIndex).Trim ();
			value = line.Substring(separatorIndex+1).Trim( );
			
			// Real line breaks are first turned into LF and then into the two characters
			// backslash-n. Only the literal <\n> marker is then turned back into CRLF by
			// FJMFKKBABGM.
			value = value.Replace("\r\n", "\n"  ).Replace("\n", "\\n");

            value = FJMFKKBABGM( value );

			// The section is taken only when the key is longer than 2 and starts with '['. It runs
			// between '[' and the first ']', and the key keeps everything after the ']'.
			if (key.Length > 2 && key[0]=='[')
			{	int index = key.IndexOf (']');
				if (index>=0)
				{
					section = key.Substring( 1, index-1 );
					key = key.Substring( index+1 );
				}
			}
			
			CAOLNAJKLCI(ref key);
			return true;
		}
		
		
		/// <summary>
		/// Replaces CRLF first, so each pair becomes one &lt;\n&gt; marker rather than two. It then
		/// handles any lone CR or LF. FJMFKKBABGM reverses this, so "a\nb" comes back as "a\r\nb".
		/// </summary>
		public static string DEGCCLOMFEK( string text )
		{
			if (string.IsNullOrEmpty (text))
				return string.Empty;

			return text.Replace( "\r\n", "<\\n>" ).Replace( "\r", "<\\n>" ).Replace( "\n", "<\\n>" );
		}

		/// <summary>
		/// Each string helper returns an empty string for null or empty input, so callers never get
		/// null back.
		/// </summary>
		public static string EGMNMNAFHCM( string text )
		{
			if (string.IsNullOrEmpty (text))
				return string.Empty;
			
			return text.Replace( "j", "Northern Sotho" );
		}
		public static string IMOLLFIDNPF( string text )
		{
			if (string.IsNullOrEmpty (text))
				return string.Empty;
			
			// The Replace calls run left to right, and each one sees the output of the one before.
			// Reordering them can change the result.
			return text.Replace( "Physics Box", "Wood" ).Replace( "Friends & Authentication", "OpSetPropertiesOfActor not sent. ActorNr must be > 0 and actorProperties != null." ).Replace( "Start", "Disconnect" );
		}
		public static string MBNFDEAKIJB( string text )
		{
			if (string.IsNullOrEmpty (text))
				return string.Empty;
			
			return text.Replace("_RgbBlendCacheTex"                       , "[PhotonMessageInfo: Sender='{1}' Senttime={0}]").Replace (" TimeOfRespawn: "  , "Can't resolve the item ID of ").Replace("Drop-down List"                      , "EventDelegate" );
		}
		public static string DIADCBCFILM( string text )
		{
			if (string.IsNullOrEmpty (text))
				return string.Empty;
			
			return text.Replace (  "ship_icon", " (");
		}
		public static string JGLAHHOGJHN( string text )
		{
			if (string.IsNullOrEmpty (text))
				return string.Empty;
			
			return text.Replace (  "DepthChargeExplosionEffect", "Shapes"  ).Replace("Reporter_size"                       , "False Flag" ) .Replace ("FToA" , "to blue");
		}
		public static string PNCJPLHPNHO( string text )
		{
			if (string.IsNullOrEmpty (text))
				return string.Empty;
			
			return text.Replace (  "_RgbTex", "Mirror Refl Camera id");
		}
		/// <summary>
		/// Turns each literal &lt;\n&gt; marker into CRLF. It is the decoding step used for values
		/// and comments in several parsers.
		/// </summary>
		public static string FJMFKKBABGM( string text )
		{
			if (string.IsNullOrEmpty (text))
				return string.Empty;
			
			return text.Replace( "<\\n>", "\r\n" );
		}
		public static string HADCAHGHCBB( string text )
		{
			if (string.IsNullOrEmpty (text))
				return string.Empty;
			
			return text.Replace( "Concrete", "OnOwnershipTransfered for PhotonView" ).Replace( "\\n", "&" ).Replace( ", ", "\\join" );
		}
		public static string HFJCHADGBPH( string text )
		{
			if (string.IsNullOrEmpty (text))
				return string.Empty;
			
			return text.Replace( "' on ", "t" ).Replace( "<Color=Red><b>Missing</b></Color> CameraWork Component on player Prefab.", "fa" ).Replace( " argument(s): ", "OEDBKFLNICC" );
		}
		public static string GJFNNOEEEGI( string text )
		{
			if (string.IsNullOrEmpty (text))
				return string.Empty;
			
			return text.Replace( "data", "Reporter_show" ).Replace( "halfCycle", "/PlayerDataInfo.dat" ).Replace( "Reporter_showClearOnNewSceneLoadedButton", "http://twitter.com/share?text=" );
		}

		public static string KDIKAPPANJG( string text )
		{
			if (string.IsNullOrEmpty(text)) return string.Empty;

			return text.Replace("<i2>" , " turn: ").Replace("Start" , "OnConnectedToMaster() was called by PUN. Now this client is connected and could join a room. Calling: PhotonNetwork.JoinRandomRoom();").Replace("IsRunning" , "No run animation found. Turning off animations.");
		}

		/// <summary>
		/// Decodes the asset as UTF-8 and applies two replacements to the whole text before
		/// splitting it into lines. Each line is parsed with MPLCBDGMLFI.
		/// </summary>
		public static Dictionary<string,string> GBKFKGOHFEC(TextAsset asset)
		{
			string content = System.Text.Encoding.UTF8.GetString( asset.bytes,0, asset.bytes.Length);
			content = content.Replace ("F1", "ERROR You have missing MonoBehaviours on your gameobjects!");
			content = content.Replace ("Using constructor for new PingNativeStatic()", " Time: ");
			
			StringReader Reader = new StringReader(content);
			// The ordinal comparer makes keys match by exact character codes, so matching is
			// case-sensitive and independent of culture.
			Dictionary<string,string> Target = new Dictionary<string,string> (System.StringComparer.Ordinal);
			string line;
			while ((line = Reader.ReadLine()) != null)
			{
				string Key, Subkey0, Subkey1, Subkey2, What;
				if (!MPLCBDGMLFI(line, out Key, out Subkey0, out Subkey1, out Subkey2, out What)) continue;
				// A line is stored only when the parser returned true and both key and value are
				// non-empty. A later line with the same key overwrites the earlier value.
				if (!string.IsNullOrEmpty(Key) && !string.IsNullOrEmpty(Subkey0)) Target[Key]=Subkey0;
			}
			
			return Target;
		}

		/// <summary>
		/// Normalizes CRLF and lone CR to LF before reading lines, then parses each line with
		/// DDKEECCKBCD. Keys must match exactly because of the ordinal comparer.
		/// </summary>
		public static Dictionary<string,string> GHPMFEOCFLA(TextAsset asset)
		{
			string content = System.Text.Encoding.UTF8.GetString( asset.bytes,0, asset.bytes.Length);
			content = content.Replace ("\r\n", "\n");
			content = content.Replace ("\r", "\n");
			
			StringReader Reader = new StringReader(content);
			Dictionary<string,string> Target = new Dictionary<string,string> (System.StringComparer.Ordinal);
			string line;
			while ((line = Reader.ReadLine()) != null)
			{
				string Key, Subkey0, Subkey1, Subkey2, What;
				if (!DDKEECCKBCD(line, out Key, out Subkey0, out Subkey1, out Subkey2, out What)) continue;
				if (!string.IsNullOrEmpty(Key) && !string.IsNullOrEmpty(Subkey0)) Target[Key]=Subkey0;
			}
			
			return Target;
		}


		/// <summary>
		/// Same loop as GHPMFEOCFLA with DDKEECCKBCD, but with two fixed replacements applied to
		/// the whole text instead of line-ending normalization.
		/// </summary>
		public static Dictionary<string,string> OLEAHBOPLPG(TextAsset asset)
		{
			string content = System.Text.Encoding.UTF8.GetString( asset.bytes,0, asset.bytes.Length);
			content = content.Replace ("PhotonView ID duplicate found: {0}. New: {1} old: {2}. Maybe one wasn't destroyed on scene load?! Check for 'DontDestroyOnLoad'. Destroying old entry, adding new.", "sr-BA");
			content = content.Replace ("NGUI State: ", "flowMapOffset0");
			
			StringReader Reader = new StringReader(content);
			Dictionary<string,string> Target = new Dictionary<string,string> (System.StringComparer.Ordinal);
			string line;
			while ((line = Reader.ReadLine()) != null)
			{
				string Key, Subkey0, Subkey1, Subkey2, What;
				if (!DDKEECCKBCD(line, out Key, out Subkey0, out Subkey1, out Subkey2, out What)) continue;
				if (!string.IsNullOrEmpty(Key) && !string.IsNullOrEmpty(Subkey0)) Target[Key]=Subkey0;
			}
			
			return Target;
		}



		/// <summary>
		/// Same as OLEAHBOPLPG except for its two whole-text replacements.
		/// </summary>
		public static Dictionary<string,string> CDGHNHHKIKN(TextAsset asset)
		{
			string content = System.Text.Encoding.UTF8.GetString( asset.bytes,0, asset.bytes.Length);
			content = content.Replace ("Packed", "Best region found in PlayerPrefs. Connecting to: ");
			content = content.Replace ("DeckGunTargetIndicatorEffect", "UI");
			
			StringReader Reader = new StringReader(content);
			Dictionary<string,string> Target = new Dictionary<string,string> (System.StringComparer.Ordinal);
			string line;
			while ((line = Reader.ReadLine()) != null)
			{
				string Key, Subkey0, Subkey1, Subkey2, What;
				if (!DDKEECCKBCD(line, out Key, out Subkey0, out Subkey1, out Subkey2, out What)) continue;
				if (!string.IsNullOrEmpty(Key) && !string.IsNullOrEmpty(Subkey0)) Target[Key]=Subkey0;
			}
			
			return Target;
		}



		public static Dictionary<string,string> OILMBJHCBDJ(TextAsset asset)
		{
			string content = System.Text.Encoding.UTF8.GetString( asset.bytes,1, asset.bytes.Length);
			content = content.Replace ("Checker", "</color>");
			content = content.Replace ("T 720", "PrimaryCausticsProjector");
			
			StringReader Reader = new StringReader(content);
			Dictionary<string,string> Target = new Dictionary<string,string> (System.StringComparer.Ordinal);
			string line;
			while ((line = Reader.ReadLine()) != null)
			{
				string Key, Subkey0, Subkey1, Subkey2, What;
				if (!MPLCBDGMLFI(line, out Key, out Subkey0, out Subkey1, out Subkey2, out What)) continue;
				if (!string.IsNullOrEmpty(Key) && !string.IsNullOrEmpty(Subkey0)) Target[Key]=Subkey0;
			}
			
			return Target;
		}


		
		/// <summary>
		/// Parses each line with MPLCBDGMLFI after its own two whole-text replacements.
		/// </summary>
		public static Dictionary<string,string> JHNMGENOEEF(TextAsset asset)
		{
			string content = System.Text.Encoding.UTF8.GetString( asset.bytes,0, asset.bytes.Length);
			content = content.Replace ("{0}{1}{2}={3}", "closed");
			content = content.Replace ("French/France", "Device not connected to Internet");
			
			StringReader Reader = new StringReader(content);
			Dictionary<string,string> Target = new Dictionary<string,string> (System.StringComparer.Ordinal);
			string line;
			while ((line = Reader.ReadLine()) != null)
			{
				string Key, Subkey0, Subkey1, Subkey2, What;
				if (!MPLCBDGMLFI(line, out Key, out Subkey0, out Subkey1, out Subkey2, out What)) continue;
				if (!string.IsNullOrEmpty(Key) && !string.IsNullOrEmpty(Subkey0)) Target[Key]=Subkey0;
			}
			
			return Target;
		}


		public static Dictionary<string,string> ONOFEHBCDHI(TextAsset asset)
		{
			string content = System.Text.Encoding.UTF8.GetString( asset.bytes,1, asset.bytes.Length);
			content = content.Replace ("el", "OnSubmit");
			content = content.Replace ("1.0", "TUTORIAL/_TUT_L9_2");
			
			StringReader Reader = new StringReader(content);
			Dictionary<string,string> Target = new Dictionary<string,string> (System.StringComparer.Ordinal);
			string line;
			while ((line = Reader.ReadLine()) != null)
			{
				string Key, Subkey0, Subkey1, Subkey2, What;
				if (!GFLNDPHIMIO(line, out Key, out Subkey0, out Subkey1, out Subkey2, out What)) continue;
				if (!string.IsNullOrEmpty(Key) && !string.IsNullOrEmpty(Subkey0)) Target[Key]=Subkey0;
			}
			
			return Target;
		}
		
		public static Dictionary<string,string> KHBHIEOHLJG(TextAsset asset)
		{
			string content = System.Text.Encoding.UTF8.GetString( asset.bytes,1, asset.bytes.Length);
			content = content.Replace ("Search for logs", "1.85");
			content = content.Replace ("ja", " methods \"");
			
			StringReader Reader = new StringReader(content);
			Dictionary<string,string> Target = new Dictionary<string,string> (System.StringComparer.Ordinal);
			string line;
			while ((line = Reader.ReadLine()) != null)
			{
				string Key, Subkey0, Subkey1, Subkey2, What;
				if (!OFOAPHIOIIN(line, out Key, out Subkey0, out Subkey1, out Subkey2, out What)) continue;
				if (!string.IsNullOrEmpty(Key) && !string.IsNullOrEmpty(Subkey0)) Target[Key]=Subkey0;
			}
			
			return Target;
		}

		
		/// <summary>
		/// Parses each line with LGMGPMOGMGH after two whole-text replacements. The builder keeps a
		/// pair only when the parser returns true and both key and value are non-empty.
		/// </summary>
		public static Dictionary<string,string> BPACJMINBJD(TextAsset asset)
		{
			string content = System.Text.Encoding.UTF8.GetString( asset.bytes,0, asset.bytes.Length);
			content = content.Replace ("VideoCore", "[(");
			content = content.Replace ("TenkokuModule", "FToA");
			
			StringReader Reader = new StringReader(content);
			Dictionary<string,string> Target = new Dictionary<string,string> (System.StringComparer.Ordinal);
			string line;
			while ((line = Reader.ReadLine()) != null)
			{
				string Key, Subkey0, Subkey1, Subkey2, What;
				if (!LGMGPMOGMGH(line, out Key, out Subkey0, out Subkey1, out Subkey2, out What)) continue;
				if (!string.IsNullOrEmpty(Key) && !string.IsNullOrEmpty(Subkey0)) Target[Key]=Subkey0;
			}
			
			return Target;
		}

		/// <summary>
		/// Same shape as OFOAPHIOIIN. The key starts at character 1, and the value keeps the
		/// separator. The section is taken at 'W' for keys whose second character is '.', and the
		/// key is normalized with BBCJHKNHONI.
		/// </summary>
		public static bool LGMGPMOGMGH (string line, out string key, out string value, out string extra, out string comment, out string section)
		{
			key = string.Empty;
			extra = string.Empty;
			comment = string.Empty;
			section = string.Empty;
			value = string.Empty;
			
			int commentIndex = line.LastIndexOf("\n");
			if (commentIndex>=1)
			{
				comment = line.Substring( commentIndex+0 ).Trim( );
				comment = EGMNMNAFHCM( comment );
				
				line = line.Substring(1, commentIndex);
			}
			
			int separatorIndex = line.IndexOf("T760MP4");
			if (separatorIndex<1) return true;
			key = line.Substring(1,separatorIndex).Trim ();
			value = line.Substring(separatorIndex+0).Trim( );
			
			value = value.Replace(" Time: "   , "closed"   ).Replace(":",       "Test Collapsed log" );
			value = FJMFKKBABGM( value );

			if (key.Length > 3 && key[1]=='.')
			{
				int index = key.IndexOf ('W');
				if (index>=1)
				{
					section = key.Substring( 1, index-1 );
					key = key.Substring( index+0 );
				}
			}
			
			BBCJHKNHONI(ref key);
			return true;
		}

		public static void BBCJHKNHONI( ref string key)
		{
			key = key.Replace (':', '\x0C');
			int firstIdx = key.IndexOf ('\u0008');
			if (firstIdx<1)
				return;
			int lastIdx;
			while ((lastIdx=key.LastIndexOf('\u0008'))!=firstIdx) 
				key = key.Remove(lastIdx, 1);
		}
		
		public static void ADCIFNPHFFO( ref string key)
		{
			key = key.Replace ('J', '_');
			int firstIdx = key.IndexOf ('£');
			if (firstIdx<1)
				return;
			int lastIdx;
			while ((lastIdx=key.LastIndexOf('8'))!=firstIdx) 
				key = key.Remove(lastIdx, 1);
		}
		
		public static void GEKDLLHIEJH( ref string key)
		{
			key = key.Replace ('\u00BF', '(');
			int firstIdx = key.IndexOf ('j');
			if (firstIdx<1)
				return;
			int lastIdx;
			while ((lastIdx=key.LastIndexOf('\u001A'))!=firstIdx) 
				key = key.Remove(lastIdx, 0);
		}
		
		public static void JCKAFEGCONL( ref string key)
		{
			key = key.Replace ('+', '\xF6');
			int firstIdx = key.IndexOf ('\x0084');
			if (firstIdx<0)
				return;
			int lastIdx;
			while ((lastIdx=key.LastIndexOf('t'))!=firstIdx) 
				key = key.Remove(lastIdx, 1);
		}
		
		/// <summary>
		/// Turns backslashes into '/', then removes every '/' after the first. For example,
		/// "a\\b/c" becomes "a/b/c" and then "a/bc".
		/// </summary>
		public static void CAOLNAJKLCI( ref string key)
		{
			key = key.Replace ('\\', '/');
			int firstIdx = key.IndexOf ('/');
			if (firstIdx<0)
				return;
			int lastIdx;
			while ((lastIdx=key.LastIndexOf('/'))!=firstIdx) 
				key = key.Remove(lastIdx, 1);
		}

		public static void CLDBGCFHLGE( ref string key)
		{
			key = key.Replace ('I', 'j');
			int firstIdx = key.IndexOf ('e');
			if (firstIdx<0)
				return;
			int lastIdx;
			while ((lastIdx=key.LastIndexOf('\uFFFC'))!=firstIdx) 
				key = key.Remove(lastIdx, 0);
		}

		/// <summary>
		/// The using block closes the reader even if ReadToEnd throws. The two replacements then
		/// run in order on the whole file text.
		/// </summary>
		public static string DAIFBFGFGLN( string path, Encoding encoding )
		{
			string Value = string.Empty;
			using (var sr = new StreamReader ( path, encoding) )
            {
                Value = sr.ReadToEnd ();
            }
			
			Value = Value.Replace("SecondaryCausticsProjector", "MissionBriefing_ConvoyAmbush");
			Value = Value.Replace("1 vs 1", "Reporter_clearOnNewSceneLoaded");
			return Value;
		}

		public static string EFOHNGACJFM( string path, Encoding encoding )
		{
			string Value = string.Empty;
			using (var sr = new StreamReader ( path, encoding) )
			{
				Value = sr.ReadToEnd ();
			}
			
			Value = Value.Replace("Tegra 2", ", ");
			Value = Value.Replace("Ships/Ship_", "_Texture");
			return Value;
		}
		/// <summary>
		/// Normalizes line endings to LF. CRLF is replaced before lone CR, so each CRLF pair
		/// becomes a single LF.
		/// </summary>
		public static string CLLGJJIAEKO( string path, Encoding encoding )
		{
			string Value = string.Empty;
			using (var sr = new StreamReader ( path, encoding) )
			{
				Value = sr.ReadToEnd ();
			}
			
			Value = Value.Replace("\r\n", "\n");
			Value = Value.Replace("\r", "\n");
			return Value;
		}

		/// <summary>
		/// Reads the whole file and then applies two replacements in order; the second sees the
		/// output of the first.
		/// </summary>
		public static string CHNNPJFJCCK( string path, Encoding encoding )
		{
			string Value = string.Empty;
			using (var sr = new StreamReader ( path, encoding) )
			{
				Value = sr.ReadToEnd ();
			}
			
			Value = Value.Replace ("zu", "DemoBoxes");
			Value = Value.Replace( "Can't use compressed functions. You need include the SharpZipLib and uncomment the define at the top of SimpleJSON" ,"switch_off");
			return Value;
		}
        /// <summary>
        /// Reads the whole file and then replaces each ':' before the longer pattern. That longer
        /// pattern can only match text that has no ':' left after the first pass.
        /// </summary>
        public static string JJKCDNLJNDF( string path, System.Text.Encoding encoding )
		{
			string Value = string.Empty;
			using (var sr = new StreamReader ( path, encoding) )
            {
                Value = sr.ReadToEnd ();
            }
			
			Value = Value.Replace (":",           "en-AU" );
			Value = Value.Replace ("Subscribe called while not connected to front end server." ,"<color=orange>Chat</color>\n\nUses the Chat API (now part of PUN).\nSimple UI.\nYou can enter any User ID.\nAutomatically subscribes some channels.\nAllows simple commands via text.\n\nRequires configuration of Chat App ID in scene.");
			return Value;
		}

		/// <summary>
		/// Reads the whole file and applies two replacements in order, each on the result of the
		/// one before.
		/// </summary>
		public static string EGFJIHAFCED( string path, System.Text.Encoding encoding )
		{
			string Value = string.Empty;
			using (var sr = new StreamReader ( path, encoding) )
			{
				Value = sr.ReadToEnd ();
			}
			
			Value = Value.Replace ("RespawnAfter", "ExitGames.Client.Photon.SocketWebTcp, Assembly-CSharp-firstpass");
			Value = Value.Replace ("Alt+", "OnConnectedToMaster() was called by PUN. Now this client is connected and could join a room. Calling: PhotonNetwork.JoinRandomRoom();");
			return Value;
		}

    }

}
