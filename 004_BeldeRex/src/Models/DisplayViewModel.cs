/*
 * Describes a three-level tree for browsing report files. Each ServerDirectory holds
 * AccountDirectory entries, and each of those lists DownloadableFile items with a name and path.
 * DisplayViewModel exposes the top-level server list.
 */
using System.Collections.Generic;

namespace BeldeRex.Models
{
    public class DisplayViewModel : BaseModel
    {
        public List<ServerDirectory> ServerList { get; set; }
    }

    public class DownloadableFile
    {
        public string FileName { get; set; }
        public string Path { get; set; }
    }

    public class AccountDirectory
    {
        public string DirectoryName { get; set; }
        public string DirectoryPath { get; set; }
        public List<DownloadableFile> ReportList { get; set; }
    }

    public class ServerDirectory
    {
        public string DirectoryName { get; set; }
        public string DirectoryPath { get; set; }
        public List<AccountDirectory> AccountList { get; set; }
    }
}
