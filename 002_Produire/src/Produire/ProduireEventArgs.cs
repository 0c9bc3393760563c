/*
 * Event handler delegate and its argument type, which adds no members to EventArgs.
 */
using System;

namespace Produire {
    public delegate void ProduireEventHandler(object sender, ProduireEventArgs e);

    /// <summary>
    /// ProduireEventHandler に渡されるイベントデータのクラスです。
    /// </summary>
    public class ProduireEventArgs : EventArgs {
    }
}
