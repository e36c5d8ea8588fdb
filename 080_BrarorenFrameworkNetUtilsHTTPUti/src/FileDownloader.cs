#region Using Directives

using System;
using System.IO;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Configuration;

using log4net;

#endregion

namespace Braroren.Framework.NetUtils.HTTPUtils
{
    /// <summary>
    /// Defines downloader for HTTP files
    /// </summary>
    public class FileDownloader
    {
        private const int READ_BUFFER_SIZE = 2048;

        private const string CONFIG_USE_PROXY_KEY = "UseProxy";

        private static readonly ILog logger = LogManager.GetLogger("Framework.NetUtils");

        /// <summary>
        /// Holds flag for cancelling download
        /// </summary>
        protected bool m_CancelRequested;

        /// <summary>
        /// Creates a webrequest for HTTP with caching disabled
        /// </summary>
        /// <param name="fileUrl">file URL</param>
        /// <param name="user">user name</param>
        /// <param name="password">password</param>
        /// <param name="timeout">timeout in milliseconds</param>
        /// <returns>WebRequest instance</returns>
        private static WebRequest CreateWebRequest( string fileUrl, string user, string password, int timeout )
        {
            // Requests built through this overload always bypass the cache.
            return CreateWebRequest( fileUrl, user, password, timeout, true );
        }

        private static WebRequest CreateWebRequest( string fileUrl, string user, string password, int timeout, bool isCacheDisabled )
        {
            WebRequest webRequest = WebRequest.Create( fileUrl );
            // The system proxy is used only when the UseProxy setting has a non-empty value. Any
            // value turns it on, including "false".
            if ( ConfigurationManager.AppSettings == null || string.IsNullOrEmpty( ConfigurationManager.AppSettings[ CONFIG_USE_PROXY_KEY ] ) )
            {
                // A null proxy makes the request go straight to the server.
                webRequest.Proxy = null;
            }
            webRequest.PreAuthenticate = true;
            if ( !string.IsNullOrEmpty( user ) )
            {
                webRequest.Credentials = new NetworkCredential( user, password );
            }
            // A negative timeout leaves the request's default timeout in place.
            if ( timeout > -1 )
            {
                webRequest.Timeout = timeout;
            }
            if ( isCacheDisabled )
            {
                var cachePolicy = new System.Net.Cache.HttpRequestCachePolicy( System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore );
                webRequest.CachePolicy = cachePolicy;
            }
            return webRequest;
        }

        /// <summary>
        /// Cancels the download asynchronously
        /// </summary>
        public void Cancel()
        {
            // Only sets the flag. The running download checks it after the current read finishes,
            // so it stops between reads and does not interrupt a read in progress.
            m_CancelRequested = true;
        }

        /// <summary>
        /// Fetches a file from the specified URL
        /// </summary>
        /// <param name="fileUrl">Absolute URL of the file to be fetched</param>
        /// <param name="user">User name for HTTP authentication, may be NULL</param>
        /// <param name="password">Password for HTTP authentication, may be NULL</param>
        /// <param name="timeout">timeout in milliseconds, -1 for default timeout</param>
        /// <returns>memory stream containing downloaded content, empty stream on failure or null if download has been cancelled</returns>
        public MemoryStream DownloadFile( string fileUrl, string user, string password, int timeout )
        {
            return DownloadFile( fileUrl, user, password, timeout, false );
        }

        /// <summary>
        /// Fetches a file from the specified URL
        /// </summary>
        /// <param name="fileUrl">Absolute URL of the file to be fetched</param>
        /// <param name="user">User name for HTTP authentication, may be NULL</param>
        /// <param name="password">Password for HTTP authentication, may be NULL</param>
        /// <param name="timeout">timeout in milliseconds, -1 for default timeout</param>
        /// <param name="isCacheDisabled">When true, no caching is used</param>
        /// <returns>memory stream containing downloaded content, empty stream on failure or null if download has been cancelled</returns>
        public MemoryStream DownloadFile( string fileUrl, string user, string password, int timeout, bool isCacheDisabled )
        {
            // A cancel applies to the download in progress, not to later ones on this instance.
            m_CancelRequested = false;
            SetAllowUnsafeHeaderParsing( true );
            if ( logger.IsInfoEnabled )
            {
                // Keeps a null or empty password as it is in the log, so its absence stays
                // visible, and masks any other password.
                string maskedPassword = string.IsNullOrEmpty( password ) ? password : "****";
                logger.Info( "Download file with parameters [{fileUrl : " + fileUrl + " }{user : " + user + " }{password : " + maskedPassword + " }{timeout : " + timeout + " }{isCacheDisabled : " + isCacheDisabled + " }]" );
            }
            WebRequest req = CreateWebRequest( fileUrl, user, password, timeout, isCacheDisabled );
            // Takes the request's own default timeout so that the per-read wait and the total-time
            // check both use a real number. Without this, -1 would make the total-time check fail
            // after the first pass.
            if ( timeout == -1 )
            {
                timeout = req.Timeout;
            }
            MemoryStream result = new MemoryStream();
            Stream input = null;
            try
            {
                input = req.GetResponse().GetResponseStream();
                bool isAllRead = false;
                // The stopwatch is started and stopped around every pass without being reset, so
                // ElapsedMilliseconds adds up across reads and the loop also stops once the whole
                // download has taken timeout ms. For example, with 5000 ms and reads of 30 ms
                // each, roughly 166 reads fit before the loop gives up.
                Stopwatch stw = new Stopwatch();
                do
                {
                    stw.Start();
                    // A new buffer is needed for each read because its contents are copied into
                    // result before the next read.
                    byte[] data = new byte[ READ_BUFFER_SIZE ];
                    IAsyncResult iar = input.BeginRead( data, 0, data.Length, null, null );
                    // Each read gets its own wait of up to timeout ms, so a stalled connection
                    // ends the download with an empty stream instead of blocking forever.
                    if ( iar.AsyncWaitHandle.WaitOne( timeout ) )
                    {
                        int read = input.EndRead( iar );
                        if ( read == 0 )
                        {
                            isAllRead = true;
                        }
                        else
                        {
                            result.Write( data, 0, read );
                        }
                    }
                    else
                    {
                        // asynchronous read timeout
                        if ( logger.IsWarnEnabled )
                        {
                            logger.WarnFormat( "Timeout ({0} ms) while fetching file through HTTP ({1}).", timeout, fileUrl );
                        }
                        result.Close();
                        return new MemoryStream();
                    }
                    stw.Stop();
                } while ( ( stw.ElapsedMilliseconds < timeout ) && ( !isAllRead ) && ( !m_CancelRequested ) );

                // A loop that ends on total time or on cancellation has not reached the end of the
                // response, so the partial data is thrown away rather than returned as if it were
                // complete.
                if ( !isAllRead )
                {
                    result.Close();
                    result = new MemoryStream();
                }
                else
                {
                    // Rewinds so the caller can read the content from the start without seeking
                    // first.
                    result.Seek( 0, SeekOrigin.Begin );
                }

                // Cancellation is told apart from failure by returning null, while failures return
                // an empty stream.
                if ( m_CancelRequested )
                {
                    return null;
                }
                return result;
            }
            catch ( Exception e )
            {
                if ( logger.IsWarnEnabled ) { logger.Warn( "Unable to get file from URL " + fileUrl, e ); }
                result.Close();
                return new MemoryStream();

            }
            finally
            {
                if ( input != null ) { input.Close(); }
                SetAllowUnsafeHeaderParsing( false );
            }
        }

        /// <summary>
        /// Checks for existence of a file on a remote server denoted by its URL
        /// </summary>
        /// <param name="fullPath">Absolute URL of the file to be fetched</param>
        /// <param name="username">User name for HTTP authentication, may be NULL</param>
        /// <param name="password">Password for HTTP authentication, may be NULL</param>
        /// <param name="getTimeout">timeout in milliseconds, -1 for default timeout</param>
        /// <returns>true if the file exists</returns>
        public static bool FileExists( string fullPath, string username, string password, int getTimeout )
        {
            SetAllowUnsafeHeaderParsing( true );
            WebRequest req = CreateWebRequest( fullPath, username, password, getTimeout );
            if ( getTimeout == -1 )
            {
                getTimeout = req.Timeout;
            }
            bool result = false;
            try
            {
                // Any status other than 200 counts as missing. Errors thrown by GetResponse, such
                // as 404, are logged and also give false.
                using ( HttpWebResponse response = ( HttpWebResponse ) req.GetResponse() )
                {
                    result = ( response.StatusCode == HttpStatusCode.OK );
                }
            }
            catch ( Exception e )
            {
                if ( logger.IsWarnEnabled )
                {
                    logger.Warn( "Unable to get file from URL " + fullPath, e );
                }
            }
            SetAllowUnsafeHeaderParsing( false );
            return result;
        }

        /// <summary>
        /// Switches the framework's internal useUnsafeHeaderParsing setting through reflection, so
        /// that responses with non-conforming headers can still be read. The setting belongs to a
        /// static section, so it applies to every request in the process, not just this one. Each
        /// lookup is null-checked, so if a type, property or field cannot be found the call does
        /// nothing.
        /// </summary>
        private static void SetAllowUnsafeHeaderParsing( bool allowUnsafeHeader )
        {
            Assembly assembly = Assembly.GetAssembly( typeof( System.Net.Configuration.SettingsSection ) );
            if ( assembly != null )
            {
                Type settings = assembly.GetType( "System.Net.Configuration.SettingsSectionInternal" );
                if ( settings != null )
                {
                    object section = settings.InvokeMember( "Section",
                        BindingFlags.Static | BindingFlags.GetProperty | BindingFlags.NonPublic, null, null, new object[] { } );

                    if ( section != null )
                    {
                        FieldInfo field = settings.GetField( "useUnsafeHeaderParsing", BindingFlags.NonPublic | BindingFlags.Instance );

                        if ( field != null )
                        {
                            field.SetValue( section, allowUnsafeHeader );
                        }
                    }
                }
            }
        }
    }
}
