/*
 * Outcome of an authentication operation: a read-only error flag and a settable exception.
 */
using System;

namespace Velvator.Authentication
{
    public interface IAuthenticationOperation
    {
        bool HasError { get; }
        Exception Error { get; set; }
    }
}
