/*
 * Passes a list of templates and one selected template to a view, with the logged-in user fields.
 */
using Entities;
using BeldeRex.Models.Legacy;
using System.Collections.Generic;

namespace BeldeRex.Models
{
    public class TemplateModel:BaseModel
    {
        public IEnumerable<Template> ListOfTemplates { get; set; }
        public Template Template { get; set; }
    }
}
