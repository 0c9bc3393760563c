/*
 * Pairs an object, typed as T when it matches, with the name of what it refers to, and prints them
 * as object の name.
 */
namespace Produire
{
	/// <summary>
	/// IProduireClassのオブジェクトと、そのオブジェクトで参照する対象の名前から
	/// 構成されているクラスです。
	/// </summary>
	public class PTarget<T>
	{
		public readonly T TargetObject;
		public readonly string Target;
		
		public PTarget(IProduireClass targetObject, string target) {
			// A null or non-T object leaves TargetObject at default(T).
			if (targetObject is T) {
				TargetObject = (T)targetObject;	
			} else {
				TargetObject = default(T);
			}
			Target = target;
		}

		public static implicit operator string(PTarget<T> own) {
			return own.ToString();
		}

		public override string ToString () {
			return TargetObject + "の" + Target;
		}
	}
}
