/*
 * Legacy record for a named script with a parameter string and an enabled flag.
 */
namespace Entities.Legacy
{
    public interface IScripts
    {
        int ScriptId { get; set; }
        string Name { get; set; }
        string Parameters { get; set; }
        bool Enabled { get; set; }
    }
}
