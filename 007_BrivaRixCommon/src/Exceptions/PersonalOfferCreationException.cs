using System;
using Slots.Common.Exceptions;

namespace BrivaRix.Common.Exceptions
{
    /// <summary>
    /// Setting up the personal offers failed.
    /// </summary>
    public class PersonalOfferCreationException : AppException
    {
        public PersonalOfferCreationException()
        {
        }

        public PersonalOfferCreationException(string message)
            : base(message)
        {
        }

        public PersonalOfferCreationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
