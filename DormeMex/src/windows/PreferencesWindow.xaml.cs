using System;
using System.Windows;
using DormeMex.ViewModel;

namespace DormeMex.windows
{
    /// <summary>
    /// File › Preferences: how missing instruments are added (PreferencesMainVM) and the grids'
    /// appearance (AppearanceVM). OK applies and saves both; closing otherwise reverts them.
    /// </summary>
    public partial class PreferencesWindow : Window
    {
        public PreferencesMainVM Main { get; private set; }
        public AppearanceVM Appearance { get; private set; }

        public PreferencesWindow()
        {
            Main = new PreferencesMainVM();
            Appearance = new AppearanceVM();
            InitializeComponent();
            DataContext = this;
        }

        void OK_Click(object sender, RoutedEventArgs e)
        {
            Main.ApplyAndSave();
            Appearance.ApplyAndSave();
            DialogResult = true;
        }

        void Default_Click(object sender, RoutedEventArgs e)
        {
            Main.InitToDefault();
            Appearance.InitToDefault();
        }

        protected override void OnClosed(EventArgs e)
        {
            if (DialogResult != true)
            {
                Main.Revert();
                Appearance.Revert();
            }
            Appearance.Dispose();
            base.OnClosed(e);
        }
    }
}
