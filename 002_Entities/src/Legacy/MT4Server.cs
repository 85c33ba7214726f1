/*
 * Describes a server by name, address and data folder, with its connection flag and the
 * MT4Terminal entries listed under it.
 */
using System.Collections.Generic;

namespace Entities.Legacy
{
    public class MT4Server
    {
        public int ServerID { get; set; }
        public string ServerName { get; set; }
        public string ServerAddress { get; set; }
        public string ServerDataFolder { get; set; }
        public bool ServerConnectionStatus { get; set; }
        /// <summary>
        /// Null until assigned; nothing here creates the list.
        /// </summary>
        public List<MT4Terminal> ListOfTerminals { get; set; }
    }
}
