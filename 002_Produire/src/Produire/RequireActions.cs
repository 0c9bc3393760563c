/*
 * Permission flags passed to IScope.Demand; single bits combine, None is zero.
 */
using System;

namespace Produire {
    [Flags]
    public enum RequireActions {
        None = 0,
        SystemFileAccess = 0x1,
        SystemControl = 0x2,
        UseExtention = 0x4,
        NetworkAccess = 0x8,
        LaunchProgram = 0x10
    }
}
