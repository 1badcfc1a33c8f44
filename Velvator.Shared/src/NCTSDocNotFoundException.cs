/*
 * Exception type with no members of its own; its constructors pass message and inner exception to
 * Exception.
 */
using System;

namespace Velvator.Shared
{
    public class NCTSDocNotFoundException : Exception
    {
        public NCTSDocNotFoundException()
        {
        }

        public NCTSDocNotFoundException(String message) : base(message)
        {
        }

        public NCTSDocNotFoundException(String message, Exception inner) : base(message, inner)
        {
        }
    }
}
