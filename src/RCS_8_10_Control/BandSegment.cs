// BandSegment: one [Frequencies] line: the band, its range in Hz and its antennas (a comma list).
namespace RCS_8_10_Control
{
  public class BandSegment
  {
    public string BandName { get; set; }
    /// <summary>
    /// In Hz: the config gives kHz, multiplied by 1000. Both bounds are inclusive.
    /// </summary>
    public long LowFreq { get; set; }
    public long HighFreq { get; set; }
    /// <summary>
    /// The first name in this list is the one AUTO selection picks.
    /// </summary>
    public string AntennaList { get; set; }
  }
}
