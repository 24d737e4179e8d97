/*
 * Brings an install folder, given as the first argument, up to date with a remote JSON list of
 * packages. The list's address is the first line of versions.url in that folder. Each listed entry
 * whose Type and version pair is not in the local versions.json has its zip downloaded from its
 * link and extracted over the folder. The downloaded list then replaces versions.json.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text.Json;

namespace Updator
{
    /// <summary>
    /// System.Text.Json fills this through its public properties, so by default the JSON keys must
    /// be exactly Type, _Version and Link.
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

    class Program
    {
        // Run by the DrawpUpdator task on the install folder.
        static void Main(string[] args)
        {
            try
            {
                string installed = Path.Combine(args[0], "versions.json");
                using (HttpClient http = new HttpClient())
                {
                    string listing = http.GetStringAsync(File.ReadAllLines(Path.Combine(args[0], "versions.url"))[0]).Result;
                    Version[] old = File.Exists(installed) ? JsonSerializer.Deserialize<Version[]>(File.ReadAllText(installed)) : new Version[0];
                    foreach (Version v in JsonSerializer.Deserialize<Version[]>(listing))
                    {
                        // An entry is skipped only when both Type and version match an installed
                        // entry.
                        if (Array.Exists(old, o => o.Type == v.Type && o._Version == v._Version))
                            continue;
                        using (ZipArchive zip = new ZipArchive(http.GetStreamAsync(v.Link).Result))
                            zip.ExtractToDirectory(args[0], true);
                        Console.WriteLine(v.Type + " " + v._Version);
                    }
                    // This is reached only after every extraction succeeds, so any exception
                    // leaves the old list and the next run fetches the missed entries again.
                    File.WriteAllText(installed, listing);
                }
            }
            catch (Exception x)
            {
                Console.WriteLine(x);
            }
        }
    }
}
