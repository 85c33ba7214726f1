/*
 * Stores one saved chart setup in the BELDEREX schema, tied to a login by LoginId so that a user's
 * templates can be listed by that id. Flags ending in Tool or Ind switch chart features on.
 * Colours, style and time frame are kept as free strings with no format enforced by this class.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// A saved chart setup of one login: tools, indicators, colours and layout.
    /// </summary>
    [Table("GraphTemplate", Schema = "BELDEREX")]
    public class GraphTemplate : BaseEntity
    {
        public DateTime VisitedTime { get; set; }
        public int LoginId { get; set; }
        public string TemplateName { get; set; }
        public bool TimeIntTool { get; set; }
        public bool MovingAverageTool { get; set; }
        public bool VolumeTool { get; set; }
        public bool CrosshairTool { get; set; }
        public bool GraphStyleTool { get; set; }
        public bool FindDateTool { get; set; }
        public bool MovingAverageInd { get; set; }
        public string MovingAverageColor { get; set; }
        public string MovingAverageOption { get; set; }
        public bool VolumeInd { get; set; }
        public string VolumeColor { get; set; }
        public bool CrosshairInd { get; set; }
        public string GraphStyleGS { get; set; }
        /// <summary>
        /// Free text with no check here; CatalogTests stores a value such as h4s.
        /// </summary>
        public string TimeFrameGS { get; set; }
        public string TitleColor { get; set; }
        public string LabelColor { get; set; }
        public string BullColor { get; set; }
        public string BearColor { get; set; }
        public string BarColor { get; set; }
        public string LineColor { get; set; }
        public string ForegroundColor { get; set; }
        public string BackgroundColor { get; set; }
        /// <summary>
        /// The layout numbers carry no range limits here, so any bounds on margin, percentage or
        /// point count must be enforced by callers.
        /// </summary>
        public int YAxisMargin { get; set; }
        public int VolumeViewPercentage { get; set; }
        public int DataPointsOnScreen { get; set; }
    }
}
