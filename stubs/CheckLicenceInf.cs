// Stand-in for the maker's licence check, which is not part of this source.
// It always refuses: nothing passes it.
using System;

namespace FensaZa
{
    public static class CheckLicenceInf
    {
        public static void CheckT()
        {
            throw new InvalidOperationException("No licence: this stand-in of the licence check always refuses.");
        }
    }
}
