using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GALVETIX.Shared.Logic.Utils
{
	/// <summary>
	/// Writes rows of comma separated values to a file. A field holding the delimiter, a quote or a
	/// line break is quoted, with its quotes doubled.
	/// </summary>
	public class CsvFileWriter : StreamWriter
	{
		private const char c_delimiter = ',';
		private const char c_quote = '"';

		public CsvFileWriter(string path)
			: base(path, false, Encoding.UTF8)
		{
		}

		public void WriteRow(List<string> columns)
		{
			var line = new StringBuilder();
			for (int i = 0; i < columns.Count; i++)
			{
				if (i > 0)
					line.Append(c_delimiter);

				var value = columns[i] ?? string.Empty;
				if (value.IndexOfAny(new[] { c_delimiter, c_quote, '\r', '\n' }) >= 0)
					line.Append(c_quote).Append(value.Replace("\"", "\"\"")).Append(c_quote);
				else
					line.Append(value);
			}
			WriteLine(line.ToString());
		}
	}
}
