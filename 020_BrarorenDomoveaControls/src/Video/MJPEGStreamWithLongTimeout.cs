/*
 * Subclasses AForge's MJPEGStream so that every instance, with or without a source, uses a
 * 20-second request timeout.
 */
using AForge.Video;


namespace Braroren.Domovea.Controls.Video
{
    public class MJPEGStreamWithLongTimeout : MJPEGStream
    {
        public MJPEGStreamWithLongTimeout() : base()
        {
            // This runs after the base constructor, so it replaces the base class's default
            // timeout.
            this.RequestTimeout = MJPEG_TIMEOUT;
        }

        public MJPEGStreamWithLongTimeout(string source) :
            base(source)
        {
            this.RequestTimeout = MJPEG_TIMEOUT;
        }

        const int MJPEG_TIMEOUT = 20000; //milliseconds
    }
}
