/*
 * Checks how PTarget joins an object and a name with の. It also reads the particle, measure-word
 * and method attributes from a sample method through reflection.
 */
using System.Linq;
using System.Reflection;
using Produire;
using Xunit;

public class PluginTests {
    class Item : IProduireClass {
        /// <summary>
        /// This text supplies the object part of the joined name.
        /// </summary>
        public override string ToString() { return "箱"; }
    }

    [Fact]
    public void TargetJoinsObjectAndName() {
        var target = new PTarget<Item>(new Item(), "名前");
        Assert.Equal("箱の名前", target.ToString());
        // The implicit conversion to string gives the same text as ToString.
        string text = target;
        Assert.Equal("箱の名前", text);
        // An object of another IProduireClass type than the type argument leaves TargetObject
        // null, and the text then begins with の.
        var none = new PTarget<Item>(new Other(), "名前");
        Assert.Null(none.TargetObject);
        Assert.Equal("の名前", none.ToString());
    }

    class Other : IProduireClass { }

    [除外]
    [セキュリティ(SecureLevel.FileIO)]
    static void Command([が] string text, [から][まで] int range, [だけ] int only, [文字] int count) { }

    [Fact]
    public void ParameterAttributesAsTheEngineReadsThem() {
        MethodInfo method = typeof(PluginTests).GetMethod("Command", BindingFlags.NonPublic | BindingFlags.Static);
        ParameterInfo[] ps = method.GetParameters();
        // The が attribute holds one particle, which is also its single name.
        var ga = (助詞BaseAttribute)ps[0].GetCustomAttributes(typeof(助詞BaseAttribute), false).Single();
        Assert.Equal("が", ga.Particle);
        Assert.Equal(new[] { "が" }, ga.Names);
        Assert.Equal(1, ga.ParticleCount);
        // Two separate particle attributes sit on one parameter, and both lists are sorted before
        // comparing.
        var range = ps[1].GetCustomAttributes(typeof(助詞Attribute), false).Cast<助詞Attribute>()
            .Select(a => a.Particle).OrderBy(p => p).ToArray();
        Assert.Equal(new[] { _助詞.から, _助詞.まで }.OrderBy(p => p), range);
        Assert.Equal("だけ", ((助詞Attribute)ps[2].GetCustomAttributes(typeof(助詞Attribute), false).Single()).Particle);
        Assert.Equal("文字", ((助数詞Attribute)ps[3].GetCustomAttributes(typeof(助数詞Attribute), false).Single()).MeasureWord);
        // 文字 is a measure word only, so no particle attribute is found on that parameter.
        Assert.Empty(ps[3].GetCustomAttributes(typeof(助詞BaseAttribute), false));
        Assert.True(method.IsDefined(typeof(除外Attribute), false));
        Assert.True(method.IsDefined(typeof(セキュリティAttribute), false));
    }
}
