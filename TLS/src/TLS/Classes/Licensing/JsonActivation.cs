/*
 * Plain data object pairing an identifier with an activation URL string.
 */
using System;

namespace TLS.Classes.Licensing
{
    public class JsonActivation
    {
        public Guid Id { get; set; } = new Guid();
        public string ActivationUrl { get; set; } = String.Empty;
    }
}
