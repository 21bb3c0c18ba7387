using Xunit;

public class Issue2VersionDataTests
{
    static VersionData V(string text)
    {
        VersionData v = new VersionData(0, 0, 0, 0);
        Assert.True(v.Load(text), text);
        return v;
    }

    [Fact]
    public void LoadTakesFourNumbersAndRefusesAnythingElse()
    {
        Assert.Equal("1.2.30.4", V("1.2.30.4").ToString());
        VersionData v = new VersionData(5, 6, 7, 8);
        foreach (string bad in new[] { null, "", "1.2.3", "1.2.3.4.5", "1.2.3.4.bytes", "1.2.x.4", "1.-2.3.4", " 1.2.3.4", "1..3.4" })
        {
            Assert.False(v.Load(bad), bad);
        }
        Assert.Equal("5.6.7.8", v.ToString());
    }

    [Fact]
    public void ComparesPartByPartFromTheLeft()
    {
        Assert.True(V("1.2.3.10").Great(V("1.2.3.9")));
        Assert.True(V("2.0.0.0").Great(V("1.9.9.9")));
        Assert.False(V("1.2.3.4").Great(V("1.2.3.4")));
        Assert.True(V("1.2.3.4").Equal(V("1.2.3.4")));
        Assert.False(V("1.2.3.4").Equal(null));
        Assert.True(V("1.2.0.1").CompareTo(V("1.2.1.0")) < 0);
        Assert.Equal(0, V("1.2.3.4").CompareTo(V("1.2.3.4")));
        Assert.True(V("1.2.9.9").BinaryEqual(V("1.2.0.0")));
        Assert.False(V("1.3.0.0").BinaryEqual(V("1.2.0.0")));

        VersionData a = V("1.2.3.4");
        VersionData b = a.Clone();
        b.Load("9.9.9.9");
        Assert.Equal("1.2.3.4", a.ToString());
        a.SetValue(b);
        Assert.True(a.Equal(b));
    }

    [Fact]
    public void NormalisesToBinaryAndMajor()
    {
        VersionData v = V("1.2.3.4");
        Assert.False(v.IsMajorVersion());
        v.NormalizeToMajorVersion();
        Assert.Equal("1.2.3.0", v.ToString());
        Assert.True(v.IsMajorVersion());
        v.NormalizeToBinaryVersion();
        Assert.Equal("1.2.0.0", v.ToString());
    }
}
