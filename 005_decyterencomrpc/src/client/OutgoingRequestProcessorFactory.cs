/*
 * Creates outgoing request processors through one no-argument method.
 */
namespace de.cyteren.com.rpc.client {
    public interface OutgoingRequestProcessorFactory {
        OutgoingRequestProcessor createOutgoingRequestProcessor();
    }
}
