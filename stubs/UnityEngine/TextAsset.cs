// Stand-in for UnityEngine.TextAsset (Unity engine): a text file loaded through Resources.
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>The raw bytes of a text file and their UTF-8 text (without a byte order mark).</summary>
    public class TextAsset : Object
    {
        private byte[] mBytes = new byte[0];

        internal TextAsset(string name, byte[] bytes)
        {
            this.name = name;
            mBytes = bytes;
        }

        private TextAsset()
        {
        }

        public byte[] bytes
        {
            get { return mBytes; }
        }

        public string text
        {
            get
            {
                using (StreamReader reader = new StreamReader(new MemoryStream(mBytes), Encoding.UTF8, true))
                    return reader.ReadToEnd();
            }
        }
    }
}
