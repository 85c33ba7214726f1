/*
 * Class mapped to the User table that holds a user's profile, login and contact data. It also
 * carries linked forex and contract objects and three security question and answer pairs.
 */
using Entities.Legacy;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities.Legacy
{
    [Table("User")]
    public class User
    {
        public int UserID { get; set; }
        public int RoleID { get; set; }
        public int TitleID { get; set; }
        /// <summary>
        /// The title and role descriptions sit beside their ids, so a loaded user can carry the
        /// lookup text from the Title and Role rows.
        /// </summary>
        public string TitleDescription { get; set; }
        public string RoleDescription { get; set; }
        public string UserFirstName { get; set; }
        public string UserMiddleInitial { get; set; }
        public string UserLastName { get; set; }
        public string UserFullName { get; set; }
        /// <summary>
        /// The date of birth is stored as a string, not a DateTime.
        /// </summary>
        public string UserDOB { get; set; }
        public string UserEmailAddress { get; set; }
        public string UserPhone { get; set; }
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        public string UserAddress1 { get; set; }
        public string UserAddress2 { get; set; }
        public string UserCity { get; set; }
        public int CountryID { get; set; }
        public int StateID { get; set; }
        public string UserZipCode { get; set; }
        /// <summary>
        /// These properties hold whole objects rather than ids.
        /// </summary>
        public ForexLogin UserForex { get; set; }
        public Contract UserContract { get; set; }
        public bool LoginEnabled { get; set; }
        /// <summary>
        /// Each numbered question id pairs with the answer of the same number, the same pairing one
        /// UserSecurityQuestion row stores.
        /// </summary>
        public int QuestionID1 { get; set; }
        public int QuestionID2 { get; set; }
        public int QuestionID3 { get; set; }
        public string Answer1 { get; set; }
        public string Answer2 { get; set; }
        public string Answer3 { get; set; }
    }
}
