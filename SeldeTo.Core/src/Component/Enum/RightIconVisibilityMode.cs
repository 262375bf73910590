namespace SeldeTo.Core.Component.Enum
{
    using System;

    /// <summary>
    /// WHILE_EMPTY and UNLESS_EMPTY are exact opposites, both decided by whether the text is empty.
    /// </summary>
    public enum RightIconVisibilityMode
    {
        /// <summary>
        /// Type signifiant que l'icone sera toujours affichée
        /// </summary>
        ALWAYS,

        /// <summary>
        /// Type signifiant que l'icone sera jamais affichée
        /// </summary>
        NEVER,

        /// <summary>
        /// Type signifiant que l'icone sera affichée tant que le texte est vide
        /// </summary>
        WHILE_EMPTY,
        /// <summary>
        /// Type signifiant que l'icone sera affichée dès la saisie du texte
        /// </summary>
        UNLESS_EMPTY
    }
}
