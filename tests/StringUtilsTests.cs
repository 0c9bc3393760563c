using Produire;
using Xunit;

public class StringUtilsTests {
    [Fact]
    public void TextHelpers() {
        Assert.Equal(2, StringUtils.HowMany("aaa", "aa"));
        Assert.Equal(0, StringUtils.HowMany("abc", "x"));
        Assert.Equal(0, StringUtils.HowMany(null, "a"));
        Assert.Equal("書", StringUtils.VerbProcess("書きます"));
        Assert.Equal("かきます", StringUtils.VerbProcess("かきます"));
        Assert.Equal("", StringUtils.VerbProcess(""));
        Assert.Equal("bc", StringUtils.Right("abc", 2));
        Assert.Equal("", StringUtils.Right("abc", 5));
        Assert.Equal("ab", StringUtils.SuffixString("abc", 1));
        Assert.Equal("abc", StringUtils.SuffixString("abc", 5));
    }
}
