/*
 * Carries one startup settings record plus the logged-in user fields.
 */
using BeldeRex.Models.Legacy;

namespace BeldeRex.Models
{
    public class StartupSettingsModel:BaseModel
    {
        public Entities.StartupSettings StartupSettings { get; set; }
    }
}
