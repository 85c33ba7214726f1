/*
 * Stores an access token issued for one server, with optional issue and expiry times, in the VPS
 * schema's Token table.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    [Table("Token", Schema = "VPS")]
    public class VpsToken : BaseEntity
    {
        public int ServerId { get; set; }
        public string AccessToken { get; set; }
        public DateTime? IssuedAt { get; set; }
        public DateTime? ExpiresAt { get; set; }
    }
}
