// Stand-in for the maker's VisualLibrary: an image named by code ("<Name>_<size>"), drawn at the size
// scaled to the screen's DPI, as a System.Drawing image for Windows Forms.
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace VisualLibrary
{
    public class DpiAwareImage
    {
        private DpiAwareImage(Image bitmap)
        {
            BitmapSrc = bitmap;
        }

        public Image BitmapSrc { get; private set; }

        /// <summary>The code's name picks the system icon (Information, Warning, Error, Question), its suffix the size.</summary>
        public static DpiAwareImage ImageByImageCode(string code)
        {
            var match = Regex.Match(code ?? string.Empty, @"_(\d+)$");
            int size = match.Success ? int.Parse(match.Groups[1].Value) : 16;
            using (var g = Graphics.FromHwnd(System.IntPtr.Zero))
                size = (int)(size * g.DpiX / 96f);
            var name = (code ?? string.Empty).ToLowerInvariant();
            var icon = name.StartsWith("information") ? SystemIcons.Information : name.StartsWith("warning") ? SystemIcons.Warning
                : name.StartsWith("error") ? SystemIcons.Error : name.StartsWith("question") ? SystemIcons.Question : SystemIcons.Application;
            var bitmap = new Bitmap(size, size);
            using (var g = Graphics.FromImage(bitmap))
                g.DrawIcon(icon, new Rectangle(0, 0, size, size));
            return new DpiAwareImage(bitmap);
        }
    }
}
