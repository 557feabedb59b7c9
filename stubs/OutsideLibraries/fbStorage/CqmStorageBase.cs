// Stands in for the fbStorage COM interop assembly (the ASCII mapping storage server). There is
// no COM here: the coclass is not registered, so creating it fails and the callers log that.
namespace fbStorage.interop
{
    public interface CqmStorageBase
    {
        void Open(string path);
    }

    public interface ItsTable
    {
    }
}
