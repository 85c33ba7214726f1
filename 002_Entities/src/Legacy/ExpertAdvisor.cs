/*
 * Describes an expert advisor by name and description, with a parameter string and enabled and
 * show-on-home flags.
 */
namespace Entities.Legacy
{
    public class ExpertAdvisor : IExpertAdvisor
    {
        public int ExpertId { get; set; }
        public string Name { get; set; }
        public string Parameters { get; set; }
        public bool Enabled { get; set; }
        /// <summary>
        /// A second id property, set independently of ExpertId.
        /// </summary>
        public int ExpertAdvisorID { get; set; }
        public string Description { get; set; }

        public bool ShowOnHome { get; set; }
    }
}
