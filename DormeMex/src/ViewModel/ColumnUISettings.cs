/*
 * Presents one grid column's foreground and background colors as WPF Color values over a
 * GridColumnSettingsRegistry that stores them as integers, converting on each get and set through
 * ColorHelper.
 */
using SimplesNET;
using SimplesNET.GridUISettings;
using System.Windows.Media;

namespace DormeMex.ViewModel
{
    public class ColumnUISettings : Notify
    {
        private GridColumnSettingsRegistry _columnReg = null;

        public Color Foreground
        {
            get { return ColorHelper.IntToMediaColor(_columnReg.Foreground); }
            // Each set writes straight to the registry object; no color is cached in this class.
            set { _columnReg.Foreground = ColorHelper.MediaColorToInt(value); OnPropertyChanged(() => Foreground); }
        }
        public Color Background
        {
            get { return ColorHelper.IntToMediaColor(_columnReg.Background); }
            set { _columnReg.Background = ColorHelper.MediaColorToInt(value); OnPropertyChanged(() => Background); }
        }
        public string Name { get; private set; }
        /// <summary>
        /// columnReg must not be null, because it is subscribed to at once; from then on its
        /// changes are forwarded here.
        /// </summary>
        public ColumnUISettings(string name, GridColumnSettingsRegistry columnReg)
        {
            Name = name;
            _columnReg = columnReg;
            _columnReg.PropertyChanged += ColumnReg_PropertyChanged;
        }

        private void ColumnReg_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Forwarding happens only while IsOnFireChange is set; a blank property name refreshes
            // both colors.
            if (IsOnFireChange)
            {
                if (string.IsNullOrWhiteSpace(e.PropertyName) || e.PropertyName == Notify.GetPropertyName(() => _columnReg.Background))
                {
                    OnPropertyChanged(() => Background);
                }
                if (string.IsNullOrWhiteSpace(e.PropertyName) || e.PropertyName == Notify.GetPropertyName(() => _columnReg.Foreground))
                {
                    OnPropertyChanged(() => Foreground);
                }
            }
        }
    }
}
