/*
 * User control whose layout is loaded by InitializeComponent; it adds a Background dependency
 * property typed as SolidColorBrush.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace UDBR.Views
{
    public partial class ProgressControl : UserControl
    {
        #region Регион свойств

        /// <summary>
        /// The default is a new transparent brush, so nothing is painted behind the content unless
        /// a brush is set or bound.
        /// </summary>
        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register("Background", typeof(SolidColorBrush), typeof(ProgressControl),
            new UIPropertyMetadata(new SolidColorBrush(Colors.Transparent))
            );
        public SolidColorBrush Background
        {
            get
            {
                return (SolidColorBrush)GetValue(BackgroundProperty);
            }
            set
            {
                SetValue(BackgroundProperty, value);
            }
        }

        #endregion
        
        #region Регион констуркторов
        public ProgressControl()
        {
            this.InitializeComponent();
        }
        #endregion
    }
}
