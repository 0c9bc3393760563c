/*
 * String constants, each equal to its own member name.
 */
namespace Produire {
    public static class _助詞 {
        public const string を = "を";
        public const string から = "から";
        public const string まで = "まで";
    }
}
