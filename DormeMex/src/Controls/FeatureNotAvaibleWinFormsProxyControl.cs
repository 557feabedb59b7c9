/*
 * Hosts a WPF FeatureNotAvailableControl inside a Windows Forms ElementHost, wrapped in a Border
 * and styled as large bold gray text centered both ways. This lets WinForms screens show that a
 * feature is unavailable.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using ResourcesManaged.Controls;

namespace DormeMex.Controls
{
    public class FeatureNotAvaibleWinFormsProxyControl : ElementHost
    {
        private Border _ctrl;
        public FeatureNotAvaibleWinFormsProxyControl()
		{
            _ctrl = new Border() { Child = new FeatureNotAvailableControl() { FontSize = 36.0, Foreground = System.Windows.Media.Brushes.Gray, FontWeight = System.Windows.FontWeights.Bold, VerticalAlignment = System.Windows.VerticalAlignment.Center, HorizontalAlignment = System.Windows.HorizontalAlignment.Center, HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center, TextAlignment = System.Windows.TextAlignment.Center } };
            this.Child = _ctrl;
		}		
        protected override void Dispose(bool disposing)
        {
            if (_ctrl != null)
            {
                // Clearing the field is the only cleanup here before the base ElementHost disposal
                // runs.
                _ctrl = null;
            }            
            base.Dispose(disposing);
        }           
    }
}
