namespace Garmerio.Core.Models.Exceptions {
    public class UniqueFieldConflictException : CoreException {

        /// <summary>
        /// Public override message.
        /// </summary>

        public override string Message {
            // Returned however the exception is held, Exception included, because the base member
            // overrides Exception.Message.
            get { return "The data in a field marked as unique already exists in a separate data item"; }
        }

    }
}
