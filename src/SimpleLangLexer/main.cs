/*
 * Turns a source file into tokens for a small language, one token per call. Init loads the
 * keywords, opens the file, reads the first character and the first token. Each NextLexem call
 * then skips whitespace and leaves the token's kind, text, integer value and start position in
 * public static fields. The implementation class holds the shared state: the one-character
 * lookahead CurrentChar, the input file, the row and col counters and the keyword map. NextCh
 * appends each consumed character to LexText, so a token's text grows as it is scanned. Errors
 * print the source line with a caret, then close the file and halt.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
	
namespace SimpleLangLexer
{
	/// <summary>
	/// Has no members; applying it only tags a class.
	/// </summary>
	public class LexerModuleAttribute : System.Attribute
	{
		public LexerModuleAttribute()
			{
			}
	}

	[LexerModule]
	public class SimpleLangLexer
	{
		/// <summary>
		/// Path set by Init; LexError rereads this file to show the faulty line.
		/// </summary>
		public static string fname = "";
		/// <summary>
		/// LexRow and LexCol are taken after whitespace is skipped, so they mark the token's first
		/// character.
		/// </summary>
		public static int LexRow;
		public static int LexCol;
		public static Tok LexKind;
		/// <summary>
		/// For comments this also holds the body, e.g. "{ab}" gives all four characters.
		/// </summary>
		public static string LexText = "";
		/// <summary>
		/// Only digit tokens update this, so it keeps an old value for other kinds.
		/// </summary>
		public static int LexValue;
		public const Tok EOF = Tok.EOF;
		public const Tok ID = Tok.ID;
		public const Tok INUM = Tok.INUM;
		public const Tok COLON = Tok.COLON;
		public const Tok SEMICOLON = Tok.SEMICOLON;
		public const Tok COMMA = Tok.COMMA;
		public const Tok PLUS = Tok.PLUS;
		public const Tok PREF_PLUS = Tok.PREF_PLUS;
		public const Tok MINUS = Tok.MINUS;
		public const Tok PREF_MINUS = Tok.PREF_MINUS;
		public const Tok MULT = Tok.MULT;
		public const Tok PREF_MULT = Tok.PREF_MULT;
		public const Tok DIVIDE = Tok.DIVIDE;
		public const Tok PREF_DIVIDE = Tok.PREF_DIVIDE;
		public const Tok MOD = Tok.MOD;
		public const Tok DIV = Tok.DIV;
		public const Tok AND = Tok.AND;
		public const Tok OR = Tok.OR;
		public const Tok NOT = Tok.NOT;
		public const Tok ASSIGN = Tok.ASSIGN;
		public const Tok BEGIN = Tok.BEGIN;
		public const Tok END = Tok.END;
		public const Tok CYCLE = Tok.CYCLE;
		public const Tok LT = Tok.LT;
		public const Tok GT = Tok.GT;
		public const Tok NEQ = Tok.NEQ;
		public const Tok EQ = Tok.EQ;
		public const Tok LEQ = Tok.LEQ;
		public const Tok GEQ = Tok.GEQ;
		public const Tok COMMENT = Tok.COMMENT;
		public const Tok MULTI_COMMENT = Tok.MULTI_COMMENT;
		/// <summary>
		/// Each branch consumes exactly the token's characters with NextCh, leaving CurrentChar on
		/// the next token's first character as lookahead.
		/// </summary>
		public static void NextLexem ()
		{
			SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.PassSpaces();
			// Cleared here because PassSpaces, through NextCh, appended the skipped whitespace to
			// LexText.
			LexText = "";
			LexRow = SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.row;
			LexCol = SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.col;
			int current;
			
			current = SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.CurrentChar;
			// NextCh sets CurrentChar to the null character once input is exhausted, so a null
			// character in the file also reads as EOF.
			if ((current == '\x0')) 
			{
				LexKind = Tok.EOF;
			}
			else 
			if ((current == ';')) 
			{
				SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				LexKind = Tok.SEMICOLON;
			}
			else 
			if ((current == ',')) 
			{
				SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				LexKind = Tok.COMMA;
			}
			else 
			if ((current == ':')) 
			{
				// For two-character operators, the second character is consumed only when it
				// belongs to the token, so ":x" gives COLON and then ID x.
				SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				if ((SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.CurrentChar == '=')) 
				{
					LexKind = Tok.ASSIGN;
					SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				}
				else 
				{
					LexKind = Tok.COLON;
				}
			}
			else 
			if ((current == '+')) 
			{
				// One trailing "=" gives the PREF_ kind, so "+=" is PREF_PLUS while "+ =" is PLUS
				// then EQ; "-" and "*" work the same way.
				SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				if ((SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.CurrentChar == '=')) 
				{
					LexKind = Tok.PREF_PLUS;
					SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				}
				else 
				{
					LexKind = Tok.PLUS;
				}
			}
			else 
			if ((current == '-')) 
			{
				SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				if ((SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.CurrentChar == '=')) 
				{
					LexKind = Tok.PREF_MINUS;
					SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				}
				else 
				{
					LexKind = Tok.MINUS;
				}
			}
			else 
			if ((current == '*')) 
			{
				SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				if ((SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.CurrentChar == '=')) 
				{
					LexKind = Tok.PREF_MULT;
					SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				}
				else 
				{
					LexKind = Tok.MULT;
				}
			}
			else 
			if ((current == '/')) 
			{
				// After "//", PassLine stops on the line feed or at the end of input, and the
				// NextCh after it consumes the line feed.
				SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				// A single "/" not followed by "/" or "=" is DIVIDE.
				if ((SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.CurrentChar == '/')) 
				{
					LexKind = Tok.COMMENT;
					SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.PassLine();
					SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				}
				else 
				if ((SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.CurrentChar == '=')) 
				{
					LexKind = Tok.PREF_DIVIDE;
					SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				}
				else 
				{
					LexKind = Tok.DIVIDE;
				}
			}
			else 
			if ((current == '<')) 
			{
				SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				// "<=" is LEQ and "<>" is NEQ, but "=<" lexes as EQ then LT.
				if ((SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.CurrentChar == '=')) 
				{
					LexKind = Tok.LEQ;
					SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				}
				else 
				if ((SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.CurrentChar == '>')) 
				{
					LexKind = Tok.NEQ;
					SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				}
				else 
				{
					LexKind = Tok.LT;
				}
			}
			else 
			if ((current == '>')) 
			{
				SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				if ((SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.CurrentChar == '=')) 
				{
					LexKind = Tok.GEQ;
					SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				}
				else 
				{
					LexKind = Tok.GT;
				}
			}
			else 
			if ((current == '=')) 
			{
				SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				LexKind = Tok.EQ;
			}
			else 
			if ((current == '{')) 
			{
				// A brace comment ends at the first "}", without nesting: "{a{b}c}" ends after
				// "b", leaving "c" and "}" as input; the NextCh below consumes the closing brace.
				SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.PassLines();
				SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				LexKind = Tok.MULTI_COMMENT;
			}
			else 
			if ((current >= 'a') && (current <= 'z'))
			{
				// Identifiers start with a lowercase letter and continue with lowercase letters or
				// digits, so "ab1C" gives ID "ab1" and then an error at "C".
				while (PABCSystem.PABCSystem.InSet(SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.CurrentChar,
					PABCSystem.PABCSystem.CreateSet(new object[]
					{
						PABCSystem.PABCSystem.CreateObjDiapason('a', 'z')
						,PABCSystem.PABCSystem.CreateObjDiapason('0', '9')
					})))
				{
					SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				}
				// The lookup happens after the whole word is read, so "endx" is ID, not END.
				if ((SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.KeywordsMap.ContainsKey(LexText))) 
				{
					LexKind = SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.KeywordsMap[LexText];
				}
				else 
				{
					LexKind = Tok.ID;
				}
			}
			else 
			if ((current >= '0') && (current <= '9'))
			{
				// "007" yields INUM with LexValue 7.
				while (System.Char.IsDigit(SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.CurrentChar))
				{
					SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
				}
				// A run of digits that is no Int32, such as "2147483648", is a lexical error.
				if ((! System.Int32.TryParse(LexText, out LexValue))) 
				{
					SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.LexError("Неверное целое число " + LexText);
				}
				LexKind = Tok.INUM;
			}
			else 
			{
				SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.LexError("Неверный символ " + System.Char.ToString(SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.CurrentChar));
			}
		}
		/// <summary>
		/// Must run before NextLexem; it primes CurrentChar with the first character and loads the
		/// first token, so LexKind is valid on return.
		/// </summary>
		public static void Init (string fn)
		{
			SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.InitKeywords();
			fname = fn;
			PABCSystem.PABCSystem.AssignFile(SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.InputFile, fname);
			PABCSystem.PABCSystem.Reset(SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.InputFile);
			// The first read increments col, so col stays one ahead of CurrentChar's 1-based
			// column.
			SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.row = 1;
			SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.col = 1;
			SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.NextCh();
			NextLexem();
		}
		/// <summary>
		/// NextCh calls this at end of input, and LexError calls it before halting.
		/// </summary>
		public static void Done ()
		{
			PABCSystem.PABCSystem.Close(SimpleLangLexer_implementation______.SimpleLangLexer_implementation______.InputFile);
		}
		/// <summary>
		/// Appends LexText for ID and LexValue for INUM, e.g. "ID x" or "INUM 42"; other kinds give
		/// the name alone.
		/// </summary>
		public static string TokToString (Tok t)
		{
			string s;
			s = t.ToString();
			switch(t)
			{
				case Tok.ID:
				{
					PABCSystem.PABCSystem.Append(ref s, (" " + LexText));
				}
				break;
				case Tok.INUM:
				{
					PABCSystem.PABCSystem.Append(ref s, (" " + LexValue));
				}
				break;
			}
			return s;
		}
	}
}

namespace SimpleLangLexer_implementation______
{
	[Implementation]
	public class SimpleLangLexer_implementation______
	{
		/// <summary>
		/// Last character read and not yet in LexText, or the null character after end of input.
		/// </summary>
		public static char CurrentChar;
		public static PABCSystem.Text InputFile;
		public static int row;
		public static int col;
		public static System.Collections.Generic.Dictionary<string, SimpleLangLexer.Tok> KeywordsMap;
		/// <summary>
		/// The map stays empty until Init calls InitKeywords.
		/// </summary>
		static SimpleLangLexer_implementation______()
		{
			PABCSystem.PABCSystem.TextFileInit(ref InputFile);
			KeywordsMap = new System.Collections.Generic.Dictionary<string, SimpleLangLexer.Tok>();
		}
		public static void LexError (string message)
		{
			string text;
			System.Collections.Generic.IEnumerable<string> lines = System.IO.File.ReadLines(SimpleLangLexer.SimpleLangLexer.fname);
			// row counts from 1, so row 3 skips 2 lines. A row past the last line, as after a
			// final line break, shows as an empty line.
			int skipCount = row - 1;
			text = System.Linq.Enumerable.FirstOrDefault<string>(System.Linq.Enumerable.Skip<string>(lines, skipCount), "");
			PABCSystem.PABCSystem.writeln(new object[]{"Лексическая ошибка в строке " , row , ':'});
			PABCSystem.PABCSystem.writeln(text);
			// col - 1 is CurrentChar's 1-based column, so the caret sits under the character where
			// lexing stopped.
			PABCSystem.PABCSystem.writeln(PABCSystem.PABCSystem.FormatValue('^', col - 1));
			if ((message != "")) 
			{
				PABCSystem.PABCSystem.writeln(message);
			}
			SimpleLangLexer.SimpleLangLexer.Done();
			PABCSystem.PABCSystem.Halt();
		}
		/// <summary>
		/// A line feed raises row by one and resets col to 1.
		/// </summary>
		public static void NextCh ()
		{
			PABCSystem.PABCSystem.Append(ref SimpleLangLexer.SimpleLangLexer.LexText, System.Char.ToString(CurrentChar));
			if ((! InputFile.Eof())) 
			{
				PABCSystem.PABCSystem.Read(InputFile, ref CurrentChar);
				if ((CurrentChar == '\n')) 
				{
					row++;
					col = 1;
				}
				else 
				{
					col++;
				}
			}
			else 
			{
				// Later calls keep returning the null character and append it to LexText.
				CurrentChar = '\x0';
				SimpleLangLexer.SimpleLangLexer.Done();
			}
		}
		/// <summary>
		/// Line feeds and tabs count as whitespace; the null character does not, so skipping stops
		/// at end of input.
		/// </summary>
		public static void PassSpaces ()
		{
			while (System.Char.IsWhiteSpace(CurrentChar))
			{
				NextCh();
			}
		}
		public static void PassLine ()
		{
			while (CurrentChar != '\n' && CurrentChar != '\x0')
			{
				NextCh();
			}
		}
		/// <summary>
		/// Stops with CurrentChar on the first "}"; if the file ends first and the last character
		/// read is not "}", it reports an unterminated comment.
		/// </summary>
		public static void PassLines ()
		{
			while (!InputFile.Eof() && CurrentChar != '}')
			{
				NextCh();
			}
			if ((InputFile.Eof())) 
			{
				if ((CurrentChar != '}')) 
				{
					LexError("Ожидалось }, но встречен конец файла!");
				}
			}
		}
		/// <summary>
		/// Indexer assignment lets a second Init overwrite entries instead of throwing on
		/// duplicates.
		/// </summary>
		public static void InitKeywords ()
		{
			KeywordsMap["begin"] = SimpleLangLexer.Tok.BEGIN;
			KeywordsMap["end"] = SimpleLangLexer.Tok.END;
			KeywordsMap["cycle"] = SimpleLangLexer.Tok.CYCLE;
			KeywordsMap["mod"] = SimpleLangLexer.Tok.MOD;
			KeywordsMap["div"] = SimpleLangLexer.Tok.DIV;
			KeywordsMap["and"] = SimpleLangLexer.Tok.AND;
			KeywordsMap["or"] = SimpleLangLexer.Tok.OR;
			KeywordsMap["not"] = SimpleLangLexer.Tok.NOT;
		}
	}

	public class ImplementationAttribute : System.Attribute
	{
		public ImplementationAttribute()
		{
		}
	}
}
