using System;
using System.Xml.Serialization;

namespace Garmerio.Core.Models.Exceptions {

    public class CoreException : Exception {

        /// <summary>
        /// This is declared virtual, not override, so it hides Exception.Message. Code holding an
        /// Exception reference still gets the base message.
        /// </summary>
        public virtual string Message {
            get { return "General Exception"; }
        }

    }

}
