/*
 * Single lookup of a Period by its int id.
 */
using Entities;

namespace WebAPI.Services.Interfaces
{
    public interface IPeriodService
    {
        Period Get(int id);
    }
}
