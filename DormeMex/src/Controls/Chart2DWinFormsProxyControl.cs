/*
 * Hosts a Chart2DControl inside a Windows Forms ElementHost, so WinForms code can embed the WPF
 * chart and reach its view model through Context. When the host loses WinForms focus, the chart's
 * popup toolbar closes. Disposing unhooks that handler, disposes the hosted chart and drops it,
 * after which Context returns null.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using DormeMex.ViewModel.Chart2D;

namespace DormeMex.Controls
{
    public class Chart2DWinFormsProxyControl : ElementHost
    {
        private Chart2DControl _ctrl;
        public Chart2DViewModel Context
        {
            get
            {
                if (_ctrl == null) return null;
                return _ctrl.Context;
            }
        }
		public Chart2DWinFormsProxyControl()
		{
            _ctrl = new Chart2DControl();
            this.LostFocus += new EventHandler(Chart2DWinFormsProxyControl_LostFocus);
            this.Child = _ctrl;
        }

        void Chart2DWinFormsProxyControl_LostFocus(object sender, EventArgs e)
        {
            if (_ctrl != null && _ctrl.popupToolBar.IsOpen)
            {
                _ctrl.popupToolBar.IsOpen = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribed before the child is dropped, so a late LostFocus cannot reach a
            // disposed chart.
            this.LostFocus -= new EventHandler(Chart2DWinFormsProxyControl_LostFocus);
            if (_ctrl != null)
            {
                _ctrl.Dispose();
                _ctrl = null;
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// метод для защищеного метода Dispose
        /// </summary>
        /// <param name="disposing"></param>
        public void ExtDispose(bool disposing)
        {
            Dispose(disposing);
        }
    }
}
