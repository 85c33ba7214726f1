/*
 * Shared base shape for the newer entities: an integer id, timestamps, and a soft-delete flag
 * alongside the deletion time.
 */
using System;

namespace Entities.Interfaces
{
    public interface IEntity
    {
        int Id { get; set; }
        DateTime CreatedAt { get; set; }
        DateTime? UpdatedAt { get; set; }
        DateTime? DeletedAt { get; set; }
        Boolean IsDeleted { get; set; }
    }
}
