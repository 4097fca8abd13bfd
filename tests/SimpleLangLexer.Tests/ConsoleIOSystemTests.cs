/*
 * Checks that the console reads split standard input into words, lines and single characters,
 * parse each word, and store the results in the caller's variables.
 */
using Xunit;

namespace SimpleLangLexerTests
{
	public class ConsoleIOSystemTests
	{
		[Fact]
		public void ReadsStoreValuesFromStandardInputInTheCallersVariables ()
		{
			System.Console.SetIn(new System.IO.StringReader("42 2.5 skipped\nabc\nTrue 7000000000"));
			PABCSystem.IOSystem io = PABCSystem.PABCSystem.CurrentIO;
			int i = 0;
			double d = 0;
			char c = ' ';
			string s = null;
			bool b = false;
			long l = 0;
			io.read(ref i);
			io.read(ref d);
			// Consumes " skipped" and its line feed, so the char read gets 'a' and the string read
			// gets "bc".
			io.readln();
			io.read(ref c);
			io.read(ref s);
			io.read(ref b);
			io.read(ref l);
			Assert.Equal((42, 2.5, 'a', "bc", true, 7000000000L), (i, d, c, s, b, l));
		}
	}
}
