/*
 * Provides stateless static string helpers: counting occurrences of a key, cutting trailing
 * hiragana inflection from a word, taking or dropping characters at the right end, and converting
 * case, width or kana through the Windows LCMapStringA call under the ja-JP locale.
 */
using System;
using System.Text;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Produire {
    /// <summary>
    /// 文字列操作ユーティリティクラスです。
    /// </summary>
	public class StringUtils {
        /// <summary>
        /// Values are Windows LCMapString flags handed unchanged to the native call.
        /// </summary>
        public enum StrConvType {
            大文字 = 0x00000200,
            小文字 = 0x00000100,
            半角 = 0x00400000,
            全角 = 0x00800000,
            カタカナ = 0x00200000,
            ひらがな = 0x00100000
        }

		[DllImport("kernel32.dll", EntryPoint = "LCMapStringA", SetLastError = true)]
		private static extern int LCMapStringA(int locale, int mapFlags, string source, int sourceLength, StringBuilder destination, int destinationLength);

        /// <summary>
        ///  `text`に検索文字列`key`がいくつあるかを調べます。
        ///  見つからない場合は0を、見つかったらその個数を返します。
        /// </summary>		
		public static int HowMany(string text, string key) {
			if (text == null || key == null) {
				return 0;
			}
			// Each search restarts one past the last hit, so overlaps count: "aaa" with key "aa"
			// loops three times and returns 2.
			int pos = -1;
			int count = 0;

			do {
				count++;
				pos = text.IndexOf(key, pos + 1);
			} while(pos != -1);
			return count - 1;
		}
		/// <summary>
		/// 活用語尾を処理します
		/// </summary>
		/// <param name="value">文章</param>
		/// <returns>語尾のひらがなを除去した文章</returns>
		public static string VerbProcess(string value) {
			if (value.Length == 0) return "";
			int end = value.Length;
			bool needconvert = false;
			// end tracks the last kept index; hiragana is kept only while every earlier character
			// was hiragana, so "書き込む" keeps up to 込 and returns "書き込".
			for (int i = 0; i < value.Length; i++) {
				char ch = value[i];
				if (ch >= 0x3041 && ch <= 0x3093) {
					if (i == 0) {
						needconvert = true;
					} else if (!needconvert) continue;
					end = i;
				} else {
					end = i;
					needconvert = false;
				}
			}				
			return value.Substring(0, end + 1);
		}
		/// <summary>
		/// 右から文字列を取り出します。
		/// </summary>
		/// <param name="value">文字列。</param>
		/// <param name="length">取り出す文字数</param>
		public static string Right(string value, int length) {
			if (value == null) return null;	
			// Unlike SuffixString, asking for more characters than exist yields an empty string,
			// not the whole value.
			if (value.Length < length)
				return "";
			else
				return value.Substring(value.Length - length);
		}
        /// <summary>
        /// 右から指定した文字数の文字列を捨て、左の文字列を返します。
        /// 捨てる文字数が文字列の長さを超えている場合は元の文字列を返します。
        /// </summary>		
		public static string SuffixString(string value, int length) {
			if (value == null) return null;
			if (value.Length < length) {
				return value;
			} else {
				return value.Substring(0, value.Length - length);
			}
		}
		/// <summary>
		/// 文字変換します
		/// </summary>
		public static string StringConvert(string value, StrConvType convmode) {
			CultureInfo culture = new CultureInfo("ja-JP");
			// The buffer is twice the character count because the ANSI result can use two bytes
			// per Japanese character, plus one for the terminating null.
			StringBuilder result = new StringBuilder(new string('\0', value.Length * 2 + 1));
			// A source length of -1 tells the API the input is null-terminated.
			LCMapStringA(culture.LCID, (int)convmode, value, -1, result, result.Capacity);
			return result.ToString();
		}
	}
}
