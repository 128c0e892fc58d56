// Stand-in for UnityEngine.WWW and WWWForm (Unity engine): real file and HTTP requests in the background.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>Form fields sent url-encoded in a POST.</summary>
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> mFields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            mFields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }

    /// <summary>
    /// Fetches a URL in the background: a file:// URL is read from disk, http(s) is requested (POST
    /// when a form is given); as in Unity, a URL without a scheme fails. A coroutine yielding it
    /// resumes once it is done.
    /// </summary>
    public class WWW : IDisposable
    {
        private static readonly HttpClient sClient = new HttpClient();

        private volatile bool mDone;
        private string mError;
        private byte[] mBytes;
        private AssetBundle mBundle;

        public WWW(string url)
        {
            Task.Run(() => Fetch(url, null));
        }

        public WWW(string url, WWWForm form)
        {
            Task.Run(() => Fetch(url, form));
        }

        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            return new WWW(url);
        }

        public bool isDone
        {
            get { return mDone; }
        }

        public float progress
        {
            get { return mDone ? 1f : 0f; }
        }

        /// <summary>Null on success, else what went wrong.</summary>
        public string error
        {
            get { return mDone ? mError : null; }
        }

        /// <summary>The downloaded bytes read as an AssetBundle (made once), or null.</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if ((object)mBundle == null && mDone && mError == null && mBytes != null)
                    mBundle = AssetBundle.FromBytes(mBytes);
                return mBundle;
            }
        }

        /// <summary>Frees the downloaded data; a bundle already read from it stays.</summary>
        public void Dispose()
        {
            mBytes = null;
        }

        private async Task Fetch(string url, WWWForm form)
        {
            try
            {
                if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    HttpResponseMessage response = form == null
                        ? await sClient.GetAsync(url)
                        : await sClient.PostAsync(url, new FormUrlEncodedContent(form.mFields));
                    mBytes = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode)
                        mError = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
                else if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                {
                    mBytes = await File.ReadAllBytesAsync(new Uri(url).LocalPath);
                }
                else
                {
                    mError = "<" + url + "> malformed";
                }
            }
            catch (Exception e)
            {
                mError = e.Message;
            }
            mDone = true;
        }
    }
}
