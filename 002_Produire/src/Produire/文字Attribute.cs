namespace Produire
{
    /// <summary>
    /// 該当命令の引数[助数詞]
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Parameter)]
    public class 文字Attribute : 助数詞Attribute
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public 文字Attribute() : base ( "文字" ) { }
    }  
}
