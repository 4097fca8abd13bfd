/*
 * Checks the lexer by writing source to a temporary file, running the built LexFile example on it,
 * and comparing the printed lines: token names, identifiers and numbers with their text, and error
 * reports.
 */
using Xunit;

namespace SimpleLangLexerTests
{
	/// <summary>
	/// The lexer as the LexFile example joins it, run as a child process, since a lexical error ends the process.
	/// </summary>
	public class LexerTests
	{
		/// <summary>
		/// Runs the example on a file holding the source and returns the lines it prints.
		/// </summary>
		static string[] RunExample (string source)
		{
			string path = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(path, source);
			System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("dotnet");
			start.ArgumentList.Add(System.IO.Path.Combine(System.AppContext.BaseDirectory, "LexFile.dll"));
			start.ArgumentList.Add(path);
			start.RedirectStandardOutput = true;
			using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(start))
			{
				// Starting the read before waiting keeps the child from blocking on a full output
				// pipe.
				System.Threading.Tasks.Task<string> output = process.StandardOutput.ReadToEndAsync();
				// Waits at most 20 seconds; a child still running is killed with its process tree.
				bool exited = process.WaitForExit(20000);
				if (!exited)
				{
					process.Kill(true);
				}
				// Deleting the file before the assert means a timeout does not leave it behind.
				System.IO.File.Delete(path);
				Assert.True(exited, "the example did not finish");
				// TrimEnd drops the final line end, so the array has no empty last element.
				return output.Result.TrimEnd().Split(System.Environment.NewLine);
			}
		}

		[Theory]
		[InlineData("\n")]
		[InlineData("\r\n")]
		public void LexesEveryTokenKind (string lineEnd)
		{
			// Both line ends must give the same tokens.
			string source = "// note\nbegin x1 := 42; y += 1, z -= 2 : a *= b / c /= d\n{ many\nlines } cycle mod div and or not - * < <= <> > >= = end\n";
			Assert.Equal(new[]
			{
				"COMMENT", "BEGIN", "ID x1", "ASSIGN", "INUM 42", "SEMICOLON", "ID y", "PREF_PLUS", "INUM 1", "COMMA",
				"ID z", "PREF_MINUS", "INUM 2", "COLON", "ID a", "PREF_MULT", "ID b", "DIVIDE", "ID c", "PREF_DIVIDE", "ID d",
				"MULTI_COMMENT", "CYCLE", "MOD", "DIV", "AND", "OR", "NOT", "MINUS", "MULT", "LT", "LEQ", "NEQ", "GT", "GEQ", "EQ", "END"
			}, RunExample(source.Replace("\n", lineEnd)));
		}

		[Fact]
		public void ReportsBadCharacterAndEnds ()
		{
			// The caret is indented two spaces, under '#' at index 2 of "y #z", and nothing after
			// the bad character is lexed.
			Assert.Equal(new[]
			{
				"ID x", "ASSIGN", "INUM 1", "SEMICOLON", "ID y",
				"Лексическая ошибка в строке 2:", "y #z", "  ^", "Неверный символ #"
			}, RunExample("x := 1;\ny #z\n"));
		}

		[Fact]
		public void OperatorsTakeTheSecondCharacterOnlyWhenItIsTheirs ()
		{
			// Spacing must not change the tokens.
			string[] expected = { "ID x", "ASSIGN", "ID y", "PLUS", "INUM 1", "SEMICOLON" };
			Assert.Equal(expected, RunExample("x:=y+1;"));
			Assert.Equal(expected, RunExample("x := y + 1 ;"));
			// Each one-character operator is followed by a letter, so it must not be taken as a
			// two-character operator.
			Assert.Equal(new[]
			{
				"ID a", "COLON", "ID b", "PLUS", "ID c", "MINUS", "ID d", "MULT", "ID e", "DIVIDE", "ID f", "LT", "ID g", "GT", "ID h"
			}, RunExample("a:b+c-d*e/f<g>h"));
		}

		[Fact]
		public void LineCommentEndsAtLineFeedOrEndOfInput ()
		{
			// The second comment has no line feed, so end of input closes it.
			Assert.Equal(new[] { "ID x", "COMMENT", "ID y", "COMMENT" }, RunExample("x // one\ny // two"));
		}

		[Fact]
		public void ReportsUnclosedCommentBeforeFinalLineBreak ()
		{
			Assert.Equal(new[]
			{
				"BEGIN", "Лексическая ошибка в строке 2:", "", "^", "Ожидалось }, но встречен конец файла!"
			}, RunExample("begin {open\n"));
		}
	}
}
