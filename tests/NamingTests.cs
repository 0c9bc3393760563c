/*
 * Fixes the rules of NamingComparer.Default. Equals ignores full and half width, letter case and
 * kana width, for both strings and single characters, and hash codes agree with it, so it can key
 * a Dictionary. VerbEquals also matches words whose kanji stem is the same and which differ only
 * in a hiragana ending, while keeping negative forms apart.
 */
using System.Collections.Generic;
using Produire;
using Xunit;

public class NamingTests {
    static readonly NamingComparer c = NamingComparer.Default;

    [Fact]
    public void EqualsTreatsWidthCaseAndKanaWidthAlike() {
        Assert.True(c.Equals("ＡＢｃ１２", "abC12"));
        Assert.True(c.Equals("ｶﾀｶﾅ", "カタカナ"));
        Assert.False(c.Equals("abc", "abd"));
        Assert.False(c.Equals("abc", "abcd"));
        Assert.True(c.Equals('ｚ', 'Z'));
        Assert.False(c.Equals('a', 'b'));
        // Hash codes must agree wherever Equals does, or dictionary lookups would miss.
        Assert.Equal(c.GetHashCode('ｱ'), c.GetHashCode('ア'));
    }

    [Fact]
    public void WorksAsDictionaryComparer() {
        var d = new Dictionary<string, int>(c);
        d["ｶﾀｶﾅ表示Ａ１"] = 1;
        // A key stored in half-width katakana and full-width letters is found by its full-width
        // katakana and lowercase spelling.
        Assert.Equal(1, d["カタカナ表示a1"]);
        Assert.False(d.ContainsKey("カタカナ表示b1"));
    }

    [Fact]
    public void VerbEqualsAllowsHiraganaTail() {
        // The whole kanji stem must match and any rest must be hiragana, so a kanji continuation
        // such as 画面 fails.
        Assert.True(c.VerbEquals("表示", "表示する"));
        Assert.True(c.VerbEquals("表示する", "表示した"));
        Assert.True(c.VerbEquals("Ａbc", "abc"));
        Assert.False(c.VerbEquals("表示", "表示画面"));
        Assert.False(c.VerbEquals("表示", "消去"));
        // An empty word matches nothing.
        Assert.False(c.VerbEquals("", "表示"));
    }

    [Fact]
    public void VerbEqualsIsExactWhenAWordStartsWithHiragana() {
        Assert.True(c.VerbEquals("かく", "かく"));
        // A word that starts with hiragana has no stem to split off, so only an exact match
        // counts.
        Assert.False(c.VerbEquals("かく", "かいた"));
        Assert.False(c.VerbEquals("かく", "かくす"));
    }

    [Fact]
    public void VerbEqualsKeepsNegationApart() {
        // A ない ending never matches the positive or bare form.
        Assert.False(c.VerbEquals("表示する", "表示しない"));
        Assert.False(c.VerbEquals("表示しない", "表示"));
        Assert.True(c.VerbEquals("表示しない", "表示しない"));
    }
}
