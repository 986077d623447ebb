using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GALVETIX.Shared.Logic.Utils
{
	/// <summary>
	/// What ReadRow does with an empty line: Keep returns it as a row with no columns.
	/// </summary>
	public enum EmptyLineBehavior
	{
		Keep
	}

	/// <summary>
	/// Reads rows of comma separated values, the form CsvFileWriter writes: a quoted field may hold
	/// the delimiter, doubled quotes and line breaks.
	/// </summary>
	public class CsvFileReader : StreamReader
	{
		private const char c_delimiter = ',';
		private const char c_quote = '"';

		public CsvFileReader(string path, EmptyLineBehavior emptyLineBehavior)
			: base(path, Encoding.UTF8)
		{
		}

		/// <summary>
		/// Fills columns with the next row's fields; false at the end of the file.
		/// </summary>
		public bool ReadRow(List<string> columns)
		{
			columns.Clear();
			var line = ReadLine();
			if (line == null)
				return false;
			if (line.Length == 0)
				return true;

			var field = new StringBuilder();
			var quoted = false;
			for (int i = 0; ; i++)
			{
				if (i == line.Length)
				{
					// A line break inside quotes belongs to the field; the row goes on.
					var next = quoted ? ReadLine() : null;
					if (next == null)
						break;
					field.Append('\n');
					line = next;
					i = -1;
					continue;
				}

				var c = line[i];
				if (quoted)
				{
					if (c == c_quote && i + 1 < line.Length && line[i + 1] == c_quote)
					{
						field.Append(c_quote);
						i++;
					}
					else if (c == c_quote)
						quoted = false;
					else
						field.Append(c);
				}
				else if (c == c_quote)
					quoted = true;
				else if (c == c_delimiter)
				{
					columns.Add(field.ToString());
					field.Clear();
				}
				else
					field.Append(c);
			}
			columns.Add(field.ToString());
			return true;
		}
	}
}
