/*
 * Static helpers for IP cameras: synchronous snapshot download, fire-and-forget HTTP orders,
 * preview thumbnail files and a raw-socket GET. Orders are added under a lock to a shared queue. A
 * background thread, started on demand, wakes on an AutoResetEvent, takes the whole queue at once
 * and starts each request asynchronously. RespCallback completes each request, and on a 401 for a
 * request with no forced scheme it resends once with Basic authentication.
 * StopCameraSendOrderThread ends the worker after its current pass, and a later order starts a
 * fresh thread once the old one has exited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Reflection;
using Braroren.Framework.NetUtils.HTTPUtils;
using log4net;
using System.Runtime.InteropServices;

/********************************************************************
 * CameraUtils functions
 * 
 ********************************************************************/
namespace Braroren.Framework.NetUtils.IPCameraUtils
{
    public static class CameraUtils
    {
        /// <summary>
        /// Signals the worker that orders are waiting. Several Set calls before the worker wakes
        /// collapse into one signal, which is harmless because each pass drains the whole queue.
        /// </summary>
        private static AutoResetEvent m_SendOrderAutoResetEvent = new AutoResetEvent( false );

        /// <summary>
        /// Pending orders shared between callers and the worker; every access locks its SyncRoot.
        /// </summary>
        private static List<SendOrderParameters> m_OrderList = new List<SendOrderParameters>();
        /// <summary>
        /// Read by the worker after each pass, cleared by StopCameraSendOrderThread and set again
        /// when a new worker is started.
        /// </summary>
        private static bool m_Run = true;

        private static readonly ILog logger = LogManager.GetLogger( "NetUtils.IPCameraUtils" );

        /// <summary>
        /// Used by ConnectSocket: multiplied by 1000 for the write Poll, whose argument is in
        /// microseconds (3000 * 1000 = 3 s), and used as milliseconds for ReceiveTimeout.
        /// </summary>
        private static int m_Timeout = 3000;
        /// <summary>
        /// Current worker; replaced only when it is null or has already terminated.
        /// </summary>
        private static Thread m_SendOrderThread;
        /// <summary>
        /// Scheme forced on the single retry that RespCallback makes after a 401.
        /// </summary>
        private const string BASIC_AUTHENTICATION = "Basic";

        /// <summary>
        /// Passes no credentials and -1 as the timeout through the four-argument overload.
        /// </summary>
        public static byte[] GetSnapShot(string imageURL)
        {
            return GetSnapShot(imageURL, null, null, -1);
        }

        public static byte[] GetSnapShot(string imageURL, string user, string password)
        {
            return GetSnapShot(imageURL, user, password, -1);
        }

        /// <summary>
        /// Copies the downloaded stream into an array and disposes the stream, so the caller gets
        /// plain bytes with nothing to release.
        /// </summary>
        public static byte[] GetSnapShot(string imageURL, string user, string password, int timeout)
        {
            byte[] snapshotBytes;
            using (MemoryStream snapShot = GetSnapShotAsMemoryStream(imageURL, user, password, timeout))
            {
                snapshotBytes = snapShot.ToArray();
            }

            return snapshotBytes;
        }

        /// <summary>
        /// <para>Obtient une image au format MemoryStream depuis une url donnée et des credentials donnés</para>
        /// </summary>
        /// <param name="imageURL"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static MemoryStream GetSnapShotAsMemoryStream(string imageURL, string user, string password)
        {
            return GetSnapShotAsMemoryStream( imageURL, user, password, -1 );
        }

        /// <summary>
        /// <para>Obtient une image au format MemoryStream depuis une url donnée et des credentials donnés</para>
        /// </summary>
        /// <param name="imageURL"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static MemoryStream GetSnapShotAsMemoryStream( string imageURL, string user, string password, int timeout )
        {
            FileDownloader downloader = new FileDownloader();
            // The caller takes ownership of the returned stream; GetSnapShot, for example,
            // disposes it after copying.
            return downloader.DownloadFile( imageURL, user, password, timeout );
        }

        public static bool SendOrderToCamera(string url)
        {
            return SendOrderToCamera(url, null, null);
        }

        /// <summary>
        /// Queues the order and returns at once. The true result only means the order was accepted,
        /// because the HTTP exchange happens later on the worker and its failures are only logged.
        /// </summary>
        public static bool SendOrderToCamera(string url, string user, string password)
        {
            // The order is queued before the worker check, so either a running worker or one
            // started below finds it on its next pass.
            lock( ( ( ICollection ) m_OrderList ).SyncRoot )
            {
                m_OrderList.Add( new SendOrderParameters( url, user, password ) );
            }

            try
            {
                // This lock covers only the if statement, so checking and starting the worker is
                // atomic among concurrent callers. Join(0) returns true when the previous worker
                // has terminated, for example after StopCameraSendOrderThread, and a new worker is
                // then created.
                lock( ( ( ICollection ) m_OrderList ).SyncRoot )
                if ( ( m_SendOrderThread == null ) || ( m_SendOrderThread.Join( 0 ) ) )
                {
                    // Reset before Start so the new worker does not see the false left by a stop
                    // and exit straight away.
                    m_Run = true;
                    m_SendOrderThread = new Thread( SendOrderToCameraAction );
                    // Background, so the worker does not keep the process alive at shutdown.
                    m_SendOrderThread.IsBackground = true;
                    m_SendOrderThread.Priority = ThreadPriority.Lowest;
                    m_SendOrderThread.Name = "Send order thread";
                    m_SendOrderThread.Start ();
                }

                // Comes after the start because an AutoResetEvent stays signalled until a waiter
                // consumes it, so a new thread that reaches WaitOne later still wakes.
                m_SendOrderAutoResetEvent.Set ();
            }
            catch ( Exception e )
            {
                if ( logger.IsWarnEnabled )
                {
                    logger.Warn( "IPCameraUtils SendOrderToCamera", e );
                }
            }

            return true;
        }

        private static void SendOrderToCameraAction()
        {
            // m_Run is checked only after a wake-up and a full pass, so a stop still sends
            // whatever was queued when the event fired.
            while ( m_Run )
            {
                m_SendOrderAutoResetEvent.WaitOne();
                List<SendOrderParameters> l_OrderList = null;

                // Swaps the queue out under the lock and sends outside it, so callers adding
                // orders are not held up behind network calls.
                lock( ( ( ICollection ) m_OrderList ).SyncRoot )
                {
                    l_OrderList = new List<SendOrderParameters>( m_OrderList );
                    m_OrderList.Clear();
                }

                // Each send only begins an asynchronous request, so this loop returns quickly;
                // responses arrive in RespCallback.
                l_OrderList.ForEach(delegate(SendOrderParameters orderToSend)
                {
                    ExecuteSendOrderToCamera(orderToSend);
                });

                if ( l_OrderList != null ) l_OrderList.Clear();
            }
        }

        /// <summary>
        /// Builds and starts one request. Also called from RespCallback for the Basic retry.
        /// </summary>
        private static void ExecuteSendOrderToCamera(SendOrderParameters parameters)
        {
            try
            {
                HttpWebRequest httpWebRequest = WebRequest.Create( parameters.Address ) as HttpWebRequest;
                httpWebRequest.PreAuthenticate = true;

                // Credentials are attached only when both login and password are non-null.
                if( parameters.IsAuthenticationEnabled )
                {
                    NetworkCredential myNetworkCredential = new NetworkCredential (parameters.Login, parameters.Password);
                    // A forced scheme binds the credential to that scheme for this exact URI, so
                    // only that scheme is offered. Otherwise the bare credential lets the
                    // framework answer whatever scheme the camera's challenge names.
                    if( parameters.IsAuthenticationTypeForced )
                    {
                        // Create a new CredentialCache object
                        // and fill it with the network
                        // credentials required for each URI.
                        CredentialCache myCredentialCache = new CredentialCache ();
                        myCredentialCache.Add (new Uri (parameters.Address), parameters.AuthenticationType, myNetworkCredential);
                        httpWebRequest.Credentials = myCredentialCache;
                    }
                    else
                    {
                        httpWebRequest.Credentials = myNetworkCredential;
                    }
                }

                // Carries the request and its parameters into the callback, which needs both to
                // end the call and, if needed, to retry.
                CameraRequestState state = new CameraRequestState()
                {
                    Request = httpWebRequest,
                    RequestParameters = parameters
                };

                // Errors while building or starting the request are caught and logged below;
                // errors in the exchange itself show up in RespCallback.
                httpWebRequest.BeginGetResponse(new AsyncCallback(RespCallback), state);
            }
            catch ( Exception e )
            {
                if ( logger.IsWarnEnabled )
                {
                    logger.Warn( "Exception during SendOrderToCamera request : " + e.Message );
                }
            }
        }

        /// <summary>
        /// Does not wait for the worker. The Set wakes it, it drains the queue once more, then it
        /// sees m_Run false and exits.
        /// </summary>
        public static void StopCameraSendOrderThread()
        {
            m_Run = false;
            m_SendOrderAutoResetEvent.Set();
        }

        /// <summary>
        /// Le fichier spécifié par son chemin absolue en paramètre.
        /// Retourne le content du fichier, si le fichier n'existe pas on retourne null
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static MemoryStream LoadPreviewFile(string filePath)
        {
            MemoryStream previewStream = null;

            // Returns null for a null, empty or missing path. Otherwise the whole file is copied
            // into memory in 1024-byte chunks, and the using block releases the file handle.
            if ( !String.IsNullOrEmpty( filePath ) && File.Exists( filePath ) )
            {
                using ( System.IO.FileStream fileStream = System.IO.File.OpenRead( filePath ) )
                {
                    previewStream = new MemoryStream();
                    //on charge le buffer
                    byte[] buffer = new byte[1024];

                    int count;
                    while ( ( count = fileStream.Read( buffer, 0, buffer.Length ) ) > 0 )
                    {
                        //on rempli le stream
                        previewStream.Write( buffer, 0, count );
                    }
                    // Rewinds so the caller reads from the first byte instead of the end left by
                    // the writes.
                    previewStream.Position = 0;
                }
            }
            return previewStream;
        }

        /// <summary>
        /// Enregistre une image fournie sous forme de MemoryStream en vignette de 75x100 dans le répertorie passé donnée.
        /// </summary>
        /// <param name="fileContent"></param>
        /// <param name="directory"></param>
        public static string SavePreviewFile(Stream fileContent, string directory, string name)
        {
            // Stays null, and is returned that way, when the stream is null or the image cannot be
            // decoded or saved.
            string newImgPath = null;

            if ( fileContent != null )
            {
                //on recupere le repertoire de l'assembly
                string appPath = System.IO.Path.GetDirectoryName( Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName );
                // Climbs two levels from the module directory. With a module in C:\App\bin\Release
                // this gives C:\App\bin, then C:\App, and the folders below become
                // C:\App\Data\Camera\<directory>\Preset. This runs outside the try, so an error
                // here reaches the caller.
                appPath = appPath.Substring( 0, appPath.LastIndexOf( @"\" ) );//repertoire de /bin de l'application
                appPath = appPath.Substring( 0, appPath.LastIndexOf( @"\" ) );//repertoire de app
                appPath += @"\Data"; //on va dans Data
                if ( !System.IO.Directory.Exists( appPath ) ) // on cree Data si pas present
                {
                    System.IO.Directory.CreateDirectory( appPath );
                }
                appPath += @"\Camera"; //on va dans Data\Camera
                if ( !System.IO.Directory.Exists( appPath ) ) // on cree Camera si pas present
                {
                    System.IO.Directory.CreateDirectory( appPath );
                }
                // If directory holds nested segments, CreateDirectory creates each missing one.
                appPath = appPath +  @"\" + directory; //on vas dans Data\Camera\<nom equipement>\Camera X
                if ( !System.IO.Directory.Exists( appPath ) ) // on cree <nom equipement>\Camera X si pas present
                {
                    System.IO.Directory.CreateDirectory( appPath );
                }
                appPath += @"\Preset"; //on vas dans \Camera X\Preset
                if ( !System.IO.Directory.Exists( appPath ) ) // on cree Preset si pas present
                {
                    System.IO.Directory.CreateDirectory( appPath );
                }
                //on a le path complet du dossier où enregistrer nos preset de la PTZ

                //check que le fichier .jpg n'existe pas deja 
                string newPath = appPath + @"\" + name; //on vas dans \Camera X\Preset\Name
                // Keeps the unsuffixed base so each candidate is built from it and not from the
                // previous candidate.
                string tmpNewPath = newPath;
                int count = 1;
                // Never overwrites: while the .jpg path exists, an underscore and a number are
                // appended to the base name.
                while ( System.IO.File.Exists( newPath + ".jpg" ) )
                {
                    newPath = tmpNewPath + "_" + count;
                    count++;
                    count++;
                }

                //Création de la vignette 75x100
                try
                {
                    //Create an Image from the stream
                    using ( Image streamCam = new Bitmap( fileContent ) )
                    {
                        //Create an image of 100x75 pixels, and copy the Image into it
                        using ( Image vignetteCam = new Bitmap( 100, 75 ) )
                        {
                            //on copie l'image dans la vignette.
                            Graphics graph = Graphics.FromImage( vignetteCam );
                            // Scales the entire source onto the 100x75 canvas without keeping the
                            // aspect ratio. A 640x480 frame fits exactly, while a 16:9 frame is
                            // squeezed.
                            graph.DrawImage( streamCam, new Rectangle( 0, 0, 100, 75 ), new Rectangle( 0, 0, streamCam.Width, streamCam.Height ), GraphicsUnit.Pixel );

                            //Saving the new Image as Jpeg
                            vignetteCam.Save( newPath + ".jpg", ImageFormat.Jpeg );

                            //on ferme le stream
                            fileContent.Close();
                            // The input stream is closed only on this success path; the error
                            // paths below leave it open for the caller.
                            fileContent.Dispose();

                            //on retourne le nom du fichier avec l'extension, pas seulement le nom sans l'extension, la pour y mettre a jour le path
                            newImgPath = newPath + ".jpg";
                        }
                    }
                }
                catch ( ArgumentNullException arNull )
                {
                    // This handler comes before the ArgumentException one because
                    // ArgumentNullException derives from it; in the reverse order the compiler
                    // rejects the unreachable clause.
                    if (logger.IsWarnEnabled)
                    {
                        logger.Warn("PTZPresetCamera.CreatePresetSnapshotFile(), snapshot file saving error : file name is null", arNull);
                    }
                    // Clearing the parameter changes only this method's copy; the caller's
                    // reference is untouched.
                    fileContent = null;
                    newImgPath = null;
                }
                catch ( ArgumentException arEx )
                {
                    // Reached when Bitmap cannot decode the stream as an image.
                    if ( logger.IsWarnEnabled )
                    {
                        logger.Warn( "PTZPresetCamera.CreatePresetSnapshotFile(), image parsing error of preview image stream", arEx );
                    }
                    fileContent = null;
                    newImgPath = null;
                }
                catch ( ExternalException extEx )
                {
                    // GDI+ reports save failures, such as a path that cannot be written, as
                    // ExternalException.
                    if ( logger.IsWarnEnabled )
                    {
                        logger.Warn( "PTZPresetCamera.CreatePresetSnapshotFile(), snapshot file saving error : ExternalException", extEx );
                    }
                    fileContent = null;
                    newImgPath = null;
                }
            }
            // The path includes the .jpg extension, so callers can store it directly.
            return newImgPath;
        }

        /// <summary>
        /// Completes a request started by ExecuteSendOrderToCamera. On success the response body is
        /// ignored and the response is only closed, which releases the connection.
        /// </summary>
        private static void RespCallback(IAsyncResult asynchronousResult)
        {
            try
            {
                CameraRequestState state = ( CameraRequestState ) asynchronousResult.AsyncState;

                HttpWebRequest request = state.Request;

                WebResponse response = request.EndGetResponse( asynchronousResult );
                response.Close();
            }
            catch ( WebException webError )
            {
                if ( logger.IsWarnEnabled )
                {
                    logger.Warn("WebException raised!");
                    logger.Warn( webError.Message );
                }
                // Only protocol errors, where the server answered with a status, carry a response
                // to inspect. Timeouts and connection failures are only logged.
                switch ( webError.Status )
                {
                    case WebExceptionStatus.ProtocolError:
                        HttpWebResponse response = webError.Response as HttpWebResponse;
                        if ( response != null && response.StatusCode== HttpStatusCode.Unauthorized)
                        {
                            CameraRequestState state = ( CameraRequestState ) asynchronousResult.AsyncState;
                            SendOrderParameters parameters = state.RequestParameters;
                            // Retries only when credentials exist and no scheme was forced. The
                            // retry forces Basic, so a second 401 fails this test and no further
                            // retry is made: at most one retry per order.
                            if ( !parameters.IsAuthenticationTypeForced && parameters.IsAuthenticationEnabled )
                            {
                                if (logger.IsDebugEnabled)
                                {
                                    logger.Debug("Authentication error, retry to send the request with Basic authentication");
                                }
                                // Runs on the callback thread, not the worker. The copy
                                // constructor leaves the original parameters unchanged.
                                ExecuteSendOrderToCamera( new SendOrderParameters( parameters ) { AuthenticationType = BASIC_AUTHENTICATION } );
                            }
                        }
                        break;
                }
            }
            catch ( Exception e )
            {
                // Other failures from ending or closing the response are logged and dropped.
                if ( logger.IsWarnEnabled )
                {
                    logger.Warn( "Exception raised!" );
                    logger.Warn( "Message : " + e.Message );
                }
            }
            return;
        }

        /// <summary>
        /// Connects a TCP socket with a bounded wait. It returns a blocking, connected socket, or
        /// null when the name resolves to no address or the connection does not complete in time.
        /// DNS errors and unexpected connect errors reach the caller.
        /// </summary>
        public static Socket ConnectSocket(string server, int port)
        {
            Socket socket = null;

            IPHostEntry hostEntry = Dns.GetHostEntry( server );

            if ( hostEntry != null && ( hostEntry.AddressList != null ) && ( hostEntry.AddressList.Length > 0 ) )
            {
                // Only the first resolved address is tried, and the socket is created for IPv4.
                IPAddress ipAddress = hostEntry.AddressList[0];

                socket = new Socket( AddressFamily.InterNetwork, SocketType.Stream,
                   ProtocolType.Tcp );
                // Non-blocking, so Connect returns immediately and Poll below can bound the wait.
                socket.Blocking = false;
                try
                {
                    socket.Connect( new IPEndPoint( ipAddress, port ) );
                }
                catch ( SocketException e )
                {
                    // WouldBlock and InProgress only mean the connection is still pending; any
                    // other error is rethrown.
                    if ( e.SocketErrorCode != SocketError.WouldBlock && e.SocketErrorCode != SocketError.InProgress )
                    {
                        throw;
                    }
                }
                // Waits up to 3 s for the socket to become writable, which means the connect has
                // finished.
                if ( !socket.Poll( m_Timeout * 1000, SelectMode.SelectWrite ) )
                {
                    socket = null;
                }
                else if ( socket.Poll( m_Timeout, SelectMode.SelectError ) )
                {
                    socket = null;
                }
                else
                {
                    // Switched back to blocking for the caller, with Receive limited to 3000 ms,
                    // so a silent server raises an exception instead of hanging.
                    socket.Blocking = true;
                    socket.ReceiveTimeout = m_Timeout;
                }
            }

            return socket;
        }

        /// <summary>
        /// Sends a minimal HTTP GET over a raw socket and returns the whole raw response, headers
        /// included, as text. Returns "Connection failed" when no socket is obtained and null when
        /// any exception is thrown.
        /// </summary>
        public static string SocketSendReceive(string url)
        {
            try
            {
                string uri;
                int port = 80;
                int idx;
                string path = "/";

                // strip http from url if provided
                if ( url.StartsWith( "http://" ) )
                {
                    uri = url.Substring( 7 );
                }
                else
                {
                    uri = url;
                }

                // split the path from the uri
                if ( -1 != ( idx = uri.IndexOf( '/' ) ) )
                {
                    path = uri.Substring( idx );
                    uri = uri.Substring( 0, idx );
                }

                // separate port number if needed
                if ( -1 != ( idx = uri.IndexOf( ':' ) ) )
                {
                    // A non-numeric port makes int.Parse throw, which ends in the catch with a
                    // null result.
                    port = int.Parse( uri.Substring( idx + 1 ) );
                    uri = uri.Substring( 0, idx );
                }

                // prescript get command
                string strGet = string.Format( "GET {0} HTTP/1.1\r\nHost: {1}\r\nCache-Control: no-cache\r\nContent-Length: 0\r\nConnection: Close\r\n\r\n", path, uri );

                // encode the request
                byte[] cGet = System.Text.Encoding.ASCII.GetBytes( strGet );
                byte[] cReadBuffer = new byte[256];

                Socket socket = ConnectSocket( uri, port );
                if ( socket == null )
                {
                    return ( "Connection failed" );
                }

                // issue get request
                socket.Send( cGet, cGet.Length, 0 );

                // Connection: Close in the request makes the server close after responding, which
                // ends the loop below when Receive returns 0.
                int iBytes;
                string strContent = string.Empty;
                // Each 256-byte chunk is decoded on its own as ASCII, so bytes above 127 become
                // '?' and binary content is not kept.
                do
                {
                    // read bytes into buffer
                    iBytes = socket.Receive( cReadBuffer, cReadBuffer.Length, 0 );
                    // read as string
                    strContent += System.Text.Encoding.ASCII.GetString( cReadBuffer, 0, iBytes );
                }
                while ( iBytes > 0 );

                // return the received string
                return strContent;
            }
            catch ( Exception e )
            {
                // A receive timeout also lands here, and any content already read is discarded.
                if ( logger.IsWarnEnabled )
                {
                    logger.Warn("HomeServerConfigurationDevice SocketSendReceive error with url : " + url, e);
                }
            }
            return null;
        }
    }
}
