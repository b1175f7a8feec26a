/*
 * Tests DirectRpcClient proxies against a Geometry published on a DirectRpcServer. Value objects
 * and results cross by value translation, exceptions come back according to their kind, and
 * unknown or duplicate server names are refused. Start registers the object under IGeometry,
 * starts the server and returns a proxy. A caller that passes its own Geometry can then inspect
 * what the server received and returned.
 */
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.client;
using de.cyteren.com.rpc.direct;
using de.cyteren.com.rpc.server;
using IKVM.Attributes;
using Xunit;

namespace Backend.Tests.Rpc
{
    /// <summary>
    /// Only fields marked RpcValue are carried, and y travels under the name ypos. The X and Y
    /// properties are how both sides read the rebuilt values.
    /// </summary>
    [RpcValueObject]
    public class Point : java.lang.Object
    {
        [RpcValue]
        private int x;

        [RpcValue("ypos")]
        private int y;

        public Point() { }
        public Point(int x, int y) { this.x = x; this.y = y; }
        public int X => x;
        public int Y => y;
    }

    [RpcInterface("geo")]
    [RpcValueTranslation]
    public interface IGeometry
    {
        /// <summary>
        /// The procedure is published under the name move. The interface's RpcValueTranslation
        /// carries Point arguments and results as their RpcValue fields.
        /// </summary>
        [RpcProcedure("move")]
        Point move(Point p, int dx, int dy);

        [Throws("de.cyteren.com.rpc.RpcException")]
        int divide(int a, int b);

        [Throws("de.cyteren.com.rpc.RpcException")]
        void refuse(int code);

        void refuseUndeclared(int code);
    }

    public class Geometry : java.lang.Object, IGeometry
    {
        public Point Received, Returned;

        public Point move(Point p, int dx, int dy)
        {
            Received = p;
            return Returned = new Point(p.X + dx, p.Y + dy);
        }

        /// <summary>
        /// A zero divisor throws an unchecked Java exception, and the caller receives the same type
        /// carrying the same message.
        /// </summary>
        public int divide(int a, int b) => b == 0 ? throw new java.lang.IllegalArgumentException("b=0") : a / b;
        public void refuse(int code) => throw new RpcException(code, "refused");
        /// <summary>
        /// Has the same body as refuse but lacks a Throws declaration, so the caller gets the
        /// exception wrapped, as ServerExceptionsReachTheCaller shows.
        /// </summary>
        public void refuseUndeclared(int code) => throw new RpcException(code, "refused");
    }

    /// <summary>Calls through a DirectRpcClient proxy reach an object published on a DirectRpcServer.</summary>
    public class DirectTransportTests
    {
        private static IGeometry Start(string name, Geometry geometry = null)
        {
            DirectRpcServer server = DirectRpcServer.createWithServerName(name);
            server.setRegistry(new RpcObjectRegistry());
            server.getRegistry().registerRpcObject(geometry ?? new Geometry(), typeof(IGeometry));
            server.startup();
            return (IGeometry)DirectRpcClient.createWithDefaultServer(name).createRpcProxy(typeof(IGeometry));
        }

        [Fact]
        public void ValueObjectsAndReturnValuesCrossTheDirectTransport()
        {
            var server = new Geometry();
            IGeometry geo = Start("direct-geo-1", server);
            var sent = new Point(1, 2);

            // Worked numbers: (1, 2) moved by (10, 20) becomes (11, 22), and divide(7, 2) uses
            // integer division to give 3.
            Point moved = geo.move(sent, 10, 20);

            // Value translation rebuilds the objects on each side from their RpcValue fields.
            Assert.NotSame(sent, server.Received);
            Assert.Equal(1, server.Received.X);
            Assert.Equal(2, server.Received.Y);
            Assert.NotSame(server.Returned, moved);
            Assert.Equal(11, moved.X);
            Assert.Equal(22, moved.Y);
            Assert.Equal(3, geo.divide(7, 2));
            // The proxy's own hashCode and toString are answered on this side, not sent again to the proxy.
            Assert.Equal(geo.GetHashCode(), geo.GetHashCode());
            Assert.NotNull(geo.ToString());
        }

        [Fact]
        public void ServerExceptionsReachTheCaller()
        {
            IGeometry geo = Start("direct-geo-2");

            // A declared RpcException comes back as thrown, a runtime exception as itself, an
            // undeclared checked one as code 1 (the procedure threw) in an RpcRuntimeException.
            Assert.Equal(42, Assert.Throws<RpcException>(() => geo.refuse(42)).getCode());
            Assert.Equal("b=0", Assert.Throws<java.lang.IllegalArgumentException>(() => geo.divide(1, 0)).getMessage());
            RpcRuntimeException undeclared = Assert.Throws<RpcRuntimeException>(() => geo.refuseUndeclared(43));
            Assert.Equal(1, undeclared.getCode());
            // The original RpcException sits two causes deep and keeps its code of 43.
            Assert.Equal(43, ((RpcException)undeclared.getCause().getCause()).getCode());
        }

        [Fact]
        public void UnknownAndDuplicateServerNamesAreRefused()
        {
            Start("direct-geo-3");
            var unknown = (IGeometry)DirectRpcClient.createWithDefaultServer("direct-nobody").createRpcProxy(typeof(IGeometry));

            // A name with no started server fails at call time with -201, and starting a second
            // server under a name already in use fails with 202.
            Assert.Equal(-201, Assert.Throws<RpcException>(() => unknown.divide(4, 2)).getCode());
            Assert.Equal(202, Assert.Throws<RpcException>(() => DirectRpcServer.createWithServerName("direct-geo-3").startup()).getCode());
        }
    }
}
