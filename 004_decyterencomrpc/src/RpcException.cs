using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.com.rpc
{
    /// <summary>
    /// Checked exception carrying a numeric code next to the message. Client-side codes in
    /// Codes.Client are negative and server-side codes in Codes.Server are positive, so the sign
    /// alone tells which side raised it.
    /// </summary>
    [Serializable]
    public class RpcException : 
        java.lang.Exception
    {
        /// <summary>
        /// Set once in each constructor and never changed afterwards; getCode returns exactly the
        /// value passed in.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private int code;

        /// <summary>
        /// Serialized form identifier. Changing it breaks deserialization of instances written with
        /// the current value.
        /// </summary>
        private const long serialVersionUID = -5442770316775135828L;

        /// <param name="errorCode">
        ///            The error code of the RPC
        ///            {@link de.cyteren.com.rpc.RpcException}.
        ///            </param>
        /// <param name="errorMessage">
        ///            The detail message.
        ///            </param>
        [LineNumberTable(new byte[] {
            160, 75, 105, 103
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RpcException(int errorCode, string errorMessage) : 
            base(errorMessage)
        {
            // The code is stored unchecked, so any int is accepted, including values not listed in
            // Codes.
            this.code = errorCode;
        }

        /// <param name="errorCode">
        ///            The error code of the RPC
        ///            {@link de.cyteren.com.rpc.RpcException}.
        ///            </param>
        /// <param name="errorMessage">
        ///            The detail message.
        ///            </param>
        /// <param name="cause">
        ///            The Throwable that caused this Exception.
        ///            </param>
        [LineNumberTable(new byte[] {
            160, 89, 106, 103
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RpcException(int errorCode, string errorMessage, global::System.Exception cause) : 
            base(errorMessage, cause)
        {
            // Same as the two-argument constructor, but the cause is kept so the original failure
            // stays reachable through getCause.
            this.code = errorCode;
        }

        /// <returns> an int which identifies this RPC exception. </returns>
        public virtual int getCode()
        {
            // Callers compare this against the constants in Codes.Client or Codes.Server. Because
            // both tables reuse the same magnitudes with opposite signs, the sign must be kept
            // when comparing.
            return this.code;
        }

        /// <summary>
        /// Serialization constructor, hidden from Java callers. The code field is not restored
        /// here, so after deserialization through this path getCode returns 0.
        /// </summary>
        [HideFromJava]
        protected RpcException(SerializationInfo info, StreamingContext context) : 
            base(info, context)
        {
        }

        /// <summary>
        /// <para>Describes all possible error codes which can be returned by this library.</para>
        /// </summary>
        [SourceFile("RpcException.java")]
        [InnerClass(null, Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public sealed class Codes : 
            java.lang.Object
        {
            /// <summary>
            /// Holder for the nested constant tables only; instances carry no state.
            /// </summary>
            [LineNumberTable(new byte[] {
                159, 183, 232, 160, 77
            })]
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Codes()
            {
            }

            /// <summary>
            /// <para>
            /// Error codes which can be returned by the RPC client.</para>
            /// </summary>
            [SourceFile("RpcException.java")]
            [InnerClass(null, Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public sealed class Client : 
                java.lang.Object
            {
                /// <summary>
                /// <para>
                /// Issued after a failure during building the dynamic RPC proxy.</para>
                /// </summary>
                public const int PROXY_CREATION_FAILED = -1;

                /// <summary>
                /// <para>
                /// Issued if there's no <see cref="T:de.cyteren.com.rpc.common.valuetranslation.ExceptionTranslator"/>
                /// for this class found.
                /// </para>
                /// </summary>
                public const int AUTH_CONVERTER_MISSING = -3;

                /// <summary>
                /// <para>
                /// Thrown when an Exception was thrown within the <see cref="T:de.cyteren.com.rpc.client.security.AuthenticationDataConverter"/>.
                /// </para>
                /// </summary>
                public const int AUTH_CONVERTER_EXCEPTION = -4;

                /// <summary>
                /// <para>
                /// Issued if the callback returns an unkown
                /// <see cref="T:de.cyteren.com.rpc.client.security.AuthenticationResultCallback.Result"/>.</para>
                /// </summary>
                public const int AUTH_UNKNOWN = -5;

                /// <summary>
                /// <para>
                /// Issued if the callback returns an unkown
                /// <see cref="T:de.cyteren.com.rpc.client.security.AuthenticationDataFactory.ServerTokenAvailability"/>.</para>
                /// </summary>
                public const int DEFAULT_SERVER_TOKEN_MISSING = -6;

                /// <summary>
                /// <para>
                /// Thrown if an error occurs while building the proxy object.
                /// </para>
                /// </summary>
                public const int AGENT_CREATION_FAILED = -7;

                /// <summary>
                /// <para>
                /// Thrown if method execution on server side failed while retrieving the response.
                /// </para>
                /// </summary>
                public const int TRANSPORT_FAILURE = -8;

                /// <summary>
                /// <para>
                /// Thrown if there's no response received.
                /// </para>
                /// </summary>
                public const int NO_RESPONSE_FROM_SERVER = -9;

                /// <summary>
                /// <para>
                /// Thrown if the server response is ot valid.
                /// </para>
                /// </summary>
                public const int RETURN_TYPE_MISMATCH = -10;

                /// <summary>
                /// <para>
                /// Thrown if the server's response is not valid.
                /// </para>
                /// </summary>
                public const int XML_PARSE_ERROR = -11;

                /// <summary>
                /// <para>
                /// Thrown if there was a problem while building the result object from
                /// the server's response.
                /// </para>
                /// </summary>
                public const int XML_SERIALIZATION_ERROR = -12;

                /// <summary>
                /// <para>
                /// Thrown if the method doesn't support ordinary return values.
                /// </para>
                /// </summary>
                public const int RETURN_TYPE_INVALID = -13;

                /// <summary>
                /// <para>
                /// Thrown if there was a problem while parsing the different types of parameters and return values.
                /// </para>
                /// </summary>
                public const int VALUE_TRANSLATION_FAILED = -15;

                /// <summary>
                /// <para>
                /// Thrown if there was a problem while parsing the different types of parameters and return values.
                /// </para>
                /// </summary>
                public const int PREPARED_CLIENT_THROWABLE = -16;

                /// <summary>
                /// <para>
                /// Issued if an asynchronous call is made and there already are too many of
                /// those running.
                /// </para>
                /// </summary>
                public const int ASYNC_CALL_BUFFER_OVERFLOW = -17;

                /// <summary>
                /// Shares the value -17 with ASYNC_CALL_BUFFER_OVERFLOW, so a caller that receives
                /// -17 cannot tell these two cases apart by the code alone.
                /// </summary>
                public const int EXCEPTION_CONVERTER_ERROR = -17;

                /// <summary>
                /// <para>
                /// Thrown if the service name is missing.
                /// </para>
                /// </summary>
                public const int XMPP_SERVICE_NAME_MISSING = -101;

                /// <summary>
                /// <para>Issued if a direct client tried to send to a direct server, which dismissed itself before.
                /// </para>
                /// </summary>
                public const int DIRECT_SERVER_NOT_REGISTERED = -201;

                /// <summary>
                /// Constants-only holder; creating an instance has no effect.
                /// </summary>
                [LineNumberTable((ushort) 50)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public Client()
                {
                }
            }

            /// <summary>
            /// <para>
            /// Error codes which can be returned by the RPC server.</para>
            /// </summary>
            [SourceFile("RpcException.java")]
            [InnerClass(null, Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public sealed class Server : 
                java.lang.Object
            {
                /// <summary>
                /// <para>
                /// On server side there occured a problem while evaluating the request.
                /// </para>
                /// </summary>
                public const int APPLICATION_EXCEPTION = 1;

                /// <summary>
                /// <para>
                /// Issued if the server does not implement the requested procedure.</para>
                /// </summary>
                public const int PROCEDURE_NOT_AVAILABLE = 2;

                /// <summary>
                /// <para>
                /// Issued if there's no <see cref="T:de.cyteren.com.rpc.common.valuetranslation.ExceptionTranslator"/>
                /// for this class found.
                /// </para>
                /// </summary>
                public const int AUTH_CONVERTER_MISSING = 3;

                /// <summary>
                /// <para>
                /// Thrown when an Exception was thrown within the <see cref="T:de.cyteren.com.rpc.client.security.AuthenticationDataConverter"/>.
                /// </para>
                /// </summary>
                public const int AUTH_CONVERTER_EXCEPTION = 4;

                /// <summary>
                /// <para>
                /// Issued if the callback returns an unkown
                /// <see cref="T:de.cyteren.com.rpc.client.security.AuthenticationResultCallback.Result"/>.</para>
                /// </summary>
                public const int AUTH_UNKNOWN = 5;

                /// <summary>
                /// <para>
                /// Thrown if the method to be executed failed.
                /// </para>
                /// </summary>
                public const int PROCEDURE_EXECUTION_FAILED = 6;

                /// <summary>
                /// <para>
                /// If there's a problem with the server's internals, e.g. no authentication
                /// converter implemented.
                /// </para>
                /// </summary>
                public const int SERVER_ERROR = 7;

                /// <summary>
                /// <para>
                /// Thrown if method execution on server side failed while retrieving the
                /// response.
                /// </para>
                /// </summary>
                public const int TRANSPORT_FAILURE = 8;

                /// <summary>
                /// <para>
                /// Thrown if the server's response is not valid.
                /// </para>
                /// </summary>
                public const int XML_PARSE_ERROR = 11;

                /// <summary>
                /// <para>
                /// Thrown if there was a problem while building the result object from
                /// the server's response.
                /// </para>
                /// </summary>
                public const int XML_SERIALIZATION_ERROR = 12;

                /// <summary>
                /// <para>
                /// Thrown if there was a problem while parsing the different types of parameters and return values.
                /// </para>
                /// </summary>
                public const int VALUE_TRANSLATION_FAILED = 15;

                /// <summary>
                /// <para>
                /// Thrown if there was a problem while parsing the different types of parameters and return values.
                /// </para>
                /// </summary>
                public const int PREPARED_CLIENT_THROWABLE = 16;

                /// <summary>
                /// <para>Issued if a direct client tried to send to a direct server, which dismissed itself before.
                /// </para>
                /// </summary>
                public const int DIRECT_SERVER_NOT_REGISTERED = 201;

                /// <summary>
                /// <para>Issued if an direct server tried to register twice. Set the flag
                /// ignoreAlreadyRegisteredError in the method registerDirect to true to avoid this error.
                /// </para>
                /// </summary>
                public const int DIRECT_SERVER_ALREADY_REGISTERED = 202;

                /// <summary>
                /// Constants-only holder; creating an instance has no effect.
                /// </summary>
                [LineNumberTable((ushort) 118)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public Server()
                {
                }
            }
        }
    }
}
