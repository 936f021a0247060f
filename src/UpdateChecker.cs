/*
 * Downloads a remote HTML version log, turns each list item into an UpdateVersion, keeps the
 * highest four-part version in newestItem and compares it with the running assembly's file
 * version. getVersionHTML starts the work on a thread-pool task without awaiting it, so results
 * arrive only through VersionLookupDone: "starting" first, then "yesUpdate", "noUpdate" or
 * "error:" plus the exception message. Handlers therefore run on the worker thread, not the UI
 * thread. If the response status is not OK, no final event follows "starting".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;

namespace PeCODPro
{
    public class UpdateChecker
    {
        public delegate void NewListEntryEventHandler(object sender, VersionEventArgs args);

        public event NewListEntryEventHandler VersionLookupDone;
        /// <summary>
        /// Set by parseVersionLog and never reset, so it keeps the highest version seen across
        /// repeated lookups and is replaced only by a strictly higher one.
        /// </summary>
        public UpdateVersion newestItem;
        public bool fileComplete = false;
        private bool shouldLook = false;
        private bool openedByUser = false;

        protected virtual void OnVersionLookupDone(VersionEventArgs e)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a NullReferenceException.
            var handler = VersionLookupDone;
            if (handler != null)
                handler(this, e);
        }

        public void getVersionHTML()
        {
            // Fire-and-forget: the caller returns at once, and getVersions reports failures
            // through the event rather than the returned task.
            Task.Run(async () => await getVersions());
        }

        private async Task getVersions()
        {
            HttpWebResponse VersionResponse = null;
            try
            {
                OnVersionLookupDone(new VersionEventArgs("starting"));
                string versionString = "";

                // we need TLS 1.2 to connect...this won't work without it
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                string versionUrl = @"https://updates.example/PeCODPro/RegisteredUpdates/verLog.html";

                // stop caching page
                HttpWebRequest.DefaultCachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);

                // The TLS and cache settings above are process-wide statics, so they also apply to
                // every later WebRequest in the process; GetResponse blocks this worker thread
                // until the server answers.
                VersionResponse = (HttpWebResponse)WebRequest.Create(versionUrl).GetResponse();

                if (VersionResponse.StatusCode == HttpStatusCode.OK)
                {
                    // we have a 200 connection...let's get the file....
                    Stream VersionStream = VersionResponse.GetResponseStream();
                    StreamReader VersionStreamReader = null;

                    // With no charset header, StreamReader falls back to UTF-8 with
                    // byte-order-mark detection.
                    if (VersionResponse.CharacterSet == null)
                        VersionStreamReader = new StreamReader(VersionStream);
                    else
                        VersionStreamReader = new StreamReader(VersionStream, Encoding.GetEncoding(VersionResponse.CharacterSet));

                    versionString = VersionStreamReader.ReadToEnd();

                    VersionResponse.Close();
                    VersionStreamReader.Close();

                    // Must run before isVersionNew, which reads the newestItem this call updates.
                    parseVersionLog(versionString);

                    if (isVersionNew())
                    {
                        OnVersionLookupDone(new VersionEventArgs("yesUpdate"));
                    }
                    else
                    {
                        OnVersionLookupDone(new VersionEventArgs("noUpdate"));
                    }
                }
            }
            // something funky may have happened...we may not have internet.
            catch (Exception e)
            {
                // Network failures and malformed log entries (bad numbers, too few fields) both
                // end up here as one "error:" event.
                OnVersionLookupDone(new VersionEventArgs("error:" + e.Message));
            }
            finally
            {
                // frees the connection whatever the status or a failed read
                if (VersionResponse != null) { VersionResponse.Close(); }
            }
        }

        public class VersionEventArgs : EventArgs
        {
            public string VersionEventArgsString { get; set; }
            public VersionEventArgs(string stringData)
            {
                VersionEventArgsString = stringData;
            }
        }


        private bool isVersionNew()
        {

            string[] appVersionFull = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion.Split(new Char[] { '.' });
            int[] appVersion = { Convert.ToInt16(appVersionFull[0]), Convert.ToInt16(appVersionFull[1]), Convert.ToInt16(appVersionFull[2]), Convert.ToInt16(appVersionFull[3]) };

            if (newestItem != null && newestItem.Version != null && newestItem.Version.Count() == 4 && appVersion.Count() == 4)
            {
                if (newestItem.Version[0] > appVersion[0])
                {
                    return true;
                }
                else if (newestItem.Version[0] == appVersion[0] && newestItem.Version[1] > appVersion[1])
                {
                    return true;
                }
                else if (newestItem.Version[0] == appVersion[0] && newestItem.Version[1] == appVersion[1] && newestItem.Version[2] > appVersion[2])
                {
                    return true;
                }
                else if (newestItem.Version[0] == appVersion[0] && newestItem.Version[1] == appVersion[1] && newestItem.Version[2] == appVersion[2] && newestItem.Version[3] > appVersion[3])
                {
                    return true;
                }
                else { return false; }
            }
            return false;
        }

        private List<UpdateVersion> parseVersionLog(string logAsHTML)
        {
            string pattern = "(?<=li>)(.*)(?=<)";

            MatchCollection versionMatches = Regex.Matches(logAsHTML, pattern);

            List<UpdateVersion> versionList = new List<UpdateVersion>();

            foreach (Match m in versionMatches)
            {
                // Fields are version|date|hash|changes; fewer than four fields throw
                // IndexOutOfRangeException.
                string[] versionStr = m.Value.Split(new Char[] { '|' });
                string[] ver = versionStr[0].Split(new Char[] { '.' });
                int[] versionInt = { Convert.ToInt16(ver[0]), Convert.ToInt16(ver[1]), Convert.ToInt16(ver[2]), Convert.ToInt16(ver[3]) };

                // The change list's semicolons become line breaks, and the file name is the
                // version text plus ".exe", e.g. "1.2.3.4.exe".
                versionList.Add(new UpdateVersion
                {
                    Version = versionInt,
                    Date = versionStr[1],
                    Hash = versionStr[2],
                    ChangeList = (versionStr[3].Replace(';', '\n')),
                    PreUrl = "https://updates.example/PeCODPro/RegisteredUpdates/",
                    FileName = versionStr[0] + ".exe",
                });
            }
            // Same part-by-part ordering as isVersionNew; on a tie the entry met first is kept.
            if (versionList != null && versionList.Count > 0)
            {
                foreach (UpdateVersion uv in versionList)
                {
                    if (newestItem == null)
                    {
                        newestItem = uv;
                    }
                    else
                    {
                        if (uv.Version[0] > newestItem.Version[0])
                        {
                            newestItem = uv;
                        }
                        else if (uv.Version[0] == newestItem.Version[0] && uv.Version[1] > newestItem.Version[1])
                        {
                            newestItem = uv;
                        }
                        else if (uv.Version[0] == newestItem.Version[0] && uv.Version[1] == newestItem.Version[1] && uv.Version[2] > newestItem.Version[2])
                        {
                            newestItem = uv;
                        }
                        else if (uv.Version[0] == newestItem.Version[0] && uv.Version[1] == newestItem.Version[1] && uv.Version[2] == newestItem.Version[2] && uv.Version[3] > newestItem.Version[3])
                        {
                            newestItem = uv;
                        }
                    }
                }
            }

            return versionList;

        }

        /// <summary>
        /// One parsed log entry; Version holds the four numeric parts in order from major to last.
        /// </summary>
        public class UpdateVersion
        {
            public int[] Version { get; set; }
            public string ChangeList { get; set; }
            public string Date { get; set; }
            public string Hash { get; set; }
            public string PreUrl { get; set; }
            public string FileName { get; set; }

        }
    }
}
