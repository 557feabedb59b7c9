/*
 * Workspace save, load and new operations; WspCreateType has New as 0 and Load as implicit 1.
 */
using PMAdapterInterface.portfolio;

namespace DormeMex
{
    public enum WspCreateType
    {
        New = 0,
        Load
    }

    public interface IWorkspace
    { 
        bool Save(int cmdID);
        bool SaveAs(int cmdID);
        void LoadPsw(int cmdID, string path);
        void NewPsw();

        IPortfolioManager PortfolioManager { get; }
    }
}
