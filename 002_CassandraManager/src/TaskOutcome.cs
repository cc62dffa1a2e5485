/*
 * Record of one task result whose setters are all private, so its fields are filled only by the
 * three factories or the default constructor. The kind tells which fields matter: Located carries
 * label, line, column and timestamp, Completed carries duration and byte count, Failed carries
 * duration and the exception; the others keep their defaults.
 */
using System;
using Cassandra;
using System.Windows.Forms;
using ExcelDataReader;
using ExcelPackage =OfficeOpenXml.ExcelPackage;
using ExcelWorksheet=OfficeOpenXml.ExcelWorksheet;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;

sealed class TaskOutcome
{
    internal static TaskOutcome CreateLocated(string label, int line, int column, DateTime timestamp)
    {
        TaskOutcome outcome = new TaskOutcome();
        outcome.SetKind(OutcomeKind.Located);
        outcome.SetTimestamp(timestamp);
        outcome.SetLabel(label);
        outcome.SetLine(line);
        outcome.SetColumn(column);
        return outcome;
    }

    /// <summary>
    /// Label stays empty and timestamp default; CreateCompleted(TimeSpan.FromSeconds(2), 512) gives
    /// kind Completed, duration 2 s and byte count 512.
    /// </summary>
    internal static TaskOutcome CreateCompleted(TimeSpan duration, long byteCount)
    {
        TaskOutcome outcome = new TaskOutcome();
        outcome.SetKind(OutcomeKind.Completed);
        outcome.SetDuration(duration);
        outcome.SetByteCount(byteCount);
        return outcome;
    }

    /// <summary>
    /// Byte count stays at the constructor's -1 and the label stays empty; a null error is stored
    /// as given.
    /// </summary>
    internal static TaskOutcome CreateFailed(TimeSpan duration, Exception error)
    {
        TaskOutcome outcome = new TaskOutcome();
        outcome.SetKind(OutcomeKind.Failed);
        outcome.SetDuration(duration);
        outcome.SetError(error);
        return outcome;
    }

    internal OutcomeKind GetKind()
    {
        return this.kind;
    }

    private void SetKind(OutcomeKind kind)
    {
        this.kind = kind;
    }

    internal string GetLabel()
    {
        return this.label;
    }

    private void SetLabel(string label)
    {
        this.label = label;
    }

    internal int GetLine()
    {
        return this.line;
    }

    private void SetLine(int line)
    {
        this.line = line;
    }

    internal int GetColumn()
    {
        return this.column;
    }

    private void SetColumn(int column)
    {
        this.column = column;
    }

    internal DateTime GetTimestamp()
    {
        return this.timestamp;
    }

    private void SetTimestamp(DateTime timestamp)
    {
        this.timestamp = timestamp;
    }

    internal TimeSpan GetDuration()
    {
        return this.duration;
    }

    private void SetDuration(TimeSpan duration)
    {
        this.duration = duration;
    }

    internal long GetByteCount()
    {
        return this.byteCount;
    }

    private void SetByteCount(long byteCount)
    {
        this.byteCount = byteCount;
    }

    internal Exception GetError()
    {
        return this.error;
    }

    private void SetError(Exception error)
    {
        this.error = error;
    }
    /// <summary>
    /// Every outcome starts as Located with byte count -1 and an empty label, so CreateCompleted is
    /// the only factory that replaces the -1.
    /// </summary>
    internal TaskOutcome()
    {
        this.SetKind(OutcomeKind.Located);
        this.SetByteCount(-1L);
        this.SetLabel(string.Empty);
    }
    private OutcomeKind kind;
    private string label;
    private int line;
    private int column;
    private DateTime timestamp;
    private TimeSpan duration;
    private long byteCount;
    private Exception error;
}
