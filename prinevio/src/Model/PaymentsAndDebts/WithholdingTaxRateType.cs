using System;

namespace prinevio.Sources.Model.PaymentsAndDebts
{
	/// <summary>
	/// Type codÃ© pour les types de taux
	/// </summary>
	public enum WithholdingTaxRateType
	{
		/// <summary>
		/// Prioritaires et plusieurs taux
		/// </summary>
		MultipleOrIndetermined,

		/// <summary>
		/// Taux personnalisÃ© - PAS
		/// </summary>
		Personalized,

		/// <summary>
		/// Taux individualisÃ&copy; ou d&eacute;personnalis&eacute; - PAS
		/// </summary>
		Depersonalized,

		/// <summary>
		/// Taux proportionnel ou unifiÃ© - PAS
		/// </summary>
		Flat,

		/// <summary>
		/// Non concernÃ© - Temoin
		/// </summary>
		NotConcerned
	}
}
