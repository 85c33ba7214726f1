/*
 * Report format administration: format-to-role rows with one selected entry, a report format, the
 * role list, and six booleans named after roles that bind as separate flags.
 */
using Entities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BeldeRex.Models
{
    public class ReportManagementModel : BaseModel
    {
        public List<ReportFormatRole> fileFormatList { get; set; }
        public ReportFormatRole fileFormat { get; set; }
        public ReportFormat reportFormat { get; set; }
        public List<Role> roleList { get; set; }

        public bool Basic { get; set; }
        public bool Advanced { get; set; }
        public bool Expert { get; set; }
        public bool Administrator { get; set; }
        public bool Guru { get; set; }
        public bool Developer { get; set; }
    }
}
