using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// A script the terminal runs. Name is what the terminal matches, ScriptName is for display.
    /// </summary>
    [Table("Script", Schema = "FOREX")]
    public class Script : BaseEntity
    {
        public string Name { get; set; }
        public string ScriptName { get; set; }
        public string Parameters { get; set; }
        public bool Enabled { get; set; }
    }
}
