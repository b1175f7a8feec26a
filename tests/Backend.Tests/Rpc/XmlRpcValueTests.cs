/*
 * Round-trips XML-RPC values. Each value is serialized by XmlRpcObjectSerializer and wrapped by
 * Call into a methodCall document. An MXParser reads that document from StringSource, and
 * XmlRpcObjectParser hands the parameters to Collector, whose Params Parse returns. Malformed
 * documents are checked for the exception type that each failure raises.
 */
using de.cyteren.com.rpc.xmlrpc;
using java.lang;
using java.util;
using org.xmlpull.mxp1;
using Xunit;

namespace Backend.Tests.Rpc
{
    /// <summary>XML-RPC values written by XmlRpcObjectSerializer are read back by XmlRpcObjectParser.</summary>
    public class XmlRpcValueTests
    {
        /// <summary>
        /// Keeps only a request's parameters and ignores responses and faults, so Params stays null
        /// for a document that is not a request.
        /// </summary>
        private sealed class Collector : Object, XmlRpcObjectBuilder
        {
            public object[] Params;
            public void createIncomingRequest(string name, object[] parameters) => Params = parameters;
            public void createIncomingResponse(object obj) { }
            public void createIncomingFaultResponse(int code, string message) { }
        }

        private sealed class StringSource : java.io.Reader
        {
            private readonly string text;
            private int pos;
            public StringSource(string text) { this.text = text; }

            /// <summary>
            /// Copies at most len characters from the current position and returns -1 once the text
            /// is used up, which a java.io.Reader caller reads as the end of input.
            /// </summary>
            public override int read(char[] cbuf, int off, int len)
            {
                if (pos >= text.Length)
                    return -1;
                int n = System.Math.Min(len, text.Length - pos);
                text.CopyTo(pos, cbuf, off, n);
                pos += n;
                return n;
            }
        }

        private static object[] Parse(string xml)
        {
            var parser = new MXParser();
            parser.setFeature(MXParser.FEATURE_PROCESS_NAMESPACES, true);
            parser.setInput(new StringSource(xml));
            var collector = new Collector();
            new XmlRpcObjectParser(collector, null).parse(parser);
            return collector.Params;
        }

        /// <summary>
        /// Each serialized value becomes one param of a methodCall whose method is named m.
        /// </summary>
        private static string Call(params string[] values) =>
            "<?xml version=\"1.0\"?><methodCall><methodName>m</methodName><params>"
            + string.Concat(System.Array.ConvertAll(values, v => "<param>" + v + "</param>")) + "</params></methodCall>";

        [Fact]
        public void EachValueTypeSurvivesSerializingAndParsing()
        {
            var date = new Date(1700000000000L);
            var map = new HashMap();
            map.put("k & <v>", Integer.valueOf(1));
            var list = new ArrayList();
            list.add("x");
            list.add(Boolean.valueOf(false));
            // The string and the map key both contain markup characters, quotes and a non-ASCII
            // letter, so escaping has to survive the round trip.
            object[] values = { Integer.valueOf(-42), Boolean.valueOf(true), "a<b & \"c\" \u00e4", Double.valueOf(1.5), date, new byte[] { 0, 1, 255 }, map, list };

            object[] parsed = Parse(Call(System.Array.ConvertAll(values, XmlRpcObjectSerializer.serialize)));

            // int, boolean, string, double, dateTime.iso8601, base64, struct, array: each equal to what was sent.
            Assert.Equal(values.Length, parsed.Length);
            for (int i = 0; i < values.Length; i++)
                Assert.Equal(values[i], parsed[i]);
        }

        [Fact]
        public void MalformedDocumentsAreRefused()
        {
            // Each document breaks at a different step: the XML ends early, the root is not a
            // method call, the int is not a number, and the boolean is not 0 or 1.
            Assert.Throws<org.xmlpull.v1.XmlPullParserException>(() => Parse("<methodCall><methodName>m</methodName><params>"));
            Assert.Throws<IllegalArgumentException>(() => Parse("<fault/>"));
            Assert.Throws<NumberFormatException>(() => Parse(Call("<value><int>4x</int></value>")));
            Assert.Throws<java.text.ParseException>(() => Parse(Call("<value><boolean>yes</boolean></value>")));
        }
    }
}
