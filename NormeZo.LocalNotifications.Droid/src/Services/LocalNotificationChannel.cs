using System;

namespace NormeZo.LocalNotifications.Services
{
    /// <summary>
    /// Local notification channel.
    /// </summary>
    public class LocalNotificationChannel
    {
        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NormeZo.LocalNotifications.Services.LocalNotificationChannel"/> 
        /// class.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="name">Name.</param>
        public LocalNotificationChannel(string id, string name)
        {
            // Whitespace-only IDs are rejected too, because the ID is what the builder is bound to
            // via SetChannelId.
            if (string.IsNullOrWhiteSpace(id))
            {
                throw new ArgumentException("Local notification channel must have a defined ID.", nameof(id));
            }

            // The name is passed to the system channel and must be non-blank as well.
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentException("Local notification channel must have a defined name.", nameof(name));
            }

            // Id and Name are fixed after construction; only Description may change later.
            Id = id;
            Name = name;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public string Id { get; }
        
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; }
        
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; }

        #endregion
    }
}
