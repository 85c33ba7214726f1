/*
 * Legacy row pairing a login with a security question id and that question's text.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities.Legacy
{
    public interface ISecurityQuestions
    {
        [Column("LoginID")]
        int LoginID { get; set; }
        [Column("QuestionID")]
        int QuestionID { get; set; }
        [Column("QuestionDescription")]
        string QuestionDescription { get; set; }

    }
}
