using System;

namespace Produire
{
    /// <summary>
    /// 関数の引数アトリビュート `助数詞xx` で使用される抽象クラスです。
    /// 引数に付ける助数詞をひとつ定義します。
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public abstract class 助数詞Attribute : Attribute
    {
        string measureWord;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected 助数詞Attribute(string measureWord) { this.measureWord = measureWord; }
        /// <summary>
        /// このアトリビュートが採用する助数詞。
        /// </summary>
        public string MeasureWord { get { return measureWord; } }
    }
}
