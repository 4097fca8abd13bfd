/*
 * Declares the input and output contract: typed reads that fill a variable passed by ref, line and
 * symbol reads, a peek, and writes of objects or raw pointers.
 */
namespace PABCSystem
{
	public interface IOSystem
	{
		void read(ref int x);
		void read(ref double x);
		void read(ref char x);
		void read(ref string x);
		void read(ref byte x);
		void read(ref sbyte x);
		void read(ref short x);
		void read(ref ushort x);
		void read(ref uint x);
		void read(ref long x);
		void read(ref ulong x);
		void read(ref float x);
		void read(ref bool x);
		void readln();
		void write(object obj);
		unsafe void write(void* p);
		void writeln();
		char read_symbol();
		int peek();
	}
}
