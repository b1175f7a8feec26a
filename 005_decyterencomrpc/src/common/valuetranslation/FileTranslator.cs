/*
 * Maps an RpcFile to a string id, and maps a string id back to an RpcFile.
 */
namespace de.cyteren.com.rpc.common.valuetranslation {
    public interface FileTranslator {
        string translateFileToFileId(de.cyteren.com.rpc.services.filetransfer.RpcFile rf);
        de.cyteren.com.rpc.services.filetransfer.RpcFile translateFileIdToFile(string str);
    }
}
