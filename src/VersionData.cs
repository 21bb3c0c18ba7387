using System;
using System.Globalization;

/// <summary>
/// A version "a.b.c.d", compared part by part from the left. a.b is the binary part: the installed
/// package, which only a new install changes (a server with another binary part needs one). c is
/// the major patch level and d the minor one: a version whose d is 0 is a major version, whose
/// patch stands on its own, so the minor patches before it can be dropped.
/// </summary>
public class VersionData
{
    private const int PART_COUNT = 4;
    private const int BINARY_PARTS = 2;
    private const int MAJOR_PARTS = 3;

    private int[] parts = new int[PART_COUNT];

    public VersionData(int a, int b, int c, int d)
    {
        parts[0] = a;
        parts[1] = b;
        parts[2] = c;
        parts[3] = d;
    }

    /// <summary>
    /// Takes exactly four dot-separated non-negative integers, e.g. "1.2.3.4". Anything else (null,
    /// empty, three or five parts, signs, spaces, a file extension) returns false and leaves the
    /// value unchanged.
    /// </summary>
    public bool Load(string text)
    {
        if (string.IsNullOrEmpty(text))
            return false;
        string[] items = text.Split('.');
        if (items.Length != PART_COUNT)
            return false;
        int[] values = new int[PART_COUNT];
        for (int i = 0; i < PART_COUNT; i++)
        {
            if (!int.TryParse(items[i], NumberStyles.None, CultureInfo.InvariantCulture, out values[i]))
                return false;
        }
        parts = values;
        return true;
    }

    public void SetValue(VersionData other)
    {
        Array.Copy(other.parts, parts, PART_COUNT);
    }

    public VersionData Clone()
    {
        return new VersionData(parts[0], parts[1], parts[2], parts[3]);
    }

    /// <summary>
    /// Negative, zero or positive as this is older than, equal to or newer than other.
    /// </summary>
    public int CompareTo(VersionData other)
    {
        return Compare(other, PART_COUNT);
    }

    public bool Equal(VersionData other)
    {
        return other != null && Compare(other, PART_COUNT) == 0;
    }

    public bool Great(VersionData other)
    {
        return Compare(other, PART_COUNT) > 0;
    }

    /// <summary>
    /// True when both belong to the same installed package (same a.b).
    /// </summary>
    public bool BinaryEqual(VersionData other)
    {
        return other != null && Compare(other, BINARY_PARTS) == 0;
    }

    public bool IsMajorVersion()
    {
        return parts[3] == 0;
    }

    /// <summary>
    /// Keeps a.b: 1.2.3.4 becomes 1.2.0.0.
    /// </summary>
    public void NormalizeToBinaryVersion()
    {
        Normalize(BINARY_PARTS);
    }

    /// <summary>
    /// Keeps a.b.c: 1.2.3.4 becomes 1.2.3.0.
    /// </summary>
    public void NormalizeToMajorVersion()
    {
        Normalize(MAJOR_PARTS);
    }

    public override string ToString()
    {
        return string.Format("{0}.{1}.{2}.{3}", parts[0], parts[1], parts[2], parts[3]);
    }

    private void Normalize(int keep)
    {
        for (int i = keep; i < PART_COUNT; i++)
            parts[i] = 0;
    }

    /// <summary>
    /// Compares the first count parts; null counts as older than any version.
    /// </summary>
    private int Compare(VersionData other, int count)
    {
        if (other == null)
            return 1;
        for (int i = 0; i < count; i++)
        {
            if (parts[i] != other.parts[i])
                return parts[i] < other.parts[i] ? -1 : 1;
        }
        return 0;
    }
}
