/*
 * Decodes image bytes and redraws them onto a new bitmap at a target size, optionally keeping the
 * aspect ratio. It also encodes an image back to bytes, passing a quality setting only when the
 * format is JPEG and an encoder for it exists.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace System.Drawing
{
    /// <summary>
    /// 图片扩展。
    /// </summary>
    internal static class ImageExtensions
    {
        /// <summary>
        /// Reads the bytes as an image scaled to fit size (Size.Empty keeps it unscaled). Empty bytes
        /// or bytes that are no image give null.
        /// </summary>
        public static Image Zoom(this byte[] bytes, Size size, bool keepRatio)
        {
            // Null or empty input returns before any GDI+ call is made.
            if (null == bytes || bytes.Length == 0) return null;

            try
            {
                using (var stream = new MemoryStream(bytes))
                using (var source = Image.FromStream(stream))
                {
                    // An empty size keeps the source dimensions. Without keepRatio, a non-empty
                    // size stretches the picture to exactly that width and height.
                    var width = size.IsEmpty ? source.Width : size.Width;
                    var height = size.IsEmpty ? source.Height : size.Height;
                    if (keepRatio && !size.IsEmpty)
                    {
                        // The smaller scale factor wins, so both sides fit. For example, 400x200
                        // into 100x100 gives min(0.25, 0.5) = 0.25, so the result is 100x50.
                        // Math.Max(1, ...) keeps a side from rounding to zero: 1000x1 into 100x100
                        // gives a height of round(0.1) = 0, which becomes 1.
                        var ratio = Math.Min((double)size.Width / source.Width, (double)size.Height / source.Height);
                        width = Math.Max(1, (int)Math.Round(source.Width * ratio));
                        height = Math.Max(1, (int)Math.Round(source.Height * ratio));
                    }

                    // The source image needs its stream open for its whole life, so it is copied
                    // into a fresh Bitmap. That bitmap stays valid after the stream and the source
                    // are disposed, and the caller owns it.
                    var target = new Bitmap(width, height);
                    using (var graphics = Graphics.FromImage(target))
                    {
                        graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        graphics.DrawImage(source, 0, 0, width, height);
                    }
                    return target;
                }
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>
        /// Encodes the image in the format; JPEG honours quality (0-100). A null image gives null.
        /// </summary>
        public static byte[] ToBytes(this Image image, ImageFormat format, int quality)
        {
            if (null == image) return null;

            using (var stream = new MemoryStream())
            {
                // The encoder is matched by format GUID. If none matches, the plain Save(stream,
                // format) overload is used and quality is ignored.
                var codec = ImageCodecInfo.GetImageEncoders().FirstOrDefault(c => c.FormatID == format.Guid);
                if (format.Guid == ImageFormat.Jpeg.Guid && null != codec)
                {
                    using (var parameters = new EncoderParameters(1))
                    {
                        parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
                        image.Save(stream, codec, parameters);
                    }
                }
                else
                {
                    image.Save(stream, format);
                }
                return stream.ToArray();
            }
        }
    }
}
