/*
 * Holds an agent's heading, names and email. When both names are present it builds a display name
 * from them; otherwise FullName stays null.
 */
namespace prinevio.Sources.Model.Agent
{
    public class AgentData
    {
        public string Heading { get; }
        public string FirstName { get; }
        public string LastName { get;}
        public string FullName { get; }
        public string Email { get; }

        public AgentData(string heading, string firstName, string lastName, string email)
        {
            Heading = heading;
            FirstName = firstName;
            LastName = lastName;
            Email = email;

            if(!string.IsNullOrWhiteSpace(FirstName) && !string.IsNullOrWhiteSpace(LastName))
            {
                // Only the exact heading "M" gains a period. Any other heading, null included, is
                // used unchanged.
                var fixedHeading = Heading == "M" ? $"{Heading}." : Heading;
                // A null heading joins as empty and Trim drops the leading space. For example,
                // "M", "Anna", "Smith" gives "M. Anna SMITH".
                FullName = string.Join(" ", fixedHeading, FirstName, LastName.ToUpper()).Trim();
            }
        }
    }
}
