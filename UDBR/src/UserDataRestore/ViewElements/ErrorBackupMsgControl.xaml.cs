/*
 * A WPF control holding a bindable LogPath, which defaults to an empty string; its button click
 * starts a process for that path.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace UserDataRestore.ViewElements
{
	public partial class ErrorBackupMsgControl : UserControl
	{
		public static readonly DependencyProperty LogPathProperty = DependencyProperty.Register("LogPath", typeof(string), typeof(ErrorBackupMsgControl), new UIPropertyMetadata(String.Empty));
		public String LogPath
		{
			get { return (string)GetValue(LogPathProperty); }
			set { SetValue(LogPathProperty, value); }
		}

		public ErrorBackupMsgControl()
		{
			this.InitializeComponent();
		}
		private void Button_Click(object sender, RoutedEventArgs e)
		{
			// A failed start is only traced as an error, so the click handler never throws.
			try { new Process{StartInfo = new ProcessStartInfo(this.LogPath)}.Start(); }
			catch(Exception ex) { Trace.TraceError(ex.Message); }
		}
	}
}
