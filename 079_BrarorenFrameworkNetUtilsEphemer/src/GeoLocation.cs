using System;
using System.Net;
using System.Collections;
using System.Xml;
using log4net;

namespace Braroren.Framework.NetUtils.Ephemeride
{
    /// <summary>
    /// Récupère les informations d'un serveur distant pour déterminer 
    /// les coordonnées exactes d'une ville
    /// </summary>
    public static class GeoLocation
    {
        private readonly static ILog logger = LogManager.GetLogger("NetUtils.Ephemeride");

        #region FIELDS

        private static string BASEURL = "http://wsgeo.example";

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Demande au serveur distant d'attribuer l'ensemble des coordonnée
        /// aux villes trouvée sous le nom townname et retourne un tableau d'info
        /// </summary>
        /// <param name="townName">nom a rechercher (peu contenir les caractéres "?" et "*")</param>
        /// <returns>Tableau d'information rériférence pour cette ville</returns>
        public static TownInfos[] GetTownInfos(string townName)
        {
            // A null name returns null before any network call, so callers must handle null as
            // well as an empty array.
            if (townName == null)
            {
                return null;
            }

            HttpWebRequest httpRequest = null;

            // Send and receive errors are only logged. The caller gets null, the same result as a
            // town the service does not know.
            try
            {
                SendRequest(ref httpRequest, townName);
            }
            catch (Exception e)
            {
                logger.Error(e.Message);
                logger.Error(e.StackTrace);
                return null;
            }

            String response = null;

            try
            {
                response = ReceiveRequest(httpRequest);
            }
            catch (Exception e)
            {
                logger.Error(e.Message);
                logger.Error(e.StackTrace);
                return null;
            }

            if (response == null)
            {
                return null;
            }

            return ParseResponse(response);
        }

        /// <summary>
        /// Analyse la réponde en xml donnée par le serveur et place chaque élément trouvée
        /// dans un tableau d'information serveur
        /// </summary>
        /// <param name="response">Réponse du serveur</param>
        /// <returns>Tableau d'information tableau d'information relatif à une ville</returns>
        private static TownInfos[] ParseResponse(string response)
        {
            // Returns null for malformed XML or a zero result count. Otherwise it returns every
            // geoname that has both a name and a country code, and that array may be empty.
            ArrayList route = new ArrayList();
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                xmlDoc.LoadXml(response.ToString());
            }
            catch (XmlException)
            {
                return null;
            }

            // Only children of a top-level geonames element are read, so any other root element
            // yields an empty array.
            foreach (XmlNode docNode in xmlDoc.ChildNodes)
            {
                if (docNode.LocalName == "geonames")
                {
                    foreach (XmlNode geoNode in docNode.ChildNodes)
                    {
                        switch (geoNode.LocalName)
                        {
                            case "totalResultsCount":
                                // A zero count stops parsing at once and returns null rather than
                                // an empty array.
                                if (int.Parse(geoNode.InnerText) == 0)
                                {
                                    return null;
                                }
                                break;

                            case "geoname":
                                String name = null;
                                String pays = null;
                                double longitude = 0;
                                double latitude = 0;
                                // Coordinates are parsed with invariant rules and a dot separator,
                                // so the machine culture does not matter even where the comma is
                                // the decimal separator.
                                System.Globalization.NumberFormatInfo nfi =
                                  (System.Globalization.NumberFormatInfo)
                                  System.Globalization.NumberFormatInfo.InvariantInfo.Clone();
                                 nfi.NumberDecimalSeparator = ".";

                                foreach (XmlNode info in geoNode.ChildNodes)
                                {
                                    switch (info.LocalName)
                                    {
                                        case "name":
                                            name = info.InnerText;
                                            break;
                                        case "countryCode":
                                            pays = info.InnerText;
                                            break;
                                        case "lat":
                                            // A missing or unparsable coordinate silently stays 0,
                                            // and the town is still added.
                                            try
                                            {
                                                latitude = double.Parse(info.InnerText, nfi);
                                            }
                                            catch { }
                                            break;
                                        case "lng":
                                            try
                                            {
                                                longitude = double.Parse(info.InnerText, nfi);
                                            }
                                            catch { }
                                            break;
                                    }
                                }

                                // Entries without a name or a country code are dropped. Missing
                                // coordinates alone never drop an entry.
                                if (name != null && pays != null)
                                {
                                    TownInfos town = new TownInfos(name, pays, longitude, latitude);
                                    route.Add(town);
                                }
                                break;
                        }
                    }
                }
            }

            return (TownInfos[])route.ToArray(typeof(TownInfos));
        }

        /// <summary>
        /// Envoi une requete sur un serveur http et retourne sa réponse
        /// </summary>
        /// <param name="httpRequest">request initiale</param>
        /// <returns>Contenu de la réponse</returns>
        private static String ReceiveRequest(HttpWebRequest httpRequest)
        {
            // Reads the whole body in 256-character chunks until Read returns 0. The reader uses
            // its default encoding, UTF-8 with byte-order-mark detection.
            HttpWebResponse response = (HttpWebResponse)httpRequest.GetResponse();
            System.IO.Stream reponseStream = response.GetResponseStream();
            System.IO.StreamReader streamReader =
                new System.IO.StreamReader(reponseStream);

            const int BUFFER_SIZE = 256;

            char[] buf = new char[BUFFER_SIZE];
            int count = streamReader.Read(buf, 0, BUFFER_SIZE);
            System.Text.StringBuilder responseText = new System.Text.StringBuilder();

            while (count > 0)
            {
                String tempString = new String(buf, 0, count);
                responseText.Append(tempString);
                count = streamReader.Read(buf, 0, BUFFER_SIZE);
            }

            streamReader.Close();
            reponseStream.Close();
            response.Close();

            return responseText.ToString();
        }

        /// <summary>
        /// Envoi une requete vers un server présent à l'url en baseUrl
        /// avec pour paramètre le nom de la ville recherchée
        /// </summary>
        /// <param name="httpRequest">request contenant la requete à envoyer</param>
        /// <param name="townName">nom à rechercher</param>
        private static void SendRequest(ref HttpWebRequest httpRequest, String townName)
        {
            // Unsafe header parsing is on only for the first request to the base address. That
            // response's final ResponseUri, after any redirect, becomes the root of the search
            // URL.
            SetAllowUnsafeHeaderParsing(true);
            System.Text.ASCIIEncoding asciiEncoder = new System.Text.ASCIIEncoding();
            // EscapeDataString output is pure ASCII, so the ASCII encoder loses nothing. maxRows
            // limits the service to 10 results.
            String postData = "q=" + Uri.EscapeDataString(townName) +  "&maxRows=10&username=YOUR_SERVICE_USERNAME";
            byte[] data = asciiEncoder.GetBytes(postData);

            HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(BASEURL);
            WebResponse webResp;
            try
            {
                webResp = webReq.GetResponse();
            }
            finally
            {
                SetAllowUnsafeHeaderParsing(false);
            }

            // Without a response URI, httpRequest stays null. The GetResponse call in
            // ReceiveRequest then throws, and GetTownInfos turns that into null.
            if (webResp != null && webResp.ResponseUri != null &&
                webResp.ResponseUri.ToString() != String.Empty)
            {
                String url = webResp.ResponseUri.ToString() + "/search?";
                webResp.Close();
                SetAllowUnsafeHeaderParsing(false);
    	        httpRequest = (HttpWebRequest)WebRequest.Create(url);
	            httpRequest.Proxy = WebRequest.GetSystemWebProxy();
	            httpRequest.Proxy.Credentials = CredentialCache.DefaultCredentials;
	            httpRequest.Method = "POST";
	            httpRequest.ContentType = "application/x-www-form-urlencoded";
	            // ContentLength must be set before GetRequestStream is called, and exactly that
	            // many bytes must be written.
	            httpRequest.ContentLength = data.Length;

                System.IO.Stream newStream = httpRequest.GetRequestStream();
                newStream.Write(data, 0, data.Length);
                newStream.Close();
            }
        }

        /// <summary>
        /// Cette fonction static autorise le support des header non typique
        /// sans utilisation de fichier de conf a changer
        /// </summary>
        /// <param name="allowUnsafeHeader"></param>
        public static void SetAllowUnsafeHeaderParsing(bool allowUnsafeHeader) {

            //Get the assembly that contains the internal class
            System.Reflection.Assembly aNetAssembly = System.Reflection.Assembly.GetAssembly(typeof(System.Net.Configuration.SettingsSection));
            // This changes a private field of the framework's internal settings instance by
            // reflection, so it affects every request in the application domain. Each null check
            // turns the call into a silent no-op when the internal type, instance or field is not
            // found.
            if (aNetAssembly != null) {

                //Use the assembly in order to get the internal type for the internal class
                System.Type aSettingsType = aNetAssembly.GetType("System.Net.Configuration.SettingsSectionInternal");
                if (aSettingsType != null) {

                    //Use the internal static property to get an instance of the internal settings class.
                    //If the static instance isn't created already the property will create it for us.
                    object anInstance = aSettingsType.InvokeMember("Section", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.NonPublic, null, null, new object[] { });

                    if (anInstance != null) {

                        //Locate the private bool field that tells the framework is unsafe header parsing should be allowed or not
                        System.Reflection.FieldInfo aUseUnsafeHeaderParsing = aSettingsType.GetField("useUnsafeHeaderParsing", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        if (aUseUnsafeHeaderParsing != null) {
                            aUseUnsafeHeaderParsing.SetValue(anInstance, allowUnsafeHeader);
                        }

                    }
                }
            }
        }

        #endregion
    }
}
