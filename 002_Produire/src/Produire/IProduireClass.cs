namespace Produire {
    /// <summary>
    /// Produire から扱われるオブジェクトを表すインターフェイスです。
    /// </summary>
    public interface IProduireClass {
    }
}
