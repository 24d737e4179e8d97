using System;
using System.IO.Compression;

namespace Updator
{
    /// <summary>
    /// Holds one listed build entry; setters store any string, null included, without validation.
    /// </summary>
    internal class Version
    {
        public string Type
        {
            get => _type;
            set => _type = value;
        }
        private string _type;
        public string _Version
        {
            get => _ver;
            set => _ver = value;
        }
        private string _ver;
        public string Link
        {
            get => _link;
            set => _link = value;
        }
        private string _link;
    }
}
