// Stand-in for the XmlPull API (org.xmlpull.v1) and its MXParser implementation, as a pull parser
// over System.Xml.XmlReader: next() reports start tags, end tags (an empty element gives both),
// text (adjacent text, CDATA and whitespace merged) and the end of the document; comments,
// processing instructions and the declaration are skipped. A document that is not well-formed
// raises XmlPullParserException.
using System;
using System.Text;
using System.Xml;

namespace org.xmlpull.v1
{
	public interface XmlPullParser
	{
		void setFeature(string name, bool state);
		void setInput(java.io.Reader @in);
		int next();
		string getName();
		string getText();
		string nextText();
	}

	public static class XmlPullParserConstants
	{
		public const int START_DOCUMENT = 0, END_DOCUMENT = 1, START_TAG = 2, END_TAG = 3, TEXT = 4;
	}

	[Serializable]
	public class XmlPullParserException : java.lang.Exception
	{
		public XmlPullParserException(string message) : base(message) { }
		public XmlPullParserException(string message, Exception cause) : base(message, cause) { }
	}
}

namespace org.xmlpull.mxp1
{
	using org.xmlpull.v1;
	using static org.xmlpull.v1.XmlPullParserConstants;

	public class MXParser : java.lang.Object, XmlPullParser
	{
		public const string FEATURE_PROCESS_NAMESPACES = "http://xmlpull.org/v1/doc/features.html#process-namespaces";

		private bool processNamespaces;
		private XmlReader reader;
		private int eventType = START_DOCUMENT;
		private string name;
		private string text;
		private bool endOfEmptyElement;
		private bool positioned;
		private bool atEnd;

		public MXParser() { }

		public void setFeature(string name, bool state)
		{
			if (name == FEATURE_PROCESS_NAMESPACES)
				processNamespaces = state;
			else if (state)
				throw new XmlPullParserException("unsupported feature " + name);
		}

		public void setInput(java.io.Reader @in)
		{
			var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, IgnoreComments = true, IgnoreProcessingInstructions = true };
			reader = XmlReader.Create(new ReaderAdapter(@in), settings);
			eventType = START_DOCUMENT;
			positioned = atEnd = endOfEmptyElement = false;
		}

		public string getName() => name;
		public string getText() => eventType == TEXT ? text : null;

		public int next()
		{
			if (reader == null)
				throw new XmlPullParserException("no input");
			if (endOfEmptyElement)
			{
				endOfEmptyElement = false;
				return eventType = END_TAG;
			}
			while (true)
			{
				if (!positioned && !Read())
				{
					name = null;
					return eventType = END_DOCUMENT;
				}
				positioned = false;
				switch (reader.NodeType)
				{
					case XmlNodeType.Element:
						name = processNamespaces ? reader.LocalName : reader.Name;
						endOfEmptyElement = reader.IsEmptyElement;
						return eventType = START_TAG;
					case XmlNodeType.EndElement:
						name = processNamespaces ? reader.LocalName : reader.Name;
						return eventType = END_TAG;
					case XmlNodeType.Text:
					case XmlNodeType.CDATA:
					// Whitespace before and after the root element also comes back as TEXT, since
					// XmlReader reports it. MXParser's next() reports no whitespace outside the
					// root element.
					case XmlNodeType.Whitespace:
					case XmlNodeType.SignificantWhitespace:
						var sb = new StringBuilder(reader.Value);
						while (Read() && IsText(reader.NodeType))
							sb.Append(reader.Value);
						positioned = !atEnd;
						name = null;
						text = sb.ToString();
						return eventType = TEXT;
				}
			}
		}

		public string nextText()
		{
			if (eventType != START_TAG)
				throw new XmlPullParserException("parser must be on START_TAG to read next text");
			int e = next();
			string result = "";
			if (e == TEXT)
			{
				result = text;
				e = next();
			}
			if (e != END_TAG)
				throw new XmlPullParserException("END_TAG expected after text");
			return result;
		}

		private static bool IsText(XmlNodeType t) => t == XmlNodeType.Text || t == XmlNodeType.CDATA || t == XmlNodeType.Whitespace || t == XmlNodeType.SignificantWhitespace;

		private bool Read()
		{
			if (atEnd)
				return false;
			try
			{
				atEnd = !reader.Read();
				return !atEnd;
			}
			catch (XmlException e)
			{
				throw new XmlPullParserException(e.Message, e);
			}
		}

		/// <summary>Lets XmlReader read a java.io.Reader.</summary>
		private sealed class ReaderAdapter : System.IO.TextReader
		{
			private readonly java.io.Reader @in;

			internal ReaderAdapter(java.io.Reader @in) { this.@in = @in; }

			public override int Read(char[] buffer, int index, int count)
			{
				int n = @in.read(buffer, index, count);
				return n < 0 ? 0 : n;
			}

			public override int Read()
			{
				var one = new char[1];
				return Read(one, 0, 1) == 0 ? -1 : one[0];
			}

			public override int Peek() => -1;
		}
	}
}
