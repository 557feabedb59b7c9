/*
 * Base for the application's views, giving them the main form, its controller, the environment and
 * the portfolio manager. Its three selection entry points (UI selection events, portfolio
 * selection notifications and committing a selection) share one busy flag. While any of them runs,
 * a nested call to any of the three returns at once without doing anything, so a selection change
 * cannot re-enter itself through the events it raises. Subclasses supply the work by implementing
 * the three abstract hooks.
 */
using System;
using DormeMex.controllers;

namespace DormeMex.views
{
    /// <summary>
    /// Базовый класс для всех вьюшек приложения.
    /// </summary>
    public abstract class BaseView
    {
        protected MainForm mainForm;
        protected MainController mainController;
        
        //не обрабатывает выбор, пока происходит обработка выбора
        bool m_selection_process = false;

        protected Environment enviroment
        {
            get
            {
                // Null when mainForm is null, and portfolioManager below is then null too.
                return (Environment)mainForm?.Environment;
            }
        }
        
        protected PMAdapterInterface.portfolio.IPortfolioManager portfolioManager
        {
            get
            {
                return enviroment?.PortfolioManager;
            }
        }

        public BaseView(MainForm _mainForm)
        {
            mainForm = _mainForm;
            // The form's MainController is read once here, so a controller assigned to the form
            // later is not seen by this view.
            mainController = mainForm.MainController;
        }

        #region Selection
        /// <summary>
        /// Событие изменения активного элемента в UI. 
        /// В случае мультивыбора активным нужно считать
        /// последний выбранный элемент.
        /// </summary>
        protected abstract void OnSelectionChangeUI(object sender, EventArgs e);
        /// <summary>
        /// Подписка на событие изменения активного состояния (по портфелю).
        /// </summary>
        protected abstract void OnSelectionChangeHandler(object data);
        /// <summary>
        /// Серверная часть подтверждения выбора.
        /// </summary>
        protected abstract void CommitSelectionChangeImpl();

        /// <summary>
        /// Generic so it can be attached to any event whose argument type derives from EventArgs;
        /// it forwards to OnSelectionChangeUI under the busy flag.
        /// </summary>
        protected void OnSelectionChangeUIForSubscribe<TEventArgs>(object sender, TEventArgs e) where TEventArgs : EventArgs
        {
            if (!OnSelectionProcessBegin()) return;
            try
            {
                OnSelectionChangeUI(sender, e);
            }
            finally
            {
                // Clearing the flag in finally keeps an exception in the hook from leaving it set,
                // which would make every later selection call return early.
                OnSelectionProcessEnd();
            }
        }
        protected void CommitSelectionChange()
        {
            if (!OnSelectionProcessBegin()) return;
            try
            {
                CommitSelectionChangeImpl();
            }
            finally
            {
                OnSelectionProcessEnd();
            }
        }
        protected void OnSelectionChangeHandlerForSubscribe(object data)
        {
            if (!OnSelectionProcessBegin()) return;
            try
            {
                OnSelectionChangeHandler(data);
            }
            finally
            {
                OnSelectionProcessEnd();
            }
        }
        /// <summary>
        /// Returns false when a selection step is already running; otherwise it marks one as
        /// running. For example, if CommitSelectionChangeImpl raises a UI selection event,
        /// OnSelectionChangeUIForSubscribe finds the flag set and skips OnSelectionChangeUI.
        /// </summary>
        private bool OnSelectionProcessBegin()
        {
            if (m_selection_process) return false;
            m_selection_process = true;
            return true;
        }
        private void OnSelectionProcessEnd()
        {
            m_selection_process = false;
        }
        #endregion

    }
}
