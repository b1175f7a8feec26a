/*
 * Reads an XML-RPC method call or method response from an XmlPullParser and hands the decoded
 * result to an XmlRpcObjectBuilder: a call becomes createIncomingRequest with its method name and
 * parameters, a response becomes createIncomingResponse with its single value, and a fault becomes
 * createIncomingFaultResponse. parse dispatches on the top-level element, and each nested method
 * advances the pull parser until its own closing tag, so it returns with the parser on that tag
 * and the caller's loop resumes after it. parseValue is the recursive core, turning typed values
 * into Java objects and descending through parseStruct and parseArray for nested data. The event
 * numbers compared are XmlPullParser constants: 1 END_DOCUMENT, 2 START_TAG, 3 END_TAG, 4 TEXT.
 */
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.xmlrpc;
using ikvm.extensions;
using ikvm.@internal;
using java.lang;
using java.lang.annotation;
using java.text;
using java.util;
using org.xmlpull.v1;

namespace de.cyteren.com.rpc.xmlrpc
{

    public class XmlRpcObjectParser : global::java.lang.Object
    {
        /// <summary>
        /// Receives every decoded call, response and fault; nothing is returned from parse itself.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]

        private XmlRpcObjectBuilder objectBuilder;


        /// <summary>
        /// Name of an enclosing element whose closing tag ends parse; when null, parse reads until
        /// the end of the document.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]

        private string lastElementName;
        
        /// <summary>
        /// Tries the dashed form yyyy-MM-dd'T'HH:mm:ss first, then the compact yyyyMMdd'T'HH:mm:ss;
        /// a ParseException from the second attempt propagates. Neither pattern names a zone, so
        /// SimpleDateFormat reads the time in the default time zone.
        /// </summary>
        public static Date parseDate(string aString)
        {
            var trim = aString.trim();
            var simpleDateFormat = new SimpleDateFormat("yyyy-MM-dd'T'HH:mm:ss");
            try
            {
                return simpleDateFormat.parse(trim);
            }
            catch (ParseException)
            {
                // ignored
            }
            simpleDateFormat = new SimpleDateFormat("yyyyMMdd'T'HH:mm:ss");
            return simpleDateFormat.parse(trim);
        }
        
        /// <summary>
        /// Collects methodName and params in any order and reports them only at the closing
        /// methodCall tag; a missing element leaves its value null when passed to the builder.
        /// </summary>
        private void parseMethodCall(XmlPullParser xmlPullParser)
        {
            var done = false;
            string methodName = null;
            object[] parameters = null;
            while (!done)
            {
                int eventType = xmlPullParser.next();
                if (eventType == 2)
                {
                    if (StringExtensions.equals(xmlPullParser.getName(), "methodName"))
                        methodName = xmlPullParser.nextText();
                    if (StringExtensions.equals(xmlPullParser.getName(), "params"))
                        parameters = parseParams(xmlPullParser);
                }
                else if (eventType == 3 && StringExtensions.equals(xmlPullParser.getName(), "methodCall"))
                {
                    objectBuilder.createIncomingRequest(methodName, parameters);
                    done = true;
                }
            }
        }
        
        /// <summary>
        /// Handles either a fault or a params element and keeps reading until the closing
        /// methodResponse tag, so the builder is called before this method returns.
        /// </summary>
        private void parseMethodResponse(XmlPullParser xmlPullParser)
        {
            var done = false;
            while (!done)
            {
                int eventType = xmlPullParser.next();
                if (eventType == 2)
                {
                    if (StringExtensions.equals(xmlPullParser.getName(), "fault"))
                    {
                        parseFault(xmlPullParser);
                    }
                    else if (StringExtensions.equals(xmlPullParser.getName(), "params"))
                    {
                        var parameters = parseParams(xmlPullParser);
                        // A response must carry exactly one value; zero or several values are
                        // rejected.
                        if (parameters == null || parameters.Length != 1)
                            throw new IllegalArgumentException("malorganized response");
                        objectBuilder.createIncomingResponse(parameters[0]);
                    }
                }
                else if (eventType == 3 && StringExtensions.equals(xmlPullParser.getName(), "methodResponse"))
                {
                    done = true;
                }
            }
        }
        
        /// <summary>
        /// Returns the values of all param elements in document order; an empty params element
        /// gives an empty array. Each value element is consumed whole by parseValue, so tags nested
        /// inside structs or arrays never reach this loop.
        /// </summary>
        private static object[] parseParams(XmlPullParser xmlPullParser)
        {
            var values = new ArrayList();
            var done = false;
            var inParam = false;
            while (!done)
            {
                int eventType = xmlPullParser.next();
                if (eventType == 2)
                {
                    if (StringExtensions.equals(xmlPullParser.getName(), "param"))
                    {
                        // A param start tag while still inside a param is rejected; the flag is
                        // cleared at each closing param tag.
                        if (inParam)
                            throw new IllegalArgumentException("Malformattet params");
                        inParam = true;
                    }
                    else if (StringExtensions.equals(xmlPullParser.getName(), "value"))
                    {
                        values.add(parseValue(xmlPullParser));
                    }
                }
                else if (eventType == 3)
                {
                    if (StringExtensions.equals(xmlPullParser.getName(), "param"))
                        inParam = false;
                    if (StringExtensions.equals(xmlPullParser.getName(), "params"))
                        done = true;
                }
            }
            return values.toArray();
        }

        /// <summary>
        /// Expects the fault value to be a struct holding an Integer faultCode and a string
        /// faultString; a value that is not a Map is skipped and the builder is not called.
        /// </summary>
        private void parseFault(XmlPullParser xmlPullParser)
        {
            var done = false;
            while (!done)
            {
                int eventType = xmlPullParser.next();
                if (eventType == 2)
                {
                    if (StringExtensions.equals(xmlPullParser.getName(), "value"))
                    {
                        object value = parseValue(xmlPullParser);
                        if (value is Map)
                        {
                            var fault = (Map) value;
                            int faultCode = ((Integer) fault.get("faultCode")).intValue();
                            var faultString = (string) fault.get("faultString");
                            objectBuilder.createIncomingFaultResponse(faultCode, faultString);
                        }
                    }
                }
                else if (eventType == 3 && StringExtensions.equals(xmlPullParser.getName(), "fault"))
                {
                    done = true;
                }
            }
        }
        
        /// <summary>
        /// Called with the parser on a value start tag and reads through its closing value tag,
        /// leaving the parser there for the caller.
        /// </summary>
        public static object parseValue(XmlPullParser parser)
        {
            object value = null;
            var done = false;
            string text = null;
            while (!done)
            {
                int eventType = parser.next();
                // Remembers the latest text seen, used only when no type element appears, so
                // <value>abc</value> yields the string abc.
                if (eventType == 4)
                    text = parser.getText();
                if (eventType == 2)
                {
                    // Each scalar type is read with nextText, which consumes its text and closing
                    // tag; struct and array instead hand the parser to their own loops.
                    if (StringExtensions.equals(parser.getName(), "int"))
                    {
                        // int and i4 are decoded the same way; a non-numeric body makes parseInt
                        // throw.
                        value = Integer.valueOf(Integer.parseInt(parser.nextText()));
                    }
                    else if (StringExtensions.equals(parser.getName(), "i4"))
                    {
                        value = Integer.valueOf(Integer.parseInt(parser.nextText()));
                    }
                    else if (StringExtensions.equals(parser.getName(), "double"))
                    {
                        value = java.lang.Double.valueOf(java.lang.Double.parseDouble(parser.nextText()));
                    }
                    else if (StringExtensions.equals(parser.getName(), "boolean"))
                    {
                        value = java.lang.Boolean.valueOf(parseBoolean(parser.nextText()));
                    }
                    else if (StringExtensions.equals(parser.getName(), "dateTime.iso8601"))
                    {
                        value = parseDate(parser.nextText());
                    }
                    else if (StringExtensions.equals(parser.getName(), "base64"))
                    {
                        // base64 content is decoded into bytes by the Smack Base64 helper.
                        value = org.jivesoftware.smack.util.Base64.decode(parser.nextText());
                    }
                    else if (StringExtensions.equals(parser.getName(), "struct"))
                    {
                        value = parseStruct(parser);
                    }
                    else if (StringExtensions.equals(parser.getName(), "array"))
                    {
                        value = parseArray(parser);
                    }
                    else if (StringExtensions.equals(parser.getName(), "string"))
                    {
                        value = parser.nextText();
                    }
                }
                else if (eventType == 3 && StringExtensions.equals(parser.getName(), "value"))
                {
                    done = true;
                    // An untyped value falls back to its text, and an empty value element becomes
                    // the empty string, so this method never returns null.
                    if (value == null)
                        value = text;
                    if (value == null)
                        value = "";
                }
            }
            return value;
        }
        
        /// <summary>
        /// Accepts true, false, 1 and 0 case-insensitively after trimming, so " TRUE " gives true;
        /// null gives false.
        /// </summary>
        private static bool parseBoolean(string b)
        {
            if (b == null)
                return false;
            string trimmed = b.trim();
            int result;
            if (StringExtensions.equalsIgnoreCase(trimmed, "true") || StringExtensions.equalsIgnoreCase(trimmed, "1"))
            {
                result = 1;
            }
            else
            {
                if (!StringExtensions.equalsIgnoreCase(trimmed, "false") && !StringExtensions.equalsIgnoreCase(trimmed, "0"))
                    throw new ParseException("Invalid XML-RPC boolean", 0);
                result = 0;
            }
            return result != 0;
        }
        
        /// <summary>
        /// Each member's name must come before its value; a second name before a value, or a value
        /// with no name, throws. The name is reset after each value so the pairing repeats per
        /// member, and a repeated name overwrites the earlier entry in the HashMap.
        /// </summary>
        private static object parseStruct(XmlPullParser xpp)
        {
            var map = new HashMap();
            var done = false;
            string name = null;
            while (!done)
            {
                int eventType = xpp.next();
                if (eventType == 2)
                {
                    if (StringExtensions.equals(xpp.getName(), "name"))
                    {
                        if (name != null)
                            throw new IllegalArgumentException("malorganized struct");
                        name = xpp.nextText();
                    }
                    else if (StringExtensions.equals(xpp.getName(), "value"))
                    {
                        if (name != null)
                        {
                            object obj = parseValue(xpp);
                            map.put(name, obj);
                            name = null;
                        }
                        else
                            throw new IllegalArgumentException("malorganized struct");
                    }
                }
                else if (eventType == 3 && StringExtensions.equals(xpp.getName(), "struct"))
                    done = true;
            }
            return map;
        }
        
        /// <summary>
        /// Any start tag other than methodCall or methodResponse throws, so the parser must already
        /// be inside the enclosing lastElementName element when this is called. The loop continues
        /// after a message, so several calls or responses in sequence are each dispatched.
        /// </summary>
        public virtual void parse(XmlPullParser parser)
        {
            var flag = false;
            while (!flag)
            {
                int eventType = parser.next();
                if (eventType == 2)
                {
                    if (StringExtensions.equals(parser.getName(), "methodCall"))
                    {
                        parseMethodCall(parser);
                    }
                    else if (StringExtensions.equals(parser.getName(), "methodResponse"))
                    {
                        parseMethodResponse(parser);
                    }
                    else
                    {
                        throw new IllegalArgumentException("RPC was neither call nor response");
                    }
                }
                else if (eventType == 1)
                {
                    flag = true;
                }
                else if (lastElementName != null && eventType == 3 &&
                         StringExtensions.equals(lastElementName, parser.getName()))
                {
                    flag = true;
                }
            }
        }

        /// <summary>
        /// Returns the values in document order as a LinkedList; a second data start tag inside the
        /// same array throws. Nested arrays are consumed whole by parseValue, so their data and
        /// array tags never reach this loop and the end check sees only this array's closing tag.
        /// </summary>
        private static object parseArray(XmlPullParser parser)
        {
            var linkedList = new LinkedList();
            var flag  = false;
            var inData = false;
            while (!flag)
            {
                int eventType = parser.next();
                if (eventType == 2)
                {
                    if (StringExtensions.equals(parser.getName(), "data"))
                    {
                        if (inData)
                            throw new IllegalArgumentException("Malformattet array");
                        inData = true;
                    }
                    else if (StringExtensions.equals(parser.getName(), "value"))
                    {
                        linkedList.add(parseValue(parser));
                    }
                }
                else if (eventType == 3 && StringExtensions.equals(parser.getName(), "array"))
                {
                    flag = true;
                }
            }
            return linkedList;
        }

        /// <summary>
        /// lastElementName may be null; see the field.
        /// </summary>
        public XmlRpcObjectParser(XmlRpcObjectBuilder objectBuilder, string lastElementName)
        {
            this.objectBuilder = objectBuilder;
            this.lastElementName = lastElementName;
        }
    }
}
