/*
 * Exception type whose three constructors pass an optional message and inner exception straight to
 * Exception.
 */
using System;

namespace ObviLix
{
    public class PrideRoException : Exception
    {
        public PrideRoException() : base() { }
        public PrideRoException(string message) : base(message) { }
        public PrideRoException(string message, Exception inner)
            : base(message, inner) { }
    }
}
