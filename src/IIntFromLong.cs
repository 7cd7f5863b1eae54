/*
 * Maps a long to an int; implementations choose how.
 */
using System;

using IKVM.Attributes;
using IKVM.Runtime;

namespace com.obnovan.simian
{
    public interface IIntFromLong
    {
        int Convert(long value);
    }
}
