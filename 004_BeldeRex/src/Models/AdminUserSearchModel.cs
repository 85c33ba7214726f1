/*
 * Carries one search string for the admin user search, plus BaseModel's shared fields.
 */
namespace BeldeRex.Models
{
    public class AdminUserSearchModel : BaseModel
    {
        public string SearchStr { get; set; }
    }
}
