/*
 * An exception with no message or data of its own, built only through a parameterless constructor.
 */
using System;

namespace GarriTor
{
    public class MaximumInputLengthExceededException : Exception
    {
        public MaximumInputLengthExceededException() : base() { }
    }
}
