using System;

/// <summary>
/// Utility to measure bandwidth of any operation
/// </summary>
internal sealed class ThroughputTracker
{
  //---------------------------------------------------------------
  // Atributtes 
  //---------------------------------------------------------------
  private string fCurOperation;
  /// <summary>
  /// fMaxValue and fMaxMoment hold the earlier sample used as the rate baseline, not the largest
  /// value seen.
  /// </summary>
  private long fLastValue;
  private long fMaxValue;
  private DateTime fLastMoment;
  private DateTime fMaxMoment;

  //---------------------------------------------------------------
  // Constructor
  //---------------------------------------------------------------
  /// <summary>
  /// Creates a new instance
  /// </summary>
  public ThroughputTracker() {
    fCurOperation = string.Empty;
    fLastMoment = DateTime.MinValue;
    fMaxMoment = DateTime.MinValue;
  }
  //---------------------------------------------------------------
  // Public methods
  //---------------------------------------------------------------
  private static readonly object BandwithSyncLock = new object();
  /// <summary>
  /// Add data to update current and max band        
  /// </summary>
  /// <param name="iOperation">Current operation</param>
  /// <param name="iBytesTransfered">Data</param>
  internal void Record(string iOperation, long iBytesTransfered) {
    // The lock is static, so every tracker instance is serialised on one shared lock.
    lock (BandwithSyncLock) {
      if (iOperation == fCurOperation) {
        // Within one operation only increasing totals move the samples: the previous latest
        // becomes the baseline and the new value becomes the latest. Equal or smaller totals only
        // refresh the timestamp.
        if (fMaxValue < iBytesTransfered) {
          fMaxValue = fLastValue;
          fMaxMoment = fLastMoment;
          fLastValue = iBytesTransfered;
        }
      } else {
        // A new operation name restarts both samples at the same value and time.
        fCurOperation = iOperation;
        fMaxValue = iBytesTransfered;
        fMaxMoment = System.DateTime.Now;
        fLastValue = iBytesTransfered;
      }
      fLastMoment = System.DateTime.Now;
    }
  }
  //---------------------------------------------------------------
  /// <summary>
  /// Clear current operation, last value and moments
  /// </summary>
  internal void Reset() {
    lock (BandwithSyncLock) {
      fCurOperation = string.Empty;
      fLastValue = 0;
      fLastMoment = DateTime.MinValue;
      // fMaxValue is not cleared; the next Record with a different operation name overwrites it.
      fMaxMoment = DateTime.MinValue;
    }
  }
  /// <summary>
  /// Crea una salida de texto.
  /// </summary>
  public override string ToString() {
    string output;
    lock (BandwithSyncLock) {
      // Nothing is printed until an operation with a non-zero total has been recorded.
      if (fCurOperation == string.Empty || fLastValue == 0) {
        return string.Empty;
      }
      output = $"{fCurOperation}: {fLastValue} bytes";
      if (fMaxMoment != DateTime.MinValue) {
        double refT = (fLastMoment - fMaxMoment).TotalSeconds;
        // The guard avoids dividing by a near-zero interval. Example: baseline 1000 bytes, latest
        // 3000 bytes two seconds later gives 1,000.00 Bytes/Sec.
        if (refT > 0.0000001) {
          output += 
            $": {(((double)(fLastValue - fMaxValue)) / refT):N2} Bytes/Sec";
        }
      }
    }
    return output;
  }
}//~ class
