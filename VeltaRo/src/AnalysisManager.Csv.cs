using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace VeltaRo
{
    public partial class AnalysisManager
    {
        /// <summary>
        /// Reads the single value of the line captioned caption, as WriteCaptionedCsvValueLine wrote
        /// it. A line with another caption is kept in _lastCsvLine for the next read and the read
        /// throws, so a missing optional line does not swallow the one after it.
        /// </summary>
        private T ReadCaptionedCsvValueLine<T>(StreamReader streamReader, string caption)
            where T : struct
        {
            List<string> values = ReadCaptionedCsvLine(streamReader, caption);
            if (values.Count != 1)
                throw new FormatException(string.Format("Expected one value after \"{0}\"", caption));
            return (T)ParseValue(typeof(T), values[0]);
        }

        /// <summary>
        /// Reads the values of the line captioned caption, as WriteCaptionedCsvValuesLine wrote them.
        /// </summary>
        private List<T> ReadCaptionedCsvValuesLine<T>(StreamReader streamReader, string caption)
        {
            List<T> result = new List<T>();
            foreach (string value in ReadCaptionedCsvLine(streamReader, caption))
                result.Add((T)ParseValue(typeof(T), value));
            return result;
        }

        private List<string> ReadCaptionedCsvLine(StreamReader streamReader, string caption)
        {
            string line = _lastCsvLine ?? streamReader.ReadLine();
            _lastCsvLine = null;
            if (line == null)
                throw new EndOfStreamException(string.Format("\"{0}\" not found", caption));
            List<string> fields = SplitCsvLine(line);
            if (fields[0] != caption)
            {
                _lastCsvLine = line;
                throw new FormatException(string.Format("Expected \"{0}\" but found \"{1}\"", caption, fields[0]));
            }
            _importCaptions.Add(caption);
            fields.RemoveAt(0);
            return fields;
        }

        /// <summary>
        /// Splits a line into its fields, removing the quotes that StringHelper.QuoteForCsv added.
        /// </summary>
        private static List<string> SplitCsvLine(string line)
        {
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                    field.Append(line[++i]);
                else if (c == '"')
                    quoted = !quoted;
                else if (c == ',' && !quoted)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                }
                else
                    field.Append(c);
            }
            fields.Add(field.ToString());
            return fields;
        }

        /// <summary>
        /// The reverse of GetString: parses with the invariant import/export culture.
        /// </summary>
        private object ParseValue(Type type, string text)
        {
            if (type == typeof(DateTime))
                return DateTime.Parse(text, _importExportCulture.DateTimeFormat);
            if (type == typeof(bool))
                return bool.Parse(text);
            return Convert.ChangeType(text, type, _importExportCulture.NumberFormat);
        }
    }
}
