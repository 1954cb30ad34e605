using System;
using drameNia.Data;
using drameNia.Utils;

namespace dorriLia
{
  /// <summary>
  /// Static Event-Logging facility
  /// </summary>
  /// <remarks>Thread safety unknown, depends on underlying eventloggerservice</remarks>
  public static class EventLogger
  {
    /// <summary>
    /// Public event logger instance
    /// </summary>
    /// <remarks>initialized by the platform, exposing the logging capabilities to all classes
    /// in the aw-tools platform instance</remarks>
    public static IEventLogger EventLoggerService=null;
    /// <summary>
    /// Logg an info
    /// </summary>
    /// <param name="message"></param>
    public static void Info(String message)
    {
      // Until the platform assigns EventLoggerService, every logging call here is silently
      // discarded; the same guard applies to all levels below.
      if (EventLoggerService != null)
        EventLoggerService.AddEntry(new EventLogEntry(message, EventLogEntry.EntryLevel.Information));
    }
    /// <summary>
    /// Logg a warning
    /// </summary>
    /// <param name="message"></param>
    public static void Warning(String message)
    {
      if (EventLoggerService != null)
        EventLoggerService.AddEntry(new EventLogEntry(message, EventLogEntry.EntryLevel.Warning));
    }
    /// <summary>
    /// Logg an error
    /// </summary>
    /// <param name="message"></param>
    public static void Error(String message)
    {
      if (EventLoggerService != null)
        EventLoggerService.AddEntry(new EventLogEntry(message, EventLogEntry.EntryLevel.Error));
    }
    /// <summary>
    /// Logg debug trace
    /// </summary>
    /// <param name="message"></param>
    public static void Debug(String message)
    {
      if (EventLoggerService != null)
        EventLoggerService.AddEntry(new EventLogEntry(message, EventLogEntry.EntryLevel.Debug));
    }
    /// <summary>
    /// Logg an exception as error
    /// </summary>
    /// <param name="ex"></param>
    public static void Exception(Exception ex)
    {
      // The whole exception chain is flattened into one message and logged at error level.
      if (EventLoggerService != null)
        EventLoggerService.AddEntry(new EventLogEntry(DebugUtils.GetEntireExceptionMessage(ex),
        EventLogEntry.EntryLevel.Error));
    }
  }
}
