// Stands in for DryIoc's ContainerException: thrown when a service cannot be registered or resolved.
using System;

namespace DryIoc
{
    public class ContainerException : InvalidOperationException
    {
        public ContainerException(string message) : base(message)
        {
        }
    }
}
