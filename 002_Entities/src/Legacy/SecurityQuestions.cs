/*
 * Pairs a login id with a security question's id and description.
 */
namespace Entities.Legacy
{
    public class SecurityQuestions : ISecurityQuestions
    {
        public int LoginID { get; set; }
        public int QuestionID { get; set; }
        public string QuestionDescription { get; set; } 
    }
}
