/*
 * Visibility flags where All (0x3) is FormDesigner and CodeAssist combined.
 */
using System;

namespace Produire {
    [Flags]
    public enum VisibilityTarget {
        None = 0,
        FormDesigner = 0x1,
        CodeAssist = 0x2,
        All = 0x3
    }
}
