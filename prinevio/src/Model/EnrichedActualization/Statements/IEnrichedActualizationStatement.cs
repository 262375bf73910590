/*
 * Layers the statement contract. The base has a question, a modified flag, an AnswerState answer
 * and LoadDefaultValues. The generic form adds a typed AnswerDetail and CopyFrom, and the
 * two-parameter form adds SecondaryAnswerDetail. Every detail type must be an IFormModel.
 */
using System;
using System.ComponentModel;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.StatusUpdate.Declaration;

namespace prinevio.Sources.Model.EnrichedActualization.Statements
{
    public interface IEnrichedActualizationStatement : INotifyPropertyChanged, IEquatable<IEnrichedActualizationStatement>
    {
        string Question { get; }

        bool IsModified { get; }

        AnswerState Answer { get; set; }

        void LoadDefaultValues();
    }

    public interface IEnrichedActualizationStatement<T> : IEnrichedActualizationStatement where T : IFormModel
    {
        T AnswerDetail { get; set; }

        void CopyFrom(IEnrichedActualizationStatement<T> statement);
    }

    /// <summary>
    /// Its CopyFrom overload sits beside the inherited one, so the static type of the argument
    /// picks which one runs.
    /// </summary>
    public interface IEnrichedActualizationStatement<T, V> : IEnrichedActualizationStatement<T> where T : IFormModel where V : IFormModel
    {
        V SecondaryAnswerDetail { get; set; }

        void CopyFrom(IEnrichedActualizationStatement<T, V> statement);
    }
}
