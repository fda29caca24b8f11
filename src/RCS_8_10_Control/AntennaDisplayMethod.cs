// AntennaDisplayMethod: which antennas the list shows (ALL of them, or the BEST for the band).
using System;

namespace RCS_8_10_Control
{
  /// <summary>
  /// A default instance holds UNKNOWN, the first enum member. ToString and FromString round-trip
  /// through the enum names.
  /// </summary>
  public struct AntennaDisplayMethod
  {
    public enum Enum { UNKNOWN, ALL, BEST }

    private Enum m_Value;

    public Enum Value
    {
      get { return m_Value; }
      set { m_Value = value; }
    }

    // AN ENUM NAME, CASE IGNORED; ANYTHING ELSE IS UNKNOWN
    public void FromString(string theString)
    {
      m_Value = Enum.UNKNOWN;
      foreach (Enum xValue in System.Enum.GetValues(typeof(Enum)))
      {
        if (string.Equals(xValue.ToString(), theString, StringComparison.OrdinalIgnoreCase)) m_Value = xValue;
      }
    }

    public override string ToString()
    {
      return m_Value.ToString();
    }

    /// <summary>
    /// Equality looks only at the enum value.
    /// </summary>
    public static bool operator ==(AntennaDisplayMethod theLeft, AntennaDisplayMethod theRight)
    {
      return theLeft.m_Value == theRight.m_Value;
    }

    public static bool operator !=(AntennaDisplayMethod theLeft, AntennaDisplayMethod theRight)
    {
      return theLeft.m_Value != theRight.m_Value;
    }
  }
}
