namespace Garmerio.Core.Models.Exceptions {
    public class UniqueFieldConflictException : CoreException {

        /// <summary>
        /// Public override message.
        /// </summary>

        public override string Message {
            // Returned only when the exception is seen as CoreException or this type, because the
            // base member hides Exception.Message.
            get { return "The data in a field marked as unique already exists in a separate data item"; }
        }

    }
}
