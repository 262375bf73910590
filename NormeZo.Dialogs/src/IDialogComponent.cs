namespace NormeZo.Dialogs {
	/// <summary>
	/// Anything a dialog carries besides its text, such as buttons and prompts. Each platform builds
	/// its own view for a component from the component's type.
	/// </summary>
	public interface IDialogComponent
	{
	}
}
