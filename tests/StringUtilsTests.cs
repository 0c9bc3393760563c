/*
 * Checks the StringUtils helpers on sample inputs, including null, empty and out-of-range lengths,
 * and the width, case and kana conversions.
 */
using Produire;
using Xunit;

public class StringUtilsTests {
    [Fact]
    public void TextHelpers() {
        // Matches may overlap, so "aa" is found twice in "aaa".
        Assert.Equal(2, StringUtils.HowMany("aaa", "aa"));
        Assert.Equal(0, StringUtils.HowMany("abc", "x"));
        Assert.Equal(0, StringUtils.HowMany(null, "a"));
        // The hiragana ending after a kanji stem is dropped, while an all-hiragana word stays
        // whole.
        Assert.Equal("書", StringUtils.VerbProcess("書きます"));
        Assert.Equal("かきます", StringUtils.VerbProcess("かきます"));
        Assert.Equal("", StringUtils.VerbProcess(""));
        Assert.Equal("bc", StringUtils.Right("abc", 2));
        // A length beyond the string gives an empty result from Right, while SuffixString then
        // returns the whole string.
        Assert.Equal("", StringUtils.Right("abc", 5));
        Assert.Equal("ab", StringUtils.SuffixString("abc", 1));
        Assert.Equal("abc", StringUtils.SuffixString("abc", 5));
    }

    [Fact]
    public void StringConvertMapsWidthCaseAndKana() {
        // Half-width voiced and semi-voiced marks merge into single full-width characters.
        Assert.Equal("ガパ", StringUtils.StringConvert("ｶﾞﾊﾟ", StringUtils.StrConvType.全角));
        Assert.Equal("ABC", StringUtils.StringConvert("abC", StringUtils.StrConvType.大文字));
        // Flags combine, so one call changes width, kana type and case together.
        Assert.Equal("ｶﾞa", StringUtils.StringConvert("がＡ", StringUtils.StrConvType.半角 | StringUtils.StrConvType.カタカナ | StringUtils.StrConvType.小文字));
        // Eight characters whose result fills the two bytes a character, with room for the null.
        Assert.Equal("あいうえABCD", StringUtils.StringConvert("あいうえabcd", StringUtils.StrConvType.大文字));
    }
}
