namespace PABCSystem
{
	/// <summary>
	/// The console implementation of IOSystem: it reads standard input and writes standard output.
	/// </summary>
	public class ConsoleIOSystem : IOSystem
	{
		/// <summary>
		/// Reads characters from standard input while they pass the test, and returns them.
		/// </summary>
		string ReadWhile (System.Func<char, bool> test)
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			while (peek() >= 0 && test((char)peek()))
			{
				text.Append(read_symbol());
			}
			return text.ToString();
		}
		/// <summary>
		/// Skips white space, then reads up to the next white space or the end of input.
		/// </summary>
		string ReadWord ()
		{
			ReadWhile(System.Char.IsWhiteSpace);
			return ReadWhile(c => !System.Char.IsWhiteSpace(c));
		}
		/// <summary>
		/// Reads the next word and parses it as a value of type T.
		/// </summary>
		T ReadValue<T> () where T : System.IParsable<T>
		{
			return T.Parse(ReadWord(), System.Globalization.CultureInfo.InvariantCulture);
		}
		public void read (ref int x)
		{
			x = ReadValue<int>();
		}
		public void read (ref double x)
		{
			x = ReadValue<double>();
		}
		public void read (ref char x)
		{
			x = read_symbol();
		}
		/// <summary>
		/// Reads the rest of the current line, without its line end.
		/// </summary>
		public void read (ref string x)
		{
			x = ReadWhile(c => c != '\r' && c != '\n');
		}
		public void read (ref byte x)
		{
			x = ReadValue<byte>();
		}
		public void read (ref sbyte x)
		{
			x = ReadValue<sbyte>();
		}
		public void read (ref short x)
		{
			x = ReadValue<short>();
		}
		public void read (ref ushort x)
		{
			x = ReadValue<ushort>();
		}
		public void read (ref uint x)
		{
			x = ReadValue<uint>();
		}
		public void read (ref long x)
		{
			x = ReadValue<long>();
		}
		public void read (ref ulong x)
		{
			x = ReadValue<ulong>();
		}
		public void read (ref float x)
		{
			x = ReadValue<float>();
		}
		public void read (ref bool x)
		{
			x = ReadValue<bool>();
		}
		/// <summary>
		/// Skips the rest of the current line and its line end.
		/// </summary>
		public void readln ()
		{
			ReadWhile(c => c != '\n');
			read_symbol();
		}
		public void write (object obj)
		{
			System.Console.Write(obj);
		}
		/// <summary>
		/// Writes the address in hexadecimal.
		/// </summary>
		public unsafe void write (void* p)
		{
			System.Console.Write("$" + ((ulong)p).ToString("X"));
		}
		public void writeln ()
		{
			System.Console.WriteLine();
		}
		public char read_symbol ()
		{
			return (char)System.Console.In.Read();
		}
		public int peek ()
		{
			return System.Console.In.Peek();
		}
	}
}
