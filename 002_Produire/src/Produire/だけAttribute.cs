namespace Produire
{
    /// <summary>
    /// 該当命令の引数[副助詞]
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Parameter)]
    public class だけAttribute : 助詞Attribute
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public だけAttribute() : base ( "だけ" ) { }
    }  
}
