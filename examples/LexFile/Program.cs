namespace LexFile
{
	/// <summary>
	/// Lexes the SimpleLang file named by the first argument and prints its tokens, one a line.
	/// </summary>
	public class Program
	{
		public static void Main (string[] args)
		{
			SimpleLangLexer.SimpleLangLexer.Init(args[0]);
			while (SimpleLangLexer.SimpleLangLexer.LexKind != SimpleLangLexer.Tok.EOF)
			{
				System.Console.WriteLine(SimpleLangLexer.SimpleLangLexer.TokToString(SimpleLangLexer.SimpleLangLexer.LexKind));
				SimpleLangLexer.SimpleLangLexer.NextLexem();
			}
			SimpleLangLexer.SimpleLangLexer.Done();
		}
	}
}
