namespace PABCSystem
{
	/// <summary>
	/// A text file variable: the name that AssignFile gives it and, while it is open, its reader.
	/// </summary>
	public class Text
	{
		public string name;
		public System.IO.StreamReader reader;
		/// <summary>
		/// True when no character is left to read; a closed file has none.
		/// </summary>
		public bool Eof()
		{
			return reader == null || reader.Peek() < 0;
		}
	}

	/// <summary>
	/// A range of values from low to high, both included, as an element of a set.
	/// </summary>
	public class Diapason
	{
		public object low;
		public object high;
	}

	/// <summary>
	/// A set of single values and ranges.
	/// </summary>
	public class TypedSet
	{
		public object[] elements;
	}

	/// <summary>
	/// The runtime support that the lexer is written against: text files, sets, strings and console output.
	/// </summary>
	public class PABCSystem
	{
		/// <summary>
		/// The console input and output that writeln writes through.
		/// </summary>
		public static IOSystem CurrentIO = new ConsoleIOSystem();

		public static void TextFileInit (ref Text f)
		{
			f = new Text();
		}
		public static void AssignFile (Text f, string name)
		{
			f.name = name;
		}
		/// <summary>
		/// Opens the file named by AssignFile for reading from its start.
		/// </summary>
		public static void Reset (Text f)
		{
			f.reader = new System.IO.StreamReader(f.name);
		}
		public static void Read (Text f, ref char c)
		{
			c = (char)f.reader.Read();
		}
		/// <summary>
		/// Closes the file; closing a file that is already closed does nothing.
		/// </summary>
		public static void Close (Text f)
		{
			if (f.reader != null)
			{
				f.reader.Dispose();
				f.reader = null;
			}
		}
		public static object CreateObjDiapason (object low, object high)
		{
			return new Diapason { low = low, high = high };
		}
		public static TypedSet CreateSet (object[] elements)
		{
			return new TypedSet { elements = elements };
		}
		/// <summary>
		/// True when the value equals a single element of the set or lies within one of its ranges.
		/// </summary>
		public static bool InSet (object value, TypedSet set)
		{
			System.Collections.Comparer comparer = System.Collections.Comparer.Default;
			foreach (object element in set.elements)
			{
				Diapason range = element as Diapason;
				if (range != null ? comparer.Compare(range.low, value) <= 0 && comparer.Compare(value, range.high) <= 0 : System.Object.Equals(element, value))
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Appends t to s.
		/// </summary>
		public static void Append (ref string s, string t)
		{
			s += t;
		}
		/// <summary>
		/// Writes each value through CurrentIO, then a line end.
		/// </summary>
		public static void writeln (params object[] values)
		{
			foreach (object value in values)
			{
				CurrentIO.write(value);
			}
			CurrentIO.writeln();
		}
		/// <summary>
		/// The value as text, right-aligned in a field of the given width.
		/// </summary>
		public static string FormatValue (object value, int width)
		{
			return value.ToString().PadLeft(width);
		}
		/// <summary>
		/// Ends the process.
		/// </summary>
		public static void Halt ()
		{
			System.Environment.Exit(0);
		}
	}
}
