using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.User
{
    /// <summary>
    /// Full Credentials of a user, which has id_rci field besides login
    /// </summary>
    public sealed class PeFullCredentials
    {
        /// <summary>
        /// Login of this credentials
        /// </summary>
        public ILoginCredentials Login { get; private set; }

        /// <summary>
        /// ID of RCI for user (HOPE to FCA)
        /// </summary>
        public string IdRci { get; private set; }

        /// <summary>
        /// Either argument may be null; IsValid reports whether both are usable.
        /// </summary>
        public PeFullCredentials(ILoginCredentials loginCredentials, string idRci)
        {
            Login = loginCredentials;
            IdRci = idRci;
        }

        public bool IsValid()
        {
            return null != Login && !string.IsNullOrEmpty(IdRci);
        }

        /// <summary>
        /// IdRci is compared first; a null Login equals only another null Login.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == this)
            {
                return true;
            }

            PeFullCredentials other = obj as PeFullCredentials;
            if (other == null || !string.Equals(IdRci, other.IdRci))
            {
                return false;
            }

            return null == Login || null == other.Login ? Login == other.Login : Login.Equals(other.Login);
        }

        public override int GetHashCode()
        {
            // Hash uses the same two fields as Equals, keeping the two consistent.
            return this.GetGoodHashCode(IdRci, Login);
        }

        public override string ToString()
        {
            // Prints only the hash code so credentials are kept out of the string form.
            return string.Format("[{0}]", GetHashCode());
        }
    }
}
