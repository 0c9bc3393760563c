/*
 * Compares names loosely: fullwidth letters and digits, ASCII lowercase and half-width katakana
 * are folded to one form first, and the string and char comparers and both hashes all use that
 * same folding, so names differing only in width or letter case compare equal and hash alike.
 * VerbEquals adds looser rules for verbs, tolerating differing or extra hiragana after a stem that
 * does not start with hiragana. The shared Default field is the only instance, since the
 * constructor is private.
 */
using System;
using System.Collections.Generic;

namespace Produire
{
    public class NamingComparer : IEqualityComparer<string>, IEqualityComparer<char> {
        /// <summary>
        /// Parallel tables: the half-width character at each position maps to the full-width one at
        /// the same position, one char to one char, so a half-width kana followed by a separate
        /// voiced mark stays two chars.
        /// </summary>
        const String Hankaku_Kana = "ｦｧｨｩｪｫｬｭｮｯｰｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜﾝﾞﾟ";
        const String Zenkaku_Kana = "ヲァィゥェォャュョッーアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワン゛゜";
        const Char Zenkaku_Hiragana_First = 'ぁ';
        const Char Zenkaku_Hiragana_Last = 'ん';

        const Char Ascii_A = 'A';
        const Char Ascii_Z = 'Z';
        const Char Ascii_a = 'a';
        const Char Ascii_z = 'z';

        const Char Zenkaku_A = 'Ａ';
        const Char Zenkaku_Z = 'Ｚ';
        const Char Zenkaku_a = 'ａ';
        const Char Zenkaku_z = 'ｚ';

        const Char Zenkaku_0 = '０';
        const Char Zenkaku_9 = '９';
        const Char Ascii_0 = '0';
        const Char Ascii_9 = '9';

        private NamingComparer() {
        }

        /// <summary>
        /// 名前に使われる動詞の比較を行います。
        /// 使い方は、examになるべく含まれてるmatchが先の引数に来ます。
        /// </summary>
        public Boolean VerbEquals(string matchVerb, string inputVerb) {
            // A null or empty matchVerb, or an empty inputVerb, never matches.
            if(matchVerb == null||matchVerb.Length==0|| inputVerb.Length == 0)
                return false;

            Boolean result;
            // Starts as a length check; when the lengths differ it stays false unless the
            // hiragana-tail rule below sets it true.
            result = matchVerb.Length == inputVerb.Length;

            int i = 0;
            // When either verb begins with hiragana, any differing character fails the match, and
            // extra trailing characters are never tolerated.
            Boolean hiragana =
                (Zenkaku_Hiragana_First <= matchVerb[0] && matchVerb[0] <= Zenkaku_Hiragana_Last) ||
                (Zenkaku_Hiragana_First <= inputVerb[0] && inputVerb[0] <= Zenkaku_Hiragana_Last);

            for (; i < matchVerb.Length && i < inputVerb.Length; i++) {
                if (matchVerb[i] != inputVerb[i]) {
                    if(hiragana) {
                        result = false;
                        break;
                    } 
                    
                    
                    // For verbs not starting with hiragana, a mismatch between two hiragana after
                    // the first character is tolerated, so differing okurigana after the same stem
                    // still match; any other mismatch must agree after folding.
                    if (i==0 || !(Zenkaku_Hiragana_First <= matchVerb[i] && matchVerb[i] <= Zenkaku_Hiragana_Last &&
                        Zenkaku_Hiragana_First <= inputVerb[i] && inputVerb[i] <= Zenkaku_Hiragana_Last)) {
                        if (caseNormalize(matchVerb[i]) != caseNormalize(inputVerb[i])) {
                            result = false;
                            break;
                        }
                    }
                }
            }

            // Only the case where the loop ran out on the shorter verb is reconsidered: the longer
            // verb's extra tail must be all hiragana, so 表示 and 表示する match.
            if(!result&&!hiragana) {
                if(i < matchVerb.Length && i < inputVerb.Length) {
                    //どちらも長さが同じものの中で、大文字小文字が違うものを同一とみなす
                } else {
                    //それ以外での同異はひらがな含まれてかどうかで判断
                    result = true;
                    for (; i < matchVerb.Length;i++ ) {
                        if (!(Zenkaku_Hiragana_First <= matchVerb[i] && matchVerb[i] <= Zenkaku_Hiragana_Last)) {
                            result = false;
                            break;
                         }
                    }
                    for (; i < inputVerb.Length;i++ ) {
                        if (!(Zenkaku_Hiragana_First <= inputVerb[i] && inputVerb[i] <= Zenkaku_Hiragana_Last)) {
                            result = false;
                            break;
                        }
                    }

                }
            }

            // Negative endings must agree: 開く versus 開かない passes the loops above (く against か is
            // tolerated, the tail ない is hiragana) but fails here because only one ends in ない.
            if (result) {
                //ないがある、ないがないのケース。。。
                if (matchVerb.EndsWith("ない") || inputVerb.EndsWith("ない")) {
                    result = matchVerb.EndsWith("ない") && inputVerb.EndsWith("ない");
                }
            }


            return result;
        }

        /// <summary>
        /// Folds fullwidth Latin letters and ASCII lowercase to ASCII uppercase, fullwidth digits
        /// to ASCII digits and half-width katakana to full-width katakana; every other code, ASCII
        /// uppercase included, comes back unchanged. For example 'ａ' becomes 'A' and 'ｶ' becomes
        /// 'カ'.
        /// </summary>
        static int caseNormalize(int c) {
            int result = c;
            if (Zenkaku_A <= result && result <= Zenkaku_Z) {
                result += Ascii_A - Zenkaku_A;
            } else if (Zenkaku_a <= result && result <= Zenkaku_z) {
                result += Ascii_A - Zenkaku_a;
            } else if (Ascii_a <= result && result <= Ascii_z) {
                result += Ascii_A - Ascii_a;
            } else if (Zenkaku_0 <= result && result <= Zenkaku_9) {
                result += Ascii_0 - Zenkaku_0;
            } else if (Hankaku_Kana[0] <= result && result <= Hankaku_Kana[Hankaku_Kana.Length - 1]) {
                int hankakuKanaPosition = Hankaku_Kana.IndexOf((Char)result);
                result = Zenkaku_Kana[hankakuKanaPosition];
            }

            return result;
        }

        #region IEqualityComparer<string> メンバ

        public Boolean Equals(string x, string y) {
            int length = x.Length;
            if (length != y.Length)
                return false;
            int i = 0;
            Boolean equal = true;
            for (; i < length; i++) {
                if (x[i] != y[i]) {
                    if (caseNormalize(x[i]) != caseNormalize(y[i])) {
                        equal = false;
                        break;
                    }
                }
            }
            return equal;
        }

        /// <summary>
        /// Repeats caseNormalize's folding inline so that any two strings Equals accepts get the
        /// same hash; changing one without the other breaks dictionary lookups.
        /// </summary>
        public int GetHashCode(string value) {
            unchecked {
                int hash = 0x15051505;
                int hash0 = 0x15051505;
                Boolean even = false;
                for (int i = 0; i < value.Length; i++) {
                    int j = value[i];
                    if (Zenkaku_A <= j && j <= Zenkaku_Z) {
                        j += Ascii_A - Zenkaku_A;
                    } else if (Zenkaku_a <= j && j <= Zenkaku_z) {
                        j += Ascii_A - Zenkaku_a;
                    } else if (Ascii_a <= j && j <= Ascii_z) {
                        j += Ascii_A - Ascii_a;
                    } else if (Zenkaku_0 <= j && j <= Zenkaku_9) {
                        j += Ascii_0 - Zenkaku_0;
                    } else if (Hankaku_Kana[0] <= j && j <= Hankaku_Kana[Hankaku_Kana.Length - 1]) {
                        int hankakuKanaPosition = Hankaku_Kana.IndexOf((Char)j);
                        j = Zenkaku_Kana[hankakuKanaPosition];
                    }

                    // Characters alternate between two accumulators that are combined at the end;
                    // unchecked lets the shifts and the multiplication wrap instead of throwing.
                    if (even) {
                        hash = ((hash << 5) + hash) + ((hash >> 27)) ^ j;
                    } else {
                        hash0 = ((hash0 << 5) + hash0) + ((hash0 >> 27)) ^ j;
                    }
                    even = !even;
                }
                return hash + hash0 * 1566083941;
            }
        }

        #endregion

        #region IEqualityComparer<char> メンバ

        public bool Equals(char x, char y) {
            if (x.Equals(y)) return true;
            return caseNormalize(x) == caseNormalize(y);
        }

        public int GetHashCode(char obj) {
            return caseNormalize(obj).GetHashCode();
        }
 
        #endregion

        /// <summary>
        /// Shared instance; with the constructor private this is the only way to obtain a comparer.
        /// </summary>
        public static NamingComparer Default = new NamingComparer();
    }
}
