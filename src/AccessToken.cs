/*
 * Serializable pair of a token Guid and its expiry time.
 */
using System;

namespace Garmerio.Core.Models
{
    [Serializable]
    public class AccessToken
    {
        public Guid Token { get; set; }

        public DateTime Expiration { get; set; }
    }
}
