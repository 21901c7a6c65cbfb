/*
 * Message-only exception that MapOrdinals throws when an item cannot be matched.
 */
using System;

namespace Import
{
    internal class StoreException : Exception
    {
        public StoreException(string message)
            : base(message)
        {
        }
    }
}
