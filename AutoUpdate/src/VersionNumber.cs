/*
 * Holds a four-part version number, built from dotted text or from integers. Two versions are
 * ordered by comparing major, minor, build and revision in turn, and the first part that differs
 * decides. CompareTo and the four relational operators all use this order, and ToString writes all
 * four parts in dotted form.
 */
using System;

namespace AutoUpdate
{
  /// <summary>
  /// Represents a version number
  /// </summary>
  /// <remarks>
  /// Comparison sematics:
  /// XX.1.1.1 == XX.1.1.1
  /// XX.1.1.1 < XX.2.1.1
  /// XX.1.1.1 < XX.1.2.1
  /// XX.1.1.1 < XX.1.1.2
  /// XX.2.1.1 > XX.1.2.1
  /// Etc.
  /// </remarks>
  [Serializable]
  public class VersionNumber : IComparable
  {
    #region Constructors

    /// <summary>
    /// All four parts stay 0, giving 0.0.0.0.
    /// </summary>
    public VersionNumber() 
    { 
    }

    public VersionNumber(string str)
    {
      string[] parts = str.Split('.');

      if (parts.Length > 0) int.TryParse(parts[0], out m_major);
      if (parts.Length > 1) int.TryParse(parts[1], out m_minor);
      if (parts.Length > 2) int.TryParse(parts[2], out m_build);
      if (parts.Length > 3) int.TryParse(parts[3], out m_revision);
    }

    public VersionNumber(int major, int minor, int build, int revision)
    {
      this.m_major = major;
      this.m_minor = minor;
      this.m_build = build;
      this.m_revision = revision;
    }

    #endregion

    #region IComparable Members

    public int CompareTo(object obj)
    {
      // Anything that is not a VersionNumber, null included, compares as equal and returns 0.
      if (obj is VersionNumber)
      {
        VersionNumber v = obj as VersionNumber;
        
        if (m_major != v.m_major) return m_major.CompareTo(v.m_major);
        if (m_minor != v.m_minor) return m_minor.CompareTo(v.m_minor);
        if (m_build != v.m_build) return m_build.CompareTo(v.m_build);

        return m_revision.CompareTo(v.m_revision);
      }

      return 0;
    }

    #endregion

    public override string ToString()
    {
      return string.Format("{0}.{1}.{2}.{3}", m_major, m_minor, m_build, m_revision);
    }

    #region Operators

    /// <summary>
    /// Null operands throw when their fields are read. No == or != is defined here, so those
    /// operators compare references, not parts.
    /// </summary>
    public static bool operator <(VersionNumber lhs, VersionNumber rhs)
    {
      if (lhs.m_major != rhs.m_major) return lhs.m_major < rhs.m_major;
      if (lhs.m_minor != rhs.m_minor) return lhs.m_minor < rhs.m_minor;
      if (lhs.m_build != rhs.m_build) return lhs.m_build < rhs.m_build;
      return lhs.m_revision < rhs.m_revision;
    }

    public static bool operator <=(VersionNumber lhs, VersionNumber rhs)
    {
      if (lhs.m_major != rhs.m_major) return lhs.m_major < rhs.m_major;
      if (lhs.m_minor != rhs.m_minor) return lhs.m_minor < rhs.m_minor;
      if (lhs.m_build != rhs.m_build) return lhs.m_build < rhs.m_build;
      return (lhs.m_revision == rhs.m_revision) || (lhs.m_revision < rhs.m_revision);
    }

    public static bool operator >(VersionNumber lhs, VersionNumber rhs)
    {
      if (lhs.m_major != rhs.m_major) return lhs.m_major > rhs.m_major;
      if (lhs.m_minor != rhs.m_minor) return lhs.m_minor > rhs.m_minor;
      if (lhs.m_build != rhs.m_build) return lhs.m_build > rhs.m_build;
      return lhs.m_revision > rhs.m_revision;
    }

    public static bool operator >=(VersionNumber lhs, VersionNumber rhs)
    {
      if (lhs.m_major != rhs.m_major) return lhs.m_major > rhs.m_major;
      if (lhs.m_minor != rhs.m_minor) return lhs.m_minor > rhs.m_minor;
      if (lhs.m_build != rhs.m_build) return lhs.m_build > rhs.m_build;
      return (lhs.m_revision == rhs.m_revision) || (lhs.m_revision > rhs.m_revision);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the Major component of the version number for this Version.
    /// </summary>
    public int Major
    {
      // Setters change the object in place, so every holder of the same VersionNumber reference
      // sees the new value.
      get { return m_major; }
      set { m_major = value; }
    }

    /// <summary>
    /// Gets or sets the Minor component of the version number for this Version.
    /// </summary>
    public int Minor
    {
      get { return m_minor; }
      set { m_minor = value; }
    }

    /// <summary>
    /// Gets or sets the Build component of the version number for this Version.
    /// </summary>
    public int Build
    {
      get { return m_build; }
      set { m_build = value; }
    }

    /// <summary>
    /// Gets or sets the Revision component of the version number for this Version.
    /// </summary>
    public int Revision
    {
      get { return m_revision; }
      set { m_revision = value; }
    }
    #endregion

    #region Fields

    /// <summary>
    /// These four fields are the state that serialization stores, since the class is marked
    /// Serializable.
    /// </summary>
    private int m_major;
    private int m_minor;
    private int m_build;
    private int m_revision;

    #endregion
  }

}
