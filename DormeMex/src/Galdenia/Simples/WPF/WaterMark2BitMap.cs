namespace Galdenia.Simples.WPF {
  using System.Windows;
  using System.Windows.Media;
  using System.Windows.Controls;
  using System.Windows.Media.Imaging;
  using System.Collections.Generic;
  using System.IO;

  /// <summary>
  /// Helper class to work with bitmaps with watermarks
  /// </summary>
  public class WaterMark2BitMap {

    /// <summary>
    /// Width of target bitmap
    /// </summary>
    public int Width { get; set; }
    /// <summary>
    /// Height of target bitmap
    /// </summary>
    public int Height { get; set; }
    /// <summary>
    /// Resolution of target bitmap
    /// </summary>
    public int Resolution { get; set; }

    /// <summary>
    /// Watermarks become children of the render canvas. Children.Add throws if an element already
    /// has a parent, so each flush detaches them from its canvas after rendering.
    /// </summary>
    List<UIElement> _additionalElements = new List<UIElement>();
    
    /// <summary>
    /// Watermarks for target bitmap
    /// </summary>
    /// <param name="element">WPF UIElement water mark ekement</param>
    public void AddWaterMark(UIElement element) {
      _additionalElements.Add(element);
    }

    /// <summary>
    /// Create BitMapSource with watermarks
    /// </summary>
    /// <param name="src">Original bitmap</param>
    public System.Windows.Media.Imaging.BitmapSource FlushWaterMarks2BitMapSource(System.Windows.Media.Imaging.BitmapSource src) {
      // Canvas size is in 96-dpi units so the render fills exactly Width x Height pixels: Width
      // 1920 at Resolution 192 gives rate 0.5, a 960-unit canvas and 1920 pixels. Resolution must
      // be nonzero. The image brush stretches src to the canvas, so src need not match the target
      // size.
      double rateDpiCorrection = 96 / (double)Resolution;

      //Create a container
      Canvas parent = new Canvas() {
        Width = Width * rateDpiCorrection,
        Height = Height * rateDpiCorrection,
        Background = new ImageBrush(src)
      };

      //Add all additional elements
      parent.Measure(new Size(parent.Width, parent.Height));
      parent.Arrange(new Rect(0, 0, parent.Width, parent.Height));

      foreach (UIElement ae in _additionalElements) {
        parent.Children.Add(ae);
      }

      //Update Output
      parent.InvalidateVisual();
      parent.UpdateLayout();

      //Render to bitmap and add to ar
      RenderTargetBitmap wb = new RenderTargetBitmap(Width, Height, Resolution, Resolution, PixelFormats.Pbgra32);
      wb.Render(parent);
      parent.Children.Clear();
      
      return wb; 
    }

    /// <summary>
    /// Create PNG file with watermarks
    /// </summary>
    /// <param name="src">Original bitmap</param>
    /// <param name="fileName">Target file name</param>
    public void FlushWaterMarks2PNGFile(BitmapSource src, string fileName) {
      //Save to file
      using (FileStream outStream = File.Create(fileName)) {
        // Create a png bitmap encoder which knows how to save a .png file
        BitmapEncoder encoder = new PngBitmapEncoder();

        // Push the bitmap to the encoder
        encoder.Frames.Add(BitmapFrame.Create(FlushWaterMarks2BitMapSource(src)));

        //Save the new image to the stream
        encoder.Save(outStream);
      }
    }
  }
}
