/*
 * Turns a user-written filter expression into a SQL condition fragment, with comparison values
 * moved into parameters on a caller-supplied DbCommand. Build first tokenizes the whole string,
 * then a recursive-descent TokenParser walks the token list with one shared cursor. It emits SQL
 * text for OR/AND groups, comparisons and an optional ORDER BY with OFFSET/FETCH. Column names
 * must match SafeIdentifierRegex before they reach the text, and malformed input throws
 * ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;

namespace QlmServerUtils
{
	public static class QlmSafeFilterBuilder
	{
		// Build a parameterized SQL condition from a user filter expression.
		public static string Build(string filter, DbCommand command)
		{
			// Empty or whitespace input yields an empty string and adds no parameters to the
			// command.
			if (string.IsNullOrWhiteSpace(filter))
				return "";
			// Tokenizing finishes before parsing starts, so a lexical error throws before any
			// parameter is added. A parse error can still leave parameters already added by
			// earlier comparisons.
			List<Token> tokens = Tokenize(filter);
			TokenParser parser = new TokenParser(tokens, command);
			return parser.ParseFilter();
		}

		// A safe identifier is a simple SQL name without quotes, operators, or spacing.
		public static bool IsValidIdentifier(string identifier)
		{
			// At most one dot is allowed, so "dbo.Users" passes and "a.b.c" fails.
			return !string.IsNullOrWhiteSpace(identifier) && SafeIdentifierRegex.IsMatch(identifier);
		}

		private static List<Token> Tokenize(string text)
		{
			List<Token> tokens = new List<Token>();
			int pos = 0;
			while (pos < text.Length)
			{
				char c = text[pos];
				if (char.IsWhiteSpace(c))
				{
					pos++;
					continue;
				}
				// A doubled quote inside a string stands for one quote, so 'O''Brien' yields the
				// text O'Brien. A missing closing quote throws.
				if (c == '\'')
				{
					StringBuilder value = new StringBuilder();
					bool closed = false;
					pos++;
					while (pos < text.Length)
					{
						if (text[pos] == '\'')
						{
							if (pos + 1 < text.Length && text[pos + 1] == '\'')
							{
								value.Append('\'');
								pos += 2;
								continue;
							}
							closed = true;
							pos++;
							break;
						}
						value.Append(text[pos]);
						pos++;
					}
					if (!closed)
						throw new ArgumentException("Unterminated string in filter expression.");
					tokens.Add(new Token { Kind = TokenType.String, Text = value.ToString() });
					continue;
				}
				// A '-' starts a number only when a digit follows it. Digits and dots are taken
				// greedily, so "1.2.3" becomes one token that later fails decimal.TryParse in
				// ParseValue.
				if (char.IsDigit(c) || (c == '-' && pos + 1 < text.Length && char.IsDigit(text[pos + 1])))
				{
					int start = pos;
					pos++;
					while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
						pos++;
					tokens.Add(new Token { Kind = TokenType.Number, Text = text.Substring(start, pos - start) });
					continue;
				}
				if (c == '[')
				{
					// Brackets cannot nest or be escaped. The name inside must pass
					// IsValidIdentifier and contain no dot, so [dbo.x] throws.
					int end = text.IndexOf(']', pos + 1);
					if (end < 0)
						throw new ArgumentException("Unterminated identifier in filter expression.");
					string name = text.Substring(pos + 1, end - pos - 1);
					if (!IsValidIdentifier(name) || name.IndexOf('.') >= 0)
						throw new ArgumentException("Invalid identifier in filter expression.");
					tokens.Add(new Token { Kind = TokenType.Identifier, Text = name });
					pos = end + 1;
				}
				else if (char.IsLetter(c) || c == '_')
				{
					// Dots are part of a word, so dbo.Users is one token. Keywords such as AND or
					// NULL also arrive as words and are told apart only by the parser.
					int start = pos;
					while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '.'))
						pos++;
					tokens.Add(new Token { Kind = TokenType.Word, Text = text.Substring(start, pos - start) });
				}
				else
				{
					// Two-character operators are checked first so that "<=" is not split into "<"
					// and "=".
					string twoChars = pos + 1 < text.Length ? text.Substring(pos, 2) : "";
					if (twoChars == "<>" || twoChars == "!=" || twoChars == "<=" || twoChars == ">=")
					{
						tokens.Add(new Token { Kind = TokenType.Operator, Text = twoChars });
						pos += 2;
						continue;
					}
					if (c == '=' || c == '<' || c == '>')
					{
						tokens.Add(new Token { Kind = TokenType.Operator, Text = c.ToString() });
						pos++;
					}
					else if (c == '(' || c == ')')
					{
						// Parentheses share the Operator kind, and ParseComparison rejects them as
						// comparison operators.
						tokens.Add(new Token { Kind = TokenType.Operator, Text = c.ToString() });
						pos++;
					}
					else
						throw new ArgumentException("Unexpected character in filter expression.");
				}
			}
			// The End sentinel lets Current be read without bounds checks. Every cursor advance
			// follows a match on a non-End token, so the cursor never moves past it.
			tokens.Add(new Token { Kind = TokenType.End, Text = "" });
			return tokens;
		}

		// SQL identifiers are injected into SQL text, so they must never be arbitrary.
		private static readonly Regex SafeIdentifierRegex = new Regex("^[A-Za-z_][A-Za-z0-9_]*(?:\\.[A-Za-z_][A-Za-z0-9_]*)?$");

		private sealed class TokenParser
		{
			private readonly List<Token> tokens;

			private readonly DbCommand command;

			/// <summary>
			/// Cursor into tokens, shared and advanced by every Parse method.
			/// </summary>
			private int pos = 0;

			// The parser consumes already tokenized input.
			public TokenParser(List<Token> tokens, DbCommand command)
			{
				this.tokens = tokens;
				this.command = command;
			}

			private Token Current
			{
				get
				{
					return this.tokens[this.pos];
				}
			}

			public string ParseFilter()
			{
				// Ignore an optional leading connector from callers.
				if (this.IsKeyword("AND"))
					this.pos++;
				List<string> parts = new List<string>();
				// A filter that starts with ORDER has no condition part.
				if (this.Current.Kind != TokenType.End)
				{
					if (!this.IsKeyword("ORDER"))
						parts.Add(this.ParseOrExpression());
				}
				string orderBy = this.IsKeyword("ORDER") ? this.ParseOrderBy() : "";
				// Leftover tokens, such as a stray ")" or a second ORDER, throw.
				if (this.Current.Kind != TokenType.End)
					throw this.Error();
				// The result always starts with a space. For example, "Name = 'x' ORDER BY Id
				// DESC" gives " Name = @filter0 ORDER BY Id DESC", and "ORDER BY Id" alone gives "
				// ORDER BY Id".
				List<string> result = new List<string>();
				if (parts.Count > 0)
					result.Add(" " + string.Join(" AND ", parts));
				if (orderBy.Length > 0)
					result.Add(parts.Count > 0 ? orderBy : " " + orderBy);
				return string.Join(" ", result);
			}

			private string ParseOrExpression()
			{
				List<string> parts = new List<string>();
				parts.Add(this.ParseAndExpression());
				while (this.IsKeyword("OR"))
				{
					this.pos++;
					parts.Add(this.ParseAndExpression());
				}
				if (parts.Count != 1)
					return "(" + string.Join(" OR ", parts) + ")";
				return parts[0];
			}

			private string ParseAndExpression()
			{
				List<string> parts = new List<string>();
				parts.Add(this.ParsePrimaryExpression());
				while (this.IsKeyword("AND"))
				{
					this.pos++;
					parts.Add(this.ParsePrimaryExpression());
				}
				if (parts.Count != 1)
					return "(" + string.Join(" AND ", parts) + ")";
				return parts[0];
			}

			private string ParsePrimaryExpression()
			{
				if (this.IsOperator("("))
				{
					try
					{
						// This throws before deep parenthesis nesting can overflow the stack, and
						// the failure is turned into the usual ArgumentException.
						RuntimeHelpers.EnsureSufficientExecutionStack();
					}
					catch (InsufficientExecutionStackException)
					{
						throw this.Error();
					}
					this.pos++;
					string inner = this.ParseOrExpression();
					if (!this.IsOperator(")"))
						throw this.Error();
					this.pos++;
					return "(" + inner + ")";
				}
				return this.ParseComparison();
			}

			private string ParseComparison()
			{
				string column = this.ParseColumn();
				// Only IS NULL and IS NOT NULL are accepted after IS. No value parameter is
				// created for them.
				if (this.IsKeyword("IS"))
				{
					this.pos++;
					bool negate = false;
					if (this.IsKeyword("NOT"))
					{
						this.pos++;
						negate = true;
					}
					this.RequireKeyword("NULL");
					return column + (negate ? " IS NOT NULL" : " IS NULL");
				}
				string op;
				if (this.IsKeyword("NOT"))
				{
					this.pos++;
					this.RequireKeyword("LIKE");
					op = "NOT LIKE";
				}
				else if (this.IsKeyword("LIKE"))
				{
					this.pos++;
					op = "LIKE";
				}
				else
				{
					Token token = this.Current;
					if (token.Kind != TokenType.Operator || token.Text == "(" || token.Text == ")")
						throw this.Error();
					// != is written out as <>.
					op = token.Text == "!=" ? "<>" : token.Text;
					this.pos++;
					// "= NULL" and "<> NULL" become IS NULL and IS NOT NULL. Other operators
					// before NULL reach ParseValue, which throws because NULL is a word token.
					if (this.IsKeyword("NULL") && (op == "=" || op == "<>"))
					{
						this.pos++;
						return column + (op == "=" ? " IS NULL" : " IS NOT NULL");
					}
				}
				// The name comes from the command's current parameter count. If it already holds
				// two parameters, the next name is @filter2.
				string paramName = "@filter" + this.command.Parameters.Count.ToString(CultureInfo.InvariantCulture);
				this.AddParameter(paramName, this.ParseValue());
				return column + " " + op + " " + paramName;
			}

			/// <summary>
			/// Only one column is allowed. OFFSET and FETCH counts go into the text as parsed
			/// longs, not as parameters, and FETCH is accepted only after OFFSET.
			/// </summary>
			private string ParseOrderBy()
			{
				this.RequireKeyword("ORDER");
				this.RequireKeyword("BY");
				StringBuilder orderBy = new StringBuilder("ORDER BY ");
				orderBy.Append(this.ParseColumn());
				if (this.IsKeyword("ASC"))
				{
					this.pos++;
					orderBy.Append(" ASC");
				}
				else if (this.IsKeyword("DESC"))
				{
					this.pos++;
					orderBy.Append(" DESC");
				}
				if (this.IsKeyword("OFFSET"))
				{
					this.pos++;
					orderBy.Append(" OFFSET ").Append(this.ExpectNumber().ToString(CultureInfo.InvariantCulture));
					this.RequireKeyword("ROWS");
					orderBy.Append(" ROWS");
					if (this.IsKeyword("FETCH"))
					{
						this.pos++;
						this.RequireKeyword("NEXT");
						orderBy.Append(" FETCH NEXT ").Append(this.ExpectNumber().ToString(CultureInfo.InvariantCulture));
						this.RequireKeyword("ROWS");
						this.RequireKeyword("ONLY");
						orderBy.Append(" ROWS ONLY");
					}
				}
				return orderBy.ToString();
			}

			private string ParseColumn()
			{
				if (this.Current.Kind == TokenType.Identifier)
					return "[" + this.tokens[this.pos++].Text + "]";
				if (this.Current.Kind != TokenType.Word || !IsValidIdentifier(this.Current.Text))
					throw this.Error();
				return this.tokens[this.pos++].Text;
			}

			private object ParseValue()
			{
				Token token = this.Current;
				// Strings are bound as string values and numbers as decimal. LIKE wildcards come
				// from the value exactly as written.
				if (token.Kind == TokenType.String)
				{
					this.pos++;
					return token.Text;
				}
				decimal number;
				if (token.Kind == TokenType.Number && decimal.TryParse(token.Text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
				{
					this.pos++;
					return number;
				}
				throw this.Error();
			}

			private void AddParameter(string name, object value)
			{
				DbParameter param = this.command.CreateParameter();
				param.ParameterName = name;
				param.Value = value;
				this.command.Parameters.Add(param);
			}
			private bool IsOperator(string op)
			{
				return this.Current.Kind == TokenType.Operator && op == this.Current.Text;
			}
			private bool IsKeyword(string word)
			{
				// Keywords match case-insensitively, so "and" and "Or" both work.
				return this.Current.Kind == TokenType.Word && string.Equals(this.Current.Text, word, StringComparison.OrdinalIgnoreCase);
			}
			private void RequireKeyword(string word)
			{
				if (!this.IsKeyword(word))
					throw this.Error();
				this.pos++;
			}
			private long ExpectNumber()
			{
				Token token = this.Current;
				long number;
				// NumberStyles.None rejects a sign or decimal point, so "-1" or "2.5" throws here.
				if (token.Kind == TokenType.Number && long.TryParse(token.Text, NumberStyles.None, CultureInfo.InvariantCulture, out number) && number >= 0L)
				{
				}
				else
					throw this.Error();
				this.pos++;
				return number;
			}
			private ArgumentException Error()
			{
				// Every parse error carries this same message, with no position information.
				return new ArgumentException("Invalid filter expression.");
			}
		}

		private enum TokenType
		{
			Word,
			Identifier,
			String,
			Number,
			Operator,
			End
		}

		private sealed class Token
		{
			public TokenType Kind;

			public string Text;
		}
	}
}
