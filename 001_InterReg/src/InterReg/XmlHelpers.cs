namespace InterReg
{
  using System;
  using System.Drawing;
  using System.Xml.Serialization;

  /// <summary>
  /// Hierin zijn helper methodes opgenomen die o.a. de functionaliteit bieden een voorkeursobject te kunnen serialiseren
  /// naar een XML-document en deze omgekeerd ook weer te deserialiseren naar het object. Daarnaast vergemakkelijken deze
  /// methodes het opslaan van templates in XML-TemplateFiles.
  /// </summary>
  [XmlInclude(typeof(Image))]
  public sealed class XmlHelpers
  {
    /// <summary>
    ///     The deserialize color.
    /// </summary>
    /// <param name="color">
    ///     The color.
    /// </param>
    /// <param name="defaultColor">
    ///     default color
    /// </param>
    /// <returns>
    ///     the default color if the input string is not specified as INT;INT;INT;INT
    /// </returns>
    public static Color DeserializeColor(string color, Color defaultColor)
    {
      // SerializeColor writes null for Color.Empty, so an empty setting reads back as the caller's
      // default rather than as an empty colour.
      if (string.IsNullOrEmpty(color)) return defaultColor;
      try
      {
        // Alpha comes first, matching SerializeColor's A;R;G;B order. Any other part count besides
        // 1 or 4 yields defaultColor.
        string[] splitColor = color.Split(';');
        if (splitColor.Length == 4)
        {
          // Each part must parse as a byte (0-255). A value such as 256 or "x" throws, and the
          // catch below returns defaultColor. Example: "255;0;128;0" gives opaque green at half
          // intensity.
          byte a = byte.Parse(splitColor[0]);
          byte r = byte.Parse(splitColor[1]);
          byte g = byte.Parse(splitColor[2]);
          byte b = byte.Parse(splitColor[3]);
          return Color.FromArgb(a, r, g, b);
        }
        else if (splitColor.Length == 1)
        {
          // An unknown name does not fall back to defaultColor; Color.FromName returns a colour
          // with all components zero instead.
          return Color.FromName(splitColor[0]);
        }
        else return defaultColor;
      }
      catch (Exception) { return defaultColor; }
    }

    /// <summary>
    /// The serialize color.
    /// </summary>
    /// <param name="color">
    /// The color.
    /// </param>
    /// <returns>
    /// The <see cref="string"/>.
    /// </returns>
    public static string SerializeColor(Color color)
    {
      // Named colours keep their name, so system colours survive a round trip as names rather than
      // frozen ARGB values.
      if (color.IsEmpty) return null;
      else if (color.IsNamedColor)
        return String.Format("{0}", color.Name);
      else return String.Format("{0};{1};{2};{3}", color.A, color.R, color.G, color.B);
    }

    /// <summary>
    /// Represents an XML-serializable font.
    /// </summary>
    public struct XmlFont
    {
      /// <summary>
      /// Initaliseert a new instance of the <see cref="XmlFont"/> struct.
      /// </summary>
      /// <param name="f">
      /// The font to convert
      /// </param>
      public XmlFont(Font f)
      {
        // A null font leaves FontFamily null, so ToFont later returns the system icon-title font.
        if (f == null)
        {
          this.FontFamily = null;
          this.GraphicsUnit = GraphicsUnit.Pixel;
          this.Size = 0;
          this.Style = FontStyle.Regular;
        }
        else
        {
          this.FontFamily = f.FontFamily.Name;
          this.GraphicsUnit = f.Unit;
          this.Size = f.Size;
          this.Style = f.Style;
        }
      }

      /// <summary>
      /// The font family.
      /// </summary>
      public string FontFamily;

      /// <summary>
      /// The graphics unit.
      /// </summary>
      public GraphicsUnit GraphicsUnit;

      /// <summary>
      /// The size.
      /// </summary>
      public float Size;

      /// <summary>
      /// The style.
      /// </summary>
      public FontStyle Style;

      /// <summary>
      /// converts this <see cref="XmlFont"/> into a <see cref="Font"/>.
      /// </summary>
      /// <returns>
      /// The resulting Windows Font-object.
      /// </returns>
      public Font ToFont()
      {
        // A missing family or a font that cannot be built falls back to the system font instead of
        // throwing.
        if (string.IsNullOrEmpty(this.FontFamily)) return SystemFonts.IconTitleFont;
        else
        {
          try
          {
            return new Font(this.FontFamily, this.Size, this.Style, this.GraphicsUnit);
          }
          catch (Exception)
          {
            return SystemFonts.IconTitleFont;
          }
        }
      }
    }

    /// <summary>
    /// Converts a System.Drawing.Font to an XML-Font
    /// </summary>
    /// <param name="font">
    /// The font
    /// </param>
    /// <returns>
    /// An XmlFont
    /// </returns>
    public static XmlFont SerializeFont(Font font)
    {
      return new XmlFont(font);
    }

    /// <summary>
    /// Converts an XML-Font to a System.Drawing.Font
    /// </summary>
    /// <param name="font">
    /// The XmlFont
    /// </param>
    /// <returns>
    /// A System.Drawing.Font
    /// </returns>
    public static Font DeserializeFont(XmlFont font)
    {
      return font.ToFont();
    }

    /// <summary>
    /// Converts a Image string to a System.Drawing.Image
    /// </summary>
    /// <param name="value">
    /// Base64-string containing the value
    /// </param>
    /// <returns>
    /// a <see cref="Image"/>
    /// </returns>
    /// 
    /// <remarks>
    /// Eerst string decoden naar Base64, en vervolgens naar een plaatje converteren. Daarna kan dit verder worden
    /// gebruikt als System.Drawing.Image.
    /// </remarks>
    public static Image DeserializeImage(string value)
    {
      // This throws on null or malformed Base64. The exception is not caught here, so callers must
      // handle it.
      byte[] bytes = Convert.FromBase64String(value);
      if (bytes != null)
      {
        var converter = new ImageConverter();
        return converter.ConvertFrom(bytes) as Image;
      }
      return null;
    }

    /// <summary>
    /// Converts a System.Drawing.Image to a Image string
    /// </summary>
    /// <param name="value">
    /// The value
    /// </param>
    /// <returns>
    /// A string
    /// </returns>
    public static string SerializeImage(Image value)
    {
      if (value != null)
      {
        var converter = new ImageConverter();
        // ImageConverter stores the image in its own encoded format, which ConvertFrom in
        // DeserializeImage reads back.
        var bytes = (byte[])converter.ConvertTo(value, typeof (byte[]));
        // Line breaks are inserted every 76 characters to keep the XML readable. FromBase64String
        // ignores that whitespace, so the round trip still works.
        return Convert.ToBase64String(bytes, Base64FormattingOptions.InsertLineBreaks);
      }
      return null;
    }

    /// <summary>
    /// Converts a Timespan string to a Timespan
    /// </summary>
    /// <param name="value">
    /// String containing the value
    /// </param>
    /// <returns>
    /// a <see cref="TimeSpan"/>
    /// </returns>
    public static TimeSpan DeserializeTimespan(string value)
    {
      var ts = TimeSpan.Zero;
      // Unparseable or null input gives TimeSpan.Zero and never throws.
      if (TimeSpan.TryParse(value, out ts)) return ts;
      else return TimeSpan.Zero;
    }

    /// <summary>
    /// Converts a Timespan to a Timespan string
    /// </summary>
    /// <param name="value">
    /// The value
    /// </param>
    /// <returns>
    /// A string
    /// </returns>
    public static string SerializeTimespan(TimeSpan value)
    {
      // Zero is stored as an empty string, and TryParse fails on that, so it reads back as
      // TimeSpan.Zero. Other values use the invariant "c" form, e.g. "01:30:00".
      if (value == TimeSpan.Zero) return "";
      else return value.ToString();
    }
  }
}
