/*
 * Abstract base whose derived hosts report a stopped state through one read-only property.
 */
namespace Produire
{
    public abstract  class IProduireHost
    {
        public abstract bool IsStoped { get;  }

        public IProduireHost() {
        }
    }
}
