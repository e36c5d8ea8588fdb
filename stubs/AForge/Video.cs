// Stand-in for AForge.Video: the camera stream classes with the members the client calls.
namespace AForge.Video
{
    /// <summary>JPEG snapshot source polled over HTTP.</summary>
    public class JPEGStream
    {
        public JPEGStream()
        {
            RequestTimeout = 10000;
        }

        public JPEGStream(string source) : this()
        {
            Source = source;
        }

        public string Source { get; set; }

        /// <summary>Request timeout in milliseconds.</summary>
        public int RequestTimeout { get; set; }
    }

    /// <summary>MJPEG stream source over HTTP.</summary>
    public class MJPEGStream
    {
        public MJPEGStream()
        {
            RequestTimeout = 10000;
        }

        public MJPEGStream(string source) : this()
        {
            Source = source;
        }

        public string Source { get; set; }

        /// <summary>Request timeout in milliseconds.</summary>
        public int RequestTimeout { get; set; }
    }
}
