/*
 * Bit flags for class loading; Public is zero, meaning no flags set.
 */
using System;
using System.Windows.Forms;

namespace Produire {
    [Flags]
    public enum ClassLoadMode {
        Public = 0,
        IncludeNonPublic = 0x1,
        Explicit = 0x2
    }
}
