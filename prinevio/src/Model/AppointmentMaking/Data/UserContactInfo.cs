/*
 * Holds the user's email and phone. The parameterless constructor leaves both null.
 */
namespace prinevio.Sources.Model.AppointmentMaking.Data
{
    public class UserContactInfo
    {
        public string Email { get; }
        public string Phone { get; }
        public UserContactInfo() {}

        public UserContactInfo(string email, string phone)
        {
            Email = email;
            Phone = phone;
        }
    }
}
