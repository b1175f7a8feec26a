/*
 * Subscribes an arbitrary object to the provided events, or unsubscribes it.
 */
namespace de.cyteren.com.rpc.common.events {
    public interface EventsProvider {
        void subscribeEvents(object obj);

        void unsubscribeEvents(object obj);
    }
}
