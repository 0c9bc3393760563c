using System;

namespace Produire
{
	/// <summary>
	/// 関数の引数アトリビュート `助詞xx` で使用される抽象クラスです。
	/// 
	/// 複数の助詞を指定した場合に必要なメソッドおよびプロパティを定義しています。
	/// 個別アトリビュートクラスを作成する場合には、助詞SingleAttributeクラスの
	/// 使用を推奨します。 
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter,
		 AllowMultiple = true)]
	public abstract class 助詞BaseAttribute : Attribute
	{
		/// <summary>
		/// アトリビュートの助詞を文字列で返します。
		/// </summary>
		public abstract string Particle { get; }
		/// <summary>
		/// アトリビュートの助詞を文字列の配列で返します。
		/// </summary>
		public abstract string[] Names { get; }
		/// <summary>
		/// 助詞数を返します。
		/// </summary>
		public virtual int ParticleCount {
			// By default the count follows Names, so subclasses only need to supply the array.
			get { return Names.Length; }
		}
	}
    /// <summary>
    /// 関数の引数アトリビュート `助詞xx` で使用される抽象クラスです。
    /// ひとつしか助詞を定義しない場合はこれを継承してください。
    /// </summary>
    public abstract class 助詞SingleAttribute : 助詞BaseAttribute {
        string particle;
        protected 助詞SingleAttribute(string particle) { this.particle = particle; }
        /// <summary>
        /// 助詞数(常に1)。
        /// </summary>
        public override int ParticleCount { get { return 1; } }
        /// <summary>
        /// このアトリビュートが採用する助詞。
        /// </summary>
        public override string Particle { get { return particle; } }
        /// <summary>
        /// このアトリビュートが採用する助詞。
        /// </summary>
        public override string[] Names { get { 
            // A new array is built on every call, so callers cannot change the stored particle
            // through it.
            string[] particles = new string[1];
            particles[0] = particle;
            return particles;
        }}
    }
}
