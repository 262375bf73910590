using System;
using Xamarin.Forms;

namespace SeldeTo.Core.Component.Picker.Styles
{
	/// <summary>
	/// Style pour la classe PickerSectionView à utiliser avec le service IItemPickerService
	/// </summary>

	/// <summary>
	/// Config des élements personnalisables du <see cref="PickerSectionView"/>
	/// </summary>
	public class PickerSectionViewStyle {

		/// <summary>
		/// Each instance gets a new unique identifier, so two styles with equal settings still
		/// differ by Identifier.
		/// </summary>
		public PickerSectionViewStyle ()
		{
			Identifier = Guid.NewGuid ().ToString ();
		}

		/// <summary>PickerSectionViewStyle
		/// Identifiant du PickerSectionViewStyle
		/// </summary>
		public string Identifier { get; private set; }

		/// <summary>
		/// Couleur de fond du <see cref="PickerSectionView"/>
		/// </summary>
		public Color BackgroundColor { get; set; }

		/// <summary>
		/// Hauteur du <see cref="PickerSectionView"/>
		/// </summary>
		public int Height { get; set; }

		/// <summary>
		/// Largeur maximum du <see cref="PickerSectionView"/>
		/// </summary>
		public double ContainerMaxWidth { get; set; }

		/// <summary>
		/// Couleur de fond du container du label du <see cref="PickerSectionView"/>
		/// </summary>
		public Color ContainerColor { get; set; }

		/// <summary>
		/// Couleur du texte du label du <see cref="PickerSectionView"/>
		/// </summary>
		public Color LabelTextColor { get; set; }

		/// <summary>
		/// Broderie du texte du label du <see cref="PickerSectionView"/>
		/// </summary>
		public Thickness LabelPadding { get; set; }

		/// <summary>
		/// Police du texte du label du <see cref="PickerSectionView"/>
		/// </summary>
		public Font LabelFont { get; set; }

		/// <summary>
		/// Couleur de la bordure du bas du <see cref="PickerSectionView"/>
		/// </summary>
		public Color BottomBorderColor { get; set; }

		/// <summary>
		/// Largueur de la bordure du bas du <see cref="PickerSectionView"/>
		/// </summary>
		public double BottomBorderWidth { get; set; }

		/// <summary>
		/// Couleur de la bordure du haut du <see cref="PickerSectionView"/>
		/// </summary>
		public Color TopBorderColor { get; set; }

		/// <summary>
		/// Hauteur de la bordure du haut du <see cref="PickerSectionView"/>
		/// </summary>
		public double TopBorderWidth { get; set; }

	}
}
