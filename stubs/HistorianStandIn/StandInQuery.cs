// Stands in for the historian server's query engine: computes the statements the
// client sends from the data file's tables. Understood: SET QUOTED_IDENTIFIER ON|OFF, and
//   SELECT item, ... FROM table [WHERE column = value AND ...]
// where an item is [alias =] expression [[AS] alias] or *, an expression a column, a literal,
// COUNT(*|1|column), MIN(column) or MAX(column), and a value a literal or @parameter. The
// condition "wwExpression = value" on the History table compiles the value as a DataColumn
// expression over the tag columns and keeps the rows for which it is true. Anything else fails
// with an error that names the statement.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;

namespace HistorianStandIn
{
    internal sealed class StandInQuery
    {
        private enum Kind { Word, Quoted, Text, Number, Parameter, Symbol, End }

        private struct Token
        {
            public Kind Kind;
            public string Text;
        }

        private sealed class Item
        {
            public string Alias;
            public string Function;
            public string Column;
            public object Literal;
        }

        private readonly StandInConnection m_connection;
        private readonly string m_sql;
        private readonly StandInParameterCollection m_parameters;
        private readonly List<Token> m_tokens = new List<Token>();
        private int m_position;

        public StandInQuery(StandInConnection connection, string sql, StandInParameterCollection parameters)
        {
            m_connection = connection;
            m_sql = sql ?? string.Empty;
            m_parameters = parameters;
        }

        /// <summary>
        /// Runs the statement: a result table for SELECT, null for SET.
        /// </summary>
        public DataTable Run()
        {
            try
            {
                Tokenize();
                if (IsWord("SET"))
                {
                    m_position++;
                    ExpectWord("QUOTED_IDENTIFIER");
                    bool on = IsWord("ON");
                    if (!on)
                    {
                        ExpectWord("OFF");
                    }
                    else
                    {
                        m_position++;
                    }
                    ExpectEnd();
                    m_connection.QuotedIdentifier = on;
                    return null;
                }
                return Select();
            }
            catch (StandInException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw Fail(ex.Message);
            }
        }

        /// <summary>
        /// The valueColumn of the first row of table whose keyColumn equals key (any case), or null.
        /// </summary>
        public static object Scalar(DataSet data, string table, string keyColumn, string key, string valueColumn)
        {
            foreach (DataRow row in data.Tables[table].Rows)
            {
                if (string.Equals(Convert.ToString(row[keyColumn], CultureInfo.InvariantCulture), key, StringComparison.OrdinalIgnoreCase))
                {
                    return row[valueColumn];
                }
            }
            return null;
        }

        private DataTable Select()
        {
            ExpectWord("SELECT");
            List<Item> items = new List<Item>();
            do
            {
                items.Add(ParseItem());
            }
            while (TakeSymbol(","));
            ExpectWord("FROM");
            DataTable table = StandInConnection.Data.Tables[Name()];
            if (table == null)
            {
                throw Fail("Invalid object name '" + m_tokens[m_position - 1].Text + "'.");
            }
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in table.Rows)
            {
                rows.Add(row);
            }
            if (TakeWord("WHERE"))
            {
                do
                {
                    rows = Filter(table, rows);
                }
                while (TakeWord("AND"));
            }
            ExpectEnd();
            return Project(table, items, rows);
        }

        private Item ParseItem()
        {
            Item item = new Item();
            Token first = m_tokens[m_position];
            if ((first.Kind == Kind.Text || first.Kind == Kind.Word || first.Kind == Kind.Quoted) && IsSymbolAt(m_position + 1, "="))
            {
                item.Alias = first.Text;
                m_position += 2;
            }
            if (TakeSymbol("*"))
            {
                item.Column = "*";
                return item;
            }
            Token token = Next();
            if (token.Kind == Kind.Word && IsSymbolAt(m_position, "("))
            {
                item.Function = token.Text.ToUpperInvariant();
                if (item.Function != "COUNT" && item.Function != "MIN" && item.Function != "MAX")
                {
                    throw Fail("'" + token.Text + "' is not a function the stand-in knows.");
                }
                ExpectSymbol("(");
                if (item.Function == "COUNT" && (TakeSymbol("*") || m_tokens[m_position].Kind == Kind.Number && Next().Kind == Kind.Number))
                {
                    item.Column = null;
                }
                else
                {
                    item.Column = Name();
                }
                ExpectSymbol(")");
            }
            else if (token.Kind == Kind.Word || token.Kind == Kind.Quoted)
            {
                item.Column = token.Text;
            }
            else if (token.Kind == Kind.Text || token.Kind == Kind.Number)
            {
                item.Literal = Literal(token);
            }
            else
            {
                throw Fail("Incorrect syntax near '" + token.Text + "'.");
            }
            if (TakeWord("AS") || m_tokens[m_position].Kind == Kind.Text
                || m_tokens[m_position].Kind == Kind.Quoted
                || m_tokens[m_position].Kind == Kind.Word && !IsWord("FROM"))
            {
                item.Alias = Next().Text;
            }
            return item;
        }

        private List<DataRow> Filter(DataTable table, List<DataRow> rows)
        {
            string column = Name();
            ExpectSymbol("=");
            Token token = Next();
            object value;
            if (token.Kind == Kind.Parameter)
            {
                int index = m_parameters.IndexOf(token.Text);
                if (index < 0)
                {
                    throw Fail("Must declare the scalar variable \"" + token.Text + "\".");
                }
                value = m_parameters[index].Value;
            }
            else if (token.Kind == Kind.Text || token.Kind == Kind.Number)
            {
                value = Literal(token);
            }
            else
            {
                throw Fail("Incorrect syntax near '" + token.Text + "'.");
            }

            List<DataRow> kept = new List<DataRow>();
            if (string.Equals(column, "wwExpression", StringComparison.OrdinalIgnoreCase) && string.Equals(table.TableName, "History", StringComparison.OrdinalIgnoreCase))
            {
                // The expression is compiled by the DataView; a syntax error, an unknown tag or a
                // result that is not true or false throws and so fails the command.
                DataView view = new DataView(table);
                view.RowFilter = Convert.ToString(value, CultureInfo.InvariantCulture);
                HashSet<DataRow> matching = new HashSet<DataRow>();
                foreach (DataRowView row in view)
                {
                    matching.Add(row.Row);
                }
                kept = rows.FindAll(matching.Contains);
                return kept;
            }
            DataColumn dataColumn = Column(table, column);
            foreach (DataRow row in rows)
            {
                if (AreEqual(row[dataColumn], value))
                {
                    kept.Add(row);
                }
            }
            return kept;
        }

        private DataTable Project(DataTable table, List<Item> items, List<DataRow> rows)
        {
            DataTable result = new DataTable("Result");
            result.Locale = CultureInfo.InvariantCulture;
            bool aggregate = items.Exists(i => i.Function != null);
            if (aggregate && items.Exists(i => i.Function == null && i.Literal == null))
            {
                throw Fail("A column is not contained in an aggregate function and there is no GROUP BY clause.");
            }
            List<Func<DataRow, object>> values = new List<Func<DataRow, object>>();
            foreach (Item item in items)
            {
                if (item.Column == "*" && item.Function == null)
                {
                    foreach (DataColumn column in table.Columns)
                    {
                        DataColumn copy = column;
                        AddColumn(result, column.ColumnName, column.DataType);
                        values.Add(row => row[copy]);
                    }
                    continue;
                }
                if (item.Literal != null)
                {
                    object literal = item.Literal;
                    AddColumn(result, item.Alias, literal.GetType());
                    values.Add(row => literal);
                    continue;
                }
                DataColumn source = item.Column == null ? null : Column(table, item.Column);
                if (item.Function == "COUNT")
                {
                    AddColumn(result, item.Alias, typeof(int));
                    int count = source == null ? rows.Count : rows.FindAll(r => !(r[source] is DBNull)).Count;
                    values.Add(row => count);
                }
                else if (item.Function != null)
                {
                    AddColumn(result, item.Alias, source.DataType);
                    object extreme = Extreme(rows, source, item.Function == "MIN" ? -1 : 1);
                    values.Add(row => extreme);
                }
                else
                {
                    AddColumn(result, item.Alias ?? source.ColumnName, source.DataType);
                    values.Add(row => row[source]);
                }
            }
            if (aggregate)
            {
                AddRow(result, values, null);
            }
            else
            {
                foreach (DataRow row in rows)
                {
                    AddRow(result, values, row);
                }
            }
            return result;
        }

        private static object Extreme(List<DataRow> rows, DataColumn column, int sign)
        {
            object best = DBNull.Value;
            foreach (DataRow row in rows)
            {
                object value = row[column];
                if (!(value is DBNull) && (best is DBNull || sign * ((IComparable)value).CompareTo(best) > 0))
                {
                    best = value;
                }
            }
            return best;
        }

        private static void AddColumn(DataTable result, string name, Type type)
        {
            string unique = string.IsNullOrEmpty(name) ? "Column" + (result.Columns.Count + 1) : name;
            // Repeated names get a trailing underscore here, so "SELECT a, a" gives columns a and
            // a_, while a SQL result may hold two columns both named a.
            while (result.Columns.Contains(unique))
            {
                unique += "_";
            }
            result.Columns.Add(unique, type);
        }

        private static void AddRow(DataTable result, List<Func<DataRow, object>> values, DataRow row)
        {
            object[] cells = new object[values.Count];
            for (int i = 0; i < cells.Length; i++)
            {
                cells[i] = values[i](row);
            }
            result.Rows.Add(cells);
        }

        private static bool AreEqual(object cell, object value)
        {
            if (cell is DBNull || value == null || value is DBNull)
            {
                return false;
            }
            if (cell is string || value is string)
            {
                return string.Equals(Convert.ToString(cell, CultureInfo.InvariantCulture),
                    Convert.ToString(value, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
            }
            return Convert.ToDecimal(cell, CultureInfo.InvariantCulture) == Convert.ToDecimal(value, CultureInfo.InvariantCulture);
        }

        private DataColumn Column(DataTable table, string name)
        {
            DataColumn column = table.Columns[name];
            if (column == null)
            {
                throw Fail("Invalid column name '" + name + "'.");
            }
            return column;
        }

        /// <summary>
        /// A number without a fraction that fits an int becomes int, and any other number becomes
        /// double, so 1.5 is a double here, while SQL types such a literal as exact numeric
        /// (decimal).
        /// </summary>
        private static object Literal(Token token)
        {
            if (token.Kind == Kind.Text)
            {
                return token.Text;
            }
            int whole;
            if (int.TryParse(token.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole))
            {
                return whole;
            }
            return double.Parse(token.Text, CultureInfo.InvariantCulture);
        }

        #region Tokens

        private void Tokenize()
        {
            string s = m_sql;
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '\'' || c == '"' && !m_connection.QuotedIdentifier)
                {
                    i = Delimited(s, i, c, c, Kind.Text);
                }
                else if (c == '"' || c == '[')
                {
                    i = Delimited(s, i, c, c == '[' ? ']' : '"', Kind.Quoted);
                }
                else if (char.IsDigit(c))
                {
                    int start = i;
                    // Only digits and dots are taken, so "SELECT 1e5" gives the literal 1 in a
                    // column aliased e5 here, while SQL reads 1e5 as one float literal.
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.'))
                    {
                        i++;
                    }
                    m_tokens.Add(new Token { Kind = Kind.Number, Text = s.Substring(start, i - start) });
                }
                else if (char.IsLetter(c) || c == '_' || c == '@')
                {
                    int start = i++;
                    // Dots stay inside a word, so a qualified name such as dbo.History is looked
                    // up whole among the data file's tables and fails as an invalid object name,
                    // while SQL resolves the schema.
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '.'))
                    {
                        i++;
                    }
                    m_tokens.Add(new Token { Kind = c == '@' ? Kind.Parameter : Kind.Word, Text = s.Substring(start, i - start) });
                }
                else if (",()=*;".IndexOf(c) >= 0)
                {
                    m_tokens.Add(new Token { Kind = Kind.Symbol, Text = c.ToString() });
                    i++;
                }
                else
                {
                    // A minus sign lands here, so negative literals such as -1 and "--" comments
                    // both fail, while SQL accepts both.
                    throw Fail("Incorrect syntax near '" + c + "'.");
                }
            }
            m_tokens.Add(new Token { Kind = Kind.End, Text = string.Empty });
        }

        private int Delimited(string s, int i, char open, char close, Kind kind)
        {
            StringBuilder text = new StringBuilder();
            i++;
            while (true)
            {
                if (i >= s.Length)
                {
                    throw Fail("Unclosed quotation mark.");
                }
                if (s[i] == close)
                {
                    if (i + 1 < s.Length && s[i + 1] == close)
                    {
                        text.Append(close);
                        i += 2;
                        continue;
                    }
                    m_tokens.Add(new Token { Kind = kind, Text = text.ToString() });
                    return i + 1;
                }
                text.Append(s[i++]);
            }
        }

        private Token Next()
        {
            Token token = m_tokens[m_position];
            if (token.Kind != Kind.End)
            {
                m_position++;
            }
            return token;
        }

        private string Name()
        {
            Token token = Next();
            if (token.Kind != Kind.Word && token.Kind != Kind.Quoted)
            {
                throw Fail("Incorrect syntax near '" + token.Text + "'.");
            }
            return token.Text;
        }

        private bool IsWord(string word)
        {
            Token token = m_tokens[m_position];
            return token.Kind == Kind.Word && string.Equals(token.Text, word, StringComparison.OrdinalIgnoreCase);
        }

        private bool TakeWord(string word)
        {
            if (!IsWord(word))
            {
                return false;
            }
            m_position++;
            return true;
        }

        private void ExpectWord(string word)
        {
            if (!TakeWord(word))
            {
                throw Fail("Incorrect syntax near '" + m_tokens[m_position].Text + "', expected " + word + ".");
            }
        }

        private bool IsSymbolAt(int position, string symbol)
        {
            return position < m_tokens.Count && m_tokens[position].Kind == Kind.Symbol && m_tokens[position].Text == symbol;
        }

        private bool TakeSymbol(string symbol)
        {
            if (!IsSymbolAt(m_position, symbol))
            {
                return false;
            }
            m_position++;
            return true;
        }

        private void ExpectSymbol(string symbol)
        {
            if (!TakeSymbol(symbol))
            {
                throw Fail("Incorrect syntax near '" + m_tokens[m_position].Text + "', expected " + symbol + ".");
            }
        }

        private void ExpectEnd()
        {
            TakeSymbol(";");
            if (m_tokens[m_position].Kind != Kind.End)
            {
                throw Fail("Incorrect syntax near '" + m_tokens[m_position].Text + "'.");
            }
        }

        private StandInException Fail(string reason)
        {
            return new StandInException("The stand-in historian cannot run \"" + m_sql + "\": " + reason);
        }

        #endregion
    }
}
