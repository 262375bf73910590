namespace SeldeTo.Core.Model {
    /// <summary>
    /// Advise an object that it is not valid anymore, thus all its content is obsolete into another context
    /// <example>
    /// For example, i could extend IEntityObject to add Invalidate method to some data context related objects and then implements Invalidate to
    ///  set IsValid to false.
    /// 
    /// This could allow our code to prevent any usage of these objects in async replies for example
    /// </example>
    /// </summary>
    public interface IEntityObject {
        /// <summary>
        /// Once false, it must stay false; code that finishes asynchronously should check it before
        /// using the object.
        /// </summary>
        bool IsValid {
            get;
        }

        /// <summary>
        /// Advise enitity that it has been detached from context
        /// Useful to invalidate object when for example user log out.
        /// Depending on implementation, calling this method multiple time should have no effect.
        /// Once invalidate, an IEntityObject should not be validate back.
        /// <example>
        /// For example, i could extend IEntityObject to add Invalidate method to some data context related objects and then implements Invalidate to
        ///  set IsValid to false when Invalidate is called
        /// This could allow our code to prevent any usage of these objects in async replies for example
        /// </example>
        /// </summary>
        void Invalidate ();
    }
}
