/*
 * Plain domain model of an agent: id, email consent, civility, names and email, with the civility
 * held as a code plus a short and a long label.
 */
namespace prinevio.Sources.Domains.Agent
{
    public class AgentData
    {
        public string Id { get; set; }

        public string EmailConsent { get; set; }

        public AgentCivility Civility { get; set; }

        public string LastName { get; set; }

        public string FirstName { get; set; }

        public string Email { get; set; }
    }

    public class AgentCivility
    {
        public string Code { get; set; }

        public string ShortLabel { get; set; }

        public string Label { get; set; }
    }
}
