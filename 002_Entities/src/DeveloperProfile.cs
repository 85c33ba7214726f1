namespace Entities
{
    /// <summary>
    /// A developer's profile together with the contract, as OpenDeveloperAccountRequest carries
    /// them. Not a table.
    /// </summary>
    public class DeveloperProfile
    {
        public UserProfile Profile { get; set; }
        public UserContract Contract { get; set; }
    }
}
