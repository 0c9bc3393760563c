/*
 * Lets an object be handed an IProduireHost through SetHost.
 */
namespace Produire {
    public interface ISetHost {
        void SetHost(IProduireHost host);
    }
}
