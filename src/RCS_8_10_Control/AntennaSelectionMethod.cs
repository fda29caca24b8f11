// AntennaSelectionMethod: how the antenna is chosen (AUTO by band, MANUAL by the user, REMOTE by HFAUTO).
using System;

namespace RCS_8_10_Control
{
  /// <summary>
  /// A default instance holds UNKNOWN, the first enum member. ToString and FromString round-trip
  /// through the enum names.
  /// </summary>
  public struct AntennaSelectionMethod
  {
    public enum Enum { UNKNOWN, AUTO, MANUAL, REMOTE }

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
    /// Equality looks only at the enum value, as the form does when it compares the ATU method.
    /// </summary>
    public static bool operator ==(AntennaSelectionMethod theLeft, AntennaSelectionMethod theRight)
    {
      return theLeft.m_Value == theRight.m_Value;
    }

    public static bool operator !=(AntennaSelectionMethod theLeft, AntennaSelectionMethod theRight)
    {
      return theLeft.m_Value != theRight.m_Value;
    }
  }
}
