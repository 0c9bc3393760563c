namespace Produire
{
    /// <summary>
    /// 該当命令の引数[格助詞]
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Parameter)]
    public class からAttribute : 助詞Attribute
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public からAttribute() : base ( "から" ) { }
    }  
}
