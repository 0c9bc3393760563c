using System.Linq.Expressions;
using brirevo;

namespace Produire {
    /// <summary>
    /// 関数の引数アトリビュート `助詞xx` の基底クラスです。
    /// ひとつの助詞を指定するアトリビュートはこれを継承してください。
    /// </summary>
    public abstract class 助詞Attribute : 助詞SingleAttribute {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected 助詞Attribute(string particle) : base(particle) { }
    }
}
