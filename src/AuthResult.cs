/*
 * Pairs an access token with a user of any User subtype.
 */
using System;

namespace Garmerio.Core.Models
{
    [Serializable]
    public class AuthResult<T> where T : User
    {
        public AccessToken AccessToken { get; set; }
        public T User { get; set; }
    }
}
