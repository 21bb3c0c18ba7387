/*
 * Checks VersionData, a four-part dotted version: parsing with Load, the Great, Equal, CompareTo
 * and BinaryEqual comparisons, copying with Clone and SetValue, and the two normalisations that
 * zero trailing parts. TestWorld.Version builds each value from a string.
 */
using Xunit;

public class VersionDataTests
{
    [Fact]
    public void LoadTakesFourNumbersAndRefusesAnythingElse()
    {
        Assert.Equal("1.2.30.4", TestWorld.Version("1.2.30.4").ToString());
        VersionData v = new VersionData(5, 6, 7, 8);
        // Each string is refused for a different reason: null, empty, too few or too many parts, a
        // non-numeric or negative part, a leading space, or an empty part.
        foreach (string bad in new[] { null, "", "1.2.3", "1.2.3.4.5", "1.2.3.4.bytes", "1.2.x.4", "1.-2.3.4", " 1.2.3.4", "1..3.4" })
        {
            Assert.False(v.Load(bad), bad);
        }
        // A refused Load leaves the earlier value as it was, so after nine failures it still reads
        // 5.6.7.8.
        Assert.Equal("5.6.7.8", v.ToString());
    }

    [Fact]
    public void ComparesPartByPartFromTheLeft()
    {
        Assert.True(TestWorld.Version("1.2.3.10").Great(TestWorld.Version("1.2.3.9")));
        Assert.True(TestWorld.Version("2.0.0.0").Great(TestWorld.Version("1.9.9.9")));
        Assert.False(TestWorld.Version("1.2.3.4").Great(TestWorld.Version("1.2.3.4")));
        Assert.True(TestWorld.Version("1.2.3.4").Equal(TestWorld.Version("1.2.3.4")));
        Assert.False(TestWorld.Version("1.2.3.4").Equal(null));
        Assert.True(TestWorld.Version("1.2.0.1").CompareTo(TestWorld.Version("1.2.1.0")) < 0);
        Assert.Equal(0, TestWorld.Version("1.2.3.4").CompareTo(TestWorld.Version("1.2.3.4")));
        Assert.True(TestWorld.Version("1.2.9.9").BinaryEqual(TestWorld.Version("1.2.0.0")));
        Assert.False(TestWorld.Version("1.3.0.0").BinaryEqual(TestWorld.Version("1.2.0.0")));

        VersionData a = TestWorld.Version("1.2.3.4");
        VersionData b = a.Clone();
        b.Load("9.9.9.9");
        Assert.Equal("1.2.3.4", a.ToString());
        a.SetValue(b);
        Assert.True(a.Equal(b));
    }

    [Fact]
    public void NormalisesToBinaryAndMajor()
    {
        VersionData v = TestWorld.Version("1.2.3.4");
        Assert.False(v.IsMajorVersion());
        v.NormalizeToMajorVersion();
        Assert.Equal("1.2.3.0", v.ToString());
        Assert.True(v.IsMajorVersion());
        v.NormalizeToBinaryVersion();
        Assert.Equal("1.2.0.0", v.ToString());
    }
}
