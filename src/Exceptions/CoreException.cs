using System;
using System.Xml.Serialization;

namespace Garmerio.Core.Models.Exceptions {

    public class CoreException : Exception {

        /// <summary>
        /// This overrides Exception.Message, so code holding an Exception reference gets this
        /// message too.
        /// </summary>
        public override string Message {
            get { return "General Exception"; }
        }

    }

}
