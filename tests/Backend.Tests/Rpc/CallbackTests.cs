/*
 * Tests that a server procedure can call back into a second direct server that the caller names,
 * and that an asynchronous procedure does not hold up its caller. Connect starts the serving
 * DirectRpcServer with CallerTokenConverter enabled, starts a callback server holding the test's
 * CallEvents, and returns a proxy from a client built with both transport tokens. During dial the
 * server reads the current auth token, turns its Callback token into a client of the callback
 * server and calls ringing there, so the test's CallEvents is written before dial returns. Each
 * test uses server names of its own, because a name that is already started is refused.
 */
using System.Threading;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.direct;
using de.cyteren.com.rpc.server;
using IKVM.Attributes;
using Xunit;

namespace Backend.Tests.Rpc
{
    /// <summary>The caller as the server sees it: the direct transport token of its callback server.</summary>
    public class CallerToken : java.lang.Object, RpcAuthToken
    {
        public CallerToken(DirectTransportToken callback) { Callback = callback; }
        public DirectTransportToken Callback { get; }
    }

    /// <summary>
    /// Maps in both directions between the auth token and the direct transport token. The server
    /// needs it to turn an incoming transport token into the CallerToken that ICalls requires; the
    /// last test shows dial refused with code 3 when no converter is enabled.
    /// </summary>
    public class CallerTokenConverter : java.lang.Object, RpcAuthTokenConverter
    {
        public java.lang.Class getAuthType() => typeof(CallerToken);
        public java.lang.Class getTransportType() => typeof(DirectTransportToken);
        /// <summary>
        /// Unwraps the callback server's token from the auth token; the overload below wraps it
        /// again, so the two are inverses.
        /// </summary>
        public RpcTransportToken convert(RpcAuthToken token) => ((CallerToken)token).Callback;
        public RpcAuthToken convert(RpcTransportToken token) => new CallerToken((DirectTransportToken)token);
    }

    [RpcInterface("calls")]
    [RpcAuthRequired(typeof(CallerToken))]
    public interface ICalls
    {
        [Throws("de.cyteren.com.rpc.RpcException")]
        void dial(string number);

        /// <summary>
        /// The client's call returns without waiting for the procedure to finish, which
        /// AsynchronousProcedureReturnsBeforeTheServerHasFinished checks.
        /// </summary>
        [RpcAsynchronous]
        void hold(string number);
    }

    [RpcInterface("callEvents")]
    public interface ICallEvents
    {
        void ringing(string number);
    }

    /// <summary>The server side: answers each dial with an event on the caller's callback server.</summary>
    public class Calls : java.lang.Object, ICalls
    {
        /// <summary>
        /// hold sets HoldStarted on entry and waits on ReleaseHold, which the test sets.
        /// HoldFinished is volatile because the server's thread writes it and the test thread reads
        /// it.
        /// </summary>
        public readonly ManualResetEventSlim HoldStarted = new ManualResetEventSlim();
        public readonly ManualResetEventSlim ReleaseHold = new ManualResetEventSlim();
        public volatile bool HoldFinished;

        public void dial(string number)
        {
            // The cast holds only because the converter built a CallerToken for this call; its
            // Callback is the token the client passed for its callback server.
            var caller = (CallerToken)RpcAuth.getCurrentAuthToken();
            var events = (ICallEvents)DirectRpcClient.createWithDefaultServer(caller.Callback).createRpcProxy(typeof(ICallEvents));
            events.ringing(number);
        }

        public void hold(string number)
        {
            HoldStarted.Set();
            // Waits at most five seconds, so hold ends even if the test never releases it.
            ReleaseHold.Wait(5000);
            HoldFinished = true;
        }
    }

    public class CallEvents : java.lang.Object, ICallEvents
    {
        public string Ringing;
        public void ringing(string number) => Ringing = number;
    }

    /// <summary>The server calls back into a callback server named by the caller, and
    /// asynchronous procedures do not block the caller.</summary>
    public class CallbackTests
    {
        private static ICalls Connect(string serverName, string callbackName, Calls calls, CallEvents events)
        {
            DirectRpcServer server = DirectRpcServer.createWithServerName(serverName);
            server.setRegistry(new RpcObjectRegistry());
            server.getRegistry().registerRpcObject(calls, typeof(ICalls));
            server.enableAuthentication(new CallerTokenConverter());
            server.startup();

            DirectRpcServer callbackServer = DirectRpcServer.createWithServerName(callbackName);
            callbackServer.setRegistry(new RpcObjectRegistry());
            callbackServer.getRegistry().registerRpcObject(events, typeof(ICallEvents));
            callbackServer.startup();

            // The second token names the callback server; the converter turns it into the
            // CallerToken that dial reads.
            var client = DirectRpcClient.createWithDefaultAndCallbackServer(new DirectTransportToken(serverName), new DirectTransportToken(callbackName, "secret"));
            return (ICalls)client.createRpcProxy(typeof(ICalls));
        }

        [Fact]
        public void ServerCallsBackIntoTheCallersCallbackServer()
        {
            var events = new CallEvents();
            ICalls calls = Connect("callback-server-1", "callback-client-1", new Calls(), events);

            // dial is synchronous, so ringing has already run on the callback server by the time
            // it returns.
            calls.dial("+49 30 1234");

            Assert.Equal("+49 30 1234", events.Ringing);
        }

        [Fact]
        public void AsynchronousProcedureReturnsBeforeTheServerHasFinished()
        {
            var server = new Calls();
            ICalls calls = Connect("callback-server-2", "callback-client-2", server, new CallEvents());

            calls.hold("100");

            // The call has returned while the procedure, on another thread, still waits.
            Assert.False(server.HoldFinished);
            // Releasing before waiting lets the server thread end promptly; HoldStarted then shows
            // that the procedure did run.
            server.ReleaseHold.Set();
            Assert.True(server.HoldStarted.Wait(5000));
        }

        [Fact]
        public void CallIsRefusedWhereTheServerHasNoConverterForTheRequiredToken()
        {
            DirectRpcServer server = DirectRpcServer.createWithServerName("callback-server-3");
            server.setRegistry(new RpcObjectRegistry());
            server.getRegistry().registerRpcObject(new Calls(), typeof(ICalls));
            server.startup();
            var calls = (ICalls)DirectRpcClient.createWithDefaultServer("callback-server-3").createRpcProxy(typeof(ICalls));

            // Without a converter the server cannot supply the CallerToken that ICalls requires,
            // and the call fails with code 3.
            Assert.Equal(3, Assert.Throws<RpcException>(() => calls.dial("1")).getCode());
        }
    }
}
