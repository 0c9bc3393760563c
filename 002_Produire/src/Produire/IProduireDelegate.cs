/*
 * Callable invoked within a scope, returning a caller-chosen result type.
 */
using System.Windows.Forms;

namespace Produire {
    public interface IProduireDelegate {
        T Invoke<T>(IScope scope,params object[] parameters);
    }
}
