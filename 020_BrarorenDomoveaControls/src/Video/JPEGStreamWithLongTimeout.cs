/*
 * Subclasses AForge's JPEGStream so that every instance, with or without a source, uses a
 * 20-second request timeout.
 */
using AForge.Video;


namespace Braroren.Domovea.Controls.Video
{
    public class JPEGStreamWithLongTimeout : JPEGStream
    {
        public JPEGStreamWithLongTimeout() : base()
        {
            // This runs after the base constructor, so it replaces the base class's default
            // timeout.
            this.RequestTimeout = JPEG_TIMEOUT;
        }

        public JPEGStreamWithLongTimeout(string source) :
            base(source)
        {
            this.RequestTimeout = JPEG_TIMEOUT;
        }

        const int JPEG_TIMEOUT = 20000; //milliseconds
    }
}
