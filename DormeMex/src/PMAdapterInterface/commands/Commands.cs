using System;
using PMAdapterInterface.environment;

namespace PMAdapterInterface.commands
{
    public interface ICommand
    {
        /// <summary>Raised when the enabled state may have changed.</summary>
        event Action<object> Changed;
        bool GetIsEnabled();
        /// <summary>With update true the state is worked out anew instead of taken as last known.</summary>
        bool GetIsEnabled(bool update);
        void Do();
        void Do(object data);
        /// <summary>Runs the command as part of the logged command cmdID.</summary>
        void DoCmdID(int cmdID);
    }

    /// <summary>The portfolio manager's own commands. Run and report ids share the numbers of the front end's ids.</summary>
    public enum CommandID
    {
        BackTest = 21,
        RTBackTest = 22,
        AutoTrade = 23,
        Optimize = 24,
        FinishRT = 25,
        ShowPerformanceReport = 28,
        ShowOptimizationReport = 29,
        ShowClassicOptimizationReport = 30,
        ShowWFOOptimizationReport = 31,
        CloseRT = 200,
        StopAT = 201
    }

    public interface IPortfolioCommands
    {
        ICommand GetCommand(CommandID id);
    }

    [Flags]
    public enum DropDirection
    {
        UNDEFINED = 0,
        None = UNDEFINED,
        BEFORE = 1,
        INSIDE = 2,
        AFTER = 4
    }

    /// <summary>A drag and drop command bound to the dragged selection.</summary>
    public interface IDynamicCommand : IDisposable
    {
        DropDirection GetDropDirection(ICurrentContext target);
        void Do(ICurrentContext target, DropDirection direction);
    }
}
