using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// A VPS server and the terminals running on it.
    /// </summary>
    [Table("MT4Server", Schema = "VPS")]
    public class MT4Server : BaseEntity
    {
        public string ServerName { get; set; }
        public string ServerAddress { get; set; }
        public string ServerDataFolder { get; set; }
        public bool ServerConnectionStatus { get; set; }
        public int DesktopSessionNumber { get; set; }

        /// <summary>
        /// Result of a ping, not stored.
        /// </summary>
        [NotMapped]
        public bool IsActive { get; set; }

        /// <summary>
        /// Filled by callers from MT4Terminal.ServerId, not stored.
        /// </summary>
        [NotMapped]
        public IEnumerable<MT4Terminal> Terminals { get; set; }
    }
}
