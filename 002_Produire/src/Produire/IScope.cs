/*
 * Scope contract that creates objects by name, demands permissions or file access, and exposes its
 * host.
 */
using System.Windows.Forms;
using System.IO;

namespace Produire {
    public interface IScope {
        T CreateObject<T>(string 名前);
        void Demand(RequireActions requireAction);
        void Demand(string path, FileAccess access);
        IProduireHost Host { get; }
    }
}
