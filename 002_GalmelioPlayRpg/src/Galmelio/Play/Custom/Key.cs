/*
 * Decides whether the game counts as purchased and records a newly entered serial. AddSerial turns
 * a key of at least 15 characters into a dashed serial. It accepts the serial if either the local
 * letter-chain check or a remote REGISTER request succeeds, then requires the local check or a
 * remote VALIDATE request before saving the key through Storage under GAME_NAME. IsGamePurchased
 * first looks for an XML key file in the temp folder, reads it into KeyGenerator and has CheckCode
 * compare it against this machine's first network adapter address; without that file it asks
 * Storage instead. Exceptions in either path are caught, shown in a message box and reported as
 * false.
 */
using System;
using System.Linq;
using Galmelio.Run;
using Microsoft.Xna.Framework;
using Galmelio.Edit;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Serialization;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;


namespace Galmelio.Play.Custom
{
    /// <summary>
    /// Shape of the temp-folder key file read by XmlSerializer; key must equal the checksum
    /// CheckCode computes over the adapter address followed by license.
    /// </summary>
    public class KeyGenerator
    {
        public int key;
        public string license=string.Empty;
    }

    static public class Protection
    {
        /// <summary>
        /// Starting increment for CheckCode's checksum; it grows by one for each character summed.
        /// </summary>
        const int KEY = 27;
        /// <summary>
        /// Name under which Storage saves and later looks up the key.
        /// </summary>
        const string GAME_NAME = "fog";

        public static bool AddSerial(string key)
        {
            try
            {
                // Example: ABCDEFGHIJKLMNO becomes ABC-DEFG-HIJK-LMNO; a key shorter than 15
                // characters throws here and the catch below reports it as a connection problem.
                string serial = key.Substring(0, 3) + "-" + key.Substring(3, 4) + "-" + key.Substring(7, 4) + "-" + key.Substring(11, 4);

                // Because || short-circuits, the remote REGISTER request is sent only when the
                // local check fails.
                if (CheckCDKey(key) || IsLicenseRegistered(serial))
                {
                    // Likewise the remote VALIDATE request is sent only when the local check
                    // fails.
                    if (CheckCDKey(key) || ValidateLicense(serial))
                    {
                        Storage.SaveGameKeys(GAME_NAME, key);
                        MessageBox.Show("Thanks for your support to Indie Creators. ATTENTION: Do not remove the file key (fog) from your Game Save Folder, or game won't work anymore. Thank You.");
                        return true;
                    }
                    else
                    {
                        MessageBox.Show("Connection Problem with Serial Check Site. If you are behind a firewall, contact your administrator");
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("This Key : " + serial + " is WRONG or used already. Please retry, or contact your Game Provide");
                    return false;
                }
            }
            catch
            {
                    // Reached by any exception, whether from a short key or from a failed
                    // download.
                    MessageBox.Show("Connection Problem with Serial Check Site. If you are behind a firewall, contact your administrator");
                    return false;
            }
        }

        public static bool IsGamePurchased()
        {
            try
            {
                // GetTempPath returns a path ending in a separator, so plain concatenation with
                // the file name gives the full path.
                string path = System.IO.Path.GetTempPath();
                string filename = "DoNotDeleteKey.fog";

                if (File.Exists(path + filename))
                {

                    FileStream fs = System.IO.File.Open(path + filename, FileMode.Open);
                    XmlSerializer xs = new XmlSerializer(typeof(KeyGenerator));
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // With DTDs prohibited and no resolver, the reader neither processes a DTD nor
                    // fetches external resources while deserializing.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    KeyGenerator keyGen = (KeyGenerator)xs.Deserialize(XmlReader.Create(fs, settings));

                    return CheckCode(keyGen);
                }
                else
                    return Storage.IsGamePurchased(GAME_NAME);
            }
            catch 
            {
                MessageBox.Show("The was a error while opening your Key File. If you have security tool please turn it off. If you have deleted your key file you need to contact support@gamestudio.example with a proof of purchase or buy a new key");
                return false;
            }
        }

        public static bool CheckCode(KeyGenerator keyGen)
        {
            // An empty adapter address returns true before the license is looked at.
            string IMAC = GetImac;
            if (IMAC == "")
                return true;


            if (keyGen.license == string.Empty)
                return false;


            int counter = 0;
            int toAdd = KEY;

            string license = IMAC + keyGen.license;
            foreach (char l in license)
            {
                // Each character adds its code plus the running increment; for "AB", counter = (65
                // + 27) + (66 + 28) = 186.
                counter += l + toAdd;
                toAdd++;
            }

            if (counter != keyGen.key)
                return false;

            return true;
        }


        private static bool ValidateLicense(string license)
        {
            WebClient req = new WebClient();
            // Sends the dashed serial in the query string and treats any response containing
            // SUCCESS as valid; network exceptions reach the caller's catch.
            string response = req.DownloadString("https://www.plimus.com/jsp/validateKey.jsp?action=VALIDATE&productId=YOUR_PRODUCT_ID&key=" + license);
            
            
            return response.Contains("SUCCESS");
        }

        private static bool CheckCDKey(string key)
        {
            var serialPrefix = "THEFALLOFGOD";

            // From index 3 up to, but not including, the last character, each letter (A = 0) must
            // equal the previous letter plus the matching prefix letter, mod 26; for example,
            // key[2] = 'A' (0) and prefix 'T' (19) require key[3] = 'T'.
            for (int i = 3; i < key.Length - 1; i++)
            {
                int n1 = key[i - 1] - 65;
                int n2 = serialPrefix[i - 3] - 65;
                int nfinal = key[i] - 65;

                if ((n1 + n2) % 26 != nfinal)
                    return false;
            }
            return true;
        }

        private static bool IsLicenseRegistered(string license)
        {
            WebClient req = new WebClient();
            // Same request as ValidateLicense but with action REGISTER.
            string response = req.DownloadString("https://www.plimus.com/jsp/validateKey.jsp?action=REGISTER&productId=YOUR_PRODUCT_ID&key=" + license);
            
            return response.Contains("SUCCESS");
        }

        public static string GetImac
        {
            get
            {
                IPGlobalProperties computerProperties = IPGlobalProperties.GetIPGlobalProperties();
                NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();

                Console.WriteLine("Interface information for {0}.{1}     ",
                computerProperties.HostName, computerProperties.DomainName);

                // Only the first adapter returned is used, and PhysicalAddress.ToString gives its
                // address as hex digits with no separators.
                NetworkInterface adapter = nics[0];
              return adapter.GetPhysicalAddress().ToString(); 
            }



        }

    }
}
