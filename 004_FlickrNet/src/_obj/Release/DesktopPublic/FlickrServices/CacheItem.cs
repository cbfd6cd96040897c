/*
 * Holds one cached response body with the metadata needed to find it and decide when it expires,
 * and stores it as its own XML file. The constructor derives the file name from a hash of the URL
 * and stamps the creation time; SetIdentity adds the entity key and call ID afterwards. Serialize
 * and Deserialize drive XmlSerializer, which hands control to WriteXml and ReadXml. Those two
 * methods must write and read the same elements in the same order.
 */
namespace Dranefen.FlickrServices {

    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Dranefen.General;

    /// <summary>
    /// Implements IXmlSerializable so XmlSerializer uses the hand-written ReadXml and WriteXml
    /// instead of reflecting over the private fields.
    /// </summary>
    [Serializable]
    public sealed class CacheItem : System.Xml.Serialization.IXmlSerializable {
        
        private string _entityKey;

        private string _callID;

        private string _cacheFilename;
        
        private CacheItemType _sourceType;
        
        private string _url;
        
        private string _urlHash;
        
        private System.DateTime _creationDate;
        
        private System.TimeSpan _timeToLive;
        
        private byte[] _data;
        
        static CacheItem() {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CacheItem() {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CacheItem(string folder, string url, System.TimeSpan timeToLive, byte[] data, CacheItemType sourceType) {
            _url = url;
            _timeToLive = timeToLive;
            _data = data;
            _sourceType = sourceType;
            _urlHash = Dranefen.General.Cryptography.GetMD5HashFromString(url);
            _cacheFilename = _urlHash + ".xml";
            // Local time, so ExpirationDate is local as well, and the kind is kept through the
            // ToBinary/FromBinary round trip.
            _creationDate = System.DateTime.Now;
        }

        public CacheItemType SourceType {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _sourceType;
            }
        }
        
        public string Url {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _url;
            }
        }
        
        public System.DateTime CreationDate {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _creationDate;
            }
        }
        
        public System.DateTime ExpirationDate {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // TimeSpan.MaxValue marks an item that never expires; adding it to any date would
                // throw, so it maps straight to DateTime.MaxValue. Example: created 10:00 with a
                // TTL of 30 minutes gives 10:30. Any other TTL large enough to pass
                // DateTime.MaxValue still makes Add throw.
                if ((_timeToLive != System.TimeSpan.MaxValue)) {
                    return _creationDate.Add(_timeToLive);
                }
                else {
                    return System.DateTime.MaxValue;
                }
            }
        }
        
        public System.TimeSpan TimeToLive {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _timeToLive;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _timeToLive = value;
            }
        }
        
        public byte[] Data {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _data;
            }
        }
        
        public long DataLength {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Throws NullReferenceException while _data is null, as on an instance from the
                // parameterless constructor before ReadXml runs.
                return _data.Length;
            }
        }
        
        public string CacheFilename {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _cacheFilename;
            }
        }
        
        public string EntityKey {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _entityKey;
            }
        }
        
        public string CallID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _callID;
            }
        }
        
        public string UrlHash {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _urlHash;
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetIdentity(string entityKey, string callID) {
            _entityKey = entityKey;
            _callID = callID;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Serialize(string targetFolder) {
            FileStream writer = null;
            bool result = false;
            try {
                string path = Path.Combine(targetFolder, _cacheFilename);
                // An existing file for the same URL hash is removed, so the newest item replaces
                // the older one.
                if (File.Exists(path)) {
                    File.Delete(path);
                }
                writer = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                // Calls WriteXml for the child elements because the class implements
                // IXmlSerializable.
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(CacheItem));
                serializer.Serialize(writer, this);
                writer.Close();
                result = true;
            }
            catch {
                result = false;
            }
            return result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CacheItem Deserialize(string path) {
            CacheItem result;
            FileStream reader = null;
            try {
                CacheItem item = null;
                reader = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(CacheItem));
                object obj = serializer.Deserialize(reader);
                if ((obj is CacheItem)) {
                    item = ((CacheItem) (obj));
                }
                result = item;
            }
            catch {
                result = null;
            }
            finally {
                // Runs on both paths, so the stream is closed even when deserialization throws.
                if (reader != null) {
                    reader.Close();
                }
            }
            return result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Xml.Schema.XmlSchema GetSchema() {
            // Returning null is what IXmlSerializable expects when no schema is supplied.
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ReadXml(System.Xml.XmlReader reader) {
            // Steps past the root element that XmlSerializer wrote around the output of WriteXml.
            reader.ReadStartElement();
            // ReadElementString checks each element name and throws XmlException on a mismatch, so
            // these reads must follow WriteXml's order exactly.
            _entityKey = reader.ReadElementString(b.n(""));
            _callID = reader.ReadElementString(b.n(""));
            _cacheFilename = reader.ReadElementString(b.n(""));
            // Parses the enum member name written by ToString in WriteXml.
            _sourceType = (CacheItemType) (Enum.Parse(typeof(CacheItemType), reader.ReadElementString(b.n("UwBvAHUAcgBjAGUAVAB5AHAAZQA="))));
            _url = reader.ReadElementString(b.n("VQByAGwA"));
            _urlHash = reader.ReadElementString(b.n("VQByAGwASABhAHMAaAA="));
            // Reverses ToBinary: the element holds a 64-bit integer as decimal text that encodes
            // both the ticks and the DateTimeKind.
            _creationDate = DateTime.FromBinary(long.Parse(reader.ReadElementString(b.n("QwByAGUAYQB0AGkAbwBuAEQAYQB0AGUA"))));
            // TimeSpan.ToString writes text that TimeSpan.Parse reads back; for example, one day
            // and 2:03:04 is written as "1.02:03:04", and MaxValue round trips too.
            _timeToLive = TimeSpan.Parse(reader.ReadElementString(b.n("VABpAG0AZQBUAG8ATABpAHYAZQA=")));
            _data = Dranefen.General.Base64Encoding.FromBase64<byte[]>(reader.ReadElementString(b.n("RABhAHQAYQA=")));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteXml(System.Xml.XmlWriter writer) {
            // XmlSerializer has already opened the root element, so only the child elements are
            // written here, in the order ReadXml expects.
            writer.WriteElementString(b.n(""), _entityKey);
            writer.WriteElementString(b.n(""), _callID);
            writer.WriteElementString(b.n(""), _cacheFilename);
            writer.WriteElementString(b.n("UwBvAHUAcgBjAGUAVAB5AHAAZQA="), _sourceType.ToString());
            writer.WriteElementString(b.n("VQByAGwA"), _url);
            writer.WriteElementString(b.n("VQByAGwASABhAHMAaAA="), _urlHash);
            // Written with ToBinary rather than as a formatted date, so the value keeps its exact
            // ticks and kind.
            writer.WriteElementString(b.n("QwByAGUAYQB0AGkAbwBuAEQAYQB0AGUA"), _creationDate.ToBinary().ToString());
            writer.WriteElementString(b.n("VABpAG0AZQBUAG8ATABpAHYAZQA="), _timeToLive.ToString());
            // The byte payload is stored as text through the Base64Encoding helper and decoded
            // with the matching FromBase64 call in ReadXml.
            writer.WriteElementString(b.n("RABhAHQAYQA="), Dranefen.General.Base64Encoding.ToBase64<byte[]>(_data));
        }
    }
}
