/*
 * Receives progress reports as a current count, total and description.
 */
namespace Produire {
    public interface IProgressHost {
        void Process(int current, int total, string description);
    }
}
