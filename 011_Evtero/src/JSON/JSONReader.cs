using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Evtero.JSON
{
    /// <summary>
    /// Reads one JSON value: an object becomes a Dictionary&lt;string, object&gt;, an array a
    /// List&lt;object&gt;, a number an int (a long when it does not fit, a double when it has a
    /// fraction or an exponent), and true, false, null and strings what they are.
    /// </summary>
    public class JSONReader
    {
        private TextReader _reader;

        public object Read(TextReader reader)
        {
            _reader = reader;
            object value = ReadValue();
            SkipWhiteSpace();
            if (_reader.Peek() != -1)
                throw Error("text after the value");
            return value;
        }

        private object ReadValue()
        {
            SkipWhiteSpace();
            int c = _reader.Peek();
            switch (c)
            {
                case '{': return ReadObject();
                case '[': return ReadArray();
                case '"': return ReadString();
                case 't': Expect("true"); return true;
                case 'f': Expect("false"); return false;
                case 'n': Expect("null"); return null;
                case -1: throw Error("end of text where a value was expected");
            }
            if (c == '-' || (c >= '0' && c <= '9'))
                return ReadNumber();
            throw Error("unexpected '" + (char)c + "'");
        }

        private Dictionary<string, object> ReadObject()
        {
            var result = new Dictionary<string, object>();
            _reader.Read();
            SkipWhiteSpace();
            if (_reader.Peek() == '}')
            {
                _reader.Read();
                return result;
            }
            while (true)
            {
                SkipWhiteSpace();
                if (_reader.Peek() != '"')
                    throw Error("a key must be a string");
                string key = ReadString();
                SkipWhiteSpace();
                if (_reader.Read() != ':')
                    throw Error("':' expected after the key \"" + key + "\"");
                // A key given twice keeps its last value.
                result[key] = ReadValue();
                SkipWhiteSpace();
                int c = _reader.Read();
                if (c == '}')
                    return result;
                if (c != ',')
                    throw Error("',' or '}' expected in an object");
            }
        }

        private List<object> ReadArray()
        {
            var result = new List<object>();
            _reader.Read();
            SkipWhiteSpace();
            if (_reader.Peek() == ']')
            {
                _reader.Read();
                return result;
            }
            while (true)
            {
                result.Add(ReadValue());
                SkipWhiteSpace();
                int c = _reader.Read();
                if (c == ']')
                    return result;
                if (c != ',')
                    throw Error("',' or ']' expected in an array");
            }
        }

        private string ReadString()
        {
            var sb = new StringBuilder();
            _reader.Read();
            while (true)
            {
                int c = _reader.Read();
                if (c == -1)
                    throw Error("unterminated string");
                if (c == '"')
                    return sb.ToString();
                if (c != '\\')
                {
                    sb.Append((char)c);
                    continue;
                }
                c = _reader.Read();
                switch (c)
                {
                    case '"': sb.Append('"'); break;
                    case '\\': sb.Append('\\'); break;
                    case '/': sb.Append('/'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'u':
                        var hex = new char[4];
                        if (_reader.ReadBlock(hex, 0, 4) != 4)
                            throw Error("unterminated \\u escape");
                        sb.Append((char)int.Parse(new string(hex), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                        break;
                    default:
                        throw Error("bad escape in a string");
                }
            }
        }

        private object ReadNumber()
        {
            var sb = new StringBuilder();
            bool integral = true;
            while (true)
            {
                int c = _reader.Peek();
                if (c == '.' || c == 'e' || c == 'E')
                    integral = false;
                else if (!(c == '-' || c == '+' || (c >= '0' && c <= '9')))
                    break;
                sb.Append((char)_reader.Read());
            }
            string text = sb.ToString();
            if (integral)
            {
                int i;
                if (int.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out i))
                    return i;
                long l;
                if (long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out l))
                    return l;
            }
            double d;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                throw Error("bad number " + text);
            return d;
        }

        private void Expect(string word)
        {
            for (int i = 0; i < word.Length; i++)
            {
                if (_reader.Read() != word[i])
                    throw Error("'" + word + "' expected");
            }
        }

        private void SkipWhiteSpace()
        {
            while (true)
            {
                int c = _reader.Peek();
                if (c != ' ' && c != '\t' && c != '\n' && c != '\r')
                    return;
                _reader.Read();
            }
        }

        private static FormatException Error(string message)
        {
            return new FormatException("JSON: " + message);
        }
    }
}
