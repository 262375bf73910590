/*
 * Describes one declaration question. The non-generic base carries the question and help texts,
 * the answer, a modified flag, the owning declaration and change notification. The generic form
 * adds the typed event data behind the answer and a copy from another statement of the same type.
 */
using prinevio.Sources.Model.Form;

namespace prinevio.Sources.Model.StatusUpdate.Declaration
{
    /// <summary>
    /// Interface declaration statement
    /// </summary>
    public interface IStatusStatement<T> : Model.Form.Fields.ICloneable, IStatusStatement where T : IFormModel
    {
        /// <summary>
        /// Typed event data that goes with the answer; T is restricted to form models.
        /// </summary>
        T DeclarationEvent { get; set; }

        void CopyFrom(IStatusStatement<T> statusStatement);
    }

    public interface IStatusStatement : System.ComponentModel.INotifyPropertyChanged
    {
        string Question { get; }

        bool IsModified { get; }

        string QuestionDetail { get; }

        string QuestionDetailAccessible { get; }

        AnswerState Answer { get; set; }

        IUserStatusDeclaration Declaration { get; }

        void LoadDefaultValues();

        string Help { get; }

        string HelpTitle { get; }
    }
}
