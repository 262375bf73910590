namespace SeldeTo.Core.Component
{
    /// <summary>
    /// Représente une étape d'animation appelée avec le taux d'avancement de l'animation
    /// </summary>
    /// <param name="completionRate">Taux d'avancement (entre 0 et 1).</param>
    public delegate void PeAnimation(double completionRate);
}
