/*
 * Lists every token kind the lexer reports; the PREF_ kinds are produced for "+=", "-=", "*=" and
 * "/=".
 */
namespace SimpleLangLexer
{
	public enum Tok
	{
		EOF	,
		ID	,
		INUM,
		COLON	,
		SEMICOLON,
		COMMA	,
		PLUS	,
		PREF_PLUS	,
		MINUS	,
		PREF_MINUS	,
		MULT	,
		PREF_MULT	,
		DIVIDE	,
		PREF_DIVIDE	,
		MOD	,
		DIV	,
		AND	,
		OR	,
		NOT	,
		ASSIGN	,
		BEGIN	,
		END	,
		CYCLE	,
		LT	,
		GT	,
		NEQ	,
		EQ	,
		LEQ	,
		GEQ	,
		COMMENT,
        MULTI_COMMENT
	};
}
