/*
 * Class mapped to the UserSecurityQuestions table, storing one user's answer to one security
 * question.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities.Legacy
{
    [Table("UserSecurityQuestions")]
    public class UserSecurityQuestion
    {
        public int UserID { get; set; }
        public int SecurityQuestionID { get; set; }
        public string Answer { get; set; }
    }
}
