/*
 * Callback that lets file helpers report a computed weight.
 */
namespace UDBR {
    public interface IHelperFilesCallBack {
        void CallBackWeight(double weight);
    }
}
