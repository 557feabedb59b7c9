// Stand-in for the outside library WPFControls (CustomMessageBox and its parameter types): a plain
// message box with one button per requested answer, built with Windows Forms so that it also shows
// where WPF is absent (the restore engine under Mono). WPF types appear only in the helpers that a
// WPF owner or a WPF custom view needs.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WPFControls
{
    [Flags]
    public enum CustomMessageBoxButtons
    {
        OK = 1,
        Cancel = 2,
        Yes = 4,
        No = 8,
        YesToAll = 16,
        NoToAll = 32,
        YesToAllCurrentExtention = 64,
        NoToAllCurrentExtention = 128,
        YesAlways = 256,
        NoAlways = 512,
        Abort = 1024,
        Retry = 2048,
        Ignore = 4096,
        OkCancel = OK | Cancel,
        YesNo = Yes | No,
        YesNoCancel = Yes | No | Cancel,
        YesNoToAll = Yes | YesToAll | No | NoToAll,
        YesYesToAllNoNoToAll = YesNoToAll | YesToAllCurrentExtention | NoToAllCurrentExtention,
        AbortRetryIgnore = Abort | Retry | Ignore
    }

    /// <summary>
    /// Each answer has the name of its button.
    /// </summary>
    public enum CustomMessageBoxResult
    {
        None,
        OK,
        Cancel,
        Yes,
        No,
        YesToAll,
        NoToAll,
        YesToAllCurrentExtention,
        NoToAllCurrentExtention,
        YesAlways,
        NoAlways,
        Abort,
        Retry,
        Ignore
    }

    public enum CustomMessageBoxImage
    {
        None,
        Information,
        Asterisk,
        Question,
        Warning,
        Error
    }

    /// <summary>
    /// Where a custom view goes: above or below the text.
    /// </summary>
    public enum CustomMessageBoxCustomViewPosition
    {
        Top,
        Bottom
    }

    public class CustomMessageBoxParameters
    {
        public string MessageBoxText { get; set; }
        public string Caption { get; set; }
        public CustomMessageBoxButtons Buttons { get; set; } = CustomMessageBoxButtons.OK;
        public CustomMessageBoxImage Icon { get; set; }
        public CustomMessageBoxResult DefaultResult { get; set; }
        /// <summary>
        /// Owner window: a WPF Window or a Windows Forms IWin32Window.
        /// </summary>
        public object Owner { get; set; }
        public long OwnerHwnd { get; set; }
        public double MaxWindowWidth { get; set; }

        internal double? MaxWindowHeight;
        internal double? MinWindowWidth;
        internal double? MinWindowHeight;
        internal object CustomView;
        internal CustomMessageBoxCustomViewPosition CustomViewPosition = CustomMessageBoxCustomViewPosition.Bottom;
        internal double CustomViewMargin;
        internal bool IsTopmost;
    }

    public static class CustomMessageBox
    {
        private static readonly Tuple<CustomMessageBoxButtons, string>[] ButtonTexts =
        {
            Tuple.Create(CustomMessageBoxButtons.OK, "OK"),
            Tuple.Create(CustomMessageBoxButtons.Yes, "Yes"),
            Tuple.Create(CustomMessageBoxButtons.YesToAll, "Yes to all"),
            Tuple.Create(CustomMessageBoxButtons.YesToAllCurrentExtention, "Yes to all of this type"),
            Tuple.Create(CustomMessageBoxButtons.YesAlways, "Always yes"),
            Tuple.Create(CustomMessageBoxButtons.No, "No"),
            Tuple.Create(CustomMessageBoxButtons.NoToAll, "No to all"),
            Tuple.Create(CustomMessageBoxButtons.NoToAllCurrentExtention, "No to all of this type"),
            Tuple.Create(CustomMessageBoxButtons.NoAlways, "Always no"),
            Tuple.Create(CustomMessageBoxButtons.Abort, "Abort"),
            Tuple.Create(CustomMessageBoxButtons.Retry, "Retry"),
            Tuple.Create(CustomMessageBoxButtons.Ignore, "Ignore"),
            Tuple.Create(CustomMessageBoxButtons.Cancel, "Cancel"),
        };

        public static CustomMessageBoxResult Show(CustomMessageBoxParameters parameters)
        {
            return ShowCore(parameters);
        }

        /// <summary>
        /// owner is a WPF Window or an IWin32Window; width and height limit the window size.
        /// </summary>
        public static CustomMessageBoxResult Show(string messageBoxText, string caption, CustomMessageBoxButtons buttons, CustomMessageBoxImage icon,
            CustomMessageBoxResult defaultResult = CustomMessageBoxResult.None, object owner = null, double? width = null, double? height = null)
        {
            return ShowCore(new CustomMessageBoxParameters
            {
                MessageBoxText = messageBoxText, Caption = caption, Buttons = buttons, Icon = icon, DefaultResult = defaultResult,
                Owner = owner, MaxWindowWidth = width ?? 0, MaxWindowHeight = height
            });
        }

        /// <summary>
        /// Owned by a window handle. sizeToContent is the WPF SizeToContent value: this box always
        /// sizes to its content.
        /// </summary>
        public static CustomMessageBoxResult Show(string messageBoxText, string caption, CustomMessageBoxButtons buttons, CustomMessageBoxImage icon,
            CustomMessageBoxResult defaultResult, long ownerHwnd, double? width, double? height, double? minWidth, double? minHeight,
            double? maxWidth, double? maxHeight, object customView, CustomMessageBoxCustomViewPosition? customViewPosition, object sizeToContent, bool isTopmost)
        {
            return ShowCore(new CustomMessageBoxParameters
            {
                MessageBoxText = messageBoxText, Caption = caption, Buttons = buttons, Icon = icon, DefaultResult = defaultResult,
                OwnerHwnd = ownerHwnd, MaxWindowWidth = maxWidth ?? width ?? 0, MaxWindowHeight = maxHeight ?? height,
                MinWindowWidth = minWidth, MinWindowHeight = minHeight, CustomView = customView,
                CustomViewPosition = customViewPosition ?? CustomMessageBoxCustomViewPosition.Bottom, IsTopmost = isTopmost
            });
        }

        /// <summary>
        /// A box whose content is a custom view (a WPF element) instead of a text.
        /// </summary>
        public static CustomMessageBoxResult Show(string caption, CustomMessageBoxButtons buttons, CustomMessageBoxImage icon, CustomMessageBoxResult defaultResult,
            object owner, double customViewMargin, CustomMessageBoxCustomViewPosition customViewPosition, object customView,
            double maxWidth, double maxHeight, double minWidth, double minHeight, object sizeToContent)
        {
            return ShowCore(new CustomMessageBoxParameters
            {
                Caption = caption, Buttons = buttons, Icon = icon, DefaultResult = defaultResult, Owner = owner,
                CustomViewMargin = customViewMargin, CustomViewPosition = customViewPosition, CustomView = customView,
                MaxWindowWidth = maxWidth, MaxWindowHeight = maxHeight, MinWindowWidth = minWidth, MinWindowHeight = minHeight
            });
        }

        private static CustomMessageBoxResult ShowCore(CustomMessageBoxParameters p)
        {
            CustomMessageBoxResult result = CustomMessageBoxResult.None;
            int maxWidth = p.MaxWindowWidth > 0 ? (int)p.MaxWindowWidth : 500;
            using (var form = new Form())
            {
                form.Text = p.Caption ?? string.Empty;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                // As in the system message box, the window closes without an answer only when OK or
                // Cancel is offered.
                form.ControlBox = (p.Buttons & (CustomMessageBoxButtons.OK | CustomMessageBoxButtons.Cancel)) != 0;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.TopMost = p.IsTopmost;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                form.Padding = new Padding(10);
                form.StartPosition = FormStartPosition.CenterParent;
                form.MaximumSize = new Size(maxWidth, (int)(p.MaxWindowHeight ?? 0));
                form.MinimumSize = new Size((int)(p.MinWindowWidth ?? 0), (int)(p.MinWindowHeight ?? 0));

                var layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Dock = DockStyle.Fill };
                Icon icon = GetIcon(p.Icon);
                if (icon != null)
                    layout.Controls.Add(new PictureBox { Image = icon.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize }, 0, 0);
                var content = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
                if (!string.IsNullOrEmpty(p.MessageBoxText))
                    content.Controls.Add(new Label { Text = p.MessageBoxText, AutoSize = true, MaximumSize = new Size(maxWidth - 80, 0), Margin = new Padding(6) });
                if (p.CustomView != null)
                {
                    Control view = CreateCustomViewHost(p.CustomView);
                    view.Margin = new Padding((int)p.CustomViewMargin);
                    content.Controls.Add(view);
                    if (p.CustomViewPosition == CustomMessageBoxCustomViewPosition.Top)
                        content.Controls.SetChildIndex(view, 0);
                }
                layout.Controls.Add(content, 1, 0);

                var buttonsPanel = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right };
                foreach (var button in ButtonTexts)
                {
                    if ((p.Buttons & button.Item1) != button.Item1)
                        continue;
                    var answer = (CustomMessageBoxResult)Enum.Parse(typeof(CustomMessageBoxResult), button.Item1.ToString());
                    var control = new Button { Text = button.Item2, AutoSize = true, DialogResult = DialogResult.OK };
                    control.Click += (s, e) => result = answer;
                    buttonsPanel.Controls.Add(control);
                    if (answer == p.DefaultResult)
                        form.AcceptButton = control;
                    if (answer == CustomMessageBoxResult.Cancel)
                        form.CancelButton = control;
                }
                layout.Controls.Add(buttonsPanel, 0, 1);
                layout.SetColumnSpan(buttonsPanel, 2);
                form.Controls.Add(layout);

                IWin32Window owner = GetOwner(p);
                if (owner == null)
                    form.StartPosition = FormStartPosition.CenterScreen;
                form.ShowDialog(owner);
            }
            // Closed without a button: Cancel when offered, else OK, else the default answer.
            if (result == CustomMessageBoxResult.None)
                result = (p.Buttons & CustomMessageBoxButtons.Cancel) != 0 ? CustomMessageBoxResult.Cancel
                    : (p.Buttons & CustomMessageBoxButtons.OK) != 0 ? CustomMessageBoxResult.OK : p.DefaultResult;
            return result;
        }

        private static Icon GetIcon(CustomMessageBoxImage image)
        {
            switch (image)
            {
            case CustomMessageBoxImage.Information:
            case CustomMessageBoxImage.Asterisk:
                return SystemIcons.Information;
            case CustomMessageBoxImage.Question:
                return SystemIcons.Question;
            case CustomMessageBoxImage.Warning:
                return SystemIcons.Warning;
            case CustomMessageBoxImage.Error:
                return SystemIcons.Error;
            default:
                return null;
            }
        }

        private static IWin32Window GetOwner(CustomMessageBoxParameters p)
        {
            if (p.Owner is IWin32Window)
                return (IWin32Window)p.Owner;
            long hwnd = p.OwnerHwnd;
            if (hwnd == 0 && p.Owner != null)
                hwnd = GetWpfWindowHandle(p.Owner);
            if (hwnd == 0)
                return null;
            return (IWin32Window)Control.FromHandle(new IntPtr(hwnd)) ?? new HandleOwner(new IntPtr(hwnd));
        }

        // Only called with a WPF owner, so WPF loads only where it exists.
        private static long GetWpfWindowHandle(object owner)
        {
            var window = owner as System.Windows.Window;
            return window == null ? 0 : new System.Windows.Interop.WindowInteropHelper(window).Handle.ToInt64();
        }

        // Only called with a WPF custom view.
        private static Control CreateCustomViewHost(object view)
        {
            return new System.Windows.Forms.Integration.ElementHost { Child = (System.Windows.UIElement)view, AutoSize = true };
        }

        private class HandleOwner : IWin32Window
        {
            public HandleOwner(IntPtr handle)
            {
                Handle = handle;
            }

            public IntPtr Handle { get; private set; }
        }
    }
}
