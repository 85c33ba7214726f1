/*
 * Describes a script by id and name, with a parameter string and an enabled flag.
 */
namespace Entities.Legacy
{
    public class Scripts : IScripts
    {
        public int ScriptId { get; set; }
        public string Name { get; set; }
        public string Parameters { get; set; }
        public bool Enabled { get; set; }
    }
}
