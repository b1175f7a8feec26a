/*
 * Deprecated transfer contract. initializeTransfer takes five strings and returns a string. Blocks
 * are then sent with an int and two byte arrays, and the transfer is finished with one byte array.
 */
namespace de.cyteren.com.rpc.services.filetransfer.common {
    [java.lang.DeprecatedAttribute]
    [System.Obsolete]
    public interface RpcFiletransferLegacy {
        System.String initializeTransfer(System.String str1, System.String str2, System.String str3, System.String str4, System.String str5);
        bool sendBlock(System.String str, int i, byte[] barr1, byte[] barr2);
        bool finishTransfer(System.String str, byte[] barr);
    }
}
